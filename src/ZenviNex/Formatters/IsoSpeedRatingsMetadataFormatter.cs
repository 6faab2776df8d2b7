using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Formats ISO speed ratings. A single value is reported as a number, and small values are
	/// rescaled.
	/// </summary>
	public class IsoSpeedRatingsMetadataFormatter : ObjectFormatInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="IsoSpeedRatingsMetadataFormatter"/> class.
		/// </summary>
		public IsoSpeedRatingsMetadataFormatter()
		{
		}
        /// <summary>
        /// Formats the array of values.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="itemArray">The item array.</param>
        /// <param name="provider">The provider.</param>
        /// <returns></returns>
        protected override string FormatArrayData( string format, Array itemArray, IFormatProvider provider )
		{
            if ( itemArray == null )
			{
				throw new ArgumentNullException( "itemArray" );
			}
			if ( itemArray.GetLength( 0 ) == 1 )
			{
                ushort value = Convert.ToUInt16( itemArray.GetValue( 0 ) );
                // Values under 50 are multiplied by 200. For example, 1 becomes 200. The maximum,
                // 49 × 200 = 9800, still fits in a ushort.
                if ( value < 50 )
                {
                    value = ( ushort ) ( value * 200 );
                }
                return value.ToString(format, provider);
			}
			return base.FormatArrayData(format, itemArray, provider);
		}
	}
}

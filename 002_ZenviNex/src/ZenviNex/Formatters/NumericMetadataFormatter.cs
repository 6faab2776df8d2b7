using System;

namespace ZenviNex.Formatters
{
	/// <summary>
	/// Summary description for NumericMetadataFormatter.
	/// </summary>
	public class NumericMetadataFormatter : ObjectFormatInfo
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NumericMetadataFormatter"/> class.
		/// </summary>
		public NumericMetadataFormatter()
		{
		}

		#endregion

		#region Methods

        /// <summary>
        /// Formats the array of values.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="itemArray">The item array.</param>
        /// <param name="provider">The provider.</param>
        /// <returns></returns>
        protected override string FormatArrayData(string format, Array itemArray, IFormatProvider provider)
		{
			if ( itemArray == null )
			{
				throw new ArgumentNullException( "itemArray" );
			}
			if ( itemArray.GetLength( 0 ) == 1 )
			{
				// Every value is widened to UInt64. A negative signed value makes Convert.ToUInt64
				// throw OverflowException.
				return Convert.ToUInt64(itemArray.GetValue(0)).ToString(format, provider);
			}
			return base.FormatArrayData(format, itemArray, provider);
		}
		#endregion
	}
}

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
				// Signed integer values are widened to Int64; every other value is widened to UInt64.
				object value = itemArray.GetValue(0);
				if ( value is sbyte || value is short || value is int || value is long )
				{
					return Convert.ToInt64(value).ToString(format, provider);
				}
				return Convert.ToUInt64(value).ToString(format, provider);
			}
			return base.FormatArrayData(format, itemArray, provider);
		}
		#endregion
	}
}

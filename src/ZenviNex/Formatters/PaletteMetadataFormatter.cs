/*
 * Renders a Color array as each color's red, green and blue components, one formatted entry per
 * color, joined with "; ". Any other array, null included, goes to the base formatting.
 */
using System;
using System.Drawing;

namespace ZenviNex.Formatters
{
    /// <summary>
    /// Summary description for PaletteMetadataFormatter.
    /// </summary>
    public class PaletteMetadataFormatter : ObjectFormatInfo
    {
		#region Methods
        /// <summary>
        /// Formats the array of values.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="itemArray">The item array.</param>
        /// <param name="provider">The provider.</param>
        /// <returns></returns>
        protected override string FormatArrayData( string format, Array itemArray, IFormatProvider provider )
		{
            Color[] values = itemArray as Color[];
            if ( values != null )
            {
                // One item format is built once from the caller's format and the bracket, comma
                // and placeholder pieces. It is then reused for every color, with R, G and B as
                // arguments 0, 1 and 2.
                string itemFormat = ApplicationUtilities.CreateFormatString( format, new object[] { '[', 0, ',', 1, ',', 2, ']' } );
                string[] resultToJoin = new string[ itemArray.GetLength( 0 ) ];
                for ( int i = 0; i < resultToJoin.Length; i++ )
                {
                    Color tmpColor = ( Color ) itemArray.GetValue( i );
                    resultToJoin[ i ] = string.Format( provider, itemFormat, tmpColor.R, tmpColor.G, tmpColor.B );
                }
                // An empty Color array yields an empty string.
                return string.Join( "; ", resultToJoin );
            }
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
	}
}

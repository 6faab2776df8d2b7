/*
 * Formats a one-element array as its lone element through FormatAnyData, so it reads like a plain
 * value. A null array throws, and longer arrays use the base array formatting.
 */
using System;
namespace ZenviNex.Formatters
{
    /// <summary>
    /// Summary description for ItemMetadataFormatter.
    /// </summary>
    public class ItemMetadataFormatter : ObjectFormatInfo
    {	
        #region Methods

        protected override string FormatArrayData( string format, Array itemArray, IFormatProvider provider )
        {
            if ( itemArray == null )
			{
				throw new ArgumentNullException( "itemArray" );
			}
			if ( itemArray.GetLength( 0 ) == 1 )
			{
                return FormatAnyData(format, itemArray.GetValue(0), provider);
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

		#endregion
    }
}

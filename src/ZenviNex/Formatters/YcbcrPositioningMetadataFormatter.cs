/*
 * Looks up resource text for a one-element YCbCr positioning array, keyed by the enum value
 * formatted with format, or otherwise defers to the base formatter.
 */
using System;

namespace ZenviNex.Formatters
{
	public class YcbcrPositioningMetadataFormatter: ObjectFormatInfo
	{
		public YcbcrPositioningMetadataFormatter()
		{
		}

		static readonly string resourceName = ApplicationUtilities.GetResourceName(typeof(YcbcrPositioningMetadataFormatter), "YcbcrPositioningMetadata");

		protected override string FormatArrayData(string format, Array itemArray, IFormatProvider provider)
		{
			if(itemArray == null) {
				throw new ArgumentNullException("itemArray");
			}
			// Arrays of any other length, and values with no resource text, fall through to the
			// base formatting.
			if(itemArray.GetLength(0) == 1) {
				YCbCrPositioning itemValue = (YCbCrPositioning) Enum.ToObject(typeof(YCbCrPositioning), itemArray.GetValue(0));
				string text = ApplicationUtilities.GetResourceString(resourceName, itemValue.ToString(format));
				if(text != null) {
					return text;
				}
			}
			return base.FormatArrayData(format, itemArray, provider);
		}
	}
}

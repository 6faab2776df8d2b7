/*
 * Maps a single thumbnail format code to text through the ThumbnailFormat enum and a resource
 * lookup on the enum's formatted text. If there is no entry, it falls back to the "UnknownFormat"
 * resource with that text inserted. Arrays of any other length take the inherited path.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Thumbnail format metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class ThumbnailFormatMetadataFormatter : ObjectFormatInfo {
		public ThumbnailFormatMetadataFormatter() : base() {
		}
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(ThumbnailFormatMetadataFormatter),
			"ZenviNex.Formatters.ThumbnailFormatMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				System.Type e = typeof(ThumbnailFormat);
				ThumbnailFormat value = (ThumbnailFormat)System.Enum.ToObject(e, itemArray.GetValue(0));
				// For a code that no member names, the key under the default format is its digits,
				// such as "7".
				string result = ApplicationUtilities.GetResourceString(_resourceManagerName, value.ToString(format));
				if (result == null) {
					result = ApplicationUtilities.FormatResourceString(_resourceManagerName, "UnknownFormat", new object[] { value.ToString(format) });
				}
				return result;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

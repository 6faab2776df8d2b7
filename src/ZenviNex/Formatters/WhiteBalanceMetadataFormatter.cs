/*
 * Maps a single white balance code to text by converting it to WhiteBalance and looking up a
 * resource keyed by the enum's formatted text. When no entry exists, it returns the "Unknown"
 * resource with that text inserted. Other lengths use the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	White balance metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class WhiteBalanceMetadataFormatter : ObjectFormatInfo {
		public WhiteBalanceMetadataFormatter() : base() {

		}
		/// <summary>
		/// Looked up once and shared by every instance.
		/// </summary>
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(WhiteBalanceMetadataFormatter),
			"ZenviNex.Formatters.WhiteBalanceMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				System.Type e = typeof(WhiteBalance);
				WhiteBalance value = (WhiteBalance)System.Enum.ToObject(e, itemArray.GetValue(0));
				string result = ApplicationUtilities.GetResourceString(_resourceManagerName, value.ToString(format));
				// Null signals a missing key, as for a code with no named member.
				if (result == null) {
					result = ApplicationUtilities.FormatResourceString(_resourceManagerName, "Unknown", new object[] { value.ToString(format) });
				}
				return result;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

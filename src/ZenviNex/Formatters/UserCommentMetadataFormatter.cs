/*
 * Decodes a comment whose first eight bytes name its character code. The ASCII header, stripped of
 * trailing NULs, selects ASCII, UTF-16, the code page 20932 encoding for "jis", or
 * Encoding.Default for an all-NUL header. The remaining bytes are then decoded and formatted.
 * Unrecognised headers, and arrays of eight bytes or fewer, go to the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	User comment metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class UserCommentMetadataFormatter : ObjectFormatInfo {
		public UserCommentMetadataFormatter() : base() {
		}

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {
			byte[] data = itemArray as byte[];
			// An array of exactly eight bytes has no body, so it goes to the base. A header of
			// "UNICODE" plus one NUL matches "unicode" because the comparison ignores case.
			if (null != data && 8 < data.Length) {
				string typeID = System.Text.Encoding.ASCII.GetString(data, 0, 8).TrimEnd(new char[1]);
				System.Text.Encoding encoding = null;
				if (0 == string.Compare(typeID, "ascii", true, System.Globalization.CultureInfo.InvariantCulture)) {
					encoding = System.Text.Encoding.ASCII;
				} else if (0 == string.Compare(typeID, "unicode", true, System.Globalization.CultureInfo.InvariantCulture)) {
					encoding = System.Text.Encoding.Unicode;
				} else if (0 == string.Compare(typeID, "jis", true, System.Globalization.CultureInfo.InvariantCulture)) {
					encoding = System.Text.Encoding.GetEncoding(20932);
				} else if (0 == typeID.Length) {
					encoding = System.Text.Encoding.Default;
				}

				if (null != encoding) {
					string format2 = ApplicationUtilities.CreateFormatString(format, new object[] { 0 });
					return string.Format(provider, format2, encoding.GetString(data, 8, data.Length - 8).TrimEnd(new char[1]));
				}
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

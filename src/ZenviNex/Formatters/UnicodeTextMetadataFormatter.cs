/*
 * Decodes a byte array as UTF-16 little-endian text via Encoding.Unicode and strips trailing NUL
 * characters. The result is inserted into a composite format built from format. Other arrays,
 * including null, go to the inherited formatting.
 */
using System;
using System.Text;

namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Unicode text metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class UnicodeTextMetadataFormatter : ObjectFormatInfo {
		public UnicodeTextMetadataFormatter() : base() {
		}

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {
			byte[] data = itemArray as byte[];
			if (null != data) {
				string format2 = ApplicationUtilities.CreateFormatString(format, new object[] { 0 });
				// TrimEnd(new char[1]) trims only '\0', so trailing spaces are kept.
				return string.Format(provider, format2, System.Text.Encoding.Unicode.GetString(data).TrimEnd(new char[1]));
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

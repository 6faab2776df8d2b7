/*
 * Shows a byte array as text decoded with Encoding.Default, with trailing NUL characters removed.
 * The text is placed into a composite format built from format. Non-byte arrays go to the
 * inherited formatting.
 */
using System;
using System.Text;

namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Text metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class TextMetadataFormatter : ObjectFormatInfo {
		public TextMetadataFormatter() : base() {
		}

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {
			// The as cast also sends a null array to the base call.
			byte[] data = itemArray as byte[];
			if (null != data) {
				string format2 = ApplicationUtilities.CreateFormatString(format, new object[] { 0 });
				return string.Format(provider, format2, System.Text.Encoding.Default.GetString(data).TrimEnd(new char[1]));
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

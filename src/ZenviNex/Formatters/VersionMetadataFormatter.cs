/*
 * Shows a four-element array as a four-character ASCII string with trailing NULs removed, inside a
 * composite format built from format. Other lengths use the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Version metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class VersionMetadataFormatter : ObjectFormatInfo {
		public VersionMetadataFormatter() : base() {
		}

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (4 == itemArray.GetLength(0)) {
				byte[] data = new byte[4];
				// CopyTo needs elements assignable to byte, as in a byte[] source.
				itemArray.CopyTo(data, 0);
				// format is reassigned only in this branch, so the base call below still receives
				// the caller's format.
				format = ApplicationUtilities.CreateFormatString(format, new object[] { 0 });
				return string.Format(provider, format, System.Text.Encoding.ASCII.GetString(data).TrimEnd(new char[1]));
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

/*
 * Maps a single saturation code to text through the Saturation enum and a resource lookup keyed by
 * the enum's formatted text. The "Unknown" resource, which receives that text, is the fallback.
 * Arrays whose length is not one take the inherited path.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Saturation metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class SaturationMetadataFormatter : ObjectFormatInfo {
		public SaturationMetadataFormatter() : base() {
		}
		/// <summary>
		/// Resolved once per type and shared by every instance.
		/// </summary>
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(SaturationMetadataFormatter),
			"ZenviNex.Formatters.SaturationMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				System.Type e = typeof(Saturation);
				// Enum.ToObject accepts any integral element type, for example a byte or ushort
				// code.
				Saturation value = (Saturation)System.Enum.ToObject(e, itemArray.GetValue(0));
				string result = ApplicationUtilities.GetResourceString(_resourceManagerName, value.ToString(format));
				if (result == null) {
					result = ApplicationUtilities.FormatResourceString(_resourceManagerName, "Unknown", new object[] { value.ToString(format) });
				}
				return result;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

/*
 * Maps a single sharpness code to display text via the Sharpness enum and a resource keyed by the
 * enum's formatted text. The "Unknown" resource, given that text, covers codes with no entry.
 * Other array lengths fall to the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Sharpness metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class SharpnessMetadataFormatter : ObjectFormatInfo {
		public SharpnessMetadataFormatter() : base() {
		}
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(SharpnessMetadataFormatter),
			"ZenviNex.Formatters.SharpnessMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				System.Type e = typeof(Sharpness);
				// With a null or empty format, the key is the member name, or the digits for a
				// code that no member names.
				Sharpness value = (Sharpness)System.Enum.ToObject(e, itemArray.GetValue(0));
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

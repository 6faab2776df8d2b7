/*
 * Converts a single sensing method code to SensingMethod and looks up a resource string keyed by
 * the enum's formatted text. If there is no entry, it falls back to the "Unknown" resource filled
 * with that text. Arrays of other lengths are left to the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Sensing method metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class SensingMethodMetadataFormatter : ObjectFormatInfo {
		public SensingMethodMetadataFormatter() : base() {
		}
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(SensingMethodMetadataFormatter),
			"ZenviNex.Formatters.SensingMethodMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				System.Type e = typeof(SensingMethod);
				// The element must be integral or an enum value, since Enum.ToObject rejects other
				// types.
				SensingMethod value = (SensingMethod)System.Enum.ToObject(e, itemArray.GetValue(0));
				string result = ApplicationUtilities.GetResourceString(_resourceManagerName, value.ToString(format));
				// Null means the key has no entry.
				if (result == null) {
					result = ApplicationUtilities.FormatResourceString(_resourceManagerName, "Unknown", new object[] { value.ToString(format) });
				}
				return result;
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

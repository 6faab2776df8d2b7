/*
 * Gives a single thresholding code its text by converting it to ThreshHolding and looking up a
 * resource keyed by the enum's formatted text. Codes without an entry get the "Unknown" resource
 * with that text inserted. Other lengths use the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Threshold holding metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class ThreshHoldingMetadataFormatter : ObjectFormatInfo {
		public ThreshHoldingMetadataFormatter() : base() {
		}
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(ThreshHoldingMetadataFormatter),
			"ZenviNex.Formatters.ThreshHoldingMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {

				System.Type e = typeof(ThreshHolding);
				ThreshHolding value = (ThreshHolding)System.Enum.ToObject(e, itemArray.GetValue(0));
				// The format argument shapes the key: a null format keys by member name, and "D"
				// keys by number.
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

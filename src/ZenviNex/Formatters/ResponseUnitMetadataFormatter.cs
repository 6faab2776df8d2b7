/*
 * Turns a one-element response unit code into text. The value becomes a ResponseUnit, and its
 * formatted text is the resource key. A missing entry falls back to the "UnknownUnit" resource
 * with that text inserted. Other array lengths use the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Response unit metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class ResponseUnitMetadataFormatter : ObjectFormatInfo {
		public ResponseUnitMetadataFormatter() : base() {
		}
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(ResponseUnitMetadataFormatter),
			"ZenviNex.Formatters.ResponseUnitMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			// The format argument picks the key text, so "D" looks up by number rather than by
			// member name.
			if (itemArray.GetLength(0) == 1) {
				System.Type e = typeof(ResponseUnit);
				ResponseUnit value = (ResponseUnit)System.Enum.ToObject(e, itemArray.GetValue(0));
				string result = ApplicationUtilities.GetResourceString(_resourceManagerName, value.ToString(format));
				// Null means there is no entry, as for a code with no named member.
				if (result == null) {
					result = ApplicationUtilities.FormatResourceString(_resourceManagerName, "UnknownUnit", new object[] { value.ToString(format) });
				}
				return result;
			}

			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

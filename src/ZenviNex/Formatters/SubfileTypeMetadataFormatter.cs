/*
 * Turns a single subfile type code into text by converting it to SubfileType and looking up a
 * resource keyed by the enum's formatted text. When no entry exists, it substitutes the "Unknown"
 * resource with that text. Other lengths use the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Subfile type metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class SubfileTypeMetadataFormatter : ObjectFormatInfo {
		public SubfileTypeMetadataFormatter() : base() {
		}

		/// <summary>
		/// Computed once when the type initializes and shared by all instances.
		/// </summary>
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(SubfileTypeMetadataFormatter),
			"ZenviNex.Formatters.SubfileTypeMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			// The caller's format decides the key text; for example, "D" keys by number.
			if (itemArray.GetLength(0) == 1) {
				System.Type e = typeof(SubfileType);
				SubfileType value = (SubfileType)System.Enum.ToObject(e, itemArray.GetValue(0));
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

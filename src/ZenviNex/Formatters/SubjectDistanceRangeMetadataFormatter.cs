/*
 * Converts a single subject distance range code to SubjectDistanceRange and uses its formatted
 * text as a resource key. When no entry exists, the "Unknown" resource, filled with that text, is
 * returned. Arrays of other lengths are passed to the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Subject distance range metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class SubjectDistanceRangeMetadataFormatter : ObjectFormatInfo {
		public SubjectDistanceRangeMetadataFormatter() : base() {
		}
		/// <summary>
		/// Resolved once per type from the type and its default resource name.
		/// </summary>
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(SubjectDistanceRangeMetadataFormatter),
			"ZenviNex.Formatters.SubjectDistanceRangeMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {
			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				System.Type e = typeof(SubjectDistanceRange);
				// Enum.ToObject needs an integral or enum element, and other element types throw.
				SubjectDistanceRange value = (SubjectDistanceRange)System.Enum.ToObject(e, itemArray.GetValue(0));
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

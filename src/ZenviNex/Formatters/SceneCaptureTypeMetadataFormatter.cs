/*
 * Gives a single scene capture code its text by converting it to SceneCaptureType and using the
 * enum's formatted text as a resource key. Unmatched keys fall back to the "UnknownCaptureType"
 * resource, which embeds that text. Other lengths use the inherited formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Scene capture type metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class SceneCaptureTypeMetadataFormatter : ObjectFormatInfo {
		public SceneCaptureTypeMetadataFormatter() : base() {
		}
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(SceneCaptureTypeMetadataFormatter),
			"ZenviNex.Formatters.SceneCaptureTypeMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			// A null array throws above, while an empty or multi-element array reaches the base
			// call at the end.
			if (itemArray.GetLength(0) == 1) {
				System.Type e = typeof(SceneCaptureType);
				SceneCaptureType value = (SceneCaptureType)System.Enum.ToObject(e, itemArray.GetValue(0));
				string result = ApplicationUtilities.GetResourceString(_resourceManagerName, value.ToString(format));
				if (result == null) {
					result = ApplicationUtilities.FormatResourceString(_resourceManagerName, "UnknownCaptureType", new object[] { value.ToString(format) });
				}
				return result;
			}

			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

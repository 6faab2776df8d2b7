/*
 * Formats every element of an array as a SampleFormat. Each value is converted to the enum and its
 * formatted text is looked up as a resource key. A missing entry becomes the "UnknownFormat"
 * resource with that text inserted. The resulting string array goes to the inherited array
 * formatting.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Sample format metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class SampleFormatMetadataFormatter : ObjectFormatInfo {
		public SampleFormatMetadataFormatter() : base() {
		}
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(SampleFormatMetadataFormatter),
			"ZenviNex.Formatters.SampleFormatMetadataFormatter");

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			// Unlike the one-element formatters, arrays of any length are mapped, so an empty
			// input yields an empty string array for the base.
			string[] items = new string[itemArray.GetLength(0)];
			for (int i = 0; i < items.Length; ++i) {
				System.Type e = typeof(SampleFormat);
				SampleFormat value = (SampleFormat)System.Enum.ToObject(e, itemArray.GetValue(i));
				items[i] = ApplicationUtilities.GetResourceString(_resourceManagerName, value.ToString(format));
				if (items[i] == null) {
					items[i] = ApplicationUtilities.FormatResourceString(_resourceManagerName, "UnknownFormat", new object[] { value.ToString(format) });
				}
			}
			return base.FormatArrayData(format, items, provider);
		}

	}
}

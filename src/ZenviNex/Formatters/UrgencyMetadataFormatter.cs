/*
 * Maps an urgency value to text. FormatAnyData turns the single argument into the Urgency enum and
 * uses its formatted text as a resource key. When no entry exists, it returns the "Unknown"
 * resource with that text inserted.
 */
namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Urgency metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class UrgencyMetadataFormatter : ItemMetadataFormatter {
		public UrgencyMetadataFormatter() : base() {
		}
		private static readonly string _resourceManagerName = ApplicationUtilities.GetResourceName(typeof(UrgencyMetadataFormatter),
			"ZenviNex.Formatters.UrgencyMetadataFormatter");

		protected override string FormatAnyData(string format, object arg, System.IFormatProvider provider) {

			System.Type e = typeof(Urgency);
			// A null or non-integral arg makes Enum.ToObject throw.
			Urgency value = (Urgency)System.Enum.ToObject(e, arg);
			string result = ApplicationUtilities.GetResourceString(_resourceManagerName, ((System.Enum)value).ToString(format));
			if (result == null) {
				result = ApplicationUtilities.FormatResourceString(_resourceManagerName, "Unknown", new object[] { ((System.Enum)value).ToString(format) });
			}
			return result;
		}
	}
}

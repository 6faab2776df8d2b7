/*
 * Formats a single unsigned rational as a distance in meters. A numerator of 0 is shown as
 * "Unknown" and a numerator of uint.MaxValue as "Infinity", both checked before any division.
 * Other lengths use the inherited formatting.
 */
using System;

namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Subject distance metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class SubjectDistanceMetadataFormatter : ObjectFormatInfo {
		public SubjectDistanceMetadataFormatter() : base() {
		}

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				Rational val = (Rational)itemArray.GetValue(0);
				uint numerator = val.Numerator;

				if (0 == numerator) {
					return "Unknown";
				} else if (uint.MaxValue == numerator) {
					return "Infinity";
				}

				// A zero denominator with any other numerator prints 0 instead of reading Value;
				// for example, 5/0 gives "0 meters".
				double value = 0.0;
				if (0 != val.Denominator) {
					value = val.Value;
				}

				return string.Format(provider, "{0} meters", value.ToString(format, provider));
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

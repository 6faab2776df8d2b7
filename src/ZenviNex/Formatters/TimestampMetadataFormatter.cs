/*
 * Builds a time of day from a three-element array of signed or unsigned rationals, read as hours,
 * minutes and seconds. It sums them into a TimeSpan and formats it through a composite format
 * built from format. Any other length or element type goes to the inherited formatting.
 */
using System;

namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Timestamp metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class TimestampMetadataFormatter : ObjectFormatInfo {
		public TimestampMetadataFormatter() : base() {
		}

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {
			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }
			if (itemArray.GetLength(0) == 3) {
				System.TimeSpan time = System.TimeSpan.Zero;
				string format2 = ApplicationUtilities.CreateFormatString(format, new object[] { 0 });
				// The checks use the array's runtime type, so an object[] holding rationals
				// matches neither branch.
				if (itemArray is SRational[]) {
					SRational hour = (SRational)itemArray.GetValue(0);
					SRational minute = (SRational)itemArray.GetValue(1);
					SRational second = (SRational)itemArray.GetValue(2);
					// Each component with a zero denominator adds nothing. Fractions carry over:
					// when Value yields 14, 30 and 15 the sum is 14:30:15, and minutes of 90 alone
					// give 01:30:00.
					if (0 != hour.Denominator) {
						time += System.TimeSpan.FromHours(hour.Value);
					}
					if (0 != minute.Denominator) {
						time += System.TimeSpan.FromMinutes(minute.Value);
					}
					if (0 != second.Denominator) {
						time += System.TimeSpan.FromSeconds(second.Value);
					}

					return string.Format(provider, format2, time);
				} else if (itemArray is Rational[]) {
					Rational hour = (Rational)itemArray.GetValue(0);
					Rational minute = (Rational)itemArray.GetValue(1);
					Rational second = (Rational)itemArray.GetValue(2);
					if (0 != hour.Denominator) {
						time += System.TimeSpan.FromHours(hour.Value);
					}
					if (0 != minute.Denominator) {
						time += System.TimeSpan.FromMinutes(minute.Value);
					}
					if (0 != second.Denominator) {
						time += System.TimeSpan.FromSeconds(second.Value);
					}

					return string.Format(provider, format2, time);
				}
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

/*
 * Reads a single signed rational as a power-of-two exponent and writes it as a shutter time. The
 * integer quotient n gives 1/2^n seconds when n is not negative and 2^-n seconds when it is. Other
 * lengths use the inherited formatting.
 */
using System;


namespace ZenviNex.Formatters {
	/// -------------------------------------------------------------------------------------------
	/// <summary>	Shutter speed metadata formatter. </summary>
	/// -------------------------------------------------------------------------------------------
	public class ShutterSpeedMetadataFormatter : ObjectFormatInfo {
		public ShutterSpeedMetadataFormatter() : base() {
		}

		protected override string FormatArrayData(string format, System.Array itemArray, System.IFormatProvider provider) {

			if (itemArray == null) { throw new System.ArgumentNullException("itemArray"); }

			if (itemArray.GetLength(0) == 1) {
				int divisor = 0;
				SRational value = (SRational)itemArray.GetValue(0);
				// A zero denominator leaves the exponent at 0, giving "1/1 sec". For example, 13/2
				// truncates to 6 and gives "1/64 sec", while -3/1 gives "8 sec".
				if (value.Denominator != 0) {
					divisor = (int)value.Numerator / value.Denominator;
				}
				if (divisor < 0) {
					int seconds = (1 << -divisor);
					return string.Format(provider, "{0} sec", seconds.ToString(format, provider));
				}
				int exposureTime = (1 << divisor);
				return string.Format(provider, "1/{0} sec", exposureTime.ToString(format, provider));
			}
			return base.FormatArrayData(format, itemArray, provider);
		}

	}
}

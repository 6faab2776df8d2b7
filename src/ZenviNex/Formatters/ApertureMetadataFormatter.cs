using System;

namespace ZenviNex.Formatters
{
    /// <summary>
    /// Formats a single aperture value v as the f-number (√2)^v. Other lengths fall back to the
    /// base formatter.
    /// </summary>
    public class ApertureMetadataFormatter : ObjectFormatInfo
    {
        /// <summary>
        /// Converts the Array data into its string representation.
        /// </summary>
        /// <param name="format">The format to use. -or- A null reference (Nothing in Visual Basic)
        /// to use the default format defined for the type of the <see cref="T:System.IFormattable"></see> implementation.</param>
        /// <param name="itemArray">The array to convert.</param>
        /// <param name="provider">The provider to use to format the value. -or- A null reference
        /// (Nothing in Visual Basic) to obtain the numeric format information from the
        /// current locale setting of the operating system.</param>
        /// <returns>A <see cref="System.String"/> containing the value of the current instance in the specified format.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="itemArray"/> is null.</exception>
        protected override string FormatArrayData(string format, Array itemArray, IFormatProvider provider)
        {
            // Test the arguments
            if (itemArray == null) { throw new ArgumentNullException(ApplicationUtilities.ResolveString("ERR_ARRAY_NULL")); }
            if (itemArray.GetLength(0) == 1)
            {
                // Our option
                double f = 0;
                // Both Rational and SRational are accepted. Any other element type, or a zero
                // denominator, leaves f at 0, which prints as f/1. A value of 6 gives (√2)^6 = 8,
                // so f/8.
                if (itemArray is Rational[])
                {
                    Rational value = (Rational)itemArray.GetValue(0);
                    if (value.Denominator != 0) { f = value.Value; }
                }
                else if (itemArray is SRational[])
                {
                    SRational value = (SRational)itemArray.GetValue(0);
                    if (value.Denominator != 0) { f = value.Value; }
                }
                // An aperture value of 1 means f/1.0 (1)
                // An aperture value of 2 means f/1.4 (sqrt2)
                // An aperture value of 3 means f/2.0 (2)
                // An aperture value of 4 means f/2.8 (2 * sqrt2)
                // An aperture value of 5 means f/4.0 (4)
                return String.Format(provider, "f/{0}", Math.Pow(Math.Sqrt(2), f).ToString(format, provider));
            }
            return base.FormatArrayData(format, itemArray, provider);
        }
    }
}

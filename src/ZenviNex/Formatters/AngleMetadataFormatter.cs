using System;

namespace ZenviNex.Formatters
{
    /// <summary>
    /// Formats a three-element Rational array as hours, minutes and seconds. Other lengths fall
    /// back to the base formatter.
    /// </summary>
    public class AngleMetadataFormatter : ObjectFormatInfo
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
            if (itemArray.GetLength(0) == 3)
            {
                // Create our timespan structure
                TimeSpan convertedValue = TimeSpan.Zero;
                // Create our format string
                string valueFormat = ApplicationUtilities.CreateFormatString(format, 0, '"', 1, '\'', 2);
                // Elements must be Rational. The casts throw for any other element type.
                Rational hours = (Rational)itemArray.GetValue(0);
                Rational minutes = (Rational)itemArray.GetValue(1);
                Rational seconds = (Rational)itemArray.GetValue(2);
                // A zero denominator skips that part instead of dividing by zero. The parts are
                // summed, so fractions carry over: 1.5 hours plus 30 minutes gives 2 h 0 m 0 s.
                if (hours.Denominator != 0) { convertedValue += TimeSpan.FromHours((double)hours.Numerator / (double)hours.Denominator); }
                if (minutes.Denominator != 0) { convertedValue += TimeSpan.FromMinutes((double)minutes.Numerator / (double)minutes.Denominator); }
                if (seconds.Denominator != 0) { convertedValue += System.TimeSpan.FromSeconds((double)seconds.Numerator / (double)seconds.Denominator); }
                // Days × 24 + Hours keeps totals of 24 hours or more in the first field, so 25.5
                // hours prints as 25 and 30. Milliseconds × 0.001 makes seconds fractional: 12.25
                // s stays 12.25.
                return String.Format(provider, valueFormat, convertedValue.Days * 24 + convertedValue.Hours, convertedValue.Minutes, convertedValue.Seconds + convertedValue.Milliseconds * 0.001);
            }
            return base.FormatArrayData(format, itemArray, provider);
        }
    }
}

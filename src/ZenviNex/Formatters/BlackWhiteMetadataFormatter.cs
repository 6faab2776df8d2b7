using System;
using System.Drawing;

namespace ZenviNex.Formatters
{
    /// <summary>
    /// Takes six Rationals as X/Y pairs for cyan, magenta and yellow, and formats them as two
    /// colors through PaletteMetadataFormatter.
    /// </summary>
    public class BlackWhiteMetadataFormatter : ObjectFormatInfo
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
            // Only six-element arrays are handled here. Each element must be Rational, or the
            // casts below throw.
            if (itemArray.GetLength(0) == 6)
            {
                Rational cyanX = (Rational)itemArray.GetValue(0);
                Rational cyanY = (Rational)itemArray.GetValue(1);
                Rational magentaX = (Rational)itemArray.GetValue(2);
                Rational magentaY = (Rational)itemArray.GetValue(3);
                Rational yellowX = (Rational)itemArray.GetValue(4);
                Rational yellowY = (Rational)itemArray.GetValue(5);
                int cyanUintX = 0;
                int cyanUintY = 0;
                int magentaUintX = 0;
                int magentaUintY = 0;
                int yellowUintX = 0;
                int yellowUintY = 0;
                // The division truncates, so 7/2 gives 3. A zero denominator leaves that component
                // at 0.
                if (cyanX.Denominator != 0) { cyanUintX = (int)(cyanX.Numerator / cyanX.Denominator); }
                if (cyanY.Denominator != 0) { cyanUintY = (int)(cyanY.Numerator / cyanY.Denominator); }
                if (magentaX.Denominator != 0) { magentaUintX = (int)(magentaX.Numerator / magentaX.Denominator); }
                if (magentaY.Denominator != 0) { magentaUintY = (int)(magentaY.Numerator / magentaY.Denominator); }
                if (yellowX.Denominator != 0) { yellowUintX = (int)(yellowX.Numerator / yellowX.Denominator); }
                if (yellowY.Denominator != 0) { yellowUintY = (int)(yellowY.Numerator / yellowY.Denominator); }
                // The first color takes the X values as red, green and blue, and the second takes
                // the Y values. Color.FromArgb throws ArgumentException for any component outside
                // 0–255.
                return new PaletteMetadataFormatter().Format(format, new Color[] { Color.FromArgb(cyanUintX, magentaUintX, yellowUintX), Color.FromArgb(cyanUintY, magentaUintY, yellowUintY) }, provider);
            }
            // Otherwise do the base operation
            return base.FormatArrayData(format, itemArray, provider);
        }
    }
}

using System;

namespace ZenviNex.Formatters
{
    /// <summary>
    /// Byte arrays are encoded as Base64, and format and provider are ignored for them. Every other
    /// array, including null, goes to the base formatter.
    /// </summary>
    public class Base64MetadataFormatter : ObjectFormatInfo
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
        protected override string FormatArrayData(string format, Array itemArray, IFormatProvider provider)
        {
            // Is this a byte array?
            byte[] byteArray = itemArray as byte[];
            // Convert using built in helper
            if (byteArray != null) { return Convert.ToBase64String(byteArray); }
            // Otherwise work like the base does
            return base.FormatArrayData(format, itemArray, provider);
        }
    }
}

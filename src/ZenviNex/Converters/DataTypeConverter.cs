using System;
using System.Text;

namespace ZenviNex.Converters
{
    /// <summary>
    /// This converter converts the tag type to a usable string accessible within the C# code.
    /// </summary>
    public class DataTypeConverter : System.ComponentModel.StringConverter, IByteArrayConverter
    {
        public DataTypeConverter()
            : base()
        {
        }

        /// <summary>
        /// Determines if we can convert the given source type to a data type.
        /// </summary>
        /// <param name="context">The description context.</param>
        /// <param name="sourceType">The object source type.</param>
        /// <returns>Returns a value indicating whether the type can be converted.</returns>
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            // can only convert from byte[]
            if (sourceType == typeof(byte[]))
            {
                return (true);
            }
            return (base.CanConvertFrom(context, sourceType));
        }
        /// <summary>
        /// Converts an object to a data type.
        /// </summary>
        /// <param name="context">The description context.</param>
        /// <param name="culture">The culture data.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns the converted value.</returns>
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Non-byte[] sources go to StringConverter, which passes strings through and throws
            // for other unsupported types.
            byte[] byteArray = value as byte[];
            // can convert from byte array to data
            if (byteArray != null)
            {
                return (this.ConvertFromBytes(byteArray, 0, byteArray.Length));
            }
            else
            {
                return (base.ConvertFrom(context, culture, value));
            }
        }
        public object ConvertFromBytes(byte[] value, int startIndex, int count)
        {
            // The first 4 bytes select how the rest is read. count includes those 4 bytes.
            int dataType = BigEndianReader.ReadInt32(value, startIndex);
            switch (dataType)
            {
                case 0:
                    // Type 0 is ASCII text with trailing NULs trimmed, so "AB\0\0" becomes "AB".
                    return (Encoding.ASCII.GetString(value, startIndex + 4, count - 4).TrimEnd('\x0000'));
                default:
                    // Any other type returns a copy of the payload without the 4-byte prefix.
                    byte[] newValue = new byte[count - 4];
                    Array.Copy(value, startIndex + 4, newValue, 0, newValue.Length);
                    return (newValue);
            }
        }
    }
}

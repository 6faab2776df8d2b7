using System;
using System.ComponentModel;
using System.Globalization;

namespace ZenviNex.Converters
{
    /// <summary>
    /// Byte[] converter.
    /// </summary>
    public class ByteArrayConverter : TypeConverter, IByteArrayConverter
    {
        public ByteArrayConverter() : base()
        {
        }

        /// <summary>
        /// Determines if we can convert the given source type to a data type.
        /// </summary>
        /// <param name="context">The description context.</param>
        /// <param name="sourceType">The object source type.</param>
        /// <returns>Returns a value indicating whether the type can be converted.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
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
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            byte[] byteArray = value as byte[];
            // can convert from byte array to data
            if (byteArray != null)
            {
                // The whole array is read as one slice starting at 0.
                return (this.ConvertFromBytes(byteArray, 0, byteArray.Length));
            }
            else
            {
                // Other source types go to the base TypeConverter, which throws
                // NotSupportedException for sources it can't handle.
                return (base.ConvertFrom(context, culture, value));
            }
        }
        /// <summary>
        /// Derived converters override ConvertFromByteArray, not this method, so the slice
        /// arguments always reach them unchanged.
        /// </summary>
        public object ConvertFromBytes(byte[] value, int startIndex, int count)
        {
            return ConvertFromByteArray(value, startIndex, count);
        }
        /// <summary>
        /// Converts from a byte[] array to the specific type.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <returns>Returns the converted value.</returns>
        protected virtual object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            // The default returns a copy of the slice, so later writes to the source buffer don't
            // show through. Array.Copy throws if startIndex + count runs past the end of value.
            byte[] newBuffer = new byte[count];
            Array.Copy(value, startIndex, newBuffer, 0, count);
            return newBuffer;
        }
    }
}

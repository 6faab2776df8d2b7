using System;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace ZenviNex.Converters
{
    /// <summary>
    /// This converter converts any value to a byte[] array.
    /// </summary>
    public class ByteArrayTypeConverter : TypeConverter
    {
        public ByteArrayTypeConverter() : base()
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
        /// Determines if we can convert to the given destination.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>true if the conversion is possible, false if not.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // can only convert to a byte array
            if (destinationType == typeof(byte[]))
            {
                return (true);
            }
            return (base.CanConvertTo(context, destinationType));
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
            // Null, an empty char[] and values of unhandled types give null or an empty array
            // here. All of them are passed to the base, which throws for unsupported sources.
            byte[] byteArray = ToByteArray(value);
            // can convert from byte array to data
            if (byteArray != null && byteArray.Length > 0)
            {
                return (byteArray);
            }
            else
            {
                return (base.ConvertFrom(context, culture, value));
            }
        }
        /// <summary>
        /// Converts an object to another type.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The culture info.</param>
        /// <param name="value">The value to convert.</param>
        /// <param name="destinationType">The destination type.</param>
        /// <returns>Returns the converted data.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // conversion to a byte array has to occur
            if (destinationType == typeof(byte[]))
            {
                // Unlike ConvertFrom, this never falls back to the base. Null gives null, and an
                // unhandled type gives an empty array.
                return (ToByteArray(value));
            }
            return (base.ConvertTo(context, culture, value, destinationType));
        }
        /// <summary>
        /// Converts the given value to a byte[] array.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns the converted value.</returns>
        private static byte[] ToByteArray(object value)
        {
            // Null yields null, not an empty array.
            if (value == null)
            {
                return (null);
            }
            // if this object is already an array of bytes we don't have to do anything else
            byte[] byteArray = value as byte[];
            if (byteArray != null)
            {
                // The same instance is returned, not a copy, so changes to the result are seen by
                // whoever passed it in.
                return (byteArray);
            }
            // handle all of the primative cases first
            if (value is byte)
            {
                return (new byte[] { (byte)value });
            }
            else if (value is sbyte)
            {
                // unchecked keeps the two's-complement bit pattern, so -1 becomes 0xFF.
                return (new byte[] { unchecked((byte)(sbyte)value) });
            }
            else if (value is bool)
            {
                // BitConverter writes in the host's byte order (BitConverter.IsLittleEndian). bool
                // gives 1 byte, char, short and ushort 2, int, uint and float 4, long, ulong and
                // double 8.
                return (BitConverter.GetBytes((bool)value));
            }
            else if (value is char)
            {
                return (BitConverter.GetBytes((char)value));
            }
            else if (value is short)
            {
                return (BitConverter.GetBytes((short)value));
            }
            else if (value is int)
            {
                return (BitConverter.GetBytes((int)value));
            }
            else if (value is long)
            {
                return (BitConverter.GetBytes((long)value));
            }
            else if (value is ushort)
            {
                return (BitConverter.GetBytes((ushort)value));
            }
            else if (value is uint)
            {
                return (BitConverter.GetBytes((uint)value));
            }
            else if (value is ulong)
            {
                return (BitConverter.GetBytes((ulong)value));
            }
            else if (value is float)
            {
                return (BitConverter.GetBytes((float)value));
            }
            else if (value is double)
            {
                return (BitConverter.GetBytes((double)value));
            }
            else
            {
                // Only decimal, char[] and string are written here. Any other type writes nothing
                // and yields an empty array.
                using (MemoryStream mStream = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(mStream, Encoding.Default))
                {
                    if (value is decimal)
                    {
                        // A decimal is written as its four 32-bit parts, 16 bytes in all.
                        writer.Write((decimal)value);
                    }
                    else
                    {
                        char[] charArray = value as char[];
                        if (charArray != null)
                        {
                            // A char[] is written in Encoding.Default with no length prefix, so an
                            // empty char[] gives an empty array.
                            writer.Write(charArray);
                        }
                        else
                        {
                            string stringValue = value as string;
                            if (stringValue != null)
                            {
                                // A string gets a 7-bit-encoded length prefix before its bytes.
                                // For example, "ab" becomes 02 61 62, and an empty string becomes
                                // the single byte 00.
                                writer.Write(stringValue);
                            }
                        }
                    }
                    // Flush so any buffered output reaches the stream before ToArray copies it.
                    writer.Flush();
                    byte[] stream = mStream.ToArray();
                    return stream;
                }
            }
        }
    }
}

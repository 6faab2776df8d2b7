using System;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;
namespace ZenviNex.Converters
{
    /// <summary>
    /// Converts <see cref="String"/> instances to and from
    /// binary data and alternative <see cref="Type"/> instances.
    /// </summary>
    public class TextTypeConverter : StringConverter, IByteArrayConverter
    {
        #region Constructors
        /// <summary>
        /// Creates a new instance of the <see cref="TextTypeConverter"/> class.
        /// </summary>
        public TextTypeConverter()
            : base()
        {
        }
        #endregion

        #region TypeConverter Methods


        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"></see> that represents the type you want to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Are we looking to convert from a byte array?
            if (sourceType == typeof(byte[]))
            {
                // Byte arrays are accepted as a source in addition to what StringConverter
                // handles.
                return true;
            }
            else
            {
                return base.CanConvertFrom(context, sourceType);
            }
        }

        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="destinationType">A <see cref="T:System.Type"></see> that represents the type you want to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Are we looking to convert to byte array?
            if (destinationType == typeof(byte[]))
            {
                // Byte arrays are offered as a target, mirroring CanConvertFrom.
                return true;
            }
            else
            {
                return base.CanConvertTo(context, destinationType);
            }
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"></see> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object"></see> to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"></see> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Is this a byte array?
            byte[] byteArray = value as byte[];
            if (byteArray != null)
            {
                // The whole array is decoded, starting at offset 0.
                return this.ConvertFromBytes(byteArray, 0, byteArray.Length);
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }
        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
        /// <param name="culture">A <see cref="T:System.Globalization.CultureInfo"></see>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"></see> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"></see> to convert the value parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"></see> that represents the converted value.
        /// </returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Is this a conversion to byte array?
            if (destinationType == typeof(byte[]))
            {
                // Simple out of value?
                if (value == null) { return null; }
                // Is this already raw?
                if (value is byte[]) { return value; }
                // Create a stream and populate the array
                using (System.IO.MemoryStream mem = new System.IO.MemoryStream())
                {
                    // Encoding.ASCII writes no byte-order mark and turns any character above 0x7F
                    // into '?'. A string with such characters therefore does not survive a round
                    // trip.
                    using (System.IO.StreamWriter stream = new System.IO.StreamWriter(mem, Encoding.ASCII))
                    {
                        // Write(object) writes the value's ToString(). Any non-byte[] value is
                        // therefore encoded as its string form.
                        stream.Write(value);
                        // Flushing moves the buffered characters into the MemoryStream. Without
                        // it, ToArray could return an empty or short array.
                        stream.Flush();
                        // ToArray copies the buffer before the using blocks dispose the writer and
                        // the stream.
                        return mem.ToArray();
                    }
                }
            }
            else
            {
                // Null returns null, and a byte[] is returned as the same instance, not a copy.
                // Other targets are left to StringConverter.
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion

        #region IByteArrayConverter Members
        /// <summary>
        /// Converts from the specicied binary array between the indexes specified.
        /// </summary>
        /// <param name="value">The array to convert from.</param>
        /// <param name="startIndex">The starting index of the data to convert.</param>
        /// <param name="count">The zero-based count of bytes to convert from.</param>
        /// <returns>
        /// The converted value
        /// </returns>
        public object ConvertFromBytes(byte[] value, int startIndex, int count)
        {
            // Get our default encoding
            Encoding e = Encoding.Default;
            // Convert to a string then return after trimming the end
            string tempValue = e.GetString(value, startIndex, count);
            // Decoding uses Encoding.Default, which depends on the platform, while ConvertTo
            // encodes with ASCII. Only ASCII text is sure to read back unchanged. TrimEnd drops
            // trailing nul padding.
            return tempValue.TrimEnd('\0');
        }
        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;
namespace ZenviNex.Converters
{
    /// <summary>
    /// Converts <see cref="LabeledName"/> instances to and from
    /// binary data and alternative <see cref="Type"/> instances.
    /// </summary>
    public class TextDescriptionConverter : StringConverter, IByteArrayConverter
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="TextDescriptionConverter"/> class.
        /// </summary>
        public TextDescriptionConverter()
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
                // Byte arrays are accepted in addition to the string sources StringConverter
                // handles.
                return true;
            }
            else
            {
                // Every other source type is left to StringConverter.
                return base.CanConvertFrom(context, sourceType);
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
                // The whole array is converted, starting at offset 0.
                return this.ConvertFromBytes(byteArray, 0, byteArray.Length);
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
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
            // Make sure we've actually passed a valid input
            if (value == null) { throw new ArgumentNullException(ApplicationUtilities.ResolveString("ERR_SRC_NULL")); }

            // Create our array of information
            LabeledName data = new LabeledName();

            // Get the length as specified in the data
            int length = BigEndianReader.ReadInt32(value, startIndex);
            // New create our encoding instance
            Encoding encoding = Encoding.ASCII;

            // Start past the count
            int index = startIndex + 4;

            // non-Unicode ASCII string count (including terminating nul) followed 
            // by the ASCII string. (Unicode description can be empty)
            if (length > 0)
            {
                // The length includes the terminating nul, which TrimEnd removes. A length of zero
                // or less skips the string and leaves index unchanged.
                data.Label = encoding.GetString(value, index, length).TrimEnd('\0');
                // update index
                index += length;
            }

            // The Unicode language code(2 bytes), e.g. Unicode language code followed by  nul 
            data.Scope = encoding.GetString(value, index, 2).TrimEnd('\0');
            // Next we have the Unicode language code, e.g. Unicode language code followed by nul 
            data.Subscope = encoding.GetString(value, index + 2, 2).TrimEnd('\0');
            // Next we have the Unicode count and then that value as Unicode
            length = BigEndianReader.ReadInt32(value, index + 4);
            // 8 bytes are skipped: two 2-byte codes plus the 4-byte Unicode count.
            index += 8;

            // Deserialize the unicode string
            if (length > 0)
            {
                // The Unicode count is in characters, and each takes 2 big-endian UTF-16 bytes. So
                // a count of 5 reads 10 bytes.
                data.Code = Encoding.BigEndianUnicode.GetString(value, index, length + length).TrimEnd('\0');
                // update index
                index += length + length;
            }

            // A UInt16 of the scriptcode (see terminating notes above)
            data.Tag = encoding.GetString(value, index, 2).TrimEnd('\0');
            // update index
            index += 2;

            // A byte forming the scriptcode, preceded by a the length
            byte scriptLength = value[index++];
            // The script length is a single byte, so Note is at most 255 bytes. Zero leaves Note
            // unset.
            if (scriptLength > 0)
            {
                data.Note = encoding.GetString(value, index, scriptLength).TrimEnd('\0');
            }

            return data;
        }
        #endregion
    }
}

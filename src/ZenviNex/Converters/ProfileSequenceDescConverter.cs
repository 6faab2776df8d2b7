using System;
using System.Text;
using System.Xml.Serialization;
namespace ZenviNex.Converters
{
    /// <summary>
    /// Converts <see cref="MediaRecord"/> instances to and from
    /// binary data.
    /// </summary>
    public class ProfileSequenceDescConverter : ByteArrayConverter
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="ProfileSequenceDescConverter"/> class.
        /// </summary>
        public ProfileSequenceDescConverter() : base()
		{
        }

        #endregion

        #region Converter Methods

        /// <summary>
        /// Performs the processing of the specified argument value into a raw value of a defined type. This must be implemented in a derived class.
        /// </summary>
        /// <param name="value">The T specific that contains the value to convert from.</param>
        /// <param name="startIndex">The zero-based starting byte in the array from where to convert.</param>
        /// <param name="count">The number of bytes to include in the conversion.</param>
        /// <returns>
        /// The converted value. 
        /// </returns>
        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            // Read the count from the first bytes
            uint entryCount = BigEndianReader.ReadUInt32(value, startIndex);

            // Start past the count
            int index = startIndex + 4;

            // Each entry takes at least 20 bytes, so the count cannot exceed what remains
            if (entryCount > (uint)Math.Max(0, value.Length - index) / 20)
            {
                // Each entry has a fixed 20-byte part: three 4-byte ASCII fields and one 8-byte
                // value. Dividing the bytes left by 20 caps entryCount before the array is
                // allocated. For example, 100 bytes left allows at most 5 entries. Math.Max keeps
                // the remainder at zero or above when startIndex + 4 is already past the end.
                throw new ArgumentOutOfRangeException("value");
            }

            // Create our array of information
            MediaRecord[] values = new MediaRecord[entryCount];

            // Get an encoding
            Encoding encoding = Encoding.ASCII;

            // Loop over
            for (int i = 0; i < values.Length; i++)
            {
                // Read the device manufacturer
                values[i].Title = encoding.GetString(value, index, 4).TrimEnd('\0');
                // Read the device model
                values[i].Subtitle = encoding.GetString(value, index + 4, 4).TrimEnd('\0');
                // Read the device attributes
                values[i].Timestamp = BigEndianReader.ReadInt64(value, index + 8);
                // Read the technology information
                values[i].Note = encoding.GetString(value, index + 16, 4).TrimEnd('\0');
                // Update our index
                index += 20;

                // Deserialize the description data
                MultiLocalizedUnicodeCollection descriptionData = new MultiLocalizedUnicodeCollection();
                // ReadNameRecords returns the bytes it consumed, and that varies per entry. The
                // next entry's offset is known only after both record sets are read, so entries
                // must be parsed strictly in order.
                index += MultiLocalizedUnicodeTypeConverter.ReadNameRecords(descriptionData, value, index);
                values[i].Items = descriptionData;

                // Deserialize the model data
                MultiLocalizedUnicodeCollection modelData = new MultiLocalizedUnicodeCollection();
                // The model records start immediately after the description records end.
                index += MultiLocalizedUnicodeTypeConverter.ReadNameRecords(modelData, value, index);
                values[i].Tags = modelData;
            }

            // Return our array of values
            return values;
        }

        #endregion
    }
}

using System;
using System.Xml.Serialization;

namespace ZenviNex.Converters
{
    /// <summary>
    /// Converts <see cref="ColorRange"/> instances to and from
    /// binary data and alternative <see cref="Type"/> instances.
    /// </summary>
    public class ViewingConditionsConverter : ByteArrayConverter
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="ViewingConditionsConverter"/> class.
        /// </summary>
        public ViewingConditionsConverter()
            : base()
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
            // Get the correct offset to use for input data
            int index = startIndex;
            // Create our temporary structure
            ColorRange data = new ColorRange();
            // Load data directly from our input array
            data.Start.First = new Fixed16(BigEndianReader.ReadInt32(value, index));
            // The record is a fixed 28 bytes from startIndex: Start at 0–11, End at 12–23 and
            // Steps at 24–27.
            data.Start.Second = new Fixed16(BigEndianReader.ReadInt32(value, index + 4));
            data.Start.Third = new Fixed16(BigEndianReader.ReadInt32(value, index + 8));
            data.End.First = new Fixed16(BigEndianReader.ReadInt32(value, index + 12));
            data.End.Second = new Fixed16(BigEndianReader.ReadInt32(value, index + 16));
            data.End.Third = new Fixed16(BigEndianReader.ReadInt32(value, index + 20));
            // Unlike the six values before it, Steps is read as a plain 32-bit integer, not a
            // Fixed16.
            data.Steps = BigEndianReader.ReadInt32(value, index + 24);
            // return our value
            return data;
        }

        #endregion
    }
}

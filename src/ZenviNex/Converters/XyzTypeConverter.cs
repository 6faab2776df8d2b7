using System;
using System.Xml.Serialization;
namespace ZenviNex.Converters
{
    /// <summary>
    /// Converts <see cref="ColorTriplet"/> instances to and from
    /// binary data and alternative <see cref="Type"/> instances.
    /// </summary>
    public class XyzTypeConverter : ByteArrayConverter
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="XyzTypeConverter"/> class.
        /// </summary>
        public XyzTypeConverter()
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
            // Get the starting offset and size
            int index = startIndex;
            // count sets how many 12-byte triplets are read. Integer division drops any remainder:
            // count 40 gives 3 triplets and ignores the last 4 bytes, and any count below 12 gives
            // an empty array.
            int size = count;
            // Create our array of values
            ColorTriplet[] items = new ColorTriplet[size / 12];
            // Load our data from the array
            for (int i = 0; i < items.Length; i++)
            {
                // Load the 3 values from the array
                items[i].First = new Fixed16(BigEndianReader.ReadInt32(value, index));
                items[i].Second = new Fixed16(BigEndianReader.ReadInt32(value, index + 4));
                items[i].Third = new Fixed16(BigEndianReader.ReadInt32(value, index + 8));
                // And finally, adjust the index
                index += 12;
            }
            // return our array of numbers
            return items;
        }

        #endregion
    }
}

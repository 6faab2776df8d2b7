using System;
using System.Text;
using System.Xml.Serialization;
using System.Diagnostics;

namespace ZenviNex.Converters
{
    /// <summary>
    /// Converts <see cref="ImageHeader"/> instances to and from
    /// binary data and alternative <see cref="Type"/> instances.
    /// </summary>
    public class ResponseCurveSetConverter : ByteArrayConverter
    {
        /// <summary>
        /// Initializes a new instance of the ResponseCurveSetConverter class.
        /// </summary>
        public ResponseCurveSetConverter()
        {

        }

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
            // get our encoding
            Encoding encoding = Encoding.ASCII;

            // Create our return value
            ImageHeader outputData = new ImageHeader();

            // Extract the number of elements
            outputData.Version = BigEndianReader.ReadUInt16(value, startIndex);
            // Extract the count of measurement types
            outputData.Flags = BigEndianReader.ReadUInt16(value, startIndex + 2);
            // Read fixed array of offsets
            int index = startIndex + 4;
            // Flags is the number of sections. One 4-byte offset per section follows the 4-byte
            // header. For example, Flags 3 puts offsets at startIndex + 4, + 8 and + 12.
            int[] offsets = new int[outputData.Flags];
            for (int i = 0; i < offsets.Length; i++)
            {
                // Each offset is later used as an absolute position in value. It is not added to
                // startIndex.
                offsets[i] = BigEndianReader.ReadInt32(value, index);
                index += 4;
            }
            // Create our return data
            outputData.Sections = new Section[outputData.Flags];
            // Process each curve
            for (int i = 0; i < offsets.Length; i++)
            {
                // Move to the correct location
                index = offsets[i];
                // Read the curve type signature
                outputData.Sections[i].Name = encoding.GetString(value, index, 4).TrimEnd('\0');
                // Create the counts array
                uint[] counts = new uint[outputData.Version];
                // This skips the 4-byte signature. Version sets the length of all three
                // per-section arrays that follow: counts, triplets and rows. They share the same
                // index.
                index += 4;
                // Read counts
                for (int c = 0; c < counts.Length; c++)
                {
                    counts[c] = BigEndianReader.ReadUInt32(value, index);
                    index += 4;
                }
                outputData.Sections[i].Offsets = counts;
                // Create an array for the XYZ numbers
                ColorTriplet[] numbers = new ColorTriplet[outputData.Version];
                // Each triplet is three 4-byte values, which is 12 bytes.
                for (int c = 0; c < numbers.Length; c++)
                {
                    numbers[c].First = new Fixed16(BigEndianReader.ReadInt32(value, index));
                    numbers[c].Second = new Fixed16(BigEndianReader.ReadInt32(value, index + 4));
                    numbers[c].Third = new Fixed16(BigEndianReader.ReadInt32(value, index + 8));
                    index += 12;
                }
                outputData.Sections[i].Entries = numbers;
                // Create the 2d response array
                GridSize[][] fixedValues = new GridSize[outputData.Version][];
                // Row x takes its length from counts[x], so the counts must be read before the
                // rows.
                for (int x = 0; x < fixedValues.GetLength(0); x++)
                {
                    // Each value takes 8 bytes, so the count cannot exceed what remains
                    if (counts[x] > (uint)Math.Max(0, value.Length - index) / 8)
                    {
                        // Each row value takes 8 bytes, so counts[x] is limited to the bytes left
                        // divided by 8 before allocation. For example, 80 bytes left allows 10.
                        throw new ArgumentOutOfRangeException("value");
                    }
                    // Create the sub array
                    fixedValues[x] = new GridSize[counts[x]];
                    // Read values in
                    for (int y = 0; y < fixedValues[x].Length; y++)
                    {
                        // Layout of each value: two 16-bit fields, then one 4-byte fixed value.
                        fixedValues[x][y].Width = BigEndianReader.ReadUInt16(value, index);
                        fixedValues[x][y].Height = BigEndianReader.ReadUInt16(value, index + 2);
                        fixedValues[x][y].Anchor = new Fixed16(BigEndianReader.ReadInt32(value, index + 4));
                        index += 8;
                    }
                }
                outputData.Sections[i].Rows = fixedValues;
            }

            return outputData;
        }
    }
}

using System;
using System.Xml.Serialization;

namespace ZenviNex.Converters
{
    /// <summary>
    /// Converts <see cref="ColorimetricProfile"/> instances to and from
    /// binary data and alternative <see cref="Type"/> instances.
    /// </summary>
    public class ParametricCurveConverter : ByteArrayConverter
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="ParametricCurveConverter"/> class.
        /// </summary>
        public ParametricCurveConverter()
            : base()
        {
        }

        #endregion

        #region Converter Methods

        /// <summary>
        /// Reads a parametric curve from the specified array into the passed structure.
        /// </summary>
        /// <param name="data">The structure to populate.</param>
        /// <param name="value">The array to read from.</param>
        /// <param name="startIndex">The zero-based starting byte in the array from where to read.</param>
        /// <returns>The number of bytes consumed.</returns>
        internal static int ReadCurve(ref ColorimetricProfile data, byte[] value, int startIndex)
        {
            // Read the 2 bytes which tell us the function type
            data.MajorVersion = BigEndianReader.ReadUInt16(value, startIndex);

            // Reserved, must be set to 0 
            data.MinorVersion = BigEndianReader.ReadUInt16(value, startIndex + 2);

            // The function type fixes how many 4-byte parameters follow the 4-byte header, and
            // each case returns 4 + 4 × that count so the caller can step past the curve.
            // Parameters always fill the same fields in order: g, a, b, c, d, e, f go to
            // RedPrimary, GreenPrimary, BluePrimary, WhitePoint, ReferenceWhite, Midpoint,
            // Ambient. Fields a type does not use are left as they were.
            switch (data.MajorVersion)
            {
                // Type 0:
                // Y = X ^ g 
                case 0:
                    // g 
                    data.RedPrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 4));
                    // This means we've consumed exactly 8 bytes.
                    return 8;
                // Type 1:
                // Y = (aX + b)^g  | X >= -b/a 
                // Y = 0           | else
                case 1:
                    // g
                    data.RedPrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 4));
                    // a 
                    data.GreenPrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 8));
                    // b 
                    data.BluePrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 12));
                    // Three parameters: 4 + 3 × 4 = 16 bytes.
                    return 16;
                // Type 2: 
                // Y = (aX + b)^g + c | X >= -b/a 
                // Y = c              | else 
                case 2:
                    // g 
                    data.RedPrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 4));
                    // a
                    data.GreenPrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 8));
                    // b
                    data.BluePrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 12));
                    // c
                    data.WhitePoint = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 16));
                    // Four parameters: 4 + 4 × 4 = 20 bytes.
                    return 20;
                // Type 3:
                // Y = (aX + b)^g  | X >= d 
                // Y = cX          | else 
                case 3:
                    // g 
                    data.RedPrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 4));
                    // a 
                    data.GreenPrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 8));
                    // b 
                    data.BluePrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 12));
                    // c 
                    data.WhitePoint = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 16));
                    // d 
                    data.ReferenceWhite = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 20));
                    // Five parameters: 4 + 5 × 4 = 24 bytes.
                    return 24;
                // Type 4:
                // Y = (aX + b)^g + e  | X >= d
                // Y = cX + f          | else 
                case 4:
                    // g 
                    data.RedPrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 4));
                    // a 
                    data.GreenPrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 8));
                    // b 
                    data.BluePrimary = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 12));
                    // c 
                    data.WhitePoint = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 16));
                    // d 
                    data.ReferenceWhite = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 20));
                    // e 
                    data.Midpoint = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 24));
                    // f 
                    data.Ambient = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 28));
                    // Seven parameters, the most of any type: 4 + 7 × 4 = 32 bytes.
                    return 32;
                // The returned 4 covers only the type and reserved fields. Any payload that
                // follows an unknown type is not counted.
                default:
                    // Unknown function type, only the header was consumed
                    return 4;
            }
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
            // Create our curve information
            ColorimetricProfile data = new ColorimetricProfile();

            // Read the curve from the array
            ReadCurve(ref data, value, startIndex);

            // Only one curve is returned, so the consumed byte count from ReadCurve is not needed
            // here.
            return data;
        }

        #endregion
    }
}

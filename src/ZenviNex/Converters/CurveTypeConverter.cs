/*
 * Reads a big-endian 32-bit entry count followed by that many 16-bit values. A count of exactly
 * one yields a single FixedU8, and any other count, zero included, yields the array from
 * BigEndianReader.ReadUInt16Array. ReadCurve is internal and reports how many bytes it consumed,
 * so other callers can step to whatever follows the curve.
 */
using System;

namespace ZenviNex.Converters
{
    public class CurveTypeConverter : ByteArrayConverter
    {
        public CurveTypeConverter()
            : base()
        {
        }

        internal static int ReadCurve(out object outValue, byte[] value, int startIndex)
        {
            object model;
            int tagCount = BigEndianReader.ReadInt32(value, startIndex);
            // Negative counts are rejected. Each entry takes 2 bytes after the 4-byte count, so 14
            // bytes from startIndex allow at most 5 entries.
            if (tagCount < 0 || tagCount > (value.Length - (long)startIndex - 4) / 2)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            int byteCount = tagCount * 2;
            if (tagCount == 1)
            {
                model = new FixedU8(BigEndianReader.ReadUInt16(value, startIndex + 4));
            }
            else
            {
                model = BigEndianReader.ReadUInt16Array(value, startIndex + 4, byteCount);
            }
            outValue = model;
            // The result covers the 4-byte count plus the entries. For example, 3 entries consume
            // 4 + 6 = 10 bytes.
            return byteCount + 4;
        }

        /// <summary>
        /// Converts from a byte[] array to the specific type.
        /// </summary>
        /// <param name="value">The bytes to convert.</param>
        /// <returns>Returns the converted value.</returns>
        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            object model;
            // Only one curve is read here, so the byte count that ReadCurve returns is not needed.
            ReadCurve(out model, value, startIndex);
            return model;
        }

    }
}

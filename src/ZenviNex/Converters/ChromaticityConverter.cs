/*
 * Parses a big-endian record into a CodeTable: a 16-bit channel count at the start, a 16-bit code
 * two bytes after it, then one 8-byte pair of unsigned fixed-point values per channel. The count
 * is checked against the bytes left after the 4-byte header before the array is allocated.
 */
using System;

namespace ZenviNex.Converters
{
    public class ChromaticityConverter : ByteArrayConverter
    {
        public ChromaticityConverter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            CodeTable model = new CodeTable();
            model.Code = BigEndianReader.ReadUInt16(value, startIndex + 2);
            uint channelCount = BigEndianReader.ReadUInt16(value, startIndex);
            // Each channel needs 8 bytes after the 4-byte header. For example, 20 bytes from
            // startIndex allow (20 - 4) / 8 = 2 channels, so a count of 3 throws. The long cast
            // keeps the subtraction from wrapping.
            if (channelCount > (value.Length - (long)startIndex - 4) / 8)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            RationalPair[] channels = new RationalPair[channelCount];
            int offset = startIndex + 4;
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i].Numerator = new FixedU16(BigEndianReader.ReadUInt32(value, offset));
                channels[i].Denominator = new FixedU16(BigEndianReader.ReadUInt32(value, offset + 4));
                offset += 8;
            }
            model.Entries = channels;
            return (model);
        }

    }
}

/*
 * Parses a ProfileBlock from a 76-byte header and a list of entries. The header holds three
 * big-endian 32-bit values followed by two 32-byte ASCII strings. The field named Offset gives the
 * entry count, and Size gives the number of 16-bit device values per entry. Each entry is a
 * 32-byte name, three 16-bit values and Size device values.
 */
using System;
using System.Text;

namespace ZenviNex.Converters
{
    public class NamedColor2Converter : ByteArrayConverter
    {
        public NamedColor2Converter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            ProfileBlock dictionary = new ProfileBlock();
            dictionary.Count = BigEndianReader.ReadUInt32(value, startIndex);
            dictionary.Offset = BigEndianReader.ReadUInt32(value, startIndex + 4);
            dictionary.Size = BigEndianReader.ReadUInt32(value, startIndex + 8);
            string prefix = asciiEncoding.GetString(value, startIndex + 12, 32).TrimEnd('\x0000');
            string suffix = asciiEncoding.GetString(value, startIndex + 44, 32).TrimEnd('\x0000');
            dictionary.Name = prefix;
            dictionary.Label = suffix;
            long available = value.Length - (long)startIndex - 76;
            // Each entry takes 38 + 2 * Size bytes. For example, Size = 3 with 176 bytes available
            // after the header allows 176 / 44 = 4 entries. The Size check runs first, and 2L
            // keeps the divisor in long arithmetic.
            if (dictionary.Size > available / 2 || dictionary.Offset > available / (38 + 2L * dictionary.Size))
            {
                throw new ArgumentOutOfRangeException("value");
            }
            // The entry count comes from the field named Offset.
            LookupEntry[] entries = new LookupEntry[dictionary.Offset];
            int offset = startIndex + 76;
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i].Name = asciiEncoding.GetString(value, offset, 32).TrimEnd('\x0000');
                entries[i].Values = new ushort[] { 
                    BigEndianReader.ReadUInt16(value, offset+32),
                    BigEndianReader.ReadUInt16(value, offset+34),
                    BigEndianReader.ReadUInt16(value, offset+36),};
                offset += 38;
                // Each entry gets its own array, filled from the Size 16-bit values that directly
                // follow its 38 fixed bytes.
                ushort[] deviceColors = new ushort[dictionary.Size];
                for (int x = 0; x < deviceColors.Length; x++)
                {
                    deviceColors[x] = BigEndianReader.ReadUInt16(value, offset);
                    offset += 2;
                }
                entries[i].Indices = deviceColors;
            }
            dictionary.Entries = entries;
            return (dictionary);
        }
    }
}

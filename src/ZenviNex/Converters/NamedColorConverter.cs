/*
 * Parses a Section2 from a 72-byte header and fixed 38-byte entries. The header holds two
 * big-endian 32-bit values and two 32-byte ASCII strings with trailing NULs trimmed, and Length
 * gives the entry count. Each entry is a 32-byte name plus three big-endian 16-bit codes.
 */
using System;
using System.Text;

namespace ZenviNex.Converters
{
    public class NamedColorConverter : ByteArrayConverter
    {
        public NamedColorConverter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            Section2 dictionary = new Section2();
            dictionary.Offset = BigEndianReader.ReadUInt32(value, startIndex);
            dictionary.Length = BigEndianReader.ReadUInt32(value, startIndex + 4);
            string prefix = asciiEncoding.GetString(value, startIndex + 8, 32).TrimEnd('\x0000');
            string suffix = asciiEncoding.GetString(value, startIndex + 40, 32).TrimEnd('\x0000');
            dictionary.Title = prefix;
            dictionary.Description = suffix;
            // Each entry takes 38 bytes after the 72-byte header. For example, 148 bytes from
            // startIndex allow (148 - 72) / 38 = 2 entries.
            if (dictionary.Length > (value.Length - (long)startIndex - 72) / 38)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            CodeSet[] entries = new CodeSet[dictionary.Length];
            int offset = startIndex + 72;
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i].Name = asciiEncoding.GetString(value, offset, 32).TrimEnd('\x0000');
                entries[i].Codes = new ushort[] { 
                    BigEndianReader.ReadUInt16(value, offset+32),
                    BigEndianReader.ReadUInt16(value, offset+34),
                    BigEndianReader.ReadUInt16(value, offset+36),};
                offset += 38;
            }
            dictionary.Channels = entries;
            return (dictionary);
        }

    }
}

/*
 * Reads a big-endian 32-bit count, then that many 38-byte records into a KeyedCodes array. Each
 * record is a 32-byte ASCII key with trailing NULs trimmed, followed by three big-endian 16-bit
 * codes.
 */
using System;
using System.Text;

namespace ZenviNex.Converters
{
    public class ColorantTableConverter : ByteArrayConverter
    {
        public ColorantTableConverter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            uint tagCount = BigEndianReader.ReadUInt32(value, startIndex);
            // Each record takes 38 bytes after the 4-byte count. For example, 80 bytes from
            // startIndex allow (80 - 4) / 38 = 2 records.
            if (tagCount > (value.Length - (long)startIndex - 4) / 38)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            KeyedCodes[] newValue = new KeyedCodes[tagCount];
            int offset = startIndex + 4;
            ASCIIEncoding enc = new ASCIIEncoding();
            for (int i = 0; i < newValue.Length; i++)
            {
                newValue[i].Key = enc.GetString(value, offset, 32).TrimEnd('\x0000');
                newValue[i].Codes = new ushort[] { 
                    BigEndianReader.ReadUInt16(value, offset+32),
                    BigEndianReader.ReadUInt16(value, offset+34),
                    BigEndianReader.ReadUInt16(value, offset+36) 
                };

                offset += 38;
            }
            return (newValue);
        }
    }
}

/*
 * Reads a big-endian 32-bit count followed by that many single bytes and returns a new array
 * holding a copy of those bytes.
 */
using System;

namespace ZenviNex.Converters
{
    public class ColorantOrderConverter : ByteArrayConverter
    {
        public ColorantOrderConverter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            uint tagCount = BigEndianReader.ReadUInt32(value, startIndex);
            // The count must fit in the bytes after the 4-byte header. For example, 10 bytes from
            // startIndex allow at most 6.
            if (tagCount > value.Length - (long)startIndex - 4)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            byte[] newValue = new byte[tagCount];
            Array.Copy(value, startIndex + 4, newValue, 0, newValue.Length);
            return (newValue);
        }



    }
}

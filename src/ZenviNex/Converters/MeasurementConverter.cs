/*
 * Reads seven 4-byte big-endian fields at fixed positions into an ImageInfo, covering 28 bytes
 * from startIndex. These are an integer kind, three signed fixed-point origin values, integer
 * flags, an unsigned fixed-point rating and an integer index.
 */
using System;

namespace ZenviNex.Converters
{
    public class MeasurementConverter : ByteArrayConverter
    {
        public MeasurementConverter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            ImageInfo info = new ImageInfo();
            info.Kind = BigEndianReader.ReadInt32(value, startIndex);
            info.Origin.First = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 4));
            info.Origin.Second = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 8));
            info.Origin.Third = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 12));
            info.Flags = BigEndianReader.ReadInt32(value, startIndex + 16);
            // Rating is read as unsigned 16.16-style fixed point, unlike the three signed Origin
            // values.
            info.Rating = new FixedU16(BigEndianReader.ReadUInt32(value, startIndex + 20));
            info.Index = BigEndianReader.ReadInt32(value, startIndex + 24);
            return (info);
        }

    }
}

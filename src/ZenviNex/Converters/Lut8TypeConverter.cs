using System;

namespace ZenviNex.Converters
{
    /// <summary>
    /// Parses a GlyphTable from a 40-byte header and three byte grids. The header holds four
    /// single-byte fields and nine signed fixed-point values. Map0 is Layer0 rows of 256 bytes,
    /// Map1 has Layer2 to the power Layer0 rows of Layer1 bytes, and Map2 is Layer1 rows of 256
    /// bytes. The total is checked against the remaining input before allocation.
    /// </summary>
    public class Lut8TypeConverter : ByteArrayConverter
    {
        public Lut8TypeConverter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            if (value == null)
            {
                throw new ArgumentNullException(Local.Undefined);
            }
            GlyphTable model = new GlyphTable();
            model.Layer0 = value[startIndex];
            model.Layer1 = value[startIndex + 1];
            model.Layer2 = value[startIndex + 2];
            model.Layer3 = value[startIndex + 3];
            model.Slot0 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 4));
            model.Slot1 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 8));
            model.Slot2 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 12));
            model.Slot3 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 16));
            model.Slot4 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 20));
            model.Slot5 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 24));
            model.Slot6 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 28));
            model.Slot7 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 32));
            model.Slot8 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 36));
            // Each element is one byte. For example, Layer0 = 3, Layer1 = 3 and Layer2 = 2 need
            // 768 + 8 * 3 + 768 = 1560 bytes. The double arithmetic keeps the power from
            // overflowing.
            double requiredBytes = (double)model.Layer0 * 256
                + Math.Pow(model.Layer2, model.Layer0) * model.Layer1
                + (double)model.Layer1 * 256;
            // The grids start after the 40-byte header, and the long cast keeps the subtraction
            // from wrapping.
            if (requiredBytes > value.Length - (long)startIndex - 40)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            model.Map0 = new byte[model.Layer0, 256];
            model.Map1 = new byte[(int)Math.Pow(model.Layer2, model.Layer0), model.Layer1];
            model.Map2 = new byte[model.Layer1, 256];
            // One offset advances a byte per element through Map0, Map1 and Map2 in turn, so the
            // loop order must follow the stored layout.
            int offset = startIndex + 40;
            for (int i = 0; i < model.Map0.GetLength(0); i++)
            {
                for (int j = 0; j < model.Map0.GetLength(1); j++)
                {
                    model.Map0[i, j] = value[offset++];
                }
            }
            for (int i = 0; i < model.Map1.GetLength(0); i++)
            {
                for (int j = 0; j < model.Map1.GetLength(1); j++)
                {
                    model.Map1[i, j] = value[offset++];
                }
            }
            for (int i = 0; i < model.Map2.GetLength(0); i++)
            {
                for (int j = 0; j < model.Map2.GetLength(1); j++)
                {
                    model.Map2[i, j] = value[offset++];
                }
            }
            return (model);
        }

    }
}

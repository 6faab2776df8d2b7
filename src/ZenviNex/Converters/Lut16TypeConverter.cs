/*
 * Parses a BlockTable from a 44-byte header and three grids of big-endian 16-bit values. The
 * header holds four single-byte fields, nine signed fixed-point values and two 16-bit lengths. The
 * grid shapes are derived from the header: Grid0 is Channel0 by Width, Grid1 has Channel2 to the
 * power Channel0 rows of Channel1 values, and Grid2 is Channel1 by Height. The total size is
 * checked before any grid is allocated.
 */
using System;

namespace ZenviNex.Converters
{
    public class Lut16TypeConverter : ByteArrayConverter
    {
        public Lut16TypeConverter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            if (value == null)
            {
                throw new ArgumentNullException(Local.Undefined);
            }
            BlockTable model = new BlockTable();
            model.Channel0 = value[startIndex];
            model.Channel1 = value[startIndex + 1];
            model.Channel2 = value[startIndex + 2];
            model.Channel3 = value[startIndex + 3];
            model.Slot0 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 4));
            model.Slot1 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 8));
            model.Slot2 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 12));
            model.Slot3 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 16));
            model.Slot4 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 20));
            model.Slot5 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 24));
            model.Slot6 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 28));
            model.Slot7 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 32));
            model.Slot8 = new Fixed16(BigEndianReader.ReadInt32(value, startIndex + 36));
            model.Width = BigEndianReader.ReadUInt16(value, startIndex + 40);
            model.Height = BigEndianReader.ReadUInt16(value, startIndex + 42);
            // The bytes needed are two per grid element. For example, with Channel0 = 3, Channel1
            // = 3, Channel2 = 2 and Width = Height = 256, this gives (768 + 8 * 3 + 768) * 2 =
            // 3120 bytes. It is computed in double so that the power cannot overflow int.
            double requiredBytes = ((double)model.Channel0 * model.Width
                + Math.Pow(model.Channel2, model.Channel0) * model.Channel1
                + (double)model.Channel1 * model.Height) * 2;
            // The grids start after the 44-byte header, and the long cast keeps the subtraction
            // from wrapping.
            if (requiredBytes > value.Length - (long)startIndex - 44)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            model.Grid0 = new ushort[model.Channel0, model.Width];
            // The row count is Channel2 raised to Channel0. For example, 2 and 3 give 8 rows.
            model.Grid1 = new ushort[(int)Math.Pow(model.Channel2, model.Channel0), model.Channel1];
            model.Grid2 = new ushort[model.Channel1, model.Height];
            // A single offset runs across all three grids, two bytes per element, row by row.
            // Grid0, Grid1 and Grid2 must therefore be read in this order to match the layout.
            int offset = startIndex + 44;
            for (int i = 0; i < model.Grid0.GetLength(0); i++)
            {
                for (int j = 0; j < model.Grid0.GetLength(1); j++)
                {
                    model.Grid0[i, j] = BigEndianReader.ReadUInt16(value, offset);
                    offset += 2;
                }
            }
            for (int i = 0; i < model.Grid1.GetLength(0); i++)
            {
                for (int j = 0; j < model.Grid1.GetLength(1); j++)
                {
                    model.Grid1[i, j] = BigEndianReader.ReadUInt16(value, offset);
                    offset += 2;
                }
            }
            for (int i = 0; i < model.Grid2.GetLength(0); i++)
            {
                for (int j = 0; j < model.Grid2.GetLength(1); j++)
                {
                    model.Grid2[i, j] = BigEndianReader.ReadUInt16(value, offset);
                    offset += 2;
                }
            }
            return (model);
        }

    }
}

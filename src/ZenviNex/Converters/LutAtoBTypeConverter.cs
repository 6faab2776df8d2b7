/*
 * Reads four header bytes and five big-endian 32-bit offsets into a LayerTable. Each non-zero
 * offset leads to one sub-structure, read by ImageMetadataUtilities or BigEndianReader, and a zero
 * offset leaves that member unset. The offsets are passed on as positions in value itself and are
 * not added to startIndex.
 */
using System;

namespace ZenviNex.Converters
{
    public class LutAtoBTypeConverter : ByteArrayConverter
    {
        public LutAtoBTypeConverter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            if (value == null)
            {
                throw new ArgumentNullException(Local.Undefined);
            }
            LayerTable model = new LayerTable();
            model.Major = value[startIndex];
            model.Minor = value[startIndex + 1];
            model.Reserved0 = value[startIndex + 2];
            model.Reserved1 = value[startIndex + 3];
            int aOffset = BigEndianReader.ReadInt32(value, startIndex + 4);
            int bOffset = BigEndianReader.ReadInt32(value, startIndex + 8);
            int mOffset = BigEndianReader.ReadInt32(value, startIndex + 12);
            int clutOffset = BigEndianReader.ReadInt32(value, startIndex + 16);
            int eOffset = BigEndianReader.ReadInt32(value, startIndex + 20);
            if (aOffset != 0)
            {
                // Primary and Secondary are read with Minor as the first argument, while Tertiary
                // uses Major. LutBtoATypeConverter swaps these.
                model.Primary = ImageMetadataUtilities.ReadToneCurves(model.Minor, value, aOffset);
            }
            // the matrix has a fixed size, no need to calculate it
            if (bOffset != 0)
            {
                // The matrix is always read as a fixed 48-byte span.
                model.Offsets = BigEndianReader.ReadFixedArray(value, bOffset, 48);
            }
            if (mOffset != 0)
            {
                model.Secondary = ImageMetadataUtilities.ReadToneCurves(model.Minor, value, mOffset);
            }
            if (clutOffset != 0)
            {
                // The entry read here is cast to IFormattable, so a result of any other type
                // throws InvalidCastException.
                model.Extra = (IFormattable)ImageMetadataUtilities.ReadTiffEntry(model.Minor, value, clutOffset);
            }
            if (eOffset != 0)
            {
                model.Tertiary = ImageMetadataUtilities.ReadToneCurves(model.Major, value, eOffset);
            }
            return (model);
        }
    }
}

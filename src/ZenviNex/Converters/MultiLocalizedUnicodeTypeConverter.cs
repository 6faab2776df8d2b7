/*
 * Reads a big-endian 32-bit record count and a 32-bit record size, then fixed-layout records. Each
 * record holds two 2-character ASCII codes and two 32-bit integers. After all records are read,
 * each record's integers select a UTF-16 big-endian string from value, which is added to the
 * collection under the record's ToString() text.
 */
using System;
using System.Text;

namespace ZenviNex.Converters
{
    public class MultiLocalizedUnicodeTypeConverter : ByteArrayConverter
    {
        public MultiLocalizedUnicodeTypeConverter()
            : base()
        {
        }

        protected override object ConvertFromByteArray(byte[] value, int startIndex, int count)
        {
            MultiLocalizedUnicodeCollection dictionary = new MultiLocalizedUnicodeCollection();
            MultiLocalizedUnicodeTypeConverter.ReadNameRecords(dictionary, value, startIndex);
            return (dictionary);
        }
        internal static int ReadNameRecords(MultiLocalizedUnicodeCollection dictionary, byte[] value, int startIndex)
        {
            uint entryCount = BigEndianReader.ReadUInt32(value, startIndex);
            int recordSize = BigEndianReader.ReadInt32(value, startIndex + 4);
            // The bound allows 12 bytes per record after the 8-byte header. For example, 44 bytes
            // from startIndex allow (44 - 8) / 12 = 3 records.
            if (entryCount > (value.Length - (long)startIndex - 8) / 12)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            ValueRange[] entries = new ValueRange[entryCount];
            int offset = startIndex + 8;
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i].Label = asciiEncoding.GetString(value, offset, 2).TrimEnd('\x0000');
                entries[i].Units = asciiEncoding.GetString(value, offset + 2, 2).TrimEnd('\x0000');
                entries[i].Minimum = BigEndianReader.ReadInt32(value, offset + 4);
                entries[i].Maximum = BigEndianReader.ReadInt32(value, offset + 8);
                // The step is the recordSize read from the header, so any bytes past the fields
                // read here are skipped.
                offset += recordSize;
            }
            Encoding bomEncoding = Encoding.BigEndianUnicode;
            foreach (ValueRange entry in entries)
            {
                // GetString takes Maximum as the byte position in value and Minimum as the byte
                // count. NameValueCollection.Add appends to an existing key, so a repeated key
                // collects several strings.
                dictionary.Add(entry.ToString(), bomEncoding.GetString(value, entry.Maximum, entry.Minimum));
            }
            // The result is the offset just past the last record, not past the strings it points
            // to.
            return (offset);
        }
    }
}

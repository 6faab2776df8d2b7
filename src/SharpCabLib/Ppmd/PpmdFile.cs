using System;
using System.Collections;
using System.IO;
using System.Text;
using SharpCompress.Compressors.PPMd;
using SharpCabLib.Compression.Ppmd;

namespace SharpCabLib.Ppmd
{
    /// <summary>
    /// Reads a PPMd file (signature 8F AF AC 84): a 16-byte header (attributes, model order,
    /// memory size and variant, name length with the restoration method in its top bits, DOS
    /// time and date), the name, then the packed data. Variant I is unpacked by SharpCompress;
    /// only the first file of the archive is listed.
    /// </summary>
    public class PpmdFile
    {
        private Stream stream;
        private readonly ArrayList entries = new ArrayList();

        public PpmdFile(string fileName) : this(File.OpenRead(fileName))
        {
        }

        public PpmdFile(Stream stream)
        {
            this.stream = stream;
            BinaryReader reader = new BinaryReader(stream);
            stream.Position = 0;
            if (reader.ReadUInt32() != 0x84ACAF8F)
            {
                throw new CabException("Not a PPMd file.");
            }
            PpmdEntry entry = new PpmdEntry();
            entry.Attributes = reader.ReadInt32();
            int info = reader.ReadUInt16();
            int nameLength = reader.ReadUInt16();
            int time = reader.ReadUInt16();
            entry.Timestamp = (reader.ReadUInt16() << 16) | time;
            entry.ModelOrder = (info & 0x0F) + 1;
            entry.DictionarySize = ((info >> 4) & 0xFF) + 1 << 20;
            entry.Variant = (char)('A' + (info >> 12));
            entry.ModelRestorationMethod = (ModelRestorationMethod)(nameLength >> 14);
            entry.FileName = Encoding.Default.GetString(reader.ReadBytes(nameLength & 0x3FFF)).Replace('\\', '/');
            entry.Offset = stream.Position;
            entry.CompressedSize = stream.Length - stream.Position;
            entries.Add(entry);
        }

        public IList GetEntries()
        {
            return entries;
        }

        /// <summary>
        /// The entry with that name, or null.
        /// </summary>
        public PpmdEntry FindEntry(string name, bool ignoreCase)
        {
            foreach (PpmdEntry entry in entries)
            {
                if (string.Compare(entry.FileName, name, ignoreCase) == 0)
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// The entry's unpacked data; the stream ends at the model's end marker.
        /// </summary>
        public Stream GetInputStream(PpmdEntry entry)
        {
            if (!entry.CanDecompress)
            {
                throw new CabException("Unsupported PPMd variant: " + entry.Variant);
            }
            stream.Position = entry.Offset;
            int memory = entry.DictionarySize >> 20;
            int properties = (entry.ModelOrder - 1) | ((memory - 1) << 4) | ((int)entry.ModelRestorationMethod << 12);
            return new PpmdStream(new PpmdProperties(new byte[] { (byte)properties, (byte)(properties >> 8) }), stream, false);
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
        }
    }

    /// <summary>
    /// One file of a PPMd archive.
    /// </summary>
    public class PpmdEntry
    {
        public string FileName;
        public int Attributes;
        /// <summary>
        /// DOS date in the high 16 bits, DOS time in the low 16.
        /// </summary>
        public int Timestamp;
        public int ModelOrder;
        /// <summary>
        /// The model's memory in bytes.
        /// </summary>
        public int DictionarySize;
        public char Variant;
        public ModelRestorationMethod ModelRestorationMethod;
        public long CompressedSize;
        internal long Offset;

        public bool IsDirectory
        {
            get { return (Attributes & 0x10) != 0; }
        }

        public bool CanDecompress
        {
            get { return Variant == 'I' && !IsDirectory; }
        }

        public static DateTime DosToDateTime(int timestamp)
        {
            return SharpCabLib.MSCab.CabEntry.DosToDateTime(timestamp);
        }

        public override string ToString()
        {
            return FileName;
        }
    }
}

using System;
using System.Collections;
using System.IO;
using System.Text;

namespace SharpCabLib.Wim
{
    /// <summary>
    /// Reads a Windows imaging (.wim) file: the 208-byte header, the offset table that maps SHA-1
    /// hashes to resources, the XML data and each image's metadata resource (security data, then
    /// the directory entry tree). Stored, XPRESS and LZX resources are read; LZMS ones are not.
    /// </summary>
    public class WimFile
    {
        private Stream stream;
        private readonly Hashtable offsetTable = new Hashtable();
        private readonly ArrayList images = new ArrayList();
        private readonly int chunkSize;

        public WimFile(string fileName) : this(File.OpenRead(fileName))
        {
        }

        public WimFile(Stream stream)
        {
            this.stream = stream;
            BinaryReader reader = new BinaryReader(stream);
            stream.Position = 0;
            if (Encoding.ASCII.GetString(reader.ReadBytes(8)) != "MSWIM\0\0\0")
            {
                throw new CabException("Not a WIM file.");
            }
            reader.ReadBytes(8);
            int flags = reader.ReadInt32();
            chunkSize = reader.ReadInt32();
            reader.ReadBytes(16);
            reader.ReadInt16();
            reader.ReadInt16();
            int imageCount = reader.ReadInt32();
            WimResource table = new WimResource(reader, flags);
            XmlData = new WimResource(reader, flags);
            WimResource boot = new WimResource(reader, flags);
            BootIndex = reader.ReadInt32();
            BinaryReader rows = new BinaryReader(new MemoryStream(Read(table), false));
            for (long i = 0; i < table.OriginalSize / 50; i++)
            {
                WimOffsetTableEntry entry = new WimOffsetTableEntry(new WimResource(rows, flags), rows.ReadUInt16(), rows.ReadInt32(), new WimHashValue(rows.ReadBytes(20)));
                if (entry.Resource.IsMetadata)
                {
                    images.Add(new WimImage(images.Count + 1, ReadTree(entry.Resource)));
                }
                else
                {
                    offsetTable[entry.Hash] = entry;
                }
            }
            if (images.Count > imageCount)
            {
                images.RemoveRange(imageCount, images.Count - imageCount);
            }
            if (boot.OriginalSize > 0)
            {
                BootImage = new WimImage(0, ReadTree(boot));
            }
        }

        public WimResource XmlData { get; private set; }

        public int BootIndex { get; private set; }

        /// <summary>
        /// The image named by the boot metadata resource, or null.
        /// </summary>
        public WimImage BootImage { get; private set; }

        public IList Images
        {
            get { return images; }
        }

        /// <summary>
        /// The XML data (UTF-16), or null when there is none.
        /// </summary>
        public Stream GetXmlDataStream()
        {
            return XmlData.OriginalSize > 0 ? new MemoryStream(Read(XmlData), false) : null;
        }

        /// <summary>
        /// An entry of image imageIndex (0 for the boot image) by its '/' separated path; a null
        /// path gives the image's root. Null when there is none.
        /// </summary>
        public WimEntry FindEntry(int imageIndex, string path, bool ignoreCase)
        {
            WimImage image = imageIndex == 0 ? BootImage : imageIndex <= images.Count ? (WimImage)images[imageIndex - 1] : null;
            if (image == null)
            {
                return null;
            }
            WimEntry entry = image.RootEntry;
            if (path == null)
            {
                return entry;
            }
            foreach (string name in path.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                WimEntry found = null;
                foreach (WimEntry child in entry.Entries)
                {
                    if (string.Compare(child.FileName, name, ignoreCase) == 0)
                    {
                        found = child;
                    }
                }
                if (found == null)
                {
                    return null;
                }
                entry = found;
            }
            return entry;
        }

        /// <summary>
        /// Where the entry's data is kept, or null for an entry without data.
        /// </summary>
        public WimOffsetTableEntry FindOffsetTableEntry(WimEntry entry)
        {
            return (WimOffsetTableEntry)offsetTable[entry.Hash];
        }

        public bool IsCompressionMethodSupported(WimEntry entry)
        {
            WimOffsetTableEntry location = FindOffsetTableEntry(entry);
            return location == null || location.Resource.CompressionFormat != CompressionMethod.LZMS;
        }

        /// <summary>
        /// The entry's data, or null for an entry without data.
        /// </summary>
        public Stream GetInputStream(WimEntry entry)
        {
            WimOffsetTableEntry location = FindOffsetTableEntry(entry);
            return location == null ? null : new MemoryStream(Read(location.Resource), false);
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
        }

        private byte[] Read(WimResource resource)
        {
            stream.Position = resource.Offset;
            byte[] data = new BinaryReader(stream).ReadBytes((int)resource.CompressedSize);
            if (data.Length != resource.CompressedSize)
            {
                throw new CabException("The WIM file is truncated.");
            }
            if (resource.CompressionFormat == CompressionMethod.None)
            {
                return data;
            }
            if (resource.CompressionFormat != CompressionMethod.XPress && resource.CompressionFormat != CompressionMethod.LZX)
            {
                throw new CabException("Unsupported WIM compression: " + resource.CompressionFormat);
            }
            // A chunk table (offsets of chunks 1 to n-1 after the table) precedes the chunks;
            // a chunk as long as its output is stored as is.
            int chunks = (int)((resource.OriginalSize + chunkSize - 1) / chunkSize);
            int entrySize = resource.OriginalSize > uint.MaxValue ? 8 : 4;
            int tableLength = (chunks - 1) * entrySize;
            byte[] output = new byte[resource.OriginalSize];
            byte[] chunk = new byte[chunkSize];
            for (int i = 0; i < chunks; i++)
            {
                long start = i == 0 ? 0 : entrySize == 4 ? BitConverter.ToUInt32(data, (i - 1) * 4) : BitConverter.ToInt64(data, (i - 1) * 8);
                long next = i == chunks - 1 ? data.Length - tableLength : entrySize == 4 ? BitConverter.ToUInt32(data, i * 4) : BitConverter.ToInt64(data, i * 8);
                int outputLength = (int)Math.Min(chunkSize, resource.OriginalSize - (long)i * chunkSize);
                int packed = (int)(next - start);
                if (packed == outputLength)
                {
                    Array.Copy(data, tableLength + start, output, (long)i * chunkSize, outputLength);
                }
                else if (resource.CompressionFormat == CompressionMethod.XPress)
                {
                    XpressDecompressor.Decompress(data, (int)(tableLength + start), packed, chunk, outputLength);
                    Array.Copy(chunk, 0, output, (long)i * chunkSize, outputLength);
                }
                else
                {
                    // Each LZX chunk is a stream of its own: a 32 KiB window and the fixed x86
                    // call translation of WIM files.
                    using (LzxDecompressor lzx = new LzxDecompressor(new MemoryStream(data, (int)(tableLength + start), packed, false), 15, true))
                    {
                        int done = 0, count;
                        while (done < outputLength && (count = lzx.Decompress(chunk, 0, outputLength - done)) > 0)
                        {
                            Array.Copy(chunk, 0, output, (long)i * chunkSize + done, count);
                            done += count;
                        }
                        if (done != outputLength)
                        {
                            throw new CabException("Bad LZX data.");
                        }
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// The root of an image's tree: its entry follows the security data, 8-byte aligned.
        /// </summary>
        private WimEntry ReadTree(WimResource resource)
        {
            byte[] data = Read(resource);
            long root = (BitConverter.ToUInt32(data, 0) + 7L) & ~7L;
            return ReadEntry(data, Math.Max(root, 8L), null);
        }

        private static WimEntry ReadEntry(byte[] data, long offset, WimEntry parent)
        {
            WimEntry entry = new WimEntry();
            entry.Parent = parent;
            entry.Attributes = BitConverter.ToInt32(data, (int)offset + 8);
            long children = BitConverter.ToInt64(data, (int)offset + 16);
            entry.CreationTime = Time(BitConverter.ToInt64(data, (int)offset + 40));
            entry.LastAccessTime = Time(BitConverter.ToInt64(data, (int)offset + 48));
            entry.LastWriteTime = Time(BitConverter.ToInt64(data, (int)offset + 56));
            byte[] hash = new byte[20];
            Array.Copy(data, offset + 64, hash, 0, 20);
            entry.Hash = new WimHashValue(hash);
            int nameLength = BitConverter.ToUInt16(data, (int)offset + 100);
            entry.FileName = Encoding.Unicode.GetString(data, (int)offset + 102, nameLength);
            entry.FullName = parent == null || parent.Parent == null ? entry.FileName : parent.FullName + "/" + entry.FileName;
            if (entry.IsDirectory && children != 0)
            {
                long next = children;
                long length;
                while (next + 8 <= data.Length && (length = BitConverter.ToInt64(data, (int)next)) != 0)
                {
                    entry.Entries.Add(ReadEntry(data, next, entry));
                    int streams = BitConverter.ToUInt16(data, (int)next + 96);
                    next += (length + 7) & ~7L;
                    for (int i = 0; i < streams; i++)
                    {
                        next += (BitConverter.ToInt64(data, (int)next) + 7) & ~7L;
                    }
                }
            }
            return entry;
        }

        private static DateTime Time(long fileTime)
        {
            return DateTime.FromFileTimeUtc(fileTime).ToLocalTime();
        }
    }

    /// <summary>
    /// One numbered image of a WIM file.
    /// </summary>
    public class WimImage
    {
        public readonly int ImageNumber;
        public readonly WimEntry RootEntry;

        public WimImage(int imageNumber, WimEntry rootEntry)
        {
            ImageNumber = imageNumber;
            RootEntry = rootEntry;
        }
    }

    /// <summary>
    /// A file or folder of an image.
    /// </summary>
    public class WimEntry
    {
        public string FileName;
        /// <summary>
        /// The '/' separated path below the image root; the root's is empty.
        /// </summary>
        public string FullName;
        public WimEntry Parent;
        public int Attributes;
        public DateTime CreationTime;
        public DateTime LastWriteTime;
        public DateTime LastAccessTime;
        /// <summary>
        /// SHA-1 of the data; all zero when the entry has none.
        /// </summary>
        public WimHashValue Hash;
        public readonly IList Entries = new ArrayList();

        public bool IsDirectory
        {
            get { return (Attributes & 0x10) != 0; }
        }

        public override string ToString()
        {
            return FullName;
        }
    }

    /// <summary>
    /// A stored resource: where it lies, its sizes and how it is packed.
    /// </summary>
    public class WimResource
    {
        public readonly long CompressedSize;
        public readonly int Flags;
        public readonly long Offset;
        public readonly long OriginalSize;
        public readonly CompressionMethod CompressionFormat;

        internal WimResource(BinaryReader reader, int headerFlags)
        {
            ulong sizeAndFlags = reader.ReadUInt64();
            CompressedSize = (long)(sizeAndFlags & 0x00FFFFFFFFFFFFFFUL);
            Flags = (int)(sizeAndFlags >> 56);
            Offset = reader.ReadInt64();
            OriginalSize = reader.ReadInt64();
            CompressionFormat = (Flags & (int)WimResourceFlags.Compressed) != 0 ? (CompressionMethod)(headerFlags & 0x000E0000) : CompressionMethod.None;
        }

        public bool IsMetadata
        {
            get { return (Flags & (int)WimResourceFlags.Metadata) != 0; }
        }
    }

    /// <summary>
    /// A row of the offset table: a resource, the part of a split WIM it is in and its hash.
    /// </summary>
    public class WimOffsetTableEntry
    {
        public readonly WimResource Resource;
        public readonly int PartNumber;
        public readonly int ReferenceCount;
        public readonly WimHashValue Hash;

        public WimOffsetTableEntry(WimResource resource, int partNumber, int referenceCount, WimHashValue hash)
        {
            Resource = resource;
            PartNumber = partNumber;
            ReferenceCount = referenceCount;
            Hash = hash;
        }
    }

    /// <summary>
    /// A 20-byte SHA-1 value, compared by content.
    /// </summary>
    public sealed class WimHashValue
    {
        private readonly byte[] bytes;

        public WimHashValue(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] GetBytes()
        {
            return bytes;
        }

        public override bool Equals(object obj)
        {
            WimHashValue other = obj as WimHashValue;
            if (other == null || other.bytes.Length != bytes.Length)
            {
                return false;
            }
            for (int i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] != other.bytes[i])
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return BitConverter.ToInt32(bytes, 0);
        }

        public override string ToString()
        {
            return BitConverter.ToString(bytes).Replace("-", string.Empty);
        }
    }
}

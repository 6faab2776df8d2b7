/*
 * Parses a XAR archive from the stream's current position: the big-endian header gives the header
 * length and the packed and unpacked sizes of the table of contents, which is inflated whole into
 * memory and loaded as XML. Each file element under /xar/toc becomes a XarEntry, nested by
 * recursion so folders hold their children and FullName joins names with '/'. The heap starts
 * right after the packed table; GetInputStream seeks to heap start plus an entry's data offset,
 * copies the packed bytes and wraps them in an unpacking stream chosen by the encoding style. The
 * stream stays open until Close.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using SharpCabLib.Rar;

namespace SharpCabLib.Xar
{
    /// <summary>
    /// Reads a XAR archive: a big-endian header ("xar!", header size, version, packed and
    /// unpacked table-of-contents sizes, checksum kind), the zlib-packed XML table of contents,
    /// then the heap that holds each file's data at the offset the table gives.
    /// </summary>
    public class XarFile
    {
        /// <summary>
        /// The archive's stream, kept open for the seeks of GetInputStream until Close sets it to
        /// null.
        /// </summary>
        private Stream stream;
        private readonly byte[] toc;
        /// <summary>
        /// Absolute position of the heap: start plus header size plus packed table size, for
        /// example 0 + 28 + 1000 = 1028.
        /// </summary>
        private readonly long heapStart;
        private readonly ArrayList entries = new ArrayList();

        public XarFile(string fileName) : this(File.OpenRead(fileName))
        {
        }

        public XarFile(Stream stream)
        {
            this.stream = stream;
            BinaryReader reader = new BinaryReader(stream);
            // The archive may begin mid-stream, so header size and heap start are counted from
            // here rather than from 0.
            long start = stream.Position;
            if (ReadUInt32(reader) != 0x78617221)
            {
                throw new CabException("Not a XAR archive.");
            }
            // Header fields are big-endian, unlike BinaryReader's little-endian reads, so the two
            // bytes are joined by hand, high byte first.
            int headerSize = (reader.ReadByte() << 8) | reader.ReadByte();
            // Skips the 16-bit version, which is not checked.
            reader.ReadUInt16();
            // C# evaluates operands left to right, so the first ReadUInt32 gives the high half of
            // the 64-bit size.
            long packedSize = ((long)ReadUInt32(reader) << 32) | ReadUInt32(reader);
            long size = ((long)ReadUInt32(reader) << 32) | ReadUInt32(reader);
            // Seeking to the stated header size skips the checksum-kind field and anything else
            // after the sizes; a 28-byte header ends 4 bytes past the 24 read so far.
            stream.Position = start + headerSize;
            // The buffer takes the unpacked size and the packed table is read as one array, so
            // both sizes must fit in an int.
            toc = new byte[size];
            using (Stream input = new InflaterInputStream(new MemoryStream(reader.ReadBytes((int)packedSize))))
            {
                int done = 0, read;
                // Read may return fewer bytes than asked, so it loops until the buffer is full or
                // the inflater reports no more data.
                while (done < toc.Length && (read = input.Read(toc, done, toc.Length - done)) > 0)
                {
                    done += read;
                }
            }
            heapStart = start + headerSize + packedSize;
            XmlDocument document = new XmlDocument();
            // With no resolver, loading fetches no external DTD or entity.
            document.XmlResolver = null;
            document.Load(new MemoryStream(toc, false));
            // Without a /xar/toc element the archive simply has no entries.
            XmlNode root = document.SelectSingleNode("/xar/toc");
            if (root != null)
            {
                AddEntries(root, null, entries);
            }
        }

        /// <summary>
        /// The entries at the top of the archive; folders hold theirs in XarEntry.Entries.
        /// </summary>
        public IList GetEntries()
        {
            return entries;
        }

        /// <summary>
        /// Finds an entry by its full path ('/' separated); null when there is none.
        /// </summary>
        public XarEntry FindEntry(string name, bool ignoreCase)
        {
            // Backslashes become '/' and outer slashes are trimmed, so "\docs\a.txt\" is looked up
            // as "docs/a.txt".
            return FindEntry(entries, name.Replace('\\', '/').Trim('/'), ignoreCase);
        }

        public Stream GetTableOfContentStream()
        {
            return new MemoryStream(toc, false);
        }

        /// <summary>
        /// The entry's data, unpacked.
        /// </summary>
        public Stream GetInputStream(XarEntry entry)
        {
            XarData data = entry.Data;
            if (data == null)
            {
                // An entry with no data element, such as a folder, yields an empty stream rather
                // than null.
                return new MemoryStream(new byte[0], false);
            }
            if (!data.IsCompressionMethodSupported())
            {
                // Unsupported encodings are rejected before any bytes are read.
                throw new CabException("Unsupported XAR encoding: " + data.Method);
            }
            stream.Position = heapStart + data.Offset;
            // CompressedSize comes from the data element's length, the packed byte count in the
            // heap.
            byte[] packed = new byte[data.CompressedSize];
            int done = 0, read;
            // If the stream ends early the loop stops, and only the done bytes read are wrapped
            // below.
            while (done < packed.Length && (read = stream.Read(packed, done, packed.Length - done)) > 0)
            {
                done += read;
            }
            // Copying into memory means the returned stream does not depend on the archive
            // stream's position.
            Stream input = new MemoryStream(packed, 0, done, false);
            // The gzip style is handed to a zlib inflater stream; unpacking happens lazily as the
            // caller reads.
            if (data.Method == XarData.Gzip)
            {
                return new InflaterInputStream(input);
            }
            if (data.Method == XarData.Bzip2)
            {
                return new BZip2InputStream(input);
            }
            // Octet-stream data is returned as stored.
            return input;
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Close();
                // After Close the stream is null, so GetInputStream must not be called again.
                stream = null;
            }
        }

        /// <summary>
        /// Walks down the tree: an exact FullName match returns that entry, and a directory whose
        /// FullName plus '/' prefixes the path is searched alone, its result returned even if null;
        /// for "a/b/c" it descends through "a" and "a/b".
        /// </summary>
        private static XarEntry FindEntry(IList list, string path, bool ignoreCase)
        {
            foreach (XarEntry entry in list)
            {
                if (string.Compare(entry.FullName, path, ignoreCase) == 0)
                {
                    return entry;
                }
                if (entry.IsDirectory && path.StartsWith(entry.FullName + "/", ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
                {
                    return FindEntry(entry.Entries, path, ignoreCase);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the tree by recursion: each file child of parent becomes an entry, is added
        /// before its own children, and passes its FullName down as their prefix.
        /// </summary>
        private static void AddEntries(XmlNode parent, string path, IList list)
        {
            foreach (XmlNode node in parent.SelectNodes("file"))
            {
                XarEntry entry = new XarEntry();
                entry.Name = Text(node, "name");
                // Top-level entries keep their bare name; deeper ones join the parent path and
                // name with '/'.
                entry.FullName = path == null ? entry.Name : path + "/" + entry.Name;
                // Only the type text "directory" marks a folder; a missing type leaves it false.
                entry.IsDirectory = Text(node, "type") == "directory";
                entry.CreationTime = Time(node, "ctime");
                entry.LastWriteTime = Time(node, "mtime");
                entry.LastAccessTime = Time(node, "atime");
                entry.GroupName = Text(node, "group");
                entry.UserName = Text(node, "user");
                XmlNode data = node.SelectSingleNode("data");
                if (data != null)
                {
                    // A data element without an encoding element is taken as stored octet-stream
                    // data.
                    XmlElement encoding = data.SelectSingleNode("encoding") as XmlElement;
                    // A missing offset, length or size element hands long.Parse a null, which
                    // throws and fails the constructor.
                    entry.Data = new XarData(encoding == null ? XarData.None : encoding.GetAttribute("style"),
                        long.Parse(Text(data, "offset")), long.Parse(Text(data, "length")), long.Parse(Text(data, "size")));
                }
                list.Add(entry);
                AddEntries(node, entry.FullName, entry.Entries);
            }
        }

        private static string Text(XmlNode node, string name)
        {
            // Takes the first child element of that name and its whole InnerText, or null when
            // absent.
            XmlNode child = node.SelectSingleNode(name);
            return child == null ? null : child.InnerText;
        }

        private static RarTime Time(XmlNode node, string name)
        {
            string text = Text(node, name);
            if (text == null)
            {
                return null;
            }
            // Utc mode returns the parsed time converted to UTC before it is wrapped.
            return new RarTime(XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Utc));
        }

        private static uint ReadUInt32(BinaryReader reader)
        {
            byte[] bytes = reader.ReadBytes(4);
            // Big-endian: bytes 00 00 00 1C give 28, and a first byte shifted into the sign bit
            // still casts to the right uint.
            return (uint)((bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3]);
        }
    }

    /// <summary>
    /// A file or folder in a XAR archive.
    /// </summary>
    public class XarEntry
    {
        public string Name;
        public string FullName;
        public bool IsDirectory;
        /// <summary>
        /// Null when the file element has no data element.
        /// </summary>
        public XarData Data;
        /// <summary>
        /// Each of the three times is null when its element is missing.
        /// </summary>
        public RarTime CreationTime;
        public RarTime LastWriteTime;
        public RarTime LastAccessTime;
        public string GroupName;
        public string UserName;
        /// <summary>
        /// Child entries, filled by AddEntries from nested file elements.
        /// </summary>
        public readonly IList Entries = new ArrayList();

        public override string ToString()
        {
            return FullName;
        }
    }

    /// <summary>
    /// Where a file's data lies in the heap and how it is packed.
    /// </summary>
    public class XarData
    {
        /// <summary>
        /// Method values are encoding style strings, compared exactly, case included.
        /// </summary>
        internal const string None = "application/octet-stream";
        internal const string Gzip = "application/x-gzip";
        internal const string Bzip2 = "application/x-bzip2";
        public readonly string Method;
        public readonly long Offset;
        /// <summary>
        /// Packed length in the heap, from the length element; GetInputStream reads this many
        /// bytes.
        /// </summary>
        public readonly long CompressedSize;
        /// <summary>
        /// Unpacked size from the size element; reading does not check it.
        /// </summary>
        public readonly long Size;

        public XarData(string method, long offset, long compressedSize, long size)
        {
            Method = method;
            Offset = offset;
            CompressedSize = compressedSize;
            Size = size;
        }

        public bool IsCompressionMethodSupported()
        {
            return Method == None || Method == Gzip || Method == Bzip2;
        }
    }
}

using System;
using System.Collections;
using System.IO;
using System.Text;

namespace SharpCabLib.Debian
{
    /// <summary>
    /// Reads a Unix ar archive (as used by .deb packages): "!&lt;arch&gt;\n", then per member a
    /// 60-byte text header and its data, padded to an even length. Names are returned as stored;
    /// the long-name table ("//") and "/offset" names are left to the caller.
    /// </summary>
    public class ArFile
    {
        private Stream stream;
        private readonly ArrayList entries = new ArrayList();

        public ArFile(string fileName) : this(File.OpenRead(fileName))
        {
        }

        public ArFile(Stream stream)
        {
            this.stream = stream;
            byte[] magic = ReadBytes(8);
            if (Encoding.ASCII.GetString(magic) != "!<arch>\n")
            {
                throw new CabException("Not an ar archive.");
            }
            byte[] header;
            while ((header = ReadBytes(60)).Length == 60)
            {
                ArEntry entry = new ArEntry();
                string name = Field(header, 0, 16);
                // GNU ar ends plain names with '/'; "/" and "//" are the symbol and name tables.
                if (name.Length > 1 && name[0] != '/' && name.EndsWith("/"))
                {
                    name = name.Substring(0, name.Length - 1);
                }
                entry.Name = name;
                entry.Timestamp = (int)Number(Field(header, 16, 12), 10);
                entry.UserId = (int)Number(Field(header, 28, 6), 10);
                entry.GroupId = (int)Number(Field(header, 34, 6), 10);
                entry.Mode = (int)Number(Field(header, 40, 8), 8);
                entry.Size = Number(Field(header, 48, 10), 10);
                entry.Offset = stream.Position;
                entries.Add(entry);
                stream.Seek(entry.Size + (entry.Size & 1), SeekOrigin.Current);
            }
        }

        public IList GetEntries()
        {
            return entries;
        }

        /// <summary>
        /// Returns null when no member has that name.
        /// </summary>
        public ArEntry GetEntry(string name)
        {
            foreach (ArEntry entry in entries)
            {
                if (entry.Name == name)
                {
                    return entry;
                }
            }
            return null;
        }

        public Stream GetInputStream(ArEntry entry)
        {
            stream.Position = entry.Offset;
            byte[] data = ReadBytes(entry.Size);
            if (data.Length != entry.Size)
            {
                throw new CabException("The ar member " + entry.Name + " is truncated.");
            }
            return new MemoryStream(data, false);
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
        }

        private byte[] ReadBytes(long count)
        {
            byte[] buffer = new byte[count];
            int total = 0, read;
            while (total < count && (read = stream.Read(buffer, total, (int)(count - total))) > 0)
            {
                total += read;
            }
            if (total < count)
            {
                Array.Resize(ref buffer, total);
            }
            return buffer;
        }

        private static string Field(byte[] header, int offset, int length)
        {
            return Encoding.UTF8.GetString(header, offset, length).TrimEnd(' ', '\0');
        }

        private static long Number(string text, int radix)
        {
            return text.Length == 0 ? 0 : Convert.ToInt64(text, radix);
        }
    }

    /// <summary>
    /// One member of an ar archive.
    /// </summary>
    public class ArEntry
    {
        public string Name;
        public long Size;
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public int Timestamp;
        public int UserId;
        public int GroupId;
        public int Mode;
        internal long Offset;
    }
}

using System;
using System.Collections;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace SharpCabLib.MSCab
{
    /// <summary>
    /// Reads a Microsoft cabinet (.cab): the header, its folders (each one compressed stream of
    /// CFDATA blocks) and the files that lie in them ('/' separated names). Stored, MSZIP and LZX
    /// folders are unpacked, Quantum ones not; a block whose checksum does not match throws
    /// CabException.
    /// </summary>
    public class CabFile : IDisposable
    {
        private Stream stream;
        private readonly string fileName;
        private readonly long start;
        private readonly int dataReserve;
        private readonly byte[] reserved;
        private readonly string nextCabinet;
        private readonly ArrayList folders = new ArrayList();
        private readonly ArrayList entries = new ArrayList();

        public CabFile(string fileName) : this(fileName, 0L)
        {
        }

        public CabFile(string fileName, long offset) : this(File.OpenRead(fileName), offset)
        {
            this.fileName = fileName;
        }

        public CabFile(Stream stream) : this(stream, 0L)
        {
        }

        public CabFile(Stream stream, long offset)
        {
            this.stream = stream;
            this.start = offset;
            FileStream file = stream as FileStream;
            if (file != null)
            {
                fileName = file.Name;
            }
            stream.Position = offset;
            BinaryReader reader = new BinaryReader(stream);
            if (reader.ReadUInt32() != 0x4643534D)
            {
                throw new CabException("Not a cabinet file.");
            }
            reader.ReadBytes(12);
            uint filesOffset = reader.ReadUInt32();
            reader.ReadBytes(6);
            int folderCount = reader.ReadUInt16();
            int fileCount = reader.ReadUInt16();
            int flags = reader.ReadUInt16();
            CabinetSetId = reader.ReadInt16();
            CabinetIndex = reader.ReadInt16();
            int folderReserve = 0;
            if ((flags & (int)CabinetFileOptions.ReservePresent) != 0)
            {
                int headerReserve = reader.ReadUInt16();
                folderReserve = reader.ReadByte();
                dataReserve = reader.ReadByte();
                reserved = reader.ReadBytes(headerReserve);
            }
            if ((flags & (int)CabinetFileOptions.HasPrevious) != 0)
            {
                ReadString(reader, false);
                ReadString(reader, false);
            }
            if ((flags & (int)CabinetFileOptions.HasNext) != 0)
            {
                nextCabinet = ReadString(reader, false);
                ReadString(reader, false);
            }
            for (int i = 0; i < folderCount; i++)
            {
                CabFolder folder = new CabFolder(i, reader.ReadUInt32(), reader.ReadUInt16(), reader.ReadInt16());
                reader.ReadBytes(folderReserve);
                folders.Add(folder);
            }
            stream.Position = offset + filesOffset;
            for (int i = 0; i < fileCount; i++)
            {
                CabEntry entry = new CabEntry();
                entry.InflatedSize = reader.ReadUInt32();
                entry.Offset = reader.ReadUInt32();
                int index = reader.ReadUInt16();
                int date = reader.ReadUInt16();
                entry.Timestamp = (date << 16) | reader.ReadUInt16();
                entry.Attributes = reader.ReadInt16();
                entry.Name = ReadString(reader, (entry.Attributes & 0x80) != 0).Replace('\\', '/');
                // 0xFFFD and 0xFFFF: continued from the previous cabinet (first folder);
                // 0xFFFE and 0xFFFF: continued in the next one (last folder).
                entry.SplitBefore = index == 0xFFFD || index == 0xFFFF;
                entry.SplitAfter = index == 0xFFFE || index == 0xFFFF;
                if (index >= 0xFFFD)
                {
                    index = index == 0xFFFE ? folderCount - 1 : 0;
                }
                CabFolder folder = (CabFolder)folders[index];
                folder.SplitBefore |= entry.SplitBefore;
                entry.Folder = folder;
                folder.Add(entry);
                entries.Add(entry);
            }
        }

        public short CabinetSetId { get; private set; }

        public short CabinetIndex { get; private set; }

        public int FolderCount
        {
            get { return folders.Count; }
        }

        public bool HasNextVolume
        {
            get { return nextCabinet != null; }
        }

        /// <summary>
        /// The next cabinet of the set, beside this one when this one's path is known.
        /// </summary>
        public string GetNextVolumeName()
        {
            if (nextCabinet == null || fileName == null)
            {
                return nextCabinet;
            }
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), nextCabinet);
        }

        /// <summary>
        /// The header's reserved bytes, or null when it has none.
        /// </summary>
        public byte[] GetReserved()
        {
            return reserved;
        }

        public IList GetEntries()
        {
            return entries;
        }

        public IList GetFolders()
        {
            return folders;
        }

        /// <summary>
        /// Returns null when no file has that name.
        /// </summary>
        public CabEntry GetEntry(string name)
        {
            foreach (CabEntry entry in entries)
            {
                if (entry.Name == name)
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// The folder that holds the named file, or null.
        /// </summary>
        public CabFolder GetFolder(string name)
        {
            CabEntry entry = GetEntry(name);
            return entry == null ? null : entry.Folder;
        }

        /// <summary>
        /// The folder's unpacked data; a file's bytes start at its Offset.
        /// </summary>
        public Stream GetFolderStream(CabFolder folder)
        {
            CompressionMethod method = (CompressionMethod)(folder.Method & 0x000F);
            if (method == CompressionMethod.Quantum)
            {
                throw new CabException("Unsupported cabinet compression: " + method);
            }
            MemoryStream output = new MemoryStream();
            // LZX runs over the blocks as one stream, each block one frame of output.
            MemoryStream lzxInput = new MemoryStream();
            ArrayList frames = new ArrayList();
            BinaryReader reader = new BinaryReader(stream);
            stream.Position = start + folder.DataOffset;
            for (int i = 0; i < folder.BlockCount; i++)
            {
                uint checksum = reader.ReadUInt32();
                byte[] header = reader.ReadBytes(4 + dataReserve);
                int packed = header[0] | (header[1] << 8);
                byte[] data = reader.ReadBytes(packed);
                if (data.Length != packed)
                {
                    throw new CabException("The cabinet is truncated.");
                }
                if (checksum != 0 && checksum != Checksum(header, header.Length, Checksum(data, data.Length, 0)))
                {
                    throw new CabException("Cabinet data block " + i + " fails its checksum.");
                }
                if (method == CompressionMethod.None)
                {
                    output.Write(data, 0, data.Length);
                }
                else if (method == CompressionMethod.MSZip)
                {
                    InflateBlock(data, output);
                }
                else
                {
                    lzxInput.Write(data, 0, data.Length);
                    frames.Add(header[2] | (header[3] << 8));
                }
            }
            if (method == CompressionMethod.LZX)
            {
                lzxInput.Position = 0;
                using (LzxDecompressor lzx = new LzxDecompressor(lzxInput, (folder.Method >> 8) & 0x1F, false))
                {
                    byte[] frame = new byte[32768];
                    foreach (int length in frames)
                    {
                        int count = lzx.Decompress(frame, 0, length);
                        if (count != length)
                        {
                            throw new CabException("Bad LZX data in the cabinet.");
                        }
                        output.Write(frame, 0, count);
                    }
                }
            }
            output.Position = 0;
            return output;
        }

        public void Close()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// An MSZIP block is "CK" and a deflate stream that may refer back to the last 32 KiB of
        /// the blocks before it; those are put in front as a stored block and cut off again.
        /// </summary>
        private static void InflateBlock(byte[] data, MemoryStream output)
        {
            if (data.Length < 2 || data[0] != 'C' || data[1] != 'K')
            {
                throw new CabException("Bad MSZIP block.");
            }
            int history = (int)Math.Min(output.Length, 32768);
            MemoryStream input = new MemoryStream();
            input.Write(new byte[] { 0, (byte)history, (byte)(history >> 8), (byte)~history, (byte)(~history >> 8) }, 0, 5);
            input.Write(output.GetBuffer(), (int)output.Length - history, history);
            input.Write(data, 2, data.Length - 2);
            input.Position = 0;
            using (InflaterInputStream inflater = new InflaterInputStream(input, new Inflater(true)))
            {
                byte[] buffer = new byte[history + 32768];
                int done = 0, read;
                while (done < buffer.Length && (read = inflater.Read(buffer, done, buffer.Length - done)) > 0)
                {
                    done += read;
                }
                output.Write(buffer, history, done - history);
            }
        }

        private static uint Checksum(byte[] data, int count, uint seed)
        {
            uint sum = seed;
            int i = 0;
            for (; i + 4 <= count; i += 4)
            {
                sum ^= (uint)(data[i] | (data[i + 1] << 8) | (data[i + 2] << 16) | (data[i + 3] << 24));
            }
            uint tail = 0;
            switch (count - i)
            {
                case 3: tail |= (uint)data[i++] << 16; goto case 2;
                case 2: tail |= (uint)data[i++] << 8; goto case 1;
                case 1: tail |= data[i]; break;
            }
            return sum ^ tail;
        }

        private static string ReadString(BinaryReader reader, bool utf8)
        {
            MemoryStream bytes = new MemoryStream();
            byte b;
            while ((b = reader.ReadByte()) != 0)
            {
                bytes.WriteByte(b);
            }
            return (utf8 ? Encoding.UTF8 : Encoding.Default).GetString(bytes.ToArray());
        }
    }

    /// <summary>
    /// One compressed stream of a cabinet and the files in it.
    /// </summary>
    public class CabFolder : ArrayList
    {
        public readonly int FolderIndex;
        internal readonly long DataOffset;
        internal readonly int BlockCount;
        public readonly short Method;
        public bool SplitBefore;

        internal CabFolder(int index, long dataOffset, int blockCount, short method)
        {
            FolderIndex = index;
            DataOffset = dataOffset;
            BlockCount = blockCount;
            Method = method;
        }
    }

    /// <summary>
    /// One file of a cabinet.
    /// </summary>
    public class CabEntry
    {
        public string Name;
        /// <summary>
        /// Offset of the file's bytes in its folder's unpacked data.
        /// </summary>
        public long Offset;
        public long InflatedSize;
        /// <summary>
        /// DOS date in the high 16 bits, DOS time in the low 16.
        /// </summary>
        public int Timestamp;
        public short Attributes;
        public bool SplitBefore;
        public bool SplitAfter;
        public CabFolder Folder;

        public bool IsDirectory
        {
            get { return (Attributes & 0x10) != 0; }
        }

        public short Method
        {
            get { return Folder.Method; }
        }

        public bool CanDecompress
        {
            get
            {
                return (CompressionMethod)(Method & 0x000F) != CompressionMethod.Quantum;
            }
        }

        public static DateTime DosToDateTime(int timestamp)
        {
            int date = (timestamp >> 16) & 0xFFFF, time = timestamp & 0xFFFF;
            return new DateTime(1980 + (date >> 9), Math.Max(1, (date >> 5) & 15), Math.Max(1, date & 31),
                time >> 11, (time >> 5) & 63, (time & 31) * 2);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

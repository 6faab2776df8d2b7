using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using SharpCompress.Archives.Rar;
using SharpCompress.Common;
using SharpCompress.Readers;
using RarPackage = SharpCompress.Archives.Rar.RarArchive;

namespace SharpCabLib.Rar
{
    /// <summary>
    /// Reads one volume of a RAR 1.5-5 archive; SharpCompress parses and unpacks it. A folder is
    /// the run of entries whose data is unpacked as one stream: every entry of a solid archive,
    /// else each entry alone. An archive whose headers are encrypted raises AskingPassword.
    /// </summary>
    public class RarFile : IDisposable
    {
        private Stream stream;
        private string fileName;
        private RarPackage archive;
        private string openedWith;
        private ArrayList entries;
        private ArrayList folders;

        public event AskingPasswordEventHandler AskingPassword;

        /// <summary>
        /// The password for encrypted data; setting it reopens the archive on the next read.
        /// </summary>
        public string Password;

        /// <summary>
        /// 0 for the RAR 1.5-4 format, 1 for RAR 5.
        /// </summary>
        public int Version { get; private set; }

        public bool IsVolume { get; private set; }

        public bool HasNextVolume
        {
            get { return IsVolume && GetNextVolumeName() != null; }
        }

        public void Open(string path)
        {
            Open(File.OpenRead(path));
            fileName = path;
        }

        public void Open(string path, long offset)
        {
            Open(File.OpenRead(path), offset);
            fileName = path;
        }

        /// <summary>
        /// Opens an archive that starts at offset in the stream (after a self-extractor).
        /// </summary>
        public void Open(Stream stream, long offset)
        {
            stream.Position = offset;
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            Open(copy);
        }

        public void Open(Stream stream)
        {
            this.stream = stream;
            FileStream file = stream as FileStream;
            fileName = file == null ? null : file.Name;
            while (true)
            {
                string tried = Password;
                try
                {
                    Load();
                    return;
                }
                catch (SharpCompress.Common.CryptographicException)
                {
                    AskingPasswordEventArgs e = new AskingPasswordEventArgs();
                    if (AskingPassword != null)
                    {
                        AskingPassword(this, e);
                    }
                    if (e.Cancel || e.Skip || e.Password == null || e.Password == tried)
                    {
                        throw;
                    }
                    Password = e.Password;
                }
            }
        }

        /// <summary>
        /// The next volume's path: "name.partN.rar" counts N up, "name.rar" goes on in
        /// "name.r00", "name.r00" in "name.r01". Null when it does not exist.
        /// </summary>
        public string GetNextVolumeName()
        {
            if (!IsVolume || fileName == null)
            {
                return null;
            }
            string next;
            Match part = Regex.Match(fileName, @"^(.*\.part)(\d+)(\.rar)$", RegexOptions.IgnoreCase);
            Match old = Regex.Match(fileName, @"^(.*\.r)(\d\d)$", RegexOptions.IgnoreCase);
            if (part.Success)
            {
                string number = (int.Parse(part.Groups[2].Value) + 1).ToString();
                next = part.Groups[1].Value + number.PadLeft(part.Groups[2].Value.Length, '0') + part.Groups[3].Value;
            }
            else if (old.Success)
            {
                next = old.Groups[1].Value + (int.Parse(old.Groups[2].Value) + 1).ToString("00");
            }
            else
            {
                next = Path.ChangeExtension(fileName, ".r00");
            }
            return File.Exists(next) ? next : null;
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
        /// The entry with that name ('/' separated), or null.
        /// </summary>
        public RarEntry GetFileEntry(string name)
        {
            foreach (RarEntry entry in entries)
            {
                if (entry.Name == name)
                {
                    return entry;
                }
            }
            return null;
        }

        public RarFolder GetFolder(string name)
        {
            RarEntry entry = GetFileEntry(name);
            return entry == null ? null : entry.Folder;
        }

        /// <summary>
        /// The unpacked data of the folder's entries, one after another (links and folders add
        /// none).
        /// </summary>
        public Stream GetFolderStream(RarFolder folder)
        {
            if (Password != openedWith)
            {
                Load();
            }
            MemoryStream output = new MemoryStream();
            if (archive.IsSolid)
            {
                using (IReader reader = archive.ExtractAllEntries())
                {
                    while (reader.MoveToNextEntry())
                    {
                        if (!reader.Entry.IsDirectory && !((SharpCompress.Common.Rar.RarEntry)reader.Entry).IsRedir)
                        {
                            reader.WriteEntryTo(output);
                        }
                    }
                }
            }
            else
            {
                foreach (RarEntry entry in folder)
                {
                    if (!entry.Directory && entry.RedirectionRecord == null)
                    {
                        using (Stream data = entry.Source.OpenEntryStream())
                        {
                            data.CopyTo(output);
                        }
                    }
                }
            }
            output.Position = 0;
            return output;
        }

        /// <summary>
        /// The archive comment, or null when there is none.
        /// </summary>
        public RarComment GetComment(int index)
        {
            byte[] text = GetCommentBytes();
            return text == null ? null : new RarComment(text.Length, 0, (byte)RarPackingMethod.Storing, 0, 0);
        }

        public Stream GetCommentStream(RarComment comment)
        {
            return new MemoryStream(GetCommentBytes(), false);
        }

        /// <summary>
        /// Service entries (such as a RAR 5 comment) are read with the comment: none is listed.
        /// </summary>
        public RarEntry GetSubBlockEntry(string name)
        {
            return null;
        }

        public Stream GetEntryStream(string name)
        {
            RarEntry entry = GetFileEntry(name);
            return entry == null ? null : entry.Source.OpenEntryStream();
        }

        public void Close()
        {
            if (archive != null)
            {
                archive.Dispose();
                archive = null;
            }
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

        private byte[] GetCommentBytes()
        {
            foreach (SharpCompress.Common.Rar.RarVolume volume in archive.Volumes)
            {
                if (!string.IsNullOrEmpty(volume.Comment))
                {
                    return Encoding.Default.GetBytes(volume.Comment);
                }
            }
            return null;
        }

        private void Load()
        {
            stream.Position = 0;
            byte[] signature = new byte[7];
            stream.Read(signature, 0, 7);
            Version = signature[6] == 1 ? 1 : 0;
            stream.Position = 0;
            ReaderOptions options = new ReaderOptions();
            options.Password = Password;
            options.LeaveStreamOpen = true;
            RarPackage opened = RarPackage.Open(stream, options);
            ArrayList list = new ArrayList();
            ArrayList runs = new ArrayList();
            RarFolder solid = null;
            foreach (RarArchiveEntry source in opened.Entries)
            {
                RarEntry entry = new RarEntry(source, Version);
                RarFolder folder = solid;
                if (folder == null)
                {
                    folder = new RarFolder(this, entry.SplitBefore);
                    runs.Add(folder);
                    if (opened.IsSolid)
                    {
                        solid = folder;
                    }
                }
                entry.Folder = folder;
                folder.Add(entry);
                list.Add(entry);
            }
            IsVolume = false;
            foreach (SharpCompress.Common.Rar.RarVolume volume in opened.Volumes)
            {
                IsVolume |= volume.IsMultiVolume;
            }
            if (archive != null)
            {
                archive.Dispose();
            }
            archive = opened;
            openedWith = Password;
            entries = list;
            folders = runs;
        }
    }

    /// <summary>
    /// Entries whose data is unpacked as one stream.
    /// </summary>
    public class RarFolder : ArrayList
    {
        public readonly RarFile Owner;
        public readonly bool SplitBefore;
        /// <summary>
        /// A folder always starts with an entry that needs no data before it.
        /// </summary>
        public readonly bool Solid = false;

        internal RarFolder(RarFile owner, bool splitBefore)
        {
            Owner = owner;
            SplitBefore = splitBefore;
        }

        public IList GetEntries()
        {
            return this;
        }
    }

    /// <summary>
    /// One file, folder or link of a RAR volume.
    /// </summary>
    public class RarEntry : RarBlock
    {
        internal readonly RarArchiveEntry Source;
        public readonly string Name;
        public readonly long Size;
        public readonly long CompressedSize;
        public readonly int Attributes;
        public readonly bool Directory;
        public readonly bool Encrypted;
        public readonly bool Solid;
        public readonly byte Method;
        public readonly int DictionarySize;
        public readonly int Version;
        public readonly HostSystemID HostOS;
        public readonly RarTime CreationTime;
        public readonly RarTime LastWriteTime;
        public readonly RarTime LastAccessTime;
        public readonly RarHash Hash;
        public readonly RarRedirectionRecord RedirectionRecord;
        /// <summary>
        /// Set for encrypted entries whose checksum is keyed; SharpCompress hands out no key.
        /// </summary>
        public readonly RarEncryptionRecord EncryptionRecord = null;
        public readonly long Position;
        public RarFolder Folder;

        internal RarEntry(RarArchiveEntry source, int format)
            : base(RarHeadType.FileHeader, 0, Header<bool>(source, "IsSplitBefore"), source.IsSplitAfter)
        {
            Source = source;
            Name = source.Key.Replace('\\', '/');
            Size = source.Size;
            CompressedSize = source.CompressedSize;
            Attributes = source.Attrib ?? 0;
            Directory = source.IsDirectory;
            Encrypted = source.IsEncrypted;
            Solid = source.IsSolid;
            Method = Header<byte>(source, "CompressionMethod");
            if (Method < 0x30)
            {
                Method += 0x30;
            }
            Version = Header<byte>(source, "CompressionAlgorithm");
            uint window = Header<uint>(source, "WindowSize");
            for (int bits = 0; bits < 32; bits++)
            {
                if ((1u << bits) == window)
                {
                    DictionarySize = bits - 16 - format;
                }
            }
            HostOS = (HostSystemID)Header<byte>(source, "HostOs");
            if (format == 1)
            {
                // RAR 5 numbers its hosts 0 (Windows) and 1 (Unix).
                HostOS = HostOS == 0 ? HostSystemID.Win32 : HostSystemID.Unix;
            }
            Position = Header<long>(source, "DataStartPosition");
            Offset = Position;
            CreationTime = Time(source.CreatedTime);
            LastWriteTime = Time(source.LastModifiedTime);
            LastAccessTime = Time(source.LastAccessedTime);
            // An encrypted entry's stored CRC may be keyed; it is left to SharpCompress then.
            if (!Directory && !Encrypted && !source.IsRedir)
            {
                Hash = new RarHash(-1L, BitConverter.GetBytes((uint)source.Crc));
            }
            if (source.IsRedir)
            {
                RedirectionRecord = new RarRedirectionRecord((RarRedirectionType)Header<byte>(source, "RedirType"), source.RedirTargetName);
            }
        }

        public bool IsCompressionMethodSupported()
        {
            return true;
        }

        public override string ToString()
        {
            return Name;
        }

        private static RarTime Time(DateTime? time)
        {
            return time.HasValue ? new RarTime(time.Value.ToUniversalTime()) : null;
        }

        /// <summary>
        /// A field of the file header that SharpCompress reads but does not make public; its
        /// default when the field cannot be had.
        /// </summary>
        private static T Header<T>(RarArchiveEntry source, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo header = typeof(SharpCompress.Common.Rar.RarEntry).GetProperty("FileHeader", flags);
            object value = header == null ? null : header.GetValue(source, null);
            PropertyInfo field = value == null ? null : value.GetType().GetProperty(name, flags);
            object result = field == null ? null : field.GetValue(value, null);
            return result is T ? (T)result : default(T);
        }
    }

    /// <summary>
    /// An entry's checksum: HashType -1 is CRC-32 (four bytes, least significant first), 0 is
    /// BLAKE2sp (32 bytes).
    /// </summary>
    public class RarHash
    {
        public readonly long HashType;
        private readonly byte[] value;

        public RarHash(long hashType, byte[] value)
        {
            HashType = hashType;
            this.value = value;
        }

        public byte[] GetHashValue()
        {
            return value;
        }

        public override string ToString()
        {
            if (HashType == -1L)
            {
                return BitConverter.ToUInt32(value, 0).ToString("X8");
            }
            return BitConverter.ToString(value).Replace("-", string.Empty);
        }
    }

    /// <summary>
    /// A link or file copy: what it points to.
    /// </summary>
    public class RarRedirectionRecord
    {
        public readonly RarRedirectionType RedirectionType;
        public readonly string Name;

        public RarRedirectionRecord(RarRedirectionType redirectionType, string name)
        {
            RedirectionType = redirectionType;
            Name = name;
        }
    }

    /// <summary>
    /// The key that an encrypted RAR 5 entry's checksum is made with.
    /// </summary>
    public class RarEncryptionRecord
    {
        private readonly byte[] hashKey;

        public RarEncryptionRecord(byte[] hashKey)
        {
            this.hashKey = hashKey;
        }

        public byte[] GetHashKey()
        {
            return hashKey;
        }
    }
}

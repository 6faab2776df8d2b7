using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using SharpCompress.Archives.SevenZip;
using SevenZipPackage = SharpCompress.Archives.SevenZip.SevenZipArchive;
using SharpCompress.Readers;
using SharpCabLib.Rar;

namespace SharpCabLib.SevenZip
{
    /// <summary>
    /// Reads a 7z archive; SharpCompress parses and unpacks it. Each entry with data is given its
    /// own folder (FolderIndex) whose stream is that entry's unpacked bytes, at Offset 0. An
    /// archive whose header is encrypted raises AskingPassword before it is read.
    /// </summary>
    public class SevenZipFile
    {
        private Stream stream;
        private SevenZipPackage archive;
        private string openedWith;
        private SevenZipEntry[] entries;
        private ArrayList folders;

        public event AskingPasswordEventHandler AskingPassword;

        /// <summary>
        /// The password for encrypted data; setting it reopens the archive on the next read.
        /// </summary>
        public string Password;

        public void Open(string path)
        {
            Open(File.OpenRead(path));
        }

        public void Open(string path, long offset)
        {
            Open(File.OpenRead(path), offset);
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
                    Folder folder = new Folder();
                    folder.IsCrypted = true;
                    SevenZipAskingPasswordEventArgs e = new SevenZipAskingPasswordEventArgs(SevenZipPropertyId.EncodedHeader, folder);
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

        public SevenZipEntry[] GetEntries()
        {
            return entries;
        }

        public IList GetFolders()
        {
            return folders;
        }

        /// <summary>
        /// The index of the entry with that name, or -1.
        /// </summary>
        public int FindEntry(string name, bool ignoreCase)
        {
            for (int i = 0; i < entries.Length; i++)
            {
                if (string.Compare(entries[i].FileName, name, ignoreCase) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The unpacked bytes of a folder, null for -1 (an entry without data); a wrong password
        /// gives an exception or data that fails its CRC.
        /// </summary>
        public Stream GetFolderStream(int folderIndex)
        {
            if (folderIndex < 0)
            {
                return null;
            }
            if (Password != openedWith)
            {
                Load();
            }
            return ((Folder)folders[folderIndex]).Source.OpenEntryStream();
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

        private void Load()
        {
            stream.Position = 0;
            ReaderOptions options = new ReaderOptions();
            options.Password = Password;
            options.LeaveStreamOpen = true;
            SevenZipPackage opened = SevenZipPackage.Open(stream, options);
            List<SevenZipEntry> list = new List<SevenZipEntry>();
            ArrayList blocks = new ArrayList();
            foreach (SevenZipArchiveEntry source in opened.Entries)
            {
                SevenZipEntry entry = new SevenZipEntry(source);
                if (!entry.EmptyStream)
                {
                    Folder folder = new Folder();
                    folder.Source = source;
                    folder.IsCrypted = source.IsEncrypted;
                    folder.Entries.Add(entry);
                    entry.FolderIndex = blocks.Add(folder);
                }
                list.Add(entry);
            }
            if (archive != null)
            {
                archive.Dispose();
            }
            archive = opened;
            openedWith = Password;
            entries = list.ToArray();
            folders = blocks;
        }
    }

    /// <summary>
    /// One file or folder of a 7z archive.
    /// </summary>
    public class SevenZipEntry
    {
        public readonly string FileName;
        public readonly bool IsDirectory;
        public readonly bool IsCrypted;
        public readonly bool Anti;
        public readonly long Size;
        public readonly long CompressedSize;
        public readonly int Crc;
        public readonly bool CrcDefined;
        public readonly int Attributes;
        public readonly object CreationTime;
        public readonly object LastWriteTime;
        public readonly object LastAccessTime;
        /// <summary>
        /// The packing method; empty for an entry without data or an encrypted one, whose
        /// method SharpCompress does not tell.
        /// </summary>
        public readonly ICollection Coders;
        /// <summary>
        /// -1 for an entry without data.
        /// </summary>
        public int FolderIndex = -1;
        public readonly long Offset;

        internal SevenZipEntry(SevenZipArchiveEntry source)
        {
            FileName = source.Key.Replace('\\', '/');
            IsDirectory = source.IsDirectory;
            IsCrypted = source.IsEncrypted;
            Anti = source.IsAnti;
            Size = source.Size;
            CompressedSize = source.CompressedSize;
            Crc = (int)source.Crc;
            CrcDefined = source.Crc != 0 || source.Size == 0;
            Attributes = source.Attrib ?? 0;
            CreationTime = Local(source.CreatedTime);
            LastWriteTime = Local(source.LastModifiedTime);
            LastAccessTime = Local(source.LastAccessedTime);
            Coders = EmptyStream || IsCrypted ? new string[0] : new string[] { source.CompressionType.ToString() };
        }

        public bool EmptyStream
        {
            get { return IsDirectory || Size == 0; }
        }

        public bool CanDecompress
        {
            get { return true; }
        }

        public override string ToString()
        {
            return FileName;
        }

        private static object Local(DateTime? time)
        {
            return time.HasValue ? (object)time.Value.ToLocalTime() : null;
        }
    }

    /// <summary>
    /// A block of packed data and the entries it holds.
    /// </summary>
    public class Folder
    {
        public bool IsCrypted;
        public readonly IList Entries = new ArrayList();
        internal SevenZipArchiveEntry Source;
    }

    /// <summary>
    /// A password request while the archive's header (PropId) or a folder is read.
    /// </summary>
    public class SevenZipAskingPasswordEventArgs : AskingPasswordEventArgs
    {
        public readonly SevenZipPropertyId PropId;
        public readonly Folder Folder;

        public SevenZipAskingPasswordEventArgs(SevenZipPropertyId propId, Folder folder)
        {
            PropId = propId;
            Folder = folder;
        }
    }
}

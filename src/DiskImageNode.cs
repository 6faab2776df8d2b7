/*
 * Exposes the sections of an SDI disk image as browsable entries, opening the image either from a
 * file on disk or from a stream that a parent file set supplies. Each section becomes a
 * SectionInfo holding its length and type; for partition sections it also holds the volume label
 * and root timestamps read from a detected file system. GetMatching lists the sections,
 * GetProperties and Query give per-entry details, Filter drills into a section, and TryApply with
 * CopyEntryFile extracts sections to a folder. The opened SdiFile is cached in _File; Refresh
 * drops it, GetImage reopens it on next use, and disposing the node also disposes its parent.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

using DiscUtils;
using DiscUtils.Fat;
using DiscUtils.Sdi;
using DiscUtils.Streams;

sealed class DiskImageNode : IFileSet, IDisposable
{
    #region Private Static Fields

    /// <summary>
    /// Column headers for the entry grid; GetProperties uses the same table lookups, in the same
    /// order, as its dictionary keys, so each property lines up with its column.
    /// </summary>
    private static readonly string[] _ColumnNames =
    {
        StringTable.LookupString(-1936661973),
        StringTable.LookupString(-1936600886),
        StringTable.LookupString(-1936661683),
        StringTable.LookupString(-1936661635),
        StringTable.LookupString(-1936661817),
        StringTable.LookupString(-1936661745),
        StringTable.LookupString(-1936661734)
    };

    #endregion

    #region Private Instance Fields

    /// <summary>
    /// When set, the image stream is obtained by querying this parent with _Path, and the parent is
    /// disposed together with this node.
    /// </summary>
    private readonly IFileSet _Parent;
    private readonly ItemCallback _ItemCallback;
    private readonly ProcessCallback _ProcessCallback;

    /// <summary>
    /// Cached image; null when the parent could not supply a stream or after Cleanup, in which case
    /// GetImage tries to reopen it.
    /// </summary>
    private SdiFile _File;

    /// <summary>
    /// Either a file system path or, when _Parent is set, the entry key passed to the parent's
    /// Query; also used as the display prefix in GetNameOf.
    /// </summary>
    private string _Path;

    /// <summary>
    /// Guards Dispose so cleanup and parent disposal run at most once.
    /// </summary>
    private bool _Disposed;

    /// <summary>
    /// Multicast listeners raised by Query after each lookup; changed only through the synchronized
    /// add and remove methods.
    /// </summary>
    private SessionEventHandler _SessionHandler;

    #endregion

    #region Public Constructors

    /// <summary>
    /// The image is opened eagerly here, so a missing or unreadable file makes File.OpenRead throw
    /// from the constructor.
    /// </summary>
    public DiskImageNode(string filePath)
    {
        _Path = filePath;

        InitializeSdiFile();
    }

    /// <summary>
    /// The parent must return an IStreamSource from Query for _Path, otherwise _File stays null and
    /// later calls that need the image return null or false.
    /// </summary>
    public DiskImageNode(IFileSet parent, string filePath)
    {
        _Parent = parent;
        _Path = filePath;

        InitializeSdiFile();
    }

    /// <summary>
    /// The item and process callbacks are stored only to be forwarded to the parent's Query
    /// whenever the image is (re)opened.
    /// </summary>
    public DiskImageNode(IFileSet parent, string filePath, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        _Parent = parent;
        _Path = filePath;
        _ItemCallback = itemCallback;
        _ProcessCallback = processCallback;

        InitializeSdiFile();
    }

    #endregion

    #region Finalizer

    /// <summary>
    /// Runs Dispose(false), which only sets the disposed flag; managed objects such as _File and
    /// the parent are not touched from the finalizer.
    /// </summary>
    ~DiskImageNode()
    {
        Dispose(false);
    }

    #endregion

    #region Session Listeners

    /// <summary>
    /// Synchronized on this instance so concurrent add and remove calls do not lose delegates when
    /// combining.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSessionListener(SessionEventHandler handler)
    {
        _SessionHandler += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSessionListener(SessionEventHandler handler)
    {
        _SessionHandler -= handler;
    }

    #endregion

    #region Private Getters

    /// <summary>
    /// Wraps a section index, display name and field into an SdiSection bound to the current image;
    /// returns null when the image cannot be opened or the index is negative.
    /// </summary>
    private object GetEntryValue(int index, string name, int field, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        SdiFile file = GetImage();
        if (file == null)
        {
            return null;
        }
        if (index < 0)
        {
            return null;
        }
        return new SdiSection(file, index, name, field);
    }

    /// <summary>
    /// Builds one SectionInfo per section in the image's order; because GetInfo opens every
    /// partition section to detect its file system, listing cost grows with the number of
    /// partitions.
    /// </summary>
    private IList GetEntryAllValues(string[] names)
    {
        SdiFile file = GetImage();
        if (file == null)
        {
            return null;
        }
        IList list = new ArrayList();
        foreach (DiscUtils.Sdi.Section section in file.Sections)
        {
            list.Add(GetInfo(file, section));
        }
        return list;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Called from every constructor so the image is open immediately after construction.
    /// </summary>
    private void InitializeSdiFile()
    {
        _File = CreateSdiFile();
    }

    /// <summary>
    /// The SdiFile is created with Ownership.Dispose, so disposing it also closes the underlying
    /// stream, whether that stream came from the parent or from File.OpenRead.
    /// </summary>
    private SdiFile CreateSdiFile()
    {
        if (_Parent != null)
        {
            // The parent resolves _Path; anything other than an IStreamSource means the image
            // cannot be read and null is returned.
            IStreamSource source = _Parent.Query(_Path, 0, null, _ItemCallback, _ProcessCallback) as IStreamSource;
            if (source == null)
            {
                return null;
            }
            return new SdiFile(source.OpenStream(), Ownership.Dispose);
        }
        return new SdiFile(File.OpenRead(_Path), Ownership.Dispose);
    }

    /// <summary>
    /// Copies one section to filePath, reporting through processCallback once before and once after
    /// the copy; returns false only when the callback sets Cancel, which tells the caller to stop
    /// the whole batch.
    /// </summary>
    private static bool CopyEntryFile(SdiFile sdiFile, int index, string filePath, ProcessCallback processCallback)
    {
        bool proceed = true;
        bool accept = true;
        ExtractionProgress progress = new ExtractionProgress(filePath);
        // The first callback can skip this entry (ShouldContinue false) or cancel the batch; with
        // no callback both stay true.
        if (processCallback != null)
        {
            processCallback(progress);
            accept = progress.ShouldContinue();
            proceed = !progress.Cancel;
        }
        if (accept)
        {
            try
            {
                progress.SetCancelled(true);
                using (Stream stream = sdiFile.OpenSection(index))
                {
                    // An existing target is removed first so File.Create always starts from an
                    // empty file.
                    FileUtilities.DeleteFileIfExists(filePath);
                    using (Stream target = File.Create(filePath))
                    {
                        StreamCopier copier = new StreamCopier(stream);
                        // The copier reports progress through the callback and returns false when
                        // the copy is stopped partway.
                        accept = copier.CopyTo(target, progress, processCallback);
                    }
                }
                if (accept)
                {
                    // On success the reported byte count comes from the written file's actual
                    // length.
                    progress.SetBytesDone(new FileInfo(filePath).Length);
                    progress.SetFinished(true);
                }
                else
                {
                    // A stopped copy leaves no partial file behind.
                    FileUtilities.DeleteFileIfExists(filePath);
                }
            }
            catch (Exception ex)
            {
                // Errors are recorded on the progress object rather than rethrown, so the batch
                // continues and the callback sees the error in the final report.
                progress.SetError(ex);
            }
            finally
            {
                // This final report lets the callback cancel the remaining batch after seeing the
                // result of this entry.
                if (processCallback != null)
                {
                    processCallback(progress);
                    accept = progress.ShouldContinue();
                    proceed = !progress.Cancel;
                }
            }
        }
        return proceed;
    }

    /// <summary>
    /// With disposing true the image and the parent are released; either way the node is marked
    /// disposed so a second call does nothing.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!_Disposed)
        {
            if (disposing)
            {
                Cleanup();
                if (_Parent != null)
                {
                    _Parent.Dispose();
                }
            }
            _Disposed = true;
        }
    }

    /// <summary>
    /// Releasing the image and nulling the field lets GetImage open a fresh SdiFile later; this is
    /// how Refresh forces a reload.
    /// </summary>
    private void Cleanup()
    {
        if (_File != null)
        {
            _File.Dispose();
            _File = null;
        }
    }

    /// <summary>
    /// Builds the output path: partition sections get a ".dat" suffix, other sections get their
    /// section type lowercased with the invariant culture. For example, folder "out" with name
    /// "SYSTEM" gives "SYSTEM.dat" under "out" for a partition, or "SYSTEM.boot" for a type-0
    /// section of type "BOOT".
    /// </summary>
    private static string GetTargetFilePath(string folder, SectionInfo info, string name)
    {
        // Path.Combine returns name unchanged when it is rooted, and a name such as a volume label
        // may contain "..", so callers check the result with IsWithinFolder.
        string filePath = Path.Combine(folder, name);
        if (info.PartitionType != 0)
        {
            filePath += ".dat";
        }
        else if (info.SectionType != null)
        {
            filePath = filePath + "." + info.SectionType.ToLower(CultureInfo.InvariantCulture);
        }
        return filePath;
    }

    /// <summary>
    /// Checks that filePath resolves inside folder; an empty or null folder means the current
    /// directory, and any path error counts as outside.
    /// </summary>
    private static bool IsWithinFolder(string folder, string filePath)
    {
        try
        {
            string root = Path.GetFullPath(String.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator keeps a sibling such as "C:\output\x" from matching root
            // "C:\out", because the comparison is then against "C:\out\".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                root += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(filePath);
            // The comparison ignores case, so paths that differ only in letter case count as
            // inside.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Type-0 sections keep only index, type and length; partition sections are opened so their
    /// file system can be detected and its label and root metadata read.
    /// </summary>
    private static SectionInfo GetInfo(SdiFile file, DiscUtils.Sdi.Section section)
    {
        SectionInfo info = new SectionInfo(section.Index);
        info.PartitionType = section.PartitionType;
        info.SectionType = section.SectionType;
        info.Length = section.Length;
        if (info.PartitionType != 0)
        {
            using (Stream stream = file.OpenSection(section.Index))
            {
                FileSystemKind fileSystemKind = DiscFileSystemBase.DetectFormat(stream);
                info.FileSystemKind = fileSystemKind;
                // Detection reads from the stream, so it is rewound before a file system is
                // mounted on it.
                stream.Position = 0L;
                switch (fileSystemKind)
                {
                    case FileSystemKind.Fat:
                        {
                            using (FatFileSystem fat = new FatFileSystem(stream))
                            {
                                // FAT volumes only carry a label when the extended boot signature
                                // is present; otherwise VolumeLabel stays null and ToString falls
                                // back to the index.
                                if (fat.ExtendedBootSignaturePresent)
                                {
                                    info.VolumeLabel = fat.VolumeLabel.TrimEnd();
                                }
                                DiscDirectoryInfo root = fat.Root;
                                info.CreationTime = root.CreationTime;
                                info.LastWriteTime = root.LastWriteTime;
                                info.LastAccessTime = root.LastAccessTime;
                                info.Attributes = root.Attributes;
                            }
                            break;
                        }
                    // Other detected kinds, including Unknown, fall through the switch and leave
                    // the label and timestamps unset.
                    case FileSystemKind.Ntfs:
                    case FileSystemKind.Ext2:
                    case FileSystemKind.Ext4:
                        {
                            using (DiscFileSystem fs = DiscFileSystemBase.CreateFileSystem(fileSystemKind, stream))
                            {
                                info.VolumeLabel = fs.VolumeLabel.TrimEnd();
                                DiscDirectoryInfo root = fs.Root;
                                info.CreationTime = root.CreationTime;
                                info.LastWriteTime = root.LastWriteTime;
                                info.LastAccessTime = root.LastAccessTime;
                                info.Attributes = root.Attributes;
                            }
                            break;
                        }
                }
            }
        }
        return info;
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// The names argument does not narrow the result; every section of the image is returned, or
    /// null when the image cannot be opened.
    /// </summary>
    public ICollection GetMatching(string[] names)
    {
        return GetEntryAllValues(names);
    }

    public string GetPathOf(object entry)
    {
        if (entry == null)
        {
            return String.Empty;
        }
        return entry.ToString();
    }

    /// <summary>
    /// Joins the image path and the entry path with a forward slash: _Path "img.sdi" and an entry
    /// labelled "SYSTEM" give "img.sdi/SYSTEM"; a null entry gives just "img.sdi", and a null _Path
    /// gives just the entry path.
    /// </summary>
    public string GetNameOf(object entry)
    {
        using (StringWriter writer = new StringWriter())
        {
            if (_Path == null)
            {
                writer.Write(GetPathOf(entry));
            }
            else
            {
                writer.Write(_Path);
                if (entry != null)
                {
                    writer.Write("/{0}", GetPathOf(entry));
                }
            }
            return writer.ToString();
        }
    }

    public int GetIndexOf(object entry)
    {
        SectionInfo info = entry as SectionInfo;
        if (info == null)
        {
            return 34;
        }
        return (info.PartitionType == 0) ? 43 : 34;
    }

    /// <summary>
    /// The key is the section's type string, or null for anything that is not a SectionInfo.
    /// </summary>
    public string GetKeyOf(object entry)
    {
        if (entry == null)
        {
            return null;
        }
        SectionInfo info = entry as SectionInfo;
        if (info == null)
        {
            return null;
        }
        return info.SectionType;
    }

    /// <summary>
    /// The entry may be a SectionInfo or any value Convert.ToInt32 accepts; a non-convertible value
    /// makes Convert.ToInt32 throw. Listeners are notified after the lookup even when the returned
    /// value is null.
    /// </summary>
    public object Query(object entry, int field, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        if (entry == null)
        {
            return null;
        }
        int sectionIndex = 0;
        SectionInfo info = entry as SectionInfo;
        if (info == null)
        {
            sectionIndex = Convert.ToInt32(entry);
        }
        else
        {
            sectionIndex = info.Index;
        }

        object value = GetEntryValue(sectionIndex, GetPathOf(entry), field, loader, itemCallback, processCallback);
        if (_SessionHandler != null)
        {
            _SessionHandler(this, new KeyValueEventArgs(entry, value));
        }
        return value;
    }

    public object GetSource()
    {
        return _Path;
    }

    public string GetPath()
    {
        return _Path;
    }

    public void SetPath(string path)
    {
        _Path = path;
    }

    /// <summary>
    /// Lazily (re)opens the image, so it also recovers after Refresh; each call retries while the
    /// parent cannot supply a stream.
    /// </summary>
    public SdiFile GetImage()
    {
        if (_File == null)
        {
            _File = CreateSdiFile();
        }
        return _File;
    }

    public IFileSet GetSubset()
    {
        return _Parent;
    }

    public bool IsEmpty()
    {
        return (_Parent != null);
    }

    /// <summary>
    /// Only non-empty SectionInfo entries can be opened as child sets: type-0 sections become
    /// ResourceEntry2, partition sections KnownFormatImage, both with this node as their parent.
    /// </summary>
    public IFileSet Filter(object entry, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        if (entry == null)
        {
            return null;
        }
        SectionInfo info = entry as SectionInfo;
        if (info == null)
        {
            return null;
        }
        if (info.Length == 0L)
        {
            return null;
        }
        string name = GetNameOf(entry);
        if (info.PartitionType == 0)
        {
            return new ResourceEntry2(this, name, info, itemCallback, processCallback);
        }
        return new KnownFormatImage(this, name, info, itemCallback, processCallback);
    }

    /// <summary>
    /// Extracts each listed section into path; the list must hold only SectionInfo objects or the
    /// foreach cast throws. Returns false when the image cannot be opened or extraction is
    /// cancelled, true after all entries are processed.
    /// </summary>
    public bool TryApply(ICollection list, string path, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        bool complete = false;
        SdiFile file = GetImage();
        if (file == null)
        {
            return false;
        }
        foreach (SectionInfo info in list)
        {
            bool accept = true;
            // The section's label or index (via ToString) is tried first; if that name escapes the
            // folder the bare index is used, and if even that fails the entry is skipped.
            string filePath = GetTargetFilePath(path, info, info.ToString());
            if (!IsWithinFolder(path, filePath))
            {
                filePath = GetTargetFilePath(path, info, info.Index.ToString());
                if (!IsWithinFolder(path, filePath))
                {
                    continue;
                }
            }
            // The item callback may skip this entry or set Cancel; a cancel still lets this entry
            // be copied when accepted, and the loop stops afterwards.
            if (itemCallback != null)
            {
                FileEventArgs eventArgs = new FileEventArgs(filePath);
                itemCallback(eventArgs);
                accept = eventArgs.ShouldContinue();
                complete = eventArgs.Cancel;
            }
            if (accept && !CopyEntryFile(file, info.Index, filePath, processCallback))
            {
                return false;
            }
            if (complete)
            {
                return false;
            }
        }
        return true;
    }

    public string[] GetFileNames()
    {
        return _ColumnNames;
    }

    /// <summary>
    /// Keys match the column name lookups so values fill the matching columns; timestamps stay null
    /// for sections without a readable file system, and Attributes is included only when non-zero.
    /// </summary>
    public IDictionary GetProperties(object entry)
    {
        SectionInfo info = entry as SectionInfo;
        if (info == null)
        {
            return null;
        }
        IDictionary properties = new Hashtable();
        properties[StringTable.LookupString(-1936661973)] = info.SectionType;
        properties[StringTable.LookupString(-1936600886)] = info.Length.ToString(StringTable.LookupString(-1936661954));
        properties[StringTable.LookupString(-1936661683)] = info.GetTypeDescription();
        properties[StringTable.LookupString(-1936661635)] = info.CreationTime;
        properties[StringTable.LookupString(-1936661817)] = info.LastWriteTime;
        properties[StringTable.LookupString(-1936661745)] = info.LastAccessTime;
        if (info.Attributes != 0)
        {
            properties[StringTable.LookupString(-1936661734)] = info.Attributes;
        }
        return properties;
    }

    /// <summary>
    /// Closes the cached image; the next GetImage call reopens it from the file or parent.
    /// </summary>
    public void Refresh()
    {
        Cleanup();
    }

    /// <summary>
    /// GC.SuppressFinalize skips the finalizer because cleanup has already run.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public string GetRootPath()
    {
        return StringTable.LookupString(-1936661556);
    }

    public object GetOwner()
    {
        return StringTable.LookupString(-1936488889);
    }

    public int GetCount()
    {
        return 12;
    }

    #endregion

    #region Public Overrides

    public override string ToString()
    {
        return _Path;
    }

    #endregion

    /// <summary>
    /// Per-section data collected by GetInfo and passed back in as the entry object of the other
    /// members.
    /// </summary>
    private sealed class SectionInfo
    {
        public readonly int Index;

        /// <summary>
        /// Null unless a supported file system with a label was found; ToString then falls back to
        /// the index.
        /// </summary>
        public string VolumeLabel;

        public byte PartitionType;

        public string SectionType;

        public long Length;

        public object CreationTime;

        public object LastWriteTime;

        public object LastAccessTime;

        public FileAttributes Attributes;

        /// <summary>
        /// Stays Unknown for type-0 sections, which GetInfo never opens.
        /// </summary>
        public FileSystemKind FileSystemKind = FileSystemKind.Unknown;

        public SectionInfo(int index)
        {
            Index = index;
        }

        /// <summary>
        /// Maps the partition type byte to a short name; type 0 gives "AUX" and any value without a
        /// case, such as 13 or 255, gives "Custom".
        /// </summary>
        public string GetTypeDescription()
        {
            switch (PartitionType)
            {
                case 0:
                    {
                        return "AUX";
                    }
                case 1:
                    {
                        return "RESV";
                    }
                case 2:
                    {
                        return "FMT0";
                    }
                case 3:
                    {
                        return "FMT1";
                    }
                case 4:
                    {
                        return "FMT2";
                    }
                case 5:
                    {
                        return "FMT3";
                    }
                case 6:
                    {
                        return "HASH";
                    }
                case 7:
                    {
                        return "BOOT";
                    }
                case 8:
                    {
                        return "BOOTEMER";
                    }
                case 9:
                    {
                        return "BOOTINF";
                    }
                case 10:
                    {
                        return "BOOTPELD";
                    }
                case 11:
                    {
                        return "BOOTPELDR";
                    }
                case 12:
                    {
                        return "BOOTPFAT";
                    }
                case 14:
                    {
                        return "BOOTPNTFS";
                    }
                case 15:
                    {
                        return "BOOTPNTFSR";
                    }
                case 16:
                    {
                        return "BOOTPREGF";
                    }
                case 17:
                    {
                        return "BOOTPXFS";
                    }
                case 18:
                    {
                        return "BOOTPXFSR";
                    }
                case 20:
                    {
                        return "DATAFD";
                    }
                case 22:
                    {
                        return "DATAFE";
                    }
                case 23:
                    {
                        return "DATAFF";
                    }
                case 24:
                    {
                        return "DATAFSYN";
                    }
                case 27:
                    {
                        return "FORMAT0";
                    }
                case 28:
                    {
                        return "FORMATDD";
                    }
                case 30:
                    {
                        return "FORMATELF";
                    }
                case 36:
                    {
                        return "FORMATEXT";
                    }
                case 39:
                    {
                        return "FORMATEXTD";
                    }
                case 57:
                    {
                        return "9";
                    }
                case 60:
                    {
                        return "HDD";
                    }
                case 64:
                    {
                        return "LINUXEXT2";
                    }
                case 65:
                    {
                        return "LINUXEXT3";
                    }
                case 66:
                    {
                        return "LINUXEXT4";
                    }
                case 77:
                    {
                        return "MAGELLANFS";
                    }
                case 78:
                    {
                        return "MAGELLANIDX";
                    }
                case 79:
                    {
                        return "MANIFEST";
                    }
                case 80:
                    {
                        return "OSIMAGE0";
                    }
                case 81:
                    {
                        return "OSIMAGE0LDR";
                    }
                case 82:
                    {
                        return "OSIMAGE1";
                    }
                case 83:
                    {
                        return "OSIMAGE1LDR";
                    }
                case 84:
                    {
                        return "OSIMAGE2";
                    }
                case 85:
                    {
                        return "OSIMAGE2LDR";
                    }
                case 86:
                    {
                        return "OSIMAGE3";
                    }
                case 92:
                    {
                        return "\\";
                    }
                case 97:
                    {
                        return "PDA";
                    }
                case 99:
                    {
                        return "PDAIFS";
                    }
                case 100:
                    {
                        return "PDATD";
                    }
                case 101:
                    {
                        return "PDATDIFS";
                    }
                case 112:
                    {
                        return "pERESIZER";
                    }
                case 117:
                    {
                        return "UDA0";
                    }
                case 128:
                    {
                        return "UDA1";
                    }
                case 129:
                    {
                        return "UDA1AUX";
                    }
                case 130:
                    {
                        return "UDA2";
                    }
                case 131:
                    {
                        return "UDA2AUX";
                    }
                case 132:
                    {
                        return "UDA3";
                    }
                case 133:
                    {
                        return "UDA3AUX";
                    }
                case 134:
                    {
                        return "UDA4";
                    }
                case 135:
                    {
                        return "UDA4AUX";
                    }
                case 142:
                    {
                        return "TBOOT";
                    }
                case 147:
                    {
                        return "TBOOTA";
                    }
                case 148:
                    {
                        return StringTable.LookupString(-1936487763);
                    }
                case 159:
                    {
                        return "UPFSP";
                    }
                case 160:
                    {
                        return "UPFSPA";
                    }
                case 165:
                    {
                        return "UPIMGP";
                    }
                case 166:
                    {
                        return "UPIMGPA";
                    }
                case 167:
                    {
                        return "UPNVP";
                    }
                case 168:
                    {
                        return "UPNVPA";
                    }
                case 169:
                    {
                        return "UPOSP";
                    }
                case 171:
                    {
                        return "UPR";
                    }
                case 175:
                    {
                        return "USB";
                    }
                case 183:
                    {
                        return "WIMIMAGE";
                    }
                case 184:
                    {
                        return "WIMINT";
                    }
                case 187:
                    {
                        return "WIMSWM";
                    }
                case 190:
                    {
                        return "WINDOWS";
                    }
                case 191:
                    {
                        return "actduos15";
                    }
                case 192:
                    {
                        return "actduos30";
                    }
                case 193:
                    {
                        return "actduos60";
                    }
                case 196:
                    {
                        return "actffp";
                    }
                case 198:
                    {
                        return "actmgs";
                    }
                case 199:
                    {
                        return "adifs";
                    }
                case 218:
                    {
                        return "cwffil";
                    }
                case 219:
                    {
                        return "cwnpfdd";
                    }
                case 222:
                    {
                        return "cwnpql";
                    }
                case 223:
                    {
                        return "cwnpqldr";
                    }
                case 225:
                    {
                        return "mciffp";
                    }
                case 227:
                    {
                        return "mmffp";
                    }
                case 228:
                    {
                        return "mnfs";
                    }
                case 235:
                    {
                        return "odofdd";
                    }
                case 238:
                    {
                        return "rvfilter";
                    }
                case 239:
                    {
                        return "rvfilterldr";
                    }
                case 240:
                    {
                        return "smxifs";
                    }
                case 241:
                    {
                        return "PDA";
                    }
                case 242:
                    {
                        return "stdifs";
                    }
                case 244:
                    {
                        return "swmp";
                    }
                case 251:
                    {
                        return "uudtc";
                    }
                case 252:
                    {
                        return "uudtc2";
                    }
                case 253:
                    {
                        return "udtcffp";
                    }
                case 254:
                    {
                        return "xinfra";
                    }
                default:
                    {
                        return "Custom";
                    }
            }
        }

        /// <summary>
        /// This string serves as the entry's path in GetPathOf and as the extraction file name in
        /// TryApply, so a label takes precedence over the numeric index.
        /// </summary>
        public override string ToString()
        {
            if (VolumeLabel != null)
            {
                return VolumeLabel;
            }
            return Index.ToString();
        }
    }
}

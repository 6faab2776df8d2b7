/*
 * Exposes the partitions of a virtual disk as a browsable file set, with each partition summarised
 * as a PartitionEntry. The disk is opened lazily: a root source uses a subclass's OpenDiskSource,
 * and a nested source asks its parent's Query for an IVirtualDiskSource. Query opens a partition
 * by entry or number and raises session events. Filter wraps partitions with a recognised file
 * system in KnownFormatImage, and TryApply copies whole partitions to files with progress
 * callbacks. Disposal releases the cached disk and then the parent set, so a chain of nested
 * sources is torn down from the child upward.
 */
using System;
using System.Collections;
using System.IO;

using DiscUtils;
using DiscUtils.Partitions;
using DiscUtils.Fat;

internal abstract class VirtualDiskSource : IFileSet, IDisposable
{
    /// <summary>
    /// Filename patterns from the string table; four of them are the same entries CreateForFile
    /// tests against.
    /// </summary>
    public static readonly string[] Extensions;
    private static readonly string iconResourceName;
    /// <summary>
    /// Column keys returned by GetFileNames; they are the same ten keys that GetProperties fills.
    /// </summary>
    private static readonly string[] propertyNames;

    private readonly IFileSet parentSet;
    private readonly ItemCallback itemCallback;
    private readonly ProcessCallback progressCallback;
    /// <summary>
    /// Cached disk, created on the first GetDisk call and cleared by ReleaseDisk, so Refresh forces
    /// a reopen.
    /// </summary>
    private DiscUtils.VirtualDisk virtualDisk;
    private string label;

    /// <summary>
    /// Item handed to the parent's Query and GetNameOf to reach this disk. It is null in the first
    /// two constructors, where GetSource falls back to label.
    /// </summary>
    private readonly object sourceItem;
    private readonly string displayName;
    private bool disposed;
    /// <summary>
    /// Multicast delegate raised by Query; it changes only through the synchronized add and remove
    /// methods.
    /// </summary>
    private SessionEventHandler sessionHandlers;

    /// <summary>
    /// Standalone source with no parent or callbacks; CreateDisk will pass the name to
    /// OpenDiskSource.
    /// </summary>
    protected VirtualDiskSource(string display, string name)
    {
        displayName = display;
        label = name;
    }

    protected VirtualDiskSource(string display, IFileSet parent, string name)
    {
        displayName = display;
        parentSet = parent;
        label = name;
    }

    /// <summary>
    /// The name itself becomes the item passed to the parent's Query.
    /// </summary>
    protected VirtualDiskSource(string display, IFileSet parent, string name, ItemCallback opener, ProcessCallback notification)
    {
        displayName = display;
        parentSet = parent;
        label = name;
        sourceItem = name;
        itemCallback = opener;
        progressCallback = notification;
    }

    protected VirtualDiskSource(string display, IFileSet parent, string name, object item, ItemCallback opener, 
        ProcessCallback notification)
    {
        displayName = display;
        parentSet = parent;
        label = name;
        sourceItem = item;
        itemCallback = opener;
        progressCallback = notification;
    }

    /// <summary>
    /// Fills the static tables once for the type, before any instance or CreateForFile call reads
    /// them.
    /// </summary>
    static VirtualDiskSource() 
	{
        Extensions = new string[] {
			StringTable.LookupString(-1936661880), StringTable.LookupString(-1936661857),
			StringTable.LookupString(-1936661517), StringTable.LookupString(-1936661854),
			StringTable.LookupString(-1936661883)
        };
        iconResourceName = ZenviNex.ResourceHelper.GetResourceName(
			StringTable.LookupString(-1936660805));
        propertyNames  = new string[] {  
            StringTable.LookupString(-1936661973), StringTable.LookupString(-1936661831),
            StringTable.LookupString(-1936600886), StringTable.LookupString(-1936661683),
            StringTable.LookupString(-1936661666), StringTable.LookupString(-1936661652),
            StringTable.LookupString(-1936661635), StringTable.LookupString(-1936661817),
            StringTable.LookupString(-1936661745), StringTable.LookupString(-1936661734)
        };
    }

	/// <summary>
	/// MethodImplOptions.Synchronized locks on the instance, so concurrent add and remove calls
	/// cannot lose a handler while the delegate is recombined.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(
	System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	[System.Runtime.CompilerServices.SpecialName]
	public void AddSessionListener(SessionEventHandler value)
	{
		sessionHandlers = (SessionEventHandler)Delegate.Combine(sessionHandlers, value);
	}

	[System.Runtime.CompilerServices.MethodImpl(
	System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveSessionListener(SessionEventHandler value)
	{
		sessionHandlers = (SessionEventHandler)Delegate.Remove(sessionHandlers, value);
	}

    /// <summary>
    /// Runs only when Dispose was not called. Passing false skips releasing the disk and parent,
    /// which may already be finalized.
    /// </summary>
    ~VirtualDiskSource()
    {
        DisposeCore(false);
    }

    /// <summary>
    /// Tests the filename against string table patterns in a fixed order, and the first match picks
    /// the concrete source. A name matching none of them becomes an ExecutableItem.
    /// </summary>
    public static IFileSet CreateForFile(string filename)
    {
        if (FileUtilities.ContainsPatternMatch(filename, 
            new string[] { StringTable.LookupString(-1936661762) }))
        {
            return new DiskImageNode(filename);
        }
        else if (FileUtilities.ContainsPatternMatch(filename, 
            new string[] { StringTable.LookupString(-1936661883) }))
        {
            return new XvaDiskContainer(filename);
        }
        else if (FileUtilities.ContainsPatternMatch(filename, 
            new string[] { StringTable.LookupString(-1936661880) }))
        {
            return new MediaItem(filename);
        }
        else if (FileUtilities.ContainsPatternMatch(filename, 
            new string[] { StringTable.LookupString(-1936661857) }))
        {
            return new TextFileItem(filename);
        }
        else if (FileUtilities.ContainsPatternMatch(filename, 
            new string[] { StringTable.LookupString(-1936661854) }))
        {
            return new HddDiskSource(filename);
        }
        else
        {
            return new ExecutableItem(filename);
        }
    }

    /// <summary>
    /// The base version ignores descriptor, opener and notification and wraps the partition at
    /// index x in a PartitionSource. It returns null when there is no disk, the disk has no
    /// partition table, or x is negative.
    /// </summary>
    protected virtual object OpenPartition(int x, string name, int sect, 
        IImageLoader descriptor, ItemCallback opener, ProcessCallback notification)
    {
        DiscUtils.VirtualDisk disk = GetDisk();
        if (disk == null)
        {
            return null;
        }

        if (!disk.IsPartitioned)
        {
            return null;
        }

        var partition = disk.Partitions;

        if (x < 0)
        {
            return null;
        }

        return new PartitionSource(partition[x], name, sect);
    }

    /// <summary>
    /// The properties argument is ignored. The result lists every partition, or is null when there
    /// is no disk or the disk is unpartitioned.
    /// </summary>
    public ICollection GetMatching(string[] properties)
    {
        return GetPartitions(properties);
    }

    private PartitionEntry[] GetPartitions(string[] properties)
    {
		DiscUtils.VirtualDisk disk = GetDisk();
        if (disk == null)
        {
            return null;
        }

        if (!disk.IsPartitioned)
        {
            return null;
        }

        var partition = disk.Partitions;
        // One entry per partition, in table order, so each entry's Index matches its position in
        // disk.Partitions.
        var retStuff  = new PartitionEntry[partition.Count];
        for (int cnt = 0; cnt < retStuff.Length; cnt++)
        {
            // BytesPerSector is passed so that the entry's SectorCount holds a size in bytes.
            retStuff[cnt] = CreatePartitionEntry(cnt, partition[cnt], disk.Geometry.BytesPerSector);
        }

        return retStuff;
    }

    /// <summary>
    /// Gives the display path for partition entries, whose ToString returns the volume label or the
    /// index.
    /// </summary>
    public string GetPathOf(object val)
    {
        if (val == null)
        {
            return string.Empty;
        }
        else
        {
            return val.ToString();
        }
    }

    /// <summary>
    /// Builds a hierarchical name. A root source starts from label, and a nested one starts from
    /// the parent's name for sourceItem. A non-null item is then appended through a format string
    /// from the string table.
    /// </summary>
    public string GetNameOf(object item)
    {
        if (parentSet == null)
        {
            if (item == null)
            {
                return label;
            }

            return string.Format(StringTable.LookupString(-1936661847), label, item);
        }

        var parentAddress = parentSet.GetNameOf(sourceItem);
        if (item == null)
        {
            return parentAddress;
        }

        return string.Format(StringTable.LookupString(-1936661847), parentAddress, item);
    }

    public int GetIndexOf(object properties)
    {
        return 34;
    }

    /// <summary>
    /// Only PartitionEntry items have a key, which is the partition type name; any other item
    /// yields null.
    /// </summary>
    public string GetKeyOf(object item)
    {
        if (item == null)
        {
            return null;
        }

        var part = item as PartitionEntry;
        if (part == null)
        {
            return null;
        }

        return part.TypeName;
    }

    /// <summary>
    /// Accepts either a PartitionEntry or anything Convert.ToInt32 can turn into a partition
    /// number; for example, the string "2" and the integer 2 both open partition 2.
    /// </summary>
    public object Query(object item, int sect, IImageLoader descriptor, 
        ItemCallback opener, ProcessCallback notification)
    {
        if (item == null)
        {
            return null;
        }

        var x = 0;
        var prop = item as PartitionEntry;

        if (prop == null)
        {
            x = Convert.ToInt32(item);
        }
        else
        {
            x = prop.Index;
        }
        
        // The path passed along is the entry's volume label or index, or the raw item's ToString.
        var thing = OpenPartition(x, GetPathOf(item), sect, descriptor, opener, notification);
        // Listeners receive the requested item and the opened object, even when that object is
        // null.
        if (sessionHandlers != null)
        {
            sessionHandlers(this, new KeyValueEventArgs(item, thing));
        }

        return thing;
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public object GetSource()
    {
        // An explicit source item takes precedence; otherwise the label stands in as the source.
        if (sourceItem != null)
        {
            return sourceItem;
        }
        else
        {
            return label;
        }
    }

    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }

    /// <summary>
    /// Creates the disk on first use and caches it. A null result is not cached, so the next call
    /// tries again.
    /// </summary>
    public DiscUtils.VirtualDisk GetDisk()
    {
        if (virtualDisk == null)
        {
            virtualDisk = CreateDisk();
        }

        return virtualDisk;
    }

	[System.Runtime.CompilerServices.SpecialName]
	public IFileSet GetSubset()
	{
		return parentSet;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool IsEmpty()
	{
		return parentSet != null;
	}

    protected virtual void LoadDisk()
    {
        virtualDisk = CreateDisk();
    }

    /// <summary>
    /// A nested source asks its parent to open sourceItem with sector 0 and no descriptor, and uses
    /// the result only if it implements IVirtualDiskSource. A root source relies on OpenDiskSource.
    /// </summary>
    protected virtual DiscUtils.VirtualDisk CreateDisk()
    {
        IVirtualDiskSource properties = null;
        if (parentSet != null)
        {
            properties = parentSet.Query(
				sourceItem, 0, null, itemCallback, progressCallback) as IVirtualDiskSource;
        }
        else
        {
            properties = OpenDiskSource(label);
        }

        if (properties == null)
        {
            return null;
        }

        var disk = properties.GetVirtualDisk();
        return disk;
    }

    /// <summary>
    /// Root sources are expected to override this. With the base version, GetDisk, GetMatching and
    /// OpenPartition yield null and TryApply returns false.
    /// </summary>
    protected virtual IVirtualDiskSource OpenDiskSource(string fileName)
    {
        return null;
    }

    /// <summary>
    /// Returns a browsable child for partitions whose detected file system is FAT, NTFS, ISO 9660
    /// or UDF, or whose GUID type is Windows basic data. Other entries and non-entry items give
    /// null.
    /// </summary>
    public IFileSet Filter(object item, ItemCallback opener, ProcessCallback notification)
    {
        if (item == null)
        {
            return null;
        }

        var prop = item as PartitionEntry;
        if (prop == null)
        {
            return null;
        }
       
        var name = GetPathOf(item);

        switch (prop.FileSystemKind)
        {
            case FileSystemKind.Fat:
            case FileSystemKind.Ntfs:
            case FileSystemKind.Iso9660:
            case FileSystemKind.Udf:
                return new KnownFormatImage(this, name, item, opener, notification);
            default:
                if (prop.GuidType == GuidPartitionTypes.WindowsBasicData)
                {
                    return new KnownFormatImage(this, name, item, opener, notification);
                }
                else
                {
                    return null;
                }
        }
    }

    /// <summary>
    /// Every element of items must be a PartitionEntry, because the foreach casts it. For each
    /// partition, the opener callback sees the destination path and may skip it or cancel. Cancel
    /// is checked after that partition has been handled, and it still ends the loop with false.
    /// </summary>
    public bool TryApply(ICollection items, string target, ItemCallback opener, ProcessCallback progressCallback)
    {
        bool cancelled = false;
        DiscUtils.VirtualDisk disk = GetDisk();
        if (disk == null)
        {
            return false;
        }

        foreach (PartitionEntry o in items)
        {
            bool goOn	   = true;
			FileEventArgs  arguments = null;
            // Each partition becomes one file in target, named by GetPartitionFileName.
            var dir	   = Path.Combine(target, GetPartitionFileName(o));
            if (opener != null)
            {
                arguments = new FileEventArgs(dir);
                opener(arguments);
                goOn = arguments.ShouldContinue();
                cancelled = arguments.Cancel;
            }
            // ExtractPartition returns false when the progress callback cancels, which ends the
            // whole run.
            if (goOn && !ExtractPartition(disk.Partitions, o.Index, dir, progressCallback))
            {
                return false;
            }

            if (cancelled)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Builds the name from the entry's volume label or index plus a suffix. Path.GetFileName keeps
    /// only the text after the last directory separator, and if the result is empty, "." or "..",
    /// the index is used instead.
    /// </summary>
    private static string GetPartitionFileName(PartitionEntry o)
    {
        var name = Path.GetFileName(string.Concat(o, StringTable.LookupString(-1936661915)));
        if (string.IsNullOrEmpty(name) || name == "." || name == "..")
        {
            name = string.Concat(o.Index, StringTable.LookupString(-1936661915));
        }

        return name;
    }

    /// <summary>
    /// Reports progress for one partition copy through notification twice. The first call comes
    /// before starting, where the callback may veto this partition. The second comes from the
    /// finally block, whether the copy finished, stopped or threw. The result is false only when
    /// the callback set Cancel, so without a callback it is always true.
    /// </summary>
    private static bool ExtractPartition(PartitionTable partitions, int index, string file, ProcessCallback notification)
    {
        bool continueOp = true;
        bool goOn = true;
		ExtractionProgress   arguments = new ExtractionProgress(file);

        if (notification != null)
        {
            notification(arguments);
			goOn = arguments.ShouldContinue();
			continueOp = !arguments.Cancel;
        }

        if (goOn)
        {
            try
            {
				arguments.SetCancelled(true);
                var current = partitions[index];
                using (Stream s = current.Open())
                {
                    // Any existing file at the destination is replaced.
                    FileUtilities.DeleteFileIfExists(file);
                    using (FileStream @out = File.Create(file))
                    {
                        StreamCopier n = new StreamCopier(s);
                        // StreamCopier reports progress through the same arguments and returns
                        // false if the copy was stopped.
                        goOn = n.CopyTo(@out, arguments, notification);
                    }
                }

                if (goOn)
                {
					// The final byte count is taken from the length of the written file.
					arguments.SetBytesDone(new FileInfo(file).Length);
					arguments.SetFinished(true);
                }
                else
                {
                    // A stopped copy leaves no partial file behind.
                    FileUtilities.DeleteFileIfExists(file);
                }
            }
            catch (Exception ex)
            {
				// Errors are recorded in the progress arguments rather than rethrown, and are
				// reported to the callback in the finally block.
				arguments.SetError(ex);
            }
            finally
            {
                if (notification != null)
                {
                    notification(arguments);
					goOn = arguments.ShouldContinue();
					continueOp = !arguments.Cancel;
                }
            }
        }

        return continueOp;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string[] GetFileNames()
    {
        // These keys match the ones GetProperties fills, so callers can use them as columns.
        return propertyNames;
    }

    /// <summary>
    /// Builds a table of display values for one partition, keyed by the propertyNames entries. The
    /// primary index is omitted when it is -1, as for non-primary BIOS partitions, and attributes
    /// are omitted when zero. Non-entry items give null.
    /// </summary>
    public IDictionary GetProperties(object item)
    {
        var prop = item as PartitionEntry;
        if (prop == null)
        {
            return null;
        }

        IDictionary retStuff = new Hashtable();

        retStuff[StringTable.LookupString(-1936661973)] = prop.PartitionName;

        if (prop.PrimaryIndex >= 0)
        {
            retStuff[StringTable.LookupString(-1936661831)] = prop.PrimaryIndex;
        }

        retStuff[StringTable.LookupString(-1936600886)] = prop.SectorCount.ToString(StringTable.LookupString(-1936661954));
        retStuff[StringTable.LookupString(-1936661683)] = prop.TypeName;

        retStuff[StringTable.LookupString(-1936661666)] = prop.FirstSector.ToString(StringTable.LookupString(-1936661954));
        retStuff[StringTable.LookupString(-1936661652)] = prop.LastSector.ToString(StringTable.LookupString(-1936661954));

        retStuff[StringTable.LookupString(-1936661635)] = prop.CreationTime;
        retStuff[StringTable.LookupString(-1936661817)] = prop.LastWriteTime;
        retStuff[StringTable.LookupString(-1936661745)] = prop.LastAccessTime;

        if (prop.Attributes != 0)
        {
            retStuff[StringTable.LookupString(-1936661734)] = prop.Attributes;
        }

        return retStuff;
    }

    /// <summary>
    /// Only an explicit Dispose releases the disk and disposes the parent, so a child source owns
    /// its parent set. The finalizer path just marks the object disposed.
    /// </summary>
    protected virtual void DisposeCore(bool disposing)
    {
        if (!disposed)
        {
            if (disposing)
            {
                ReleaseDisk();
                if (parentSet != null)
                {
                    parentSet.Dispose();
                }
            }
        }

        disposed = true;
    }

    /// <summary>
    /// Clearing the field lets the next GetDisk open the disk again.
    /// </summary>
    protected virtual void ReleaseDisk()
    {
        if (virtualDisk != null)
        {
            virtualDisk.Dispose();
            virtualDisk = null;
        }
    }

    /// <summary>
    /// Summarises the partition at table position x, where sect is bytes per sector. For example,
    /// 2048 sectors of 512 bytes give a SectorCount of 1048576.
    /// </summary>
    private static PartitionEntry CreatePartitionEntry(int x, PartitionInfo part, int sect)
    {
        var retStuff = new PartitionEntry(x);

        retStuff.BiosType = part.BiosType;
        retStuff.GuidType = part.GuidType;

        retStuff.TypeName = part.TypeAsString;
        retStuff.FirstSector = part.FirstSector;
        retStuff.LastSector = part.LastSector;
        retStuff.SectorCount = part.SectorCount * sect;

        using (Stream s = part.Open())
        {
            // Format detection reads from the stream, so the stream is rewound before a file
            // system is opened on it.
            var fs = DiscFileSystemBase.DetectFormat(s);
            retStuff.FileSystemKind = fs;

            s.Position = 0;

            switch (fs)
            {
                case FileSystemKind.Fat:
                    using (FatFileSystem fat = new FatFileSystem(s))
                    {
                        // FAT volumes without the extended boot signature keep a null volume
                        // label, so ToString falls back to the index.
                        if (fat.ExtendedBootSignaturePresent)
                        {
                            // An empty char array makes TrimEnd strip trailing white space from
                            // the label.
                            retStuff.VolumeLabel = fat.VolumeLabel.TrimEnd(new char[] { });
                        }
                        var root = fat.Root;
                        retStuff.CreationTime = root.CreationTime;
                        retStuff.LastWriteTime = root.LastWriteTime;
                        retStuff.LastAccessTime = root.LastAccessTime;
                        retStuff.Attributes = root.Attributes;
                    }
                    break;
                case FileSystemKind.Ntfs:
                case FileSystemKind.Iso9660:
                case FileSystemKind.Udf:
                    using (var iso = DiscFileSystemBase.CreateFileSystem(fs, s))
                    {
                        retStuff.VolumeLabel = iso.VolumeLabel.TrimEnd(new char[] { });
                        var root = iso.Root;
                        retStuff.CreationTime = root.CreationTime;
                        retStuff.LastWriteTime = root.LastWriteTime;
                        retStuff.LastAccessTime = root.LastAccessTime;
                        retStuff.Attributes = root.Attributes;
                    }
                    break;
            }
        }

        // Naming depends on the table type. GUID partitions use their own name and table position,
        // and primary BIOS partitions use a fixed name and their primary index. Other BIOS
        // partitions use a fixed name with PrimaryIndex left at -1, and any other kind uses its
        // type string.
        var gpart = part as GuidPartitionInfo;
        if (gpart != null)
        {
            retStuff.PartitionName = gpart.Name;
            retStuff.PrimaryIndex = x;
        }
        else
        {
            var bpart = part as BiosPartitionInfo;
            if (bpart != null)
            {
                if (bpart.IsPrimary)
                {
                    retStuff.PartitionName = StringTable.LookupString(-1936661717);
                    retStuff.PrimaryIndex = bpart.PrimaryIndex;
                }
                else
                {
                    retStuff.PartitionName = StringTable.LookupString(-1936661699);
                }
            }
            else
            {
                retStuff.PartitionName = part.TypeAsString;
                retStuff.PrimaryIndex = x;
            }
        }

        return retStuff;
    }

    /// <summary>
    /// Description of one partition, filled by CreatePartitionEntry and used as the item in Query,
    /// Filter, TryApply and GetProperties.
    /// </summary>
    private sealed class PartitionEntry
    {
        public readonly int   Index;
        public          string VolumeLabel;
        public          byte    BiosType;
        public          Guid    GuidType;
        public          string TypeName;
        public          FileSystemKind    FileSystemKind;
        public          string PartitionName;
        /// <summary>
        /// -1 marks an entry with no primary index, and GetProperties then omits it.
        /// </summary>
        public          int     PrimaryIndex = -1;
        public          long    FirstSector;
        public          long    LastSector;
        public          long    SectorCount;
        public          object  CreationTime;
        public          object  LastWriteTime;
        public          object  LastAccessTime;
        public          System.IO.FileAttributes Attributes;

        public PartitionEntry(int index)
        {
            this.Index = index;
        }

        /// <summary>
        /// Gives the volume label when one was read, otherwise the table index; used for display
        /// paths and extracted file names.
        /// </summary>
        public override string ToString()
        {
            if (this.VolumeLabel != null)
            {
                return this.VolumeLabel;
            }

            return this.Index.ToString();
        }
    }

    /// <summary>
    /// Drops the cached disk so the next GetDisk creates it again.
    /// </summary>
    public void Refresh()
    {
        ReleaseDisk();
    }

    public void Dispose()
    {
        this.DisposeCore(true);
        // Suppressing finalization after DisposeCore(true) keeps the finalizer from running
        // DisposeCore a second time.
        GC.SuppressFinalize(this);
    }

    public override string ToString()
    {
        return this.label;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetRootPath()
    {
        return StringTable.LookupString(-1936661556);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public object GetOwner()
    {
        // Returns the display name given to the constructor.
        return this.displayName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int GetCount()
    {
        return 12;
    }
}

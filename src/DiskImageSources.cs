/// <summary>
/// A VHD disk image, read through VhdFileSource.
/// </summary>
internal sealed class MediaItem : VirtualDiskSource
{
    public MediaItem(string path) : base(null, path)
    {
    }

    public MediaItem(IFileSet parent, string name, ItemCallback opener, ProcessCallback notification)
        : base(null, parent, name, opener, notification)
    {
    }

    protected override IVirtualDiskSource OpenDiskSource(string fileName)
    {
        return new VhdFileSource(fileName);
    }
}

/// <summary>
/// A VMDK disk image (a text descriptor and its extents), read through VmdkDiskSource.
/// </summary>
internal sealed class TextFileItem : VirtualDiskSource
{
    public TextFileItem(string path) : base(null, path)
    {
    }

    public TextFileItem(IFileSet parent, string name, ItemCallback opener, ProcessCallback notification)
        : base(null, parent, name, opener, notification)
    {
    }

    protected override IVirtualDiskSource OpenDiskSource(string fileName)
    {
        return new VmdkDiskSource(fileName);
    }
}

/// <summary>
/// A raw hard-disk image, read through RawDiskFile.
/// </summary>
internal sealed class HddDiskSource : VirtualDiskSource
{
    public HddDiskSource(string path) : base(null, path)
    {
    }

    public HddDiskSource(IFileSet parent, string name, ItemCallback opener, ProcessCallback notification)
        : base(null, parent, name, opener, notification)
    {
    }

    protected override IVirtualDiskSource OpenDiskSource(string fileName)
    {
        return new RawDiskFile(fileName);
    }
}

/// <summary>
/// Any other file opened as a disk image is read as a raw disk through RawDiskFile.
/// </summary>
internal sealed class ExecutableItem : VirtualDiskSource
{
    public ExecutableItem(string path) : base(null, path)
    {
    }

    public ExecutableItem(IFileSet parent, string name, ItemCallback opener, ProcessCallback notification)
        : base(null, parent, name, opener, notification)
    {
    }

    protected override IVirtualDiskSource OpenDiskSource(string fileName)
    {
        return new RawDiskFile(fileName);
    }
}

/// <summary>
/// One disk of an XVA virtual machine; its parent resolves the disk's UUID to the disk itself.
/// </summary>
internal sealed class ChildDiskContainer : VirtualDiskSource
{
    public ChildDiskContainer(IFileSet parent, string display, string uuid, ItemCallback opener, ProcessCallback notification)
        : base(display, parent, uuid, opener, notification)
    {
    }
}

/// <summary>
/// A disk image held as a plain run of sectors, read through RawDiskFile; inside another file set
/// the parent gives the disk. The display name, when given, is the one the set shows. The two name
/// lists (the second opens with a display name) are hidden strings the source does not show, so
/// they are empty: such a file opens by the other routes, or through ShowOpenPathDialog.
/// </summary>
internal sealed class BlobResource : VirtualDiskSource
{
    public static readonly string[] SupportedExtensions = new string[0];
    public static readonly string[] AlternateExtensions = new string[0];

    public BlobResource(string path) : base(null, path)
    {
    }

    public BlobResource(string display, string path) : base(display, path)
    {
    }

    public BlobResource(IFileSet parent, string name, ItemCallback opener, ProcessCallback notification)
        : base(null, parent, name, opener, notification)
    {
    }

    public BlobResource(string display, IFileSet parent, string name, ItemCallback opener, ProcessCallback notification)
        : base(display, parent, name, opener, notification)
    {
    }

    public BlobResource(IFileSet parent, string name, object item, ItemCallback opener, ProcessCallback notification)
        : base(null, parent, name, item, opener, notification)
    {
    }

    protected override IVirtualDiskSource OpenDiskSource(string fileName)
    {
        return new RawDiskFile(fileName);
    }
}

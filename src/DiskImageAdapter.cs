internal sealed class DiskImageAdapter : BinaryDataView, IVirtualDiskSource
{
    readonly DiscUtils.VirtualDisk virtualDisk;
    readonly string entryPath;

    public DiskImageAdapter(DiscUtils.VirtualDisk disk, string path, int imageIndex)
        : base(imageIndex)
    {
        virtualDisk = disk;
        entryPath = path;
    }

    public string GetPath()
    {
        return this.entryPath;
    }

    public DiscUtils.VirtualDisk GetVirtualDisk()
    {
        return this.virtualDisk;
    }

    /// <summary>
    /// Always returns null, so a caller that needs the bytes has to go through GetVirtualDisk and
    /// GetPath rather than this method.
    /// </summary>
    public override byte[] GetBytes()
    {
        return null;
    }
}

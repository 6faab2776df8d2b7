/*
 * Wraps a VHD file path and opens the file as a new read-only DiscUtils disk on each
 * GetVirtualDisk call; its text form is empty.
 */
using System.IO;


internal sealed class VhdFileSource : IVirtualDiskSource
{

    private readonly string path;

    public VhdFileSource(string path)
    {
        this.path = path;
    }

    public string GetPath()
    {

        return this.path;

    }

    public override string ToString()
    {
        return string.Empty;
    }

    public DiscUtils.VirtualDisk GetVirtualDisk()
    {

        return new DiscUtils.Vhd.Disk(this.path, FileAccess.Read);

    }
}

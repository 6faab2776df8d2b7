using System.IO;

/// <summary>
/// Browses the file system of a partition or a disk-image section: the parent gives the item's
/// stream, and a file-system walker reads it (FAT or NTFS by its boot sector, else UDF or ISO).
/// </summary>
internal class KnownFormatImage : ResourceEntry2
{
    public KnownFormatImage(IFileSet parent, string path, object key, ItemCallback itemCallback, ProcessCallback processCallback)
        : base(parent, path, key, itemCallback, processCallback)
    {
    }

    protected override IDirectoryWalker CreateWalker(Stream stream, string name)
    {
        IDirectoryWalker walker = DiscFileSystemBase.CreateReader(stream, name);
        if (walker == null)
        {
            stream.Position = 0L;
            walker = DiscFileSystemBase.CreateFileSystemReader(stream, name);
        }
        return walker;
    }
}

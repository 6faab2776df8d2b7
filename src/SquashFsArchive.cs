using System.IO;
using DiscUtils;
using DiscUtils.SquashFs;

/// <summary>
/// Browses a SquashFS image through DiscUtils' SquashFileSystemReader.
/// </summary>
internal sealed class SquashFsArchive : DiscFileSystemBase
{
    private string _source;

    public SquashFsArchive(Stream argStream, string argName)
        : base(new SquashFileSystemReader(argStream))
    {
        this._source = argName;
    }
}

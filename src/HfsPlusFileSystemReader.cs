using System.IO;
using DiscUtils;
using DiscUtils.HfsPlus;

/// <summary>
/// Browses an HFS+ image through DiscUtils' HfsPlusFileSystem.
/// </summary>
internal sealed class HfsPlusFileSystemReader : DiscFileSystemBase
{
    private string _source;

    public HfsPlusFileSystemReader(Stream argStream, string argName)
        : base(new HfsPlusFileSystem(argStream))
    {
        this._source = argName;
    }
}

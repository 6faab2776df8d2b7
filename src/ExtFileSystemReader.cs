using System.IO;
using DiscUtils;
using DiscUtils.Ext;

/// <summary>
/// Browses an ext2/3/4 image through DiscUtils' ExtFileSystem.
/// </summary>
internal sealed class ExtFileSystemReader : DiscFileSystemBase
{
    private string _source;

    public ExtFileSystemReader(Stream argStream, string argName)
        : base(new ExtFileSystem(argStream))
    {
        this._source = argName;
    }
}

using System.IO;
using DiscUtils;
using DiscUtils.Iso9660;

/// <summary>
/// Browses an ISO 9660 image (with Joliet names) through DiscUtils' CDReader.
/// </summary>
internal sealed class IsoFileSystemReader : DiscFileSystemBase
{
    private string _source;

    public IsoFileSystemReader(Stream argStream, string argName)
        : base(new CDReader(argStream, true))
    {
        this._source = argName;
    }
}

using System.IO;
using DiscUtils;
using DiscUtils.Udf;

internal sealed class UdfFileReader : DiscFileSystemBase
{
    private string _source;

    /// <summary>
    /// This overload opens the file itself and records its path as the source name.
    /// </summary>
    public UdfFileReader(string argSource)
        : this(File.OpenRead(argSource), argSource)
    {
    }

    /// <summary>
    /// The stream's file name becomes the source name.
    /// </summary>
    public UdfFileReader(FileStream argStream)
        : this(argStream, argStream.Name)
    {
    }

    public UdfFileReader(Stream argStream, string argName)
        : base(new UdfReader(argStream))
    {
        this._source = argName;
    }
}

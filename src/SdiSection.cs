using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

using DiscUtils;
using DiscUtils.Sdi;
using DiscUtils.Partitions;
using System.IO;

/// <summary>
/// Describes one section of an SDI disk image by index and name, and gives access to its content
/// only as a stream from the image.
/// </summary>
internal sealed class SdiSection : BinaryDataView, IStreamSource
{
    #region Fields

    private readonly SdiFile sdiFile;

    private readonly int sectionIndex;

    private readonly string sectionName;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// The size goes to the base view; the name and index are kept as given.
    /// </summary>
    public SdiSection(SdiFile file, int sectionIndex, string fileName, int fileSize)
        : base(fileSize)
    {
        this.sdiFile = file;
        this.sectionIndex = sectionIndex;
        this.sectionName = fileName;
    }

    #endregion

    #region Public Methods and Operators

    public string GetSectionName()
    {
        return this.sectionName;
    }

    public int GetSectionIndex()
    {
        return this.sectionIndex;
    }

    public SdiFile GetSdiFile()
    {
        return this.sdiFile;
    }

    /// <summary>
    /// No byte array is held in memory; read the content through OpenStream.
    /// </summary>
    public override byte[] GetBytes()
    {
        return null;
    }

    /// <summary>
    /// Each call opens a new stream over the section, which the caller owns and must dispose.
    /// </summary>
    public Stream OpenStream()
    {
        var file = this.sdiFile;
        return file.OpenSection(this.sectionIndex);
    }

    #endregion
}

using System.IO;

/// <summary>
/// A document of the kinds of BlobResource held as its bytes; the name it was found under is not
/// kept.
/// </summary>
internal sealed class LocatedArchive : BinaryDocumentBase
{
    public LocatedArchive(byte[] data, string name)
        : base(data, 0)
    {
    }

    /// <summary>
    /// Reads the rest of the stream with progress reports; null when the reading is cancelled.
    /// </summary>
    public static IBlockSource FromStream(Stream stream, string name, ProcessCallback progress)
    {
        byte[] data = FileUtilities.ReadStreamWithProgress(stream, name, progress);
        if (data == null)
        {
            return null;
        }
        return new LocatedArchive(data, name);
    }
}

using System.IO;

/// <summary>
/// An archive held as its bytes (the archive types of ResourceEntry2, or an archive from the
/// clipboard).
/// </summary>
internal sealed class DocumentLoader : BinaryDocumentBase
{
    public DocumentLoader(byte[] data)
        : base(data, 0)
    {
    }

    /// <summary>
    /// Reads the rest of the stream with progress reports; null when the reading is cancelled.
    /// </summary>
    public static IBlockSource LoadFromStreamCore(Stream stream, string name, ProcessCallback progress)
    {
        byte[] data = FileUtilities.ReadStreamWithProgress(stream, name, progress);
        if (data == null)
        {
            return null;
        }
        return new DocumentLoader(data);
    }
}

using System.IO;

/// <summary>
/// A Flash movie (the extensions of SwfExtractorBase) held as its bytes.
/// </summary>
internal sealed class CursorResource : BinaryDocumentBase
{
    public CursorResource(byte[] data)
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
        return new CursorResource(data);
    }
}

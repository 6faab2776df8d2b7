using System.IO;

/// <summary>
/// Data of no known kind (a resource, a clipboard format or a scanned item), held as its bytes and
/// shown as a hex dump.
/// </summary>
internal sealed class ByteArrayResource : BinaryDocumentBase
{
    public ByteArrayResource(byte[] data)
        : base(data, 1)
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
        return new ByteArrayResource(data);
    }
}

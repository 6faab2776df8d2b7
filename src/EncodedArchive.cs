using System.IO;

/// <summary>
/// An encoded document held as its bytes.
/// </summary>
internal sealed class EncodedArchive : BinaryDocumentBase
{
    public EncodedArchive(byte[] data)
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
        return new EncodedArchive(data);
    }
}

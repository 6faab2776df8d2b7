using System.IO;

/// <summary>
/// A binary image file held as its bytes.
/// </summary>
internal sealed class BinaryImage : BinaryDocumentBase
{
    public BinaryImage(byte[] data)
        : base(data, 0)
    {
    }

    /// <summary>
    /// Reads the rest of the stream with progress reports; null when the reading is cancelled.
    /// </summary>
    public static IBlockSource OpenStreamNamed(Stream stream, string name, ProcessCallback progress)
    {
        byte[] data = FileUtilities.ReadStreamWithProgress(stream, name, progress);
        if (data == null)
        {
            return null;
        }
        return new BinaryImage(data);
    }
}

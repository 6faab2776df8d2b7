using System.IO;
using System.Text;

/// <summary>
/// A Rich Text Format document (an .rtf file, or RTF from the clipboard), held as its bytes; its
/// own text is the RTF source.
/// </summary>
internal sealed class BitmapResource : BinaryDocumentBase
{
    public BitmapResource(byte[] data)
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
        return new BitmapResource(data);
    }

    /// <summary>
    /// RTF is 7-bit text; bytes above it are read in the default ANSI code page.
    /// </summary>
    protected override string ReadText()
    {
        return Encoding.Default.GetString(GetBytes());
    }
}

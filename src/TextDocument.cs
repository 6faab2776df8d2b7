using System.IO;
using System.Text;

/// <summary>
/// Plain text document loaded from a file or a stream.
/// </summary>
internal sealed class TextDocument : BinaryDocumentBase
{
    /// <summary>
    /// The whole content is held in memory; offset 0 is passed to the base.
    /// </summary>
    public TextDocument(byte[] data)
        : base(data, 0)
    {
    }

    public static IBlockSource FromStream(Stream stream)
    {
        return LoadFromStream(stream, null, null);
    }

    public static IBlockSource LoadFromStream(Stream stream, string fileName, ProcessCallback callback)
    {
        // A null result from the reader makes this return null rather than throw.
        byte[] data = FileUtilities.ReadStreamWithProgress(stream, fileName, callback);
        if (data == null)
        {
            return null;
        }
        return new TextDocument(data);
    }

    public static IBlockSource FromPath(string path)
    {
        return LoadFromPath(path, null);
    }

    /// <summary>
    /// The file stays open only while it is read into memory, then it is disposed.
    /// </summary>
    public static IBlockSource LoadFromPath(string path, ProcessCallback callback)
    {
        IBlockSource result = null;
        using (Stream stream = File.OpenRead(path))
        {
            result = LoadFromStream(stream, path, callback);
        }
        return result;
    }

    protected override string ReadText()
    {
        string text = null;
        using (Stream stream = new MemoryStream(GetBytes()))
        {
            // Decoded with the system's default ANSI code page unless the bytes carry a byte order
            // mark.
            StreamReader reader = new StreamReader(stream, Encoding.Default);
            text = reader.ReadToEnd();
        }
        return text;
    }
}

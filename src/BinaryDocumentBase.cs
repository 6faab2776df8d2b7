using System.IO;

/// <summary>
/// A document held as bytes. Format 0 shows the document's own text, which subclasses give;
/// the other formats are the views of BinaryDataView (1 hex dump, 2 to 7 text in an encoding,
/// others Base64).
/// </summary>
internal class BinaryDocumentBase : BinaryDataView
{
    private readonly byte[] data;

    public BinaryDocumentBase(byte[] data, int format)
        : base(format)
    {
        this.data = data;
    }

    /// <summary>
    /// Reads the rest of the stream with progress reports; null when the reading is cancelled.
    /// </summary>
    public static BinaryDocumentBase FromStream(Stream stream, int format, string name, ProcessCallback progress)
    {
        byte[] bytes = FileUtilities.ReadStreamWithProgress(stream, name, progress);
        if (bytes == null)
        {
            return null;
        }
        return new BinaryDocumentBase(bytes, format);
    }

    public override byte[] GetBytes()
    {
        return data;
    }

    public override string ToString()
    {
        return GetLength() == 0 ? ReadText() : base.ToString();
    }

    /// <summary>
    /// The document's own text; Base64 unless a subclass knows better.
    /// </summary>
    protected virtual string ReadText()
    {
        return ToBase64Text();
    }
}

/// <summary>
/// The view formats of BinaryDataView that callers name.
/// </summary>
internal static class DataFormat
{
    /// <summary>
    /// Text in the system's default ANSI code page.
    /// </summary>
    public const int Text = 2;
}

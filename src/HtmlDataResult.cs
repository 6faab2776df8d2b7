using System.IO;
using System.Text;

/// <summary>
/// An HTML document (a web page, or HTML from the clipboard), held as its bytes; its own text is
/// the markup.
/// </summary>
internal sealed class HtmlDataResult : BinaryDocumentBase
{
    public HtmlDataResult(byte[] data)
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
        return new HtmlDataResult(data);
    }

    /// <summary>
    /// A document of the markup given as text, kept as UTF-8 as the clipboard holds it.
    /// </summary>
    public static HtmlDataResult FromText(string html)
    {
        return html == null ? null : new HtmlDataResult(Encoding.UTF8.GetBytes(html));
    }

    protected override string ReadText()
    {
        using (StreamReader reader = new StreamReader(new MemoryStream(GetBytes()), Encoding.UTF8))
        {
            return reader.ReadToEnd();
        }
    }
}

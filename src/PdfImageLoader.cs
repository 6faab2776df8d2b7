using System.IO;

/// <summary>
/// Loads PDF documents as PdfPageSource frames, one page a frame. Reached through MediaLoader,
/// which picks it by the PDF signature, so it names no extensions.
/// </summary>
internal sealed class PdfImageLoader : IImageLoader
{
    /// <summary>
    /// The first extra argument, when there is one, is the document's name.
    /// </summary>
    public IImageFrame ConvertBytes(byte[] data, ItemCallback itemCallback, params object[] args)
    {
        string fileName = args != null && args.Length > 0 ? args[0] as string : null;
        return PdfPageSource.CreateFromBytes(data, fileName, itemCallback);
    }

    public IImageFrame ConvertStream(Stream stream, string fileName, ItemCallback itemCallback, ProcessCallback processCallback, params object[] args)
    {
        return PdfPageSource.CreateFromStream(stream, fileName, itemCallback, processCallback);
    }

    public IImageFrame ConvertFile(string fileName, ItemCallback itemCallback, ProcessCallback processCallback, params object[] args)
    {
        return PdfPageSource.CreateFromFile(fileName, itemCallback);
    }

    public string[] GetSupportedExtensions()
    {
        return new string[0];
    }
}

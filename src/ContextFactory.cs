/// <summary>
/// Hands out the image loaders. Each call returns a new loader; the private constructor keeps the
/// class from being instantiated.
/// </summary>
internal sealed class ContextFactory
{
    private ContextFactory()
    {
    }

    /// <summary>
    /// The loader that opens a file: it picks a loader by the file's first bytes and falls back
    /// to GDI+.
    /// </summary>
    public static IImageLoader CreateLoader()
    {
        return new MediaLoader();
    }

    /// <summary>
    /// The FreeImage loader, for data that no signature singles out.
    /// </summary>
    public static IImageLoader CreateDefaultLoader()
    {
        return new CabExtractor();
    }

    /// <summary>
    /// Icon files (signature 1).
    /// </summary>
    public static IImageLoader CreateTypeOneLoader()
    {
        return new StringTable2();
    }

    /// <summary>
    /// Cursor files (signature 2).
    /// </summary>
    public static IImageLoader CreateTypeTwoLoader()
    {
        return new CursorImageLoader();
    }

    /// <summary>
    /// RIFF and RIFX files.
    /// </summary>
    public static IImageLoader CreateRiffLoader()
    {
        return new XarArchiveFactory();
    }

    public static IImageLoader CreatePdfLoader()
    {
        return new PdfImageLoader();
    }

    /// <summary>
    /// Video and audio, decoded by FFmpeg.
    /// </summary>
    public static IImageLoader CreateMediaLoader()
    {
        return new DefaultResourceLoader();
    }
}

/// <summary>
/// A context whose frame is always the grayscale image from the owner's factory.
/// </summary>
internal sealed class CustomContextSource : ContextBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CustomContextSource"/> class.
    /// </summary>
    /// <param name="container">The owner image container associated with this <see cref="ContextBase"/> instance.</param>
    /// <param name="imageType">The type of the image.</param>
    /// <param name="mimeType">The MIME type of the image.</param>
    public CustomContextSource(IImageFrame container, string imageType, string mimeType):
        base(container, imageType, mimeType)
    {
    }

    /// <summary>
    /// The custom context argument is not used; every call resolves to the same grayscale frame.
    /// </summary>
    protected override IImageFrame Resolve(ZenviNex.ICustomContext first)
    {
        return GetFrame().GetFactory().GetGrayscale();
    }
}

/// <summary>
/// Resizes the picture to the width and height chosen, with the resampling filter chosen (-1 when
/// none was: the factory's default).
/// </summary>
internal sealed class ResizeOperation : ContextBase
{
    private readonly int width;
    private readonly int height;
    private readonly int filter;

    public ResizeOperation(IImageFrame frame, string name, string caption, int width, int height, int filter)
        : base(frame, name, caption)
    {
        this.width = width;
        this.height = height;
        this.filter = filter;
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetResized(width, height, filter);
    }
}

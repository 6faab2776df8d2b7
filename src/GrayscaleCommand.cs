/// <summary>
/// The picture in shades of grey: the factory's grey-scale conversion (its GetInvert).
/// </summary>
internal sealed class GrayscaleCommand : ContextBase
{
    public GrayscaleCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetInvert();
    }
}

/// <summary>
/// The picture reduced to 16 colours (4 bits a pixel), as the factory's GetBlur makes it.
/// </summary>
internal sealed class BlurCommand : ContextBase
{
    public BlurCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetBlur();
    }
}

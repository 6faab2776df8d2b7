/// <summary>
/// The picture in 16 bits a pixel (5 bits a channel, the factory's GetOriginal).
/// </summary>
internal sealed class RenameCommand : ContextBase
{
    public RenameCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetOriginal();
    }
}

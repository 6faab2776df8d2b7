/// <summary>
/// The picture's colours inverted (the factory's GetRotated270).
/// </summary>
internal sealed class DefaultContextImage : ContextBase
{
    public DefaultContextImage(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetRotated270();
    }
}

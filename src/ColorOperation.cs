/// <summary>
/// Mirrors the picture left to right: the factory's horizontal flip (its GetRotated90).
/// </summary>
internal sealed class ColorOperation : ContextBase
{
    public ColorOperation(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetRotated90();
    }
}

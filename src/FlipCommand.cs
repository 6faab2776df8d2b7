/// <summary>
/// Turns the picture upside down: the factory's vertical flip.
/// </summary>
internal sealed class FlipCommand : ContextBase
{
    public FlipCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetRotated180();
    }
}

/// <summary>
/// Turns the picture half a turn (the factory's GetSmoothed).
/// </summary>
internal sealed class ContextualLayer : ContextBase
{
    public ContextualLayer(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetSmoothed();
    }
}

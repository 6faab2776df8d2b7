/// <summary>
/// The green channel of the picture as a grey picture (the factory's GetFlippedVertical).
/// </summary>
internal sealed class ResolvedContextSource : ContextBase
{
    public ResolvedContextSource(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetFlippedVertical();
    }
}

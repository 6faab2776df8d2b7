/// <summary>
/// Changes the picture's gamma one step: the factory's colour adjustment with a gamma of 1.25,
/// brightness and contrast left as they are.
/// </summary>
internal sealed class GammaCommand : ContextBase
{
    public GammaCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetColorAdjusted(0f, 0f, 1.25f);
    }
}

/// <summary>
/// Brightens the picture one step: the factory's colour adjustment by 10 percent of brightness,
/// contrast and gamma left as they are.
/// </summary>
internal sealed class BrightnessCommand : ContextBase
{
    public BrightnessCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetColorAdjusted(10f, 0f, 1f);
    }
}

/// <summary>
/// The red channel of the picture as a grey picture (the factory's GetMirrored).
/// </summary>
internal sealed class RedEyeCommand : ContextBase
{
    public RedEyeCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetMirrored();
    }
}

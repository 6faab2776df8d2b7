/// <summary>
/// Turns the picture upside down: the factory's vertical flip (its GetRotated180).
/// </summary>
internal sealed class CropOperation : ContextBase
{
    public CropOperation(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetRotated180();
    }
}

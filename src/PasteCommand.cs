/// <summary>
/// The picture in black and white (1 bit a pixel, the factory's threshold at the middle).
/// </summary>
internal sealed class PasteCommand : ContextBase
{
    public PasteCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetSolarize();
    }
}

/// <summary>
/// The picture reduced to 256 colours (8 bits a pixel, the factory's GetEmboss).
/// </summary>
internal sealed class CropCommand : ContextBase
{
    public CropCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetEmboss();
    }
}

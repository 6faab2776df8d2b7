/// <summary>
/// The picture in 32 bits a pixel (the factory's GetSepia).
/// </summary>
internal sealed class SaveCommand : ContextBase
{
    public SaveCommand(IImageFrame frame, string name, string caption)
        : base(frame, name, caption)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetSepia();
    }
}

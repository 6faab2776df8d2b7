/// <summary>
/// Turns the picture upright as its EXIF orientation (1 to 8) tells: the factory's flips and
/// quarter turns. An upright or unknown orientation gives a copy of the picture.
/// </summary>
internal sealed class MetadataCommand : ContextBase
{
    private readonly int orientation;

    public MetadataCommand(IImageFrame frame, int orientation, string name, string caption)
        : base(frame, name, caption)
    {
        this.orientation = orientation;
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        IImageFactory factory = GetFrame().GetFactory();
        switch (orientation)
        {
            case 2:
                return factory.GetRotated90();
            case 3:
                return factory.GetSmoothed();
            case 4:
                return factory.GetRotated180();
            case 5:
                using (IImageFrame turned = factory.GetBrightened())
                {
                    return turned.GetFactory().GetRotated180();
                }
            case 6:
                return factory.GetContrasted();
            case 7:
                using (IImageFrame turned = factory.GetContrasted())
                {
                    return turned.GetFactory().GetRotated180();
                }
            case 8:
                return factory.GetBrightened();
        }
        return GetFrame().GetCopy();
    }
}

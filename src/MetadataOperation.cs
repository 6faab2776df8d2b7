using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

/// <summary>
/// Flattens the layers chosen in the layer editor (IImageItem, those selected) into one picture of
/// the frame's size: drawn over the picture, or on a transparent ground when the picture is left
/// out (the editor's own "create").
/// </summary>
internal sealed class MetadataOperation : BatchCommand
{
    private readonly IList layers;
    private readonly bool withPicture;

    public MetadataOperation(IImageFrame frame, string name, string caption, string[] inputFiles, IList layers, bool withPicture)
        : base(frame, name, caption, inputFiles, false)
    {
        this.layers = layers;
        this.withPicture = withPicture;
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        Image image = GetFrame().GetThumbnail();
        if (image == null)
        {
            return null;
        }
        Size size = image.Size;
        Bitmap result = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
        using (Graphics graphics = Graphics.FromImage(result))
        {
            using (Bitmap ground = new Bitmap(1, 1, PixelFormat.Format32bppArgb))
            {
                IImageRenderer renderer = new CompositeImageDrawer(layers, new Rectangle(Point.Empty, size));
                renderer.Draw(graphics, withPicture ? image : ground, size.Width, size.Height, null);
            }
        }
        return new ImageWrapper(result);
    }
}

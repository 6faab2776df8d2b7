/*
 * Resolves to the frame's copy when one exists. Otherwise it wraps a 120 by 120 thumbnail made
 * from the frame's thumbnail image, or returns null when the frame has no thumbnail.
 */
using ZenviNex;
using System.Drawing;

#nullable disable
internal sealed class ThumbnailItem : ContextBase
{
    public ThumbnailItem(IImageFrame image, string name, string path)
        : base(image, name, path)
    {
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        IImageFrame copy = GetFrame().GetCopy();
        if (copy != null)
        {
            return copy;
        }
        System.Drawing.Image image = GetFrame().GetThumbnail();
        if (image == null)
        {
            return null;
        }
        return new ImageWrapper(ImageUtilities.GetThumbnail(image, 120, 120));
    }
}

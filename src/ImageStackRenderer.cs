/*
 * Draws a base image and then stacks a list of extra images upward from the top edge of the
 * destination rectangle, each at its own pixel size.
 */
using System.Drawing;
using System.Drawing.Imaging;

internal sealed class ImageStackRenderer: ImageDrawBase
{
    protected Image[] images;

    public ImageStackRenderer(Image[] _images, Rectangle rectangle):
        base(rectangle)
    {
        images  = _images;
    }

    public ImageStackRenderer(Image[] _images, RectangleF viewer, Rectangle image):
        base(viewer, image)
    {
        images   = _images;
    }

    public ImageStackRenderer(Image[] _images, RectangleF viewer, Rectangle image, System.Drawing.Drawing2D.InterpolationMode mode):
        base(viewer, image, mode)
    {
        images   = _images;
    }

    public override void Draw(Graphics graphics, Image image, int offsetX, int offsetY, ImageAttributes nullImageAttributes)
    {
        // The base image is drawn first, so the stacked images paint over it where they overlap.
        base.Draw(graphics, image, offsetX, offsetY, nullImageAttributes);
        if (images != null)
        {
            Size sizTile;

            // This starting source rectangle is replaced by each image's own bounds before any
            // draw.
            RectangleF recSource = sourceRect;
            Rectangle  recTarget = destinationRect;
            GraphicsUnit gpt     = GraphicsUnit.Pixel;
            foreach (Image imagex in images)
            {
                // Null entries are skipped and take up no vertical space.
                if (imagex != null)
                {
                    sizTile    = imagex.Size;
                    recSource  = imagex.GetBounds(ref gpt);
                
                    // Each image sits directly above the previous one; for example, with
                    // destination Y 100 and heights 20 then 30, they draw at Y 80 and Y 50, with X
                    // unchanged.
                    recTarget.Y        -= sizTile.Height;
                    recTarget.Width     = sizTile.Width;
                    recTarget.Height    = sizTile.Height;

                    graphics.DrawImage(imagex, recTarget, recSource.X, recSource.Y, recSource.Width, recSource.Height, gpt, nullImageAttributes);
                }
            }
        }
    }
}

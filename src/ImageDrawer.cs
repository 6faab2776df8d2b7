/*
 * Draws the source rectangle of an image onto a destination parallelogram given by points, using a
 * chosen interpolation mode. The width and height passed to Draw are not used.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

sealed class ImageDrawer : IImageRenderer
{
    protected RectangleF bounds;

    protected PointF[] points;

    protected InterpolationMode interpolationMode;

    public ImageDrawer(RectangleF rectSource, PointF[] arrDestinationPoint)
    {
        this.bounds            = rectSource;
        this.points            = arrDestinationPoint;
        this.interpolationMode = InterpolationMode.Default;
    }

    public ImageDrawer(RectangleF rectSource, PointF[] arrDestinationPoint,
        InterpolationMode interpolationMode)
    {
        this.bounds            = rectSource;
        this.points            = arrDestinationPoint;
        this.interpolationMode = interpolationMode;
    }

    public void Draw(Graphics gr, Image img, int width, int height,
        ImageAttributes imageAttributes)
    {
        // Stays set on the Graphics after the call and affects its later drawing.
        gr.InterpolationMode = this.interpolationMode;
        // GDI+ reads the points as the upper-left, upper-right and lower-left destination corners,
        // and bounds as pixels.
        gr.DrawImage(
            img, this.points, this.bounds,
            GraphicsUnit.Pixel, imageAttributes);
    }
}

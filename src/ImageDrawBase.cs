using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

/// <summary>
/// Draws a source rectangle of an image, in pixels, into a destination rectangle. Subclasses draw
/// their overlays after the base image.
/// </summary>
internal class ImageDrawBase : IImageRenderer
{
    /// <summary>
    /// Empty when only a destination was given; the whole image is drawn then.
    /// </summary>
    protected RectangleF sourceRect;

    protected Rectangle destinationRect;

    protected InterpolationMode interpolationMode;

    public ImageDrawBase(Rectangle destination)
        : this(RectangleF.Empty, destination, InterpolationMode.Default)
    {
    }

    public ImageDrawBase(RectangleF source, Rectangle destination)
        : this(source, destination, InterpolationMode.Default)
    {
    }

    public ImageDrawBase(RectangleF source, Rectangle destination, InterpolationMode interpolationMode)
    {
        this.sourceRect        = source;
        this.destinationRect   = destination;
        this.interpolationMode = interpolationMode;
    }

    /// <summary>
    /// Width and height are ignored; the output size is set by the destination rectangle.
    /// </summary>
    public virtual void Draw(Graphics graphics, Image image, int width, int height, ImageAttributes attributes)
    {
        RectangleF source = sourceRect;
        if (source.IsEmpty)
        {
            GraphicsUnit unit = GraphicsUnit.Pixel;
            source = image.GetBounds(ref unit);
        }
        // Sets the mode on the given Graphics and leaves it changed after the call.
        graphics.InterpolationMode = interpolationMode;
        graphics.DrawImage(image, destinationRect, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
    }
}

using System.Drawing;
using System.Drawing.Imaging;

/// <summary>
/// Draws one rectangle of an image, in pixels and at its own size, at the point given.
/// </summary>
internal sealed class ClipRenderer : IImageRenderer
{
    private readonly Rectangle clip;

    public ClipRenderer(Rectangle clip)
    {
        this.clip = clip;
    }

    public void Draw(Graphics graphics, Image image, int x, int y, ImageAttributes attributes)
    {
        Rectangle destination = new Rectangle(x, y, clip.Width, clip.Height);
        graphics.DrawImage(image, destination, clip.X, clip.Y, clip.Width, clip.Height, GraphicsUnit.Pixel, attributes);
    }
}

using System;
using System.Drawing;

/// <summary>
/// The pointer over a preview box: its position in the box, the box's size and the image shown,
/// from which the pixel under the pointer is worked out.
/// </summary>
internal sealed class HoverArgs : EventArgs
{
    private readonly Point location;
    private readonly Size viewSize;
    private readonly Image image;

    public HoverArgs(int x, int y, Size viewSize, Image image)
    {
        this.location = new Point(x, y);
        this.viewSize = viewSize;
        this.image = image;
    }

    public Point GetLocation()
    {
        return location;
    }

    public Size GetViewSize()
    {
        return viewSize;
    }

    public Image GetImage()
    {
        return image;
    }
}

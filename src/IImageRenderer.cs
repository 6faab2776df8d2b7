/*
 * Draws an image at a given position through a Graphics, applying ImageAttributes.
 */
using System.Drawing;
using System.Drawing.Imaging;

internal interface IImageRenderer
{
    void Draw(Graphics graphics, Image image, int x, int y, ImageAttributes attributes);
}

using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

public class FreeImageTests
{
    [Fact]
    public void FreeImageLoadsAFileAndItsFactoryMirrorsIt()
    {
        using (var folder = new TempFolder())
        {
            string path = Path.Combine(folder.Path, "small.png");
            using (var bitmap = new Bitmap(3, 2, PixelFormat.Format32bppArgb))
            {
                bitmap.SetPixel(0, 0, Color.Red);
                bitmap.SetPixel(2, 1, Color.Blue);
                bitmap.Save(path, ImageFormat.Png);
            }
            using (FreeBitmap frame = FreeBitmap.mpj(path, true))
            {
                Assert.Equal(new Size(3, 2), frame.GetSize());
                Assert.Equal("PNG", frame.GetFormatName());
                Assert.Equal(new FileInfo(path).Length, frame.GetFileSize());
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)frame.GetThumbnail()).GetPixel(0, 0).ToArgb());
                // The factory's "rotated 90" is FreeImage's horizontal flip, as the GDI+ factory's is.
                using (IImageFrame mirrored = frame.GetFactory().GetRotated90())
                {
                    var image = (Bitmap)mirrored.GetThumbnail();
                    Assert.Equal(Color.Red.ToArgb(), image.GetPixel(2, 0).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(0, 1).ToArgb());
                }
            }
        }
    }
}

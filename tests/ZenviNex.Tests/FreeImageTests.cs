using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using ZenviNex.FreeImageAPI;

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
            using (FreeBitmap frame = FreeBitmap.FromFile(path, true))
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

    [Fact]
    public void AMultiPageTiffStaysOpenAndGivesEachPageOnce()
    {
        using (var folder = new TempFolder())
        {
            string path = Path.Combine(folder.Path, "pages.tif");
            using (var small = new Bitmap(3, 2))
            using (var large = new Bitmap(5, 4))
            using (FreeBitmap first = FreeBitmap.FromImage(small))
            using (FreeBitmap second = FreeBitmap.FromImage(large))
            {
                IntPtr multi = FreeImageNative.OpenMultiBitmap(FREE_IMAGE_FORMAT.FIF_TIFF, path, true, false, false, 0);
                FreeImageNative.AppendPage(multi, first.GetHandle());
                FreeImageNative.AppendPage(multi, second.GetHandle());
                Assert.True(FreeImageNative.CloseMultiBitmap(multi, 0));
            }
            using (FreeBitmap frame = FreeBitmap.FromFile(path, true))
            {
                Assert.Equal(2, frame.GetFrameCount());
                Assert.Equal(new Size(3, 2), frame.GetSize());
                using (IImageFrame page = frame.GetFrame(1))
                    Assert.Equal(new Size(5, 4), page.GetSize());
                // The first page is locked by the frame itself; asking for it again hands the lock on.
                using (IImageFrame page = frame.GetFrame(0))
                    Assert.Equal(new Size(3, 2), page.GetSize());
            }
        }
    }
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZenviNex;

public class ImageModelTests
{
    // The data of an icon resource: a 32-bit DIB of the image with its height doubled, then an
    // all-zero AND mask, as the resource readers hand it to StreamHelper.CreateImageStream.
    static byte[] IconResource(int width, int height)
    {
        using (var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
        using (var stream = new MemoryStream())
        {
            bitmap.SetPixel(0, 0, Color.Red);
            var writer = new BinaryWriter(stream);
            writer.Write(40); writer.Write(width); writer.Write(height * 2);
            writer.Write((short)1); writer.Write((short)32);
            writer.Write(0); writer.Write(width * height * 4); writer.Write(0); writer.Write(0); writer.Write(0); writer.Write(0);
            for (int y = height - 1; y >= 0; y--)
                for (int x = 0; x < width; x++)
                    writer.Write(bitmap.GetPixel(x, y).ToArgb() | unchecked((int)0xFF000000));
            writer.Write(new byte[((width + 31) / 32) * 4 * height]);
            return stream.ToArray();
        }
    }

    [Fact]
    public void IconAndCursorResourcesBecomeFilesThatCanBeCutIntoImages()
    {
        byte[] small = StreamHelper.CreateImageStream(1, IconResource(16, 16)).ToArray();
        byte[] large = StreamHelper.CreateImageStream(1, IconResource(32, 32)).ToArray();
        Assert.Equal(1, StreamHelper.GetSignature(small));
        using (var icon = new Icon(new MemoryStream(small)))
            Assert.Equal(new Size(16, 16), icon.Size);

        // One file of both, as the icon writer joins the frames' files; its second image comes
        // out as a file of its own.
        byte[] both;
        using (var decoder = new StreamHelper.Decoder(1))
        using (var stream = new MemoryStream())
        {
            decoder.Add(small);
            decoder.Add(large);
            decoder.WriteTo(stream);
            both = stream.ToArray();
        }
        using (var icon = new Icon(StreamHelper.GetIconFrameStream(both, 1)))
            Assert.Equal(new Size(32, 32), icon.Size);
        Assert.Throws<ArgumentOutOfRangeException>(() => StreamHelper.GetIconFrameStream(both, 2));

        // A cursor resource starts with its hot spot, which goes into the directory entry.
        byte[] resource = IconResource(16, 16);
        byte[] cursorData = new byte[resource.Length + 4];
        BitConverter.GetBytes((short)5).CopyTo(cursorData, 0);
        BitConverter.GetBytes((short)7).CopyTo(cursorData, 2);
        resource.CopyTo(cursorData, 4);
        MemoryStream cursor = StreamHelper.CreateImageStream(2, cursorData);
        Assert.Equal(2, StreamHelper.GetSignature(cursor));
        Assert.Equal(0L, cursor.Position);
        Assert.Equal(new Point(5, 7), StreamHelper.GetSize(cursor.ToArray(), 0));
    }

    [Fact]
    public void ImageLoadersStopAtTheirHiddenExtensionLists()
    {
        // Opening a file asks ContextFactory for the loader that picks another by the first
        // bytes; that loader reads its hidden extension list when it is made.
        var stop = Assert.Throws<TypeInitializationException>(() => ContextFactory.CreateLoader());
        Assert.Equal("MediaLoader", stop.TypeName);
        Assert.IsType<ArgumentNullException>(stop.InnerException);

        // A PNG has no signature of its own, so it would go to the FreeImage loader, which reads
        // its hidden extension list when it is made.
        byte[] png;
        using (var bitmap = new Bitmap(5, 3))
        using (var stream = new MemoryStream())
        {
            bitmap.Save(stream, ImageFormat.Png);
            png = stream.ToArray();
        }
        stop = Assert.Throws<TypeInitializationException>(() =>
            ContextFactory.CreateDefaultLoader().ConvertStream(new MemoryStream(png), "image.png", null, null, null));
        Assert.IsType<ArgumentNullException>(stop.InnerException);

        // An icon file (signature 1) goes to the icon loader, which stops the same way.
        byte[] icon = StreamHelper.CreateImageStream(1, IconResource(16, 16)).ToArray();
        Assert.Equal(1, StreamHelper.GetSignature(icon));
        stop = Assert.Throws<TypeInitializationException>(() =>
            ContextFactory.CreateTypeOneLoader().ConvertStream(new MemoryStream(icon), "image.ico", null, null, null));
        Assert.IsType<ArgumentNullException>(stop.InnerException);

        // A PDF goes to the PDF loader, which opens its bytes as a PdfPageSource; that type reads
        // its hidden resource name when it is first made.
        byte[] pdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n");
        Assert.Equal(1344620100, StreamHelper.GetSignature(pdf));
        stop = Assert.Throws<TypeInitializationException>(() =>
            ContextFactory.CreatePdfLoader().ConvertStream(new MemoryStream(pdf), "document.pdf", null, null, null));
        Assert.Equal("PdfPageSource", stop.TypeName);
        Assert.IsType<ArgumentNullException>(stop.InnerException);
    }

    [Fact]
    public void DibsRoundTripThroughStreamHelper()
    {
        // The clipboard's packed DIB (no file header), 24-bit and 8-bit with its colour table.
        foreach (PixelFormat format in new[] { PixelFormat.Format24bppRgb, PixelFormat.Format8bppIndexed })
        {
            using (var bitmap = new Bitmap(5, 3, format))
            using (var stream = new MemoryStream())
            {
                if (format == PixelFormat.Format24bppRgb)
                    bitmap.SetPixel(4, 0, Color.Red);
                Color expected = bitmap.GetPixel(4, 0);
                int written = StreamHelper.WriteDib(stream, bitmap, false);
                Assert.Equal(stream.Length, written);
                Assert.Equal(40, BitConverter.ToInt32(stream.ToArray(), 0));
                stream.Position = 0;
                using (IImageFrame frame = StreamHelper.ReadDib(stream, null))
                {
                    Assert.Equal(new Size(5, 3), frame.GetSize());
                    Assert.Equal(expected.ToArgb(), ((Bitmap)frame.GetThumbnail()).GetPixel(4, 0).ToArgb());
                }
            }
        }
    }

    [Fact]
    public void FramesMoveFirstNextAndPreviousAsTheExportWalksThem()
    {
        // An icon file of two images, loaded by FreeImage as one frame of two pages.
        byte[] both;
        using (var decoder = new StreamHelper.Decoder(1))
        using (var stream = new MemoryStream())
        {
            decoder.Add(StreamHelper.CreateImageStream(1, IconResource(16, 16)).ToArray());
            decoder.Add(StreamHelper.CreateImageStream(1, IconResource(32, 32)).ToArray());
            decoder.WriteTo(stream);
            both = stream.ToArray();
        }
        using (var folder = new TempFolder())
        {
            string path = Path.Combine(folder.Path, "two.ico");
            File.WriteAllBytes(path, both);
            using (IImageFrame frame = FreeBitmap.FromFile(path, true))
            {
                Assert.Equal(2, frame.GetFrameCount());
                Assert.True(frame.IsIndexed());
                Assert.Equal(0, frame.GetHeight());
                Assert.True(frame.IsReadOnly());
                Assert.Equal(1, frame.GetHeight());
                Assert.Equal(new Size(32, 32), frame.GetSize());
                Assert.False(frame.IsReadOnly());
                Assert.True(frame.MovePrevious());
                Assert.False(frame.MovePrevious());
                Assert.Equal(0, frame.GetHeight());
                Assert.False(frame.IsFrameValid(2));
                Assert.True(frame.IsAnimated());
                Assert.Equal(1, frame.GetHeight());
            }
        }
    }

    [Fact]
    public void PropertiesAreSetByNameAndAMissingOneIsSkipped()
    {
        using (var page = new TabPage())
        {
            // A tab page has no "Default" property; ImageInfoForm sets it all the same.
            PropertyUtilities.SetProperty(page, "Default", true);
            PropertyUtilities.SetProperty(page, "Text", "General");
            Assert.Equal("General", page.Text);
            Assert.Null(PropertyUtilities.GetProperty(page, "Default"));
            Assert.False(PropertyUtilities.IsReadable(page, "Default"));
            Assert.Throws<MissingMethodException>(() => PropertyUtilities.SetPublicProperty(page, "Default", true));
        }
    }
}

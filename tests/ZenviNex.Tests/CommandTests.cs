using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Pdf.IO;
using Xunit;
using ZenviNex;

// The commands behind the menus, run as MainForm.ExecuteCommand runs them: the command's result,
// exception, validating and closing handlers wired (WireCommand), then prepared on the program's
// CommandExecutor and the queue processed. The main window refuses them while the session reports
// no anchor side, as it does with no licence installed (LicenceTests); the work itself is run
// behind that gate.
public class CommandTests
{
    sealed class Outcome
    {
        public object Value;
        public Exception Error;
        public int Closed;
    }

    static Outcome Execute(ContextBase command)
    {
        var outcome = new Outcome();
        command.AddResultHandler((sender, e) => outcome.Value = e.Value);
        command.AddExceptionHandler((sender, e) => outcome.Error = e.GetException());
        command.AddValidatingHandler((sender, e) => { });
        command.AddClosingHandler((sender, e) => outcome.Closed++);
        var executor = new CommandExecutor();
        executor.ExecutorFailure += (sender, e) => outcome.Error = e.GetException();
        executor.PrepareCommand(command);
        executor.ProcessQueue();
        Assert.Equal(1, outcome.Closed);
        return outcome;
    }

    // A 4 by 2 picture: red at the top right, blue at the bottom left, the rest mid grey.
    static FreeBitmap Picture()
    {
        using (var bitmap = new Bitmap(4, 2, PixelFormat.Format24bppRgb))
        {
            for (int y = 0; y < 2; y++)
                for (int x = 0; x < 4; x++)
                    bitmap.SetPixel(x, y, Color.FromArgb(128, 128, 128));
            bitmap.SetPixel(3, 0, Color.Red);
            bitmap.SetPixel(0, 1, Color.Blue);
            return FreeBitmap.FromImage(bitmap);
        }
    }

    static IImageFrame Result(ContextBase command)
    {
        Outcome outcome = Execute(command);
        Assert.True(outcome.Error == null, outcome.Error?.ToString());
        return Assert.IsAssignableFrom<IImageFrame>(outcome.Value);
    }

    static Color Pixel(IImageFrame frame, int x, int y)
    {
        return ((Bitmap)frame.GetThumbnail()).GetPixel(x, y);
    }

    [Fact]
    public void RotateTurnsThePictureAQuarterTurn()
    {
        using (var picture = Picture())
        using (var left = Result(new PrimaryContentResolver(picture, "small.png", "Rotate")))
        using (var right = Result(new SecondaryRecordFactory(picture, "small.png", "Rotate")))
        {
            Assert.Equal(new Size(2, 4), left.GetSize());
            Assert.Equal(Color.Red.ToArgb(), Pixel(left, 0, 0).ToArgb());
            Assert.Equal(new Size(2, 4), right.GetSize());
            Assert.Equal(Color.Red.ToArgb(), Pixel(right, 1, 3).ToArgb());
        }
    }

    [Fact]
    public void FlipTurnsThePictureUpsideDown()
    {
        using (var picture = Picture())
        using (var flipped = Result(new FlipCommand(picture, "small.png", "Flip")))
        {
            Assert.Equal(new Size(4, 2), flipped.GetSize());
            Assert.Equal(Color.Red.ToArgb(), Pixel(flipped, 3, 1).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), Pixel(flipped, 0, 0).ToArgb());
        }
    }

    [Fact]
    public void CropKeepsTheRectangleChosen()
    {
        using (var picture = Picture())
        using (var cropped = Result(new CropRegion(picture, "small.png", "Canvas", 2, 0, 2, 2)))
        {
            Assert.Equal(new Size(2, 2), cropped.GetSize());
            Assert.Equal(Color.Red.ToArgb(), Pixel(cropped, 1, 0).ToArgb());
        }
    }

    [Fact]
    public void ResizeGivesTheSizeChosen()
    {
        using (var picture = Picture())
        using (var resized = Result(new ResizeOperation(picture, "small.png", "Resize", 8, 6, -1)))
        {
            Assert.Equal(new Size(8, 6), resized.GetSize());
        }
    }

    [Fact]
    public void GrayscaleLeavesOnlyShadesOfGrey()
    {
        using (var picture = Picture())
        using (var grey = Result(new GrayscaleCommand(picture, "small.png", "Grayscale")))
        {
            Assert.Equal(8, grey.GetBitsPerPixel());
            Color red = Pixel(grey, 3, 0);
            Assert.True(red.R == red.G && red.G == red.B && red.R > 0 && red.R < 255);
        }
    }

    [Fact]
    public void BrightnessAndGammaLightenTheGrey()
    {
        using (var picture = Picture())
        using (var brighter = Result(new BrightnessCommand(picture, "small.png", "Brightness")))
        using (var gamma = Result(new GammaCommand(picture, "small.png", "Gamma")))
        {
            Assert.True(Pixel(brighter, 1, 0).R > 128);
            Assert.True(Pixel(gamma, 1, 0).R > 128);
            Assert.Equal(Color.Red.ToArgb(), Pixel(brighter, 3, 0).ToArgb());
        }
    }

    [Fact]
    public void BlurReducesThePictureToSixteenColours()
    {
        using (var picture = Picture())
        using (var reduced = Result(new BlurCommand(picture, "small.png", "Blur")))
        {
            Assert.Equal(4, reduced.GetBitsPerPixel());
            Assert.Equal(new Size(4, 2), reduced.GetSize());
        }
    }

    // An EXIF orientation of 6 (the camera turned clockwise) is undone by a clockwise quarter turn.
    [Fact]
    public void MetadataCommandTurnsThePictureUpright()
    {
        using (var picture = Picture())
        using (var upright = Result(new MetadataCommand(picture, 6, "small.png", "Orientation")))
        {
            Assert.Equal(new Size(2, 4), upright.GetSize());
            Assert.Equal(Color.Red.ToArgb(), Pixel(upright, 1, 3).ToArgb());
        }
    }

    // The layer editor's layers are flattened over the picture, or alone on a transparent ground.
    [Fact]
    public void MetadataOperationFlattensTheLayers()
    {
        using (var picture = Picture())
        {
            var layers = new ArrayList { new FilledRectangleLayer("f", new ZenviNex.Drawing.SolidBrushDto(Color.Lime), "f", new Rectangle(0, 0, 2, 2), 100) };
            using (var over = Result(new MetadataOperation(picture, "small.png", "Layers", null, layers, true)))
            {
                Assert.Equal(Color.Lime.ToArgb(), Pixel(over, 1, 1).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), Pixel(over, 3, 0).ToArgb());
            }
            using (var alone = Result(new MetadataOperation(picture, "small.png", "Layers", null, layers, false)))
            {
                Assert.Equal(Color.Lime.ToArgb(), Pixel(alone, 0, 0).ToArgb());
                Assert.Equal(0, Pixel(alone, 3, 0).A);
            }
        }
    }

    // File > Save as icon (KindedNode, kind 1) writes the picture as an icon file and reads it
    // back; the PDF export (ExportRequest) writes its file, and reading it back stops at the PDF
    // frame's hidden resource name (README).
    [Fact]
    public void SaveAndExportWriteFilesOfThePicturesSize()
    {
        using (var folder = new TempFolder())
        using (var picture = Picture())
        {
            string icon = Path.Combine(folder.Path, "small.ico");
            using (var saved = Result(new KindedNode(1, picture, "small.png", "Save", null, icon)))
                Assert.Equal(new Size(4, 2), saved.GetSize());
            using (var stream = File.OpenRead(icon))
            using (var reread = IconImage.FromStream(stream, icon, null))
                Assert.Equal(new Size(4, 2), reread.GetSize());

            string pdf = Path.Combine(folder.Path, "small.pdf");
            Outcome export = Execute(new ExportRequest(picture, "small.png", "Export", null, pdf,
                "Title", "Author", "Subject", "Keywords", "ZenviNex", null, true));
            Assert.Equal("PdfPageSource", Assert.IsType<TypeInitializationException>(export.Error).TypeName);
            using (var document = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
            {
                Assert.Equal("Author", document.Info.Author);
                var page = Assert.Single(document.Pages.Cast<PdfSharp.Pdf.PdfPage>());
                // The page is the picture's size at the picture's resolution.
                float dpi = picture.GetThumbnail().HorizontalResolution;
                Assert.Equal(4 * 72 / dpi, page.Width.Point, 3);
                Assert.Equal(2 * 72 / dpi, page.Height.Point, 3);
            }
        }
    }

    // Saving frames to files (ItemCommand) goes through ImageUtilities, the multi-page exports
    // through FreeImageHelper: both stop at their hidden names when first used (README).
    [Fact]
    public void FrameAndMultiPageSavesStopAtHiddenNames()
    {
        using (var folder = new TempFolder())
        using (var picture = Picture())
        {
            Outcome frames = Execute(new ItemCommand(picture, "small.png", "Save frames", folder.Path, 6));
            Assert.Equal("ImageUtilities", Assert.IsType<TypeInitializationException>(frames.Error).TypeName);

            Outcome pages = Execute(new ExportOperation(picture, "small.png", "Export", null, Path.Combine(folder.Path, "pages.tif")));
            Assert.Equal("FreeImageHelper", Assert.IsType<TypeInitializationException>(pages.Error).TypeName);
        }
    }
}

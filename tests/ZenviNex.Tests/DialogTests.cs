using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The file dialogs with preview and the value dialogs of the main window.
public class DialogTests
{
    // File > Open shows FilePreviewControl beside the open dialog. Before the dialog is shown it
    // reads its loader and file set under hidden keys, so the run stops there. Each file chosen
    // goes to OnFilesChanged: for one file the size label's format is a hidden string, and so is
    // the binary type description read after it, so the preview stops before the thumbnail.
    [Fact]
    public void OpenDialogPreviewStopsAtTheHiddenSizeFormat()
    {
        using (var folder = new TempFolder())
        using (var openDialog = new OpenFileDialog())
        using (var preview = new FilePreviewControl(openDialog))
        {
            string path = Path.Combine(folder.Path, "picture.png");
            using (var bitmap = new Bitmap(40, 30))
            {
                bitmap.Save(path, ImageFormat.Png);
            }
            Assert.Throws<ArgumentNullException>(() => preview.ShowModal(null));
            var stop = Assert.Throws<TypeInitializationException>(() => preview.OnFilesChanged(new[] { path }));
            Assert.Equal("ResourceParser", stop.TypeName);
            Assert.IsType<ArgumentNullException>(stop.InnerException);
            PictureBox box = preview.Controls.OfType<Panel>().Single().Controls.OfType<PictureBox>().Single();
            Assert.Null(box.Image);
        }
    }

    // Resize canvas and Adjust read their values from the context under hidden keys when shown and
    // hand them back under the same keys when OK is pressed, so they stop there and do not close
    // with OK.
    [Fact]
    public void CanvasAndAdjustDialogsStopAtTheirHiddenKeys()
    {
        using (var canvas = new CanvasDialog())
        {
            canvas.Show();
            Assert.Throws<ArgumentNullException>(() => ((Button)canvas.AcceptButton).PerformClick());
            Assert.NotEqual(DialogResult.OK, canvas.DialogResult);
        }
        using (var adjust = new AdjustDialog())
        {
            adjust.Show();
            Assert.Throws<ArgumentNullException>(() => ((Button)adjust.AcceptButton).PerformClick());
            Assert.NotEqual(DialogResult.OK, adjust.DialogResult);
        }
    }

    // Long commands run under ProgressDialog, which takes its work and executor from its context
    // under hidden keys when shown: it stops there, logs it and closes as cancelled.
    [Fact]
    public void ProgressDialogStopsAtItsHiddenKeysAndCloses()
    {
        using (var progress = new ProgressDialog())
        {
            Assert.Equal(DialogResult.Cancel, progress.ShowDialog());
        }
    }

    // The work ShowCommandDialog and ShowItemDialog hand the progress dialog: the command runs
    // with the executor and closes the dialog, OK when it made its result (here the adjusted
    // image), Cancel when it failed, with its error kept as the dialog's message (saving frames
    // stops at ImageUtilities' hidden names, README).
    [Fact]
    public void ProgressDialogWorkClosesTheDialogWithTheCommandsOutcome()
    {
        using (var frame = new ImageWrapper(new Bitmap(4, 3)))
        using (var progress = new ProgressDialog())
        using (var work = new CommandDialogContext(progress, new BoxShape(frame, "picture.png", "Adjust", 10f, 0f, 1f)))
        {
            work.Execute(new ZenviNex.CommandExecutor());
            Assert.Equal(DialogResult.OK, progress.DialogResult);
            Assert.Null(work.TakeMessage());
        }
        using (var folder = new TempFolder())
        using (var frame = new ImageWrapper(new Bitmap(4, 3)))
        using (var progress = new ProgressDialog())
        using (var work = new ItemDialogContext(progress, new ItemCommand(frame, "picture.png", "Save frames", folder.Path, 6)))
        {
            work.Execute(new ZenviNex.CommandExecutor());
            Assert.Equal(DialogResult.Cancel, progress.DialogResult);
            Assert.NotNull(work.TakeMessage());
        }
    }
}

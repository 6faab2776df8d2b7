/*
 * Carries out the commands that act on the image in the selected document tab: exporting it
 * through an options dialog, handing it to file, clipboard and share commands, making a colour
 * transparent, writing its raw bytes, zooming, copying and printing. Most commands first check
 * that tabs exist and that the selected tab is an ImagePreviewPage. They then reach the
 * ImageDocument through Model() and its frame through GetFrame(). The two save paths share the
 * SaveCount counter with GetSaveLimit, where a limit of zero means no limit. Handler failures
 * mostly go to the logger, while save and zoom failures reach the user through the message-box
 * helpers near the end.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ZenviNex;

internal sealed partial class MainForm : Form
{
    /// <summary>
    /// Runs the export-options dialog for one tab and, if the user confirms and the save limit
    /// allows it, passes an ExportJob to ShowCommandDialog. It returns true once the job has been
    /// passed on, whatever that dialog reports. It returns false for a null tag, a document without
    /// a frame, a missing thumbnail, a cancelled dialog or a reached limit. Settings travel both
    /// ways through the dialog's context dictionary: they are written under string-table keys
    /// before ShowModal and read back from the same keys afterwards. Any new setting therefore
    /// needs both a write before the dialog and a read after it.
    /// </summary>
    private bool EditImageProperties(
        string caption, ImagePreviewPage documentTag)
    {
        if (documentTag == null)
            return false;

        // Model() gives the tab's ImageDocument, and all later steps work on its current frame.
        ImageDocument document = documentTag.Model();
        IImageFrame frame = document.GetFrame();
        if (frame == null)
            return false;

        // The caption is resolved once and reused as the warning caption and as the export job's
        // title.
        string title = ApplicationUtilities.GetResourceString(
            resourceBaseName, caption);
        // A frame without a thumbnail is treated as unusable: the user gets the generic resource
        // warning and nothing is exported.
        if (frame.GetThumbnail() == null)
        {
            ShowResourceWarning(title);
            return false;
        }

        // The options dialog is built around the form's fileSaveDialog. After it closes, the job
        // takes its format index and target path from saveForm.GetFileDialog().
        using (ExportOptionsDialog saveForm =
            new ExportOptionsDialog(this.fileSaveDialog))
        {
            MediaSettings settings;
            IDictionary exportContext = (IDictionary)saveForm.GetContext();

            // Frames that implement ISheetCollection supply full MediaSettings, which are seeded
            // into the dialog. Other frames start from settings built from their bits per pixel,
            // plus their exposure.
            ISheetCollection sheets = frame as ISheetCollection;
            if (sheets != null)
            {
                settings = sheets.GetMediaSettings();
                exportContext[StringTable.LookupString(-1936658141)] = settings.Bitrate;
                exportContext[StringTable.LookupString(-1936658082)] = settings.Profile;
                exportContext[StringTable.LookupString(-1936658256)] = settings.Language;
                exportContext[StringTable.LookupString(-1936658378)] = settings.BufferSize;
                exportContext[StringTable.LookupString(-1936658412)] = settings.FrameRate;
                exportContext[StringTable.LookupString(-1936658235)] = settings.AspectRatio;
                exportContext[StringTable.LookupString(-1936658156)] = settings.Width;
                exportContext[StringTable.LookupString(-1936658070)] = settings.Height;
                exportContext[StringTable.LookupString(-1936658111)] = settings.Author;
                exportContext[StringTable.LookupString(-1936657454)] = settings.BitRate;
                exportContext[StringTable.LookupString(-1936657439)] = settings.SampleRate;
                exportContext[StringTable.LookupString(-1936658280)] = settings.Channels;
                // BitDepth, Duration and Title are seeded only when set (non-zero or non-null). A
                // zero or null value leaves its key absent, so the matching null check on
                // read-back keeps the field unchanged.
                if (settings.BitDepth != 0)
                    exportContext[StringTable.LookupString(-1936658185)] = settings.BitDepth;
                if (settings.Duration != 0L)
                    exportContext[StringTable.LookupString(-1936658301)] = settings.Duration;
                if (settings.Title != null)
                    exportContext[StringTable.LookupString(-1936658170)] = settings.Title;
            }
            else
            {
                // Only the frame-rate key can be seeded in this branch. Every other metadata key
                // starts absent, so unless the dialog fills it, the read-back null checks leave
                // the constructor's values in place.
                settings = new MediaSettings(frame.GetBitsPerPixel());
                SRational exposure = frame.GetExposure();
                // The exposure is stored inverted under the frame-rate key: an exposure of 1/250
                // becomes 250/1. A zero numerator or denominator is skipped, so the key stays
                // absent and FrameRate keeps its default on read-back.
                if (exposure.Numerator != 0 && exposure.Denominator != 0)
                    exportContext[StringTable.LookupString(-1936658412)] =
                        new SRational(exposure.Denominator, exposure.Numerator);
            }

            // Pixel size and encoder are seeded for both kinds of frame. Example: a 640x480 frame
            // seeds 640 and 480; if the user changes them to 320 and 240, FrameSize becomes
            // 320x240 below.
            Size imageSize = frame.GetSize();
            exportContext[StringTable.LookupString(-1936657413)] = imageSize.Width;
            exportContext[StringTable.LookupString(-1936657515)] = imageSize.Height;
            exportContext[StringTable.LookupString(-1936658212)] = settings.Encoder;

            if (saveForm.ShowModal(this) == DialogResult.OK)
            {
                // A limit of zero means saving is unlimited. With a limit of 5, counts 0 through 4
                // pass, and a count of 5 falls through to the limit message.
                uint evaluationLimit = GetSaveLimit();
                if (evaluationLimit == 0 || SaveCount < evaluationLimit)
                {
                    // Size is a struct, so imageSize is a local copy; editing it does not touch
                    // the frame, and it is stored into FrameSize as a whole.
                    imageSize.Width = Convert.ToInt32(exportContext[StringTable.LookupString(-1936657413)]);
                    imageSize.Height = Convert.ToInt32(exportContext[StringTable.LookupString(-1936657515)]);
                    settings.FrameSize = imageSize;

                    // These four keys are not seeded by this method, so their values come only
                    // from the dialog. If a key is absent and the dictionary indexer returns null,
                    // Convert.ToInt32 yields 0.
                    settings.Flags = Convert.ToInt32(exportContext[StringTable.LookupString(-1936657492)]);
                    settings.Tracks = Convert.ToInt32(exportContext[StringTable.LookupString(-1936657480)]);
                    settings.Version = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658345)]);
                    settings.Layer = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658336)]);

                    // Author is assigned without a null check, and Language below is too. An
                    // absent or non-string entry sets them to null rather than keeping the seeded
                    // value.
                    settings.Author = exportContext[StringTable.LookupString(-1936658111)] as string;
                    if (exportContext[StringTable.LookupString(-1936658156)] != null)
                        settings.Width = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658156)]);
                    if (exportContext[StringTable.LookupString(-1936658070)] != null)
                        settings.Height = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658070)]);
                    if (exportContext[StringTable.LookupString(-1936657454)] != null)
                        settings.BitRate = Convert.ToInt32(exportContext[StringTable.LookupString(-1936657454)]);
                    if (exportContext[StringTable.LookupString(-1936657439)] != null)
                        settings.SampleRate = Convert.ToInt32(exportContext[StringTable.LookupString(-1936657439)]);
                    if (exportContext[StringTable.LookupString(-1936658280)] != null)
                        settings.Channels = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658280)]);
                    if (exportContext[StringTable.LookupString(-1936658185)] != null)
                        settings.BitDepth = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658185)]);
                    if (exportContext[StringTable.LookupString(-1936658301)] != null)
                        settings.Duration = Convert.ToInt64(exportContext[StringTable.LookupString(-1936658301)]);

                    settings.Language = exportContext[StringTable.LookupString(-1936658256)] as string;
                    if (exportContext[StringTable.LookupString(-1936658141)] != null)
                        settings.Bitrate = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658141)]);
                    if (exportContext[StringTable.LookupString(-1936658082)] != null)
                        settings.Profile = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658082)]);
                    if (exportContext[StringTable.LookupString(-1936658378)] != null)
                        settings.BufferSize = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658378)]);
                    // Frame rate and aspect ratio are unboxed with a direct cast, so the entries
                    // under these keys must be SRational values; any other type throws
                    // InvalidCastException.
                    if (exportContext[StringTable.LookupString(-1936658412)] != null)
                        settings.FrameRate = (SRational)exportContext[StringTable.LookupString(-1936658412)];
                    if (exportContext[StringTable.LookupString(-1936658235)] != null)
                        settings.AspectRatio = (SRational)exportContext[StringTable.LookupString(-1936658235)];
                    if (exportContext[StringTable.LookupString(-1936658212)] != null)
                        settings.Encoder = exportContext[StringTable.LookupString(-1936658212)] as string;
                    if (exportContext[StringTable.LookupString(-1936658310)] != null)
                        settings.Mode = Convert.ToInt32(exportContext[StringTable.LookupString(-1936658310)]);

                    // The document is flagged as processing before the export job is shown.
                    document.SetProcessing(true);
                    int filterIndex = saveForm.GetFileDialog().FilterIndex;
                    // SaveCount grows only when ShowCommandDialog reports success. The method
                    // still returns true either way, because the user confirmed the export.
                    if (ShowCommandDialog(new ExportJob(filterIndex, frame,
                        document.GetDisplayName(), title, null,
                        saveForm.GetFileDialog().FileName, settings)))
                    {
                        SaveCount++;
                    }
                    return true;
                }

                // Reached only when the user confirmed but the save limit was hit; the save
                // dialog's title is reused as the caption.
                MessageBox.Show(this,
                    ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936579551)), fileSaveDialog.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        // Also reached when the options dialog is cancelled, with no message shown.
        return false;
    }

    /// <summary>
    /// Saves the selected tab's image to a temporary file and runs a FileCommand on it, passing the
    /// window handle and the original display name. The display name is round-tripped through the
    /// default encoding to get a file name. If that result contains characters from
    /// GetInvalidSearchChars, the untouched name is used instead, and the temporary path is later
    /// converted with GetShortPathName.
    /// </summary>
    private void RunFileCommand()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    string caption = ApplicationUtilities.GetResourceString(
                        resourceBaseName, StringTable.LookupString(-1936537812));

                    ImageDocument document = documentTag.Model();
                    string name = document.GetDisplayName();
                    string fileName = FileUtilities.RoundTripDefaultEncoding(name);
                    bool hasInvalidChars =
                        fileName.IndexOfAny(FileUtilities.GetInvalidSearchChars()) >= 0;
                    if (hasInvalidChars)
                    {
                        fileName = name;
                    }

                    // A null result from SaveTempCopy ends the command without any message.
                    string tempFile = SaveTempCopy(document, fileName);
                    if (tempFile == null)
                        return;

                    // The short-path conversion runs only for names that failed the character
                    // check, so ordinary names keep their long path.
                    if (hasInvalidChars)
                    {
                        tempFile = FileUtilities.GetShortPathName(tempFile);
                    }

                    Command command = new FileCommand(
                        GetCommandService(), tempFile, caption, this.Handle,
                        name);
                    command.Perform(null);

                    // Any exception, including one thrown by the command itself, is logged rather
                    // than shown.
                    UpdateStatusText();
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Puts a reference to the selected image on the clipboard through the reference command
    /// service. Documents loaded by ResourceLoader2 use their existing file path directly. Others
    /// are first written out by SaveTabImage, and a null result stops the command without a
    /// message.
    /// </summary>
    private void CopyImageReference()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    string caption = ApplicationUtilities.GetResourceString(
                        resourceBaseName, StringTable.LookupString(-1936537662));

                    ImageDocument document = documentTag.Model();
                    string fileName = null;
                    if (document.GetLoader() is ResourceLoader2)
                    {
                        fileName = document.GetFilePath();
                    }
                    else
                    {
                        fileName = SaveTabImage(document);
                    }

                    if (fileName == null)
                        return;

                    RunBatchCommand(new ClipboardCopyCommand(
                        GetReferenceCommandService(), fileName, caption));

                    UpdateStatusText();
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Follows the same steps as CopyImageReference, but with the link command service and its own
    /// caption.
    /// </summary>
    private void CopyImageLink()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    string caption = ApplicationUtilities.GetResourceString(
                        resourceBaseName, StringTable.LookupString(-1936537626));

                    ImageDocument document = documentTag.Model();
                    string fileName = null;
                    if (document.GetLoader() is ResourceLoader2)
                    {
                        fileName = document.GetFilePath();
                    }
                    else
                    {
                        fileName = SaveTabImage(document);
                    }

                    if (fileName == null)
                        return;

                    RunBatchCommand(new ClipboardCopyCommand(
                        GetLinkCommandService(), fileName, caption));

                    UpdateStatusText();
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void ExportImageFile()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    string caption = ApplicationUtilities.GetResourceString(
                        resourceBaseName, StringTable.LookupString(-1936537722));
                    IAuthorizationGate authorizationGate =
                        GetController().GetAuthorizationGate();

                    if (!authorizationGate.CanAuthorize(this))
                        return;

                    ImageDocument document = documentTag.Model();

                    string fileName = null;
                    IImageFrame frame = null;
                    if (document.GetLoader() is ResourceLoader2)
                    {
                        fileName = document.GetFilePath();
                        frame = document.GetFrame();
                    }
                    else
                    {
                        fileName = SaveTabImage(document);
                        frame = document.GetFrame();
                    }

                    if (fileName == null)
                        return;

                    // Path.GetFileName keeps only the part after the last directory separator, so
                    // folder receives a file name such as photo.jpg, not a directory.
                    string folder = Path.GetFileName(fileName);

                    // The same gate object and the thread's current UI culture are passed along
                    // with the job.
                    RunBatchCommand(new ConfigurableContext(GetShareCommandService(),
                        fileName, caption, folder,
                        frame.GetFileName(), frame.GetMake(),
                        frame.GetArtist(), frame.GetCopyright(),
                        authorizationGate,
                        Thread.CurrentThread.CurrentUICulture));
                    UpdateStatusText();
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Makes one colour of the selected image transparent and opens the result as a new tab,
    /// leaving the source document as it was. The chooser starts at the colour ImageUtilities
    /// reports as background for the copy, and offers the original image's palette as custom
    /// colours.
    /// </summary>
    private void PickTransparentColor()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    ImageDocument document = documentTag.Model();
                    Image image = document.GetFrame().GetThumbnail();
                    if (image != null)
                    {
                        Bitmap bitmap = null;
                        // Extended pixel formats are redrawn onto a 64bppArgb bitmap cleared to
                        // transparent, so the working copy is in a 64-bit ARGB format. Other
                        // formats are copied with the Bitmap(Image) constructor.
                        if (Image.IsExtendedPixelFormat(
                                image.PixelFormat))
                        {
                            bitmap = new Bitmap(image.Width, image.Height,
                                PixelFormat.Format64bppArgb);
                            using (Graphics gg = Graphics.FromImage(bitmap))
                            {
                                gg.Clear(Color.Transparent);
                                gg.DrawImage(image, 0, 0);
                            }
                        }
                        else
                        {
                            bitmap = new Bitmap(image);
                        }

                        colorChooser.Color = ImageUtilities.GetBackgroundColor(
                            bitmap);
                        colorChooser.CustomColors = ImageUtilities.GetPaletteArgb(
                            image);

                        // On OK the bitmap is handed to the new ImageDocument. On cancel it is
                        // disposed here, since nothing else holds it.
                        if (colorChooser.ShowDialog() == DialogResult.OK)
                        {
                            bitmap.MakeTransparent(colorChooser.Color);

                            AddDocumentTab(new ImageDocument(bitmap));
                        }
                        else
                        {
                            bitmap.Dispose();
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Writes the bytes returned by GetRawData, unchanged, to a file chosen in exportDialog. A
    /// frame with no raw data gets a warning before any dialog opens. The save limit is checked
    /// only after the user picks a file, as in EditImageProperties. SaveCount rises only after the
    /// write completes.
    /// </summary>
    private void SaveImageBytes()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    ImageDocument document = documentTag.Model();
                    IImageFrame frame = document.GetFrame();
                    if (frame != null)
                    {
                        byte[] source = frame.GetRawData();
                        if (source == null)
                        {
                            MessageBox.Show(this,
                                ApplicationUtilities.GetResourceString(resourceBaseName,
                                StringTable.LookupString(-1936537711)), this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            return;
                        }

                        if (exportDialog.ShowDialog() == DialogResult.OK)
                        {
                            uint evaluationLimit = GetSaveLimit();
                            if (evaluationLimit != 0 &&
                                SaveCount >= evaluationLimit)
                            {
                                MessageBox.Show(this,
                                    ApplicationUtilities.GetResourceString(resourceBaseName,
                                    StringTable.LookupString(-1936579551)), exportDialog.Title,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                                return;
                            }

                            string fileName = exportDialog.FileName;
                            // Write errors are shown to the user with the file name through
                            // ShowExceptionDetails instead of reaching the outer logging handler.
                            try
                            {
                                WriteBytesToFile(source, fileName);

                                SaveCount++;
                            }
                            catch (Exception ex)
                            {
                                ShowExceptionDetails(ex.Message, fileName, exportDialog.Title);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// File.Create creates the file or truncates an existing one, and the using block closes it
    /// even when Write throws; an empty array produces an empty file.
    /// </summary>
    private static void WriteBytesToFile(byte[] source, string fileName)
    {
        using (Stream stream = File.Create(fileName))
        {
            stream.Write(source, 0, source.Length);
        }
    }

    /// <summary>
    /// Returns the frame's HasValue answer for name and value. A false answer also refreshes the
    /// status text and shows the generic warning. An exception is shown with name in the file-name
    /// slot and also yields false.
    /// </summary>
    private bool TrySetIntValue(IImageFrame frame, string name, int value, string title)
    {
        bool result = false;
        try
        {
            result = frame.HasValue(name, value);
            if (!result)
            {
                UpdateStatusText();
                ShowResourceWarning(title);
            }
        }
        catch (Exception ex)
        {
            ShowExceptionDetails(ex.Message, name, title);
        }
        return result;
    }

    /// <summary>
    /// Same pattern as TrySetIntValue, but calls HasProperty with the name only.
    /// </summary>
    private bool TrySetStringValue(IImageFrame frame, string name, string title)
    {
        bool result = false;
        try
        {
            result = frame.HasProperty(name);
            if (!result)
            {
                UpdateStatusText();
                ShowResourceWarning(title);
            }
        }
        catch (Exception ex)
        {
            ShowExceptionDetails(ex.Message, name, title);
        }
        return result;
    }

    /// <summary>
    /// Each zoom preset sets a fixed percentage on the selected tab: 25 here, then 50, 100, 200,
    /// 400, 800 and 1600 in the methods that follow. Errors go only to the logger.
    /// </summary>
    private void SetZoom25()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.SetZoom(25);
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void SetZoom50()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.SetZoom(50);
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void SetZoom100()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.SetZoom(100);
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void SetZoom200()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.SetZoom(200);
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void SetZoom400()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.SetZoom(400);
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void SetZoom800()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.SetZoom(800);
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void SetZoom1600()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.SetZoom(1600);
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Zooms the selected tab in. An ArgumentOutOfRangeException is shown to the user as a message,
    /// and any other exception is logged. The next four operations handle errors the same way.
    /// </summary>
    private void ApplyTabOperationOne()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.ZoomIn();
                }
            }
        }
        catch (ArgumentOutOfRangeException argEx)
        {
            MessageBox.Show(this, argEx.Message, this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Zooms the selected tab out, with the same split between shown and logged errors.
    /// </summary>
    private void ApplyTabOperationTwo()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.ZoomOut();
                }
            }
        }
        catch (ArgumentOutOfRangeException argEx)
        {
            MessageBox.Show(this, argEx.Message, this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Fits the selected tab's image to the width, with the same error handling.
    /// </summary>
    private void ApplyTabOperationThree()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.FitWidth();
                }
            }
        }
        catch (ArgumentOutOfRangeException argEx)
        {
            MessageBox.Show(this, argEx.Message, this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Fits the selected tab's image to the height, with the same error handling.
    /// </summary>
    private void ApplyTabOperationFour()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.FitHeight();
                }
            }
        }
        catch (ArgumentOutOfRangeException argEx)
        {
            MessageBox.Show(this, argEx.Message, this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Fits the whole page into the selected tab, with the same error handling.
    /// </summary>
    private void ApplyTabOperationFive()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.FitPage();
                }
            }
        }
        catch (ArgumentOutOfRangeException argEx)
        {
            MessageBox.Show(this, argEx.Message, this.Text,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Subscribes the form to the tab's label-changed, image-loaded, refreshed and hover events.
    /// DetachTabHandlers removes the same four in reverse order, so the two methods must be changed
    /// together.
    /// </summary>
    private void AttachTabHandlers(ImagePreviewPage documentTag)
    {
        documentTag.AddLabelChanged(new EventHandler(UpdateWindowMenuEntry));
        documentTag.AddImageLoaded(new EventHandler(RefreshTabStateOnSelect));
        documentTag.AddRefreshed(new EventHandler(UpdateStatusBarInfo));
        documentTag.AddImageHovered(
            new ImagePreviewPage.ImageHoverHandler(UpdateStatusBarColor));
    }

    private void DetachTabHandlers(ImagePreviewPage documentTag)
    {
        // Each removal builds a new delegate to the same method on this form. In .NET, delegates
        // with the same target and method compare equal, so these match the ones added in
        // AttachTabHandlers.
        documentTag.RemoveImageHovered(
            new ImagePreviewPage.ImageHoverHandler(UpdateStatusBarColor));
        documentTag.RemoveRefreshed(new EventHandler(UpdateStatusBarInfo));
        documentTag.RemoveImageLoaded(new EventHandler(RefreshTabStateOnSelect));
        documentTag.RemoveLabelChanged(new EventHandler(UpdateWindowMenuEntry));
    }

    /// <summary>
    /// Copies the selected tab's image. The flag passed is true unless Application.OleRequired
    /// returns ApartmentState.Unknown.
    /// </summary>
    private void SetTabOleRequired()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    documentTag.CopyImage(
                        Application.OleRequired() != ApartmentState.Unknown);
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Wrapper that fixes the OK button and the exclamation icon for a given text and caption.
    /// </summary>
    private void ShowWarning(string text, string caption)
    {
        ShowMessageBox(text, caption, MessageBoxButtons.OK,
            MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Shows one fixed resource message under the given caption. It is used when a frame has no
    /// thumbnail or rejects a value.
    /// </summary>
    private void ShowResourceWarning(string caption)
    {
        string text = ApplicationUtilities.GetResourceString(resourceBaseName,
            StringTable.LookupString(-1936521519));
        ShowMessageBox(text, caption, MessageBoxButtons.OK,
            MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Builds a two-line text, the resource line formatted with fileName followed by the exception
    /// message, and shows it as a warning. Callers pass either a path or a property name as
    /// fileName.
    /// </summary>
    private void ShowExceptionDetails(string message, string fileName, string caption)
    {
        using (StringWriter writer = new StringWriter())
        {
            writer.WriteLine(ApplicationUtilities.FormatResourceString(
                resourceBaseName, StringTable.LookupString(-1936521392),
                new object[] { fileName }));
            writer.WriteLine(message);
            ShowMessageBox(writer.ToString(), caption, MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }
    }

    /// <summary>
    /// Prints the selected tab once the print dialog is confirmed. The tab's tooltip text becomes
    /// the print job's document name, and it is set before the dialog so it is in place when Print
    /// starts.
    /// </summary>
    private void PrintActiveTab2()
    {
        try
        {
            int tabCount = this.documentTabs.TabCount;
            if (tabCount > 0)
            {
                ImagePreviewPage documentTag =
                    this.documentTabs.SelectedTab as ImagePreviewPage;
                if (documentTag != null)
                {
                    printDocument.DocumentName = documentTag.ToolTipText;

                    if (printChooser.ShowDialog() == DialogResult.OK)
                    {
                        printDocument.Print();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }
}

/*
 * Runs image commands and exports on the image shown in the selected document tab, as part of the
 * main form. Every method follows the same guarded path: it needs at least one tab, a selected tab
 * that is an ImagePreviewPage, a non-null frame from its ImageDocument and a non-null thumbnail on
 * that frame, and it shows a resource warning when the thumbnail is missing. Simple commands go
 * straight to ExecuteCommand. The other methods first fill a context dictionary, show a modal
 * dialog and, on OK, read the edited values back from the same keys to build the command. The
 * export methods also share SaveCount, GetSaveLimit, isBusy, openDialog and saveDialog, and each
 * method catches and logs any exception.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ZenviNex;

internal sealed partial class MainForm : Form
{
    /// <summary>
    /// Runs a command that needs no user input. The frame comes from GetCurrentFrame; if a guard
    /// fails, nothing happens. When the frame has no thumbnail, a warning appears under the command
    /// title instead of the command running. The sibling Run methods below repeat this flow and
    /// differ only in the title resource and the command type.
    /// </summary>
    private void RunBasicOperation()
    {
        try
        {
            // With no tabs, SelectedTab is null, so this check stops the method before any cast or
            // model lookup.
            if (documentTabs.TabCount > 0)
            {
                // The as cast yields null for tabs of any other page type, so the command then
                // does nothing at all.
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        // The same localized title is the caption of the warning and is also
                        // handed to the command.
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538930));
                        // A frame without a thumbnail counts as unusable, so the user gets a
                        // warning rather than a command.
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            // The command gets the frame, the document title and the localized
                            // title; ExecuteCommand runs it.
                            ExecuteCommand(new ThumbnailItem(degaultBitmap, contextData.GetTitle(), title));
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged against this form and not rethrown, so the calling UI handler
            // carries on.
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Same guarded flow as RunBasicOperation, with its own title resource and an
    /// AlternateOperation command.
    /// </summary>
    private void RunAlternateOperation()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538897));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            ExecuteCommand(new AlternateOperation(degaultBitmap, contextData.GetTitle(), title));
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
    /// Same guarded flow as RunBasicOperation, with its own title resource and a ColorOperation
    /// command.
    /// </summary>
    private void RunColorOperation()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936539005));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            ExecuteCommand(new ColorOperation(degaultBitmap, contextData.GetTitle(), title));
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
    /// Same guarded flow as RunBasicOperation, with its own title resource; the command it runs is
    /// a SecondaryContentResolver.
    /// </summary>
    private void RunFilterOperation()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538972));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            ExecuteCommand(new SecondaryContentResolver(degaultBitmap, contextData.GetTitle(), title));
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
    /// Same guarded flow as RunBasicOperation, with its own title resource; the command it runs is
    /// a PrimaryContentResolver.
    /// </summary>
    private void RunRotateOperation()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538949));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            ExecuteCommand(new PrimaryContentResolver(degaultBitmap, contextData.GetTitle(), title));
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
    /// Same guarded flow as RunBasicOperation, with its own title resource and a CropOperation
    /// command.
    /// </summary>
    private void RunCropOperation()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538788));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            ExecuteCommand(new CropOperation(degaultBitmap, contextData.GetTitle(), title));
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
    /// Asks for a new size in a SettingsDialog before running a ResizeOperation. The dialog sees
    /// the current width and height and can change them. Nothing is executed unless it closes with
    /// OK.
    /// </summary>
    private void RunResizeOperation()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538768));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            // The using block disposes the modal dialog whether or not the user
                            // confirms.
                            using (SettingsDialog dialog = new SettingsDialog())
                            {
                                // This dictionary is how the method and the dialog talk: values go
                                // in before ShowDialog, and the same keys are read after it.
                                IDictionary dicContext = (IDictionary)dialog.GetCustomContext();

                                Size imageSize = degaultBitmap.GetSize();
                                int imageWidth = imageSize.Width;
                                int imageHeight = imageSize.Height;

                                // The width and height keys match those used by the canvas dialog
                                // and the export settings form, so all three contexts share one
                                // naming.
                                dicContext[StringTable.LookupString(-1936589068)] = imageWidth;
                                dicContext[StringTable.LookupString(-1936589717)] = imageHeight;

                                // The caption joins the dialog's own text with the tab's text
                                // through a looked-up format string.
                                dialog.Text = String.Format(StringTable.LookupString(-1936629869), dialog.Text, childForm.Text);
                                dialog.Icon = degaultBitmap.GetIconImage();
                                // On any result other than OK, the typed values are dropped and
                                // the image is left as it was.
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    imageWidth = Convert.ToInt32(dicContext[StringTable.LookupString(-1936589068)]);
                                    imageHeight = Convert.ToInt32(dicContext[StringTable.LookupString(-1936589717)]);
                                    // The resolution stays -1 unless the dialog stored a non-null
                                    // value under its key. For example, an empty entry passes -1
                                    // to ResizeOperation, while a stored 300 passes 300.
                                    int resolution = -1;
                                    if (dicContext[StringTable.LookupString(-1936538870)] != null)
                                    {
                                        resolution = Convert.ToInt32(dicContext[StringTable.LookupString(-1936538870)]);
                                    }

                                    ExecuteCommand(new ResizeOperation(degaultBitmap,
                                        contextData.GetTitle(), title, imageWidth, imageHeight, resolution));
                                }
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
    /// Lets the user choose a rectangle in a CanvasDialog and runs a CropRegion with it. The dialog
    /// starts at offset (0, 0) with the full frame size and also receives the frame's thumbnail.
    /// </summary>
    private void RunCanvasOperation()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538846));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            using (CanvasDialog dialog = new CanvasDialog())
                            {
                                IDictionary dicContext = (IDictionary)dialog.GetContext();

                                Size imageSize = degaultBitmap.GetSize();
                                // The initial rectangle covers the whole frame, for example 0, 0,
                                // 800, 600 for an 800 by 600 frame.
                                int left = 0;
                                int top = 0;
                                int imageWidth = imageSize.Width;
                                int imageHeight = imageSize.Height;

                                dicContext[StringTable.LookupString(-1936484425)] = left;
                                dicContext[StringTable.LookupString(-1936484417)] = top;
                                dicContext[StringTable.LookupString(-1936589068)] = imageWidth;
                                dicContext[StringTable.LookupString(-1936589717)] = imageHeight;
                                // The thumbnail checked above is passed in too, so the dialog gets
                                // the frame's image data along with the numbers.
                                dicContext[StringTable.LookupString(-1936610543)] = degaultBitmap.GetThumbnail();

                                dialog.Text = String.Format(StringTable.LookupString(-1936629869), dialog.Text, childForm.Text);
                                dialog.Icon = degaultBitmap.GetIconImage();
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    // All four values are read back with Convert.ToInt32. Any key
                                    // the dialog left unchanged still holds the value written
                                    // before the dialog opened.
                                    left = Convert.ToInt32(dicContext[StringTable.LookupString(-1936484425)]);
                                    top = Convert.ToInt32(dicContext[StringTable.LookupString(-1936484417)]);
                                    imageWidth = Convert.ToInt32(dicContext[StringTable.LookupString(-1936589068)]);
                                    imageHeight = Convert.ToInt32(dicContext[StringTable.LookupString(-1936589717)]);

                                    ExecuteCommand(new CropRegion(degaultBitmap,
                                        contextData.GetTitle(), title, left, top, imageWidth, imageHeight));
                                }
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
    /// Opens a MainForm4 dialog with the tab text, the frame and the isBusy flag. On OK it runs a
    /// MetadataOperation with the list the dialog left in the context.
    /// </summary>
    private void RunMetadataOperation()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936697294));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            using (MainForm4 dialog = new MainForm4())
                            {
                                IDictionary dicContext = (IDictionary)dialog.GetContext();

                                dicContext[StringTable.LookupString(-1936615962)] = childForm.Text;
                                dicContext[StringTable.LookupString(-1936616123)] = degaultBitmap;
                                // isBusy is only handed to the dialog here; this method never
                                // reads it back.
                                dicContext[StringTable.LookupString(-1936695879)] = isBusy;

                                dialog.Text = String.Format(StringTable.LookupString(-1936629869), dialog.Text, childForm.Text);
                                dialog.Icon = degaultBitmap.GetIconImage();
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    // The as cast gives null if the dialog stored no list, or
                                    // something other than an IList, under that key. The command
                                    // always receives null for its fourth argument and true for
                                    // its last one.
                                    ExecuteCommand(new MetadataOperation(degaultBitmap, contextData.GetTitle(), title, null,
                                        dicContext[StringTable.LookupString(-1936696735)] as IList, true));
                                }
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
    /// Collects brightness, contrast and gamma in an AdjustDialog and runs them as a BoxShape
    /// command. The dialog receives the tab text and the frame alongside the three numbers.
    /// </summary>
    private void RunAdjustOperation()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetCurrentFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936615995));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            using (AdjustDialog dialog = new AdjustDialog())
                            {
                                IDictionary dicContext = (IDictionary)dialog.GetContext();

                                dicContext[StringTable.LookupString(-1936615962)] = childForm.Text;
                                dicContext[StringTable.LookupString(-1936616123)] = degaultBitmap;

                                // The dialog starts from brightness 0, contrast 0 and gamma 1, and
                                // on OK any of them may come back changed.
                                float brightness = 0f;
                                float contrast = 0f;
                                float gamma = 1f;
                                dicContext[StringTable.LookupString(-1936616089)] = brightness;
                                dicContext[StringTable.LookupString(-1936616076)] = contrast;
                                dicContext[StringTable.LookupString(-1936616185)] = gamma;

                                dialog.Text = String.Format(StringTable.LookupString(-1936629869), dialog.Text, childForm.Text);
                                dialog.Icon = degaultBitmap.GetIconImage();
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    // Convert.ToSingle accepts whatever numeric or string form the
                                    // dialog stored, and throws on text it cannot parse; the catch
                                    // below logs that.
                                    brightness = Convert.ToSingle(dicContext[StringTable.LookupString(-1936616089)]);
                                    contrast = Convert.ToSingle(dicContext[StringTable.LookupString(-1936616076)]);
                                    gamma = Convert.ToSingle(dicContext[StringTable.LookupString(-1936616185)]);

                                    ExecuteCommand(new BoxShape(degaultBitmap,
                                        contextData.GetTitle(), title, brightness, contrast, gamma));
                                }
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
    /// Exports the page frame (GetPageFrame, not the current frame) through an ExportDialog and
    /// then a SaveFileDialog. The save filter and extension are fixed to slot 7 of the save
    /// dialog's filter list. The export goes through ShowCommandDialog, and SaveCount rises only
    /// when that returns true.
    /// </summary>
    private void ExportImage()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetPageFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538817));
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            using (ExportDialog dialog = new ExportDialog())
                            {
                                IDictionary dicContext = (IDictionary)dialog.GetContext();

                                // These entries prepare the export dialog: a flag set to true, a
                                // new loader from ContextFactory, an empty file-name slot, the
                                // current isBusy value and the shared openDialog.
                                dicContext[StringTable.LookupString(-1936518767)] = true;
                                dicContext[StringTable.LookupString(-1936696825)] = ContextFactory.CreateLoader();
                                // The file-name slot starts as null and is read back as a string
                                // array after the dialog closes.
                                dicContext[StringTable.LookupString(-1936696747)] = null;
                                dicContext[StringTable.LookupString(-1936695879)] = isBusy;
                                dicContext[StringTable.LookupString(-1936518690)] = openDialog;

                                dialog.Text = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538669));
                                dialog.Icon = degaultBitmap.GetIconImage();
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    // If the dialog left no string array in that slot, fileNames
                                    // is null and is passed on as such.
                                    var fileNames = dicContext[StringTable.LookupString(-1936696747)] as string[];
                                    using (SaveFileDialog fileDialog = new SaveFileDialog())
                                    {
                                        fileDialog.Title = this.saveDialog.Title;
                                        fileDialog.AddExtension = true;
                                        fileDialog.OverwritePrompt = true;
                                        fileDialog.RestoreDirectory = true;
                                        // The save dialog's filter string is split at '|' into
                                        // description and pattern pairs, so pair n (counted from
                                        // 1) sits at indices 2n-2 and 2n-1.
                                        string[] filters = this.saveDialog.Filter.Split('|');
                                        int pos = 7;
                                        // With pos set to 7 the index is 7 + 7 - 2 = 12, so the
                                        // new dialog offers only filters[12] and filters[13].
                                        int filterIndex = pos > 0 ? pos + pos - 2 : 0;
                                        fileDialog.Filter = filters[filterIndex] + '|' + filters[filterIndex + 1];
                                        // The suggested file name is the document title with its
                                        // extension replaced by ImageUtilities.Names at the same
                                        // index.
                                        fileDialog.FileName = Path.ChangeExtension(contextData.GetTitle(), ImageUtilities.Names[pos]);

                                        if (fileDialog.ShowDialog(this) == DialogResult.OK)
                                        {
                                            // A limit of 0 means unlimited; otherwise exporting is
                                            // allowed only while SaveCount is below the limit. For
                                            // example, with a limit of 3, the fourth export gets
                                            // the warning instead.
                                            uint limitVersion = GetSaveLimit();
                                            if (limitVersion == 0 || SaveCount < limitVersion)
                                            {
                                                // The document is marked unmodified before the
                                                // export command is shown, whatever that command
                                                // returns.
                                                contextData.SetModified(false);
                                                // Only a true result from ShowCommandDialog counts
                                                // as a finished export and raises SaveCount.
                                                if (ShowCommandDialog(new ExportOperation(degaultBitmap,
                                                    contextData.GetTitle(), title, fileNames, fileDialog.FileName)))
                                                {
                                                    SaveCount++;
                                                }
                                            }
                                            else
                                            {
                                                // The limit warning uses a localized message under
                                                // the save dialog's title.
                                                MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)),
                                                    fileDialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                    }
                                }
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
    /// Exports the page frame in a format chosen by convertType. After the ExportDialog, a
    /// SettingsForm4 built around a SaveFileDialog collects the output values, which go into an
    /// ExportRecord for an ExportAction. formNameId names the ExportDialog caption resource and
    /// titleMessageId the command title resource.
    /// </summary>
    private void ExportWithOptions(int convertType, string formNameId, string titleMessageId)
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetPageFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, titleMessageId);
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            using (ExportDialog dialog = new ExportDialog())
                            {
                                IDictionary dicContext = (IDictionary)dialog.GetContext();
                                new ResourceLoader2();

                                // The ExportDialog context is filled exactly as in ExportImage, so
                                // both flows present the same dialog.
                                dicContext[StringTable.LookupString(-1936518767)] = true;
                                dicContext[StringTable.LookupString(-1936696825)] = ContextFactory.CreateLoader();
                                dicContext[StringTable.LookupString(-1936696747)] = null;
                                dicContext[StringTable.LookupString(-1936695879)] = isBusy;
                                dicContext[StringTable.LookupString(-1936518690)] = openDialog;

                                dialog.Text = ApplicationUtilities.GetResourceString(resourceBaseName, formNameId);
                                dialog.Icon = degaultBitmap.GetIconImage();
                                if (dialog.ShowDialog(this) == DialogResult.OK)
                                {
                                    var fileNames = dicContext[StringTable.LookupString(-1936696747)] as string[];
                                    using (SaveFileDialog fileDialog = new SaveFileDialog())
                                    {
                                        // A property on the save dialog, found by a looked-up
                                        // name, is set to false through PropertyUtilities before
                                        // the dialog is configured.
                                        PropertyUtilities.SetProperty(fileDialog, StringTable.LookupString(-1936695925), false);
                                        fileDialog.Title = this.saveDialog.Title;
                                        fileDialog.AddExtension = true;
                                        fileDialog.OverwritePrompt = true;
                                        fileDialog.RestoreDirectory = true;
                                        string[] filters = this.saveDialog.Filter.Split('|');
                                        // convertType selects the filter pair: for example 3 gives
                                        // index 4, so filters[4] and filters[5] are used. Zero or
                                        // any negative value falls back to the first pair.
                                        int filterIndex = convertType > 0 ? convertType + convertType - 2 : 0;
                                        fileDialog.Filter = filters[filterIndex] + '|' + filters[filterIndex + 1];
                                        fileDialog.FileName = Path.ChangeExtension(contextData.GetTitle(), ImageUtilities.Names[convertType]);

                                        // The settings form wraps the save dialog, so the
                                        // ShowModal call below is what picks the target file; the
                                        // save dialog is never shown on its own here.
                                        using (SettingsForm4 settingsForm = new SettingsForm4(fileDialog))
                                        {
                                            string model = degaultBitmap.GetModel();
                                            int orientation = degaultBitmap.GetOrientation();
                                            SRational exposure = degaultBitmap.GetExposure();
                                            Size imageSize = degaultBitmap.GetSize();
                                            // The offset starts at (0, 0), and the form receives
                                            // it along with the frame's model, orientation and
                                            // size.
                                            Point location = Point.Empty;

                                            IDictionary settingsContext = (IDictionary)settingsForm.GetContext();
                                            settingsContext[StringTable.LookupString(-1936679544)] = model;
                                            settingsContext[StringTable.LookupString(-1936596623)] = orientation;
                                            settingsContext[StringTable.LookupString(-1936589068)] = imageSize.Width;
                                            settingsContext[StringTable.LookupString(-1936589717)] = imageSize.Height;
                                            settingsContext[StringTable.LookupString(-1936679526)] = location.X;
                                            settingsContext[StringTable.LookupString(-1936679519)] = location.Y;
                                            // The exposure entry is only written when the
                                            // denominator is non-zero, which avoids a division by
                                            // zero.
                                            if (exposure.Denominator != 0)
                                            {
                                                // The ratio is scaled by 1000, divided by 10,
                                                // rounded and multiplied by 10, giving thousandths
                                                // rounded to a multiple of ten. For example, 1/3
                                                // gives 333, then 33.3, rounded to 33, then 330.
                                                // decimal.Round with no mode rounds halves to even,
                                                // so 2.5 becomes 2.
                                                settingsContext[StringTable.LookupString(-1936679497)] =
                                                    decimal.Round((exposure.Numerator * 1000 / exposure.Denominator) / 10m, 0) * 10m;
                                            }

                                            if (settingsForm.ShowModal(this) == DialogResult.OK)
                                            {
                                                uint limitVersion = GetSaveLimit();
                                                // The save limit is checked only after the settings
                                                // form returns OK, using the same rule as in
                                                // ExportImage.
                                                if (limitVersion == 0 || SaveCount < limitVersion)
                                                {
                                                    // The edited model, size and offset are read back
                                                    // from the same keys that were filled before the
                                                    // form opened.
                                                    model = settingsContext[StringTable.LookupString(-1936679544)] as string;
                                                    imageSize.Width = Convert.ToInt32(settingsContext[StringTable.LookupString(-1936589068)]);
                                                    imageSize.Height = Convert.ToInt32(settingsContext[StringTable.LookupString(-1936589717)]);
                                                    location.X = Convert.ToInt32(settingsContext[StringTable.LookupString(-1936679526)]);
                                                    location.Y = Convert.ToInt32(settingsContext[StringTable.LookupString(-1936679519)]);

                                                    ExportRecord record = new ExportRecord();
                                                    record.Model = model;
                                                    record.Size = imageSize;
                                                    record.OffsetX = location.X;
                                                    record.OffsetY = location.Y;
                                                    // The orientation is copied only when the key holds
                                                    // a value; otherwise the record keeps its own
                                                    // default.
                                                    if (settingsContext[StringTable.LookupString(-1936596623)] != null)
                                                    {
                                                        record.Orientation = Convert.ToInt32(settingsContext[StringTable.LookupString(-1936596623)]);
                                                    }
                                                    // Convert.ToByte throws for values outside 0 to 255.
                                                    // Such an exception ends the export and is logged by
                                                    // the catch below.
                                                    record.Quality = Convert.ToByte(settingsContext[StringTable.LookupString(-1936596518)]);
                                                    record.Smoothing = Convert.ToByte(settingsContext[StringTable.LookupString(-1936596489)]);
                                                    record.Exposure = Convert.ToInt32(settingsContext[StringTable.LookupString(-1936679497)]);
                                                    record.Format = Convert.ToByte(settingsContext[StringTable.LookupString(-1936596588)]);

                                                    contextData.SetModified(false);
                                                    // SaveCount rises only when ShowCommandDialog
                                                    // reports success, as in ExportImage.
                                                    if (ShowCommandDialog(new ExportAction(convertType, degaultBitmap,
                                                        contextData.GetTitle(), title, fileNames, fileDialog.FileName, record)))
                                                    {
                                                        SaveCount++;
                                                    }
                                                }
                                                else
                                                {
                                                    MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)),
                                                        fileDialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                }
                                            }
                                        }
                                    }
                                }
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
    /// Exports the page frame by letting the user pick source files in a FilePreviewControl and
    /// then a target in a SaveFileDialog, and runs an EncodeOperation. The filter and extension
    /// follow convertType exactly as in ExportWithOptions. Afterwards the control's checked state
    /// is stored back into isBusy.
    /// </summary>
    private void ExportWithEncoder(int convertType, string formNameId, string titleMessageId)
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage childForm = documentTabs.SelectedTab as ImagePreviewPage;
                if (childForm != null)
                {
                    ImageDocument contextData = childForm.Model();
                    IImageFrame degaultBitmap = contextData.GetPageFrame();
                    if (degaultBitmap != null)
                    {
                        string title = ApplicationUtilities.GetResourceString(resourceBaseName, titleMessageId);
                        if (degaultBitmap.GetThumbnail() == null)
                        {
                            ShowResourceWarning(title);
                        }
                        else
                        {
                            // The control is built around the shared openDialog, and it later
                            // provides the chosen file names through GetFileDialog.
                            using (FilePreviewControl dialog = new FilePreviewControl(openDialog))
                            {
                                dialog.SetCaption(ApplicationUtilities.GetResourceString(resourceBaseName, formNameId));
                                dialog.SetChecked(isBusy);
                                IDictionary dicContext = (IDictionary)dialog.CustomContext();
                                // A new file set and a new loader go into the control's context
                                // under their keys before it opens.
                                IFileSet fileSet = new ResourceLoader2();
                                IImageLoader imageLoader = ContextFactory.CreateLoader();
                                dicContext[StringTable.LookupString(-1936696718)] = fileSet;
                                dicContext[StringTable.LookupString(-1936696825)] = imageLoader;

                                if (dialog.ShowModal(this) == DialogResult.OK)
                                {
                                    using (SaveFileDialog fileDialog = new SaveFileDialog())
                                    {
                                        fileDialog.Title = this.saveDialog.Title;
                                        fileDialog.AddExtension = true;
                                        fileDialog.OverwritePrompt = true;
                                        fileDialog.RestoreDirectory = true;
                                        string[] filters = this.saveDialog.Filter.Split('|');
                                        int filterIndex = convertType > 0 ? convertType + convertType - 2 : 0;
                                        fileDialog.Filter = filters[filterIndex] + '|' + filters[filterIndex + 1];
                                        fileDialog.FileName = Path.ChangeExtension(contextData.GetTitle(), ImageUtilities.Names[convertType]);

                                        if (fileDialog.ShowDialog(this) == DialogResult.OK)
                                        {
                                            uint limitVersion = GetSaveLimit();
                                            if (limitVersion == 0 || SaveCount < limitVersion)
                                            {
                                                contextData.SetModified(false);
                                                // The input names come from the control's file
                                                // dialog, not from a context entry as in the other
                                                // export methods.
                                                ExecuteCommand(new EncodeOperation(convertType, degaultBitmap,
                                                    contextData.GetTitle(), title, dialog.GetFileDialog().FileNames, fileDialog.FileName));
                                                // Here SaveCount rises straight after
                                                // ExecuteCommand, with no result checked.
                                                SaveCount++;
                                            }
                                            else
                                            {
                                                MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)),
                                                    fileDialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                    }
                                }

                                // isBusy takes the control's checked state on every path that
                                // reaches this line, including when either dialog is cancelled.
                                isBusy = dialog.IsChecked();
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in the three dialogs or in the command setup is logged, and the export
            // simply does not happen.
            GetLogger().WriteException(this, ex);
        }
    }
}

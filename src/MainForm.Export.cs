/*
 * Fills the form's status bar and runs the save, export and new-window commands for image tabs.
 * Each export path takes the selected ImagePreviewPage, gets its ImageDocument and frame, and
 * seeds a dialog's context dictionary with keyed values. It shows the dialog and, on OK, checks
 * SaveCount against GetSaveLimit before writing or starting a command; SaveCount goes up only
 * after a write or command reports success. Thin wrapper methods log exceptions instead of letting
 * them escape the menu handlers. RefreshStatusBar keeps the panels, the window icon and the
 * window-menu checkmark in step through the shared selectedTabIndex field.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Represents the application form.
/// </summary>
internal sealed partial class MainForm : Form
{
    #region Private methods

    #region Updates

    /// <summary>
    /// Has two outcomes: a detailed display built from the selected tab's document, or a full reset
    /// to the idle state. The early return at the end of the detailed branch is what stops the
    /// reset block from also running.
    /// </summary>
    private void RefreshStatusBar()
    {
        // Only a selected tab that is an ImagePreviewPage takes the detailed path. Any other kind
        // of selected tab falls through to the same reset as an empty tab strip.
        if (this.documentTabs.TabCount > 0)
        {
            ImagePreviewPage tabPage = this.documentTabs.SelectedTab as ImagePreviewPage;
            if (tabPage != null)
            {
                ImageDocument document = tabPage.Model();
                // A null file path marks a document that has never been written to disk, so the
                // status shows the unsaved text instead of the completed text.
                if (document.GetFilePath() != null)
                {
                    this.statusPanel.Text = GetCompletedText();
                }
                else
                {
                    this.statusPanel.Text = GetUnsavedText();
                }
                UpdatePagingControls(document);

                IImageFrame frame = null;
                // Any exception from GetCurrentFrame is swallowed and leaves frame null. An
                // unreadable frame therefore takes the no-frame branch (empty size panel, warning
                // overlay) and does not abort the refresh.
                try
                {
                    frame = document.GetCurrentFrame();
                }
                catch
                {
                }

                if (frame != null)
                {
                    Size imageSize = frame.GetSize();
                    this.fourthPanel.Text = string.Format(StringTable.LookupString(-1936538061), imageSize.Width, imageSize.Height, frame.GetBitsPerPixel());

                    // The frame's own icon is used only while isDirty is set. Otherwise the window
                    // shows the product icon.
                    this.Icon = (this.isDirty ? frame.GetIconImage() : GetProductIcon());
                    if (this.closeListener != null)
                    {
                        this.closeListener.SetActiveTab(tabPage);
                        // Only documents without a file path get an overlay icon; saved documents
                        // clear it by passing null.
                        Icon overlayIcon = document.GetFilePath() == null ? GetUnsavedIcon() : null;
                        this.closeListener.SetOverlayIcon(overlayIcon, document.GetDisplayName());
                    }
                }
                else
                {
                    this.fourthPanel.Text = string.Empty;

                    this.Icon = GetProductIcon();
                    if (this.closeListener != null)
                    {
                        this.closeListener.SetActiveTab(tabPage);
                        // The warning overlay is the visible sign that no frame could be obtained
                        // for this document.
                        this.closeListener.SetOverlayIcon(SystemIcons.Warning, document.GetDisplayName());
                    }
                }

                FramePictureType framePictureType = document.GetFramePictureType();
                // The picture type is left out of the frame panel when it is Unknown. The page
                // index is zero-based, so index 0 of 3 pages is shown as page 1 of 3.
                if (framePictureType == FramePictureType.Unknown)
                {
                    this.framePanel.Text = string.Format(StringTable.LookupString(-1936537908), document.GetPageIndex() + 1, document.GetPageCount());
                }
                else
                {
                    this.framePanel.Text = string.Format(StringTable.LookupString(-1936537890), framePictureType, document.GetPageIndex() + 1, document.GetPageCount());
                }
                this.colorPanel.Text = string.Format(StringTable.LookupString(-1936537113), document.GetFormattedFileSize());

                this.firstPanel.Text = string.Empty;
                this.secondPanel.Text = string.Empty;
                this.contextCopyItem.Checked = document.IsLocked();

                // Update the window selection.
                if (selectedTabIndex >= 0 && selectedTabIndex < this.contextCutItem.MenuItems.Count)
                {
                    // Unchecks the menu entry of the tab that was selected on the previous
                    // refresh. The bounds check skips a stored index that no longer matches an
                    // entry, such as after tabs were closed.
                    this.contextCutItem.MenuItems[selectedTabIndex].Checked = false;
                }

                // selectedTabIndex carries state between refreshes so the next call knows which
                // entry to uncheck. Example: switching from tab 2 to tab 0 unchecks entry 2 and
                // checks entry 0.
                selectedTabIndex = this.documentTabs.SelectedIndex;
                if (selectedTabIndex >= 0 && selectedTabIndex < this.contextCutItem.MenuItems.Count)
                {
                    this.contextCutItem.MenuItems[selectedTabIndex].Checked = true;
                }
                // Enabled only when more than one tab is open.
                this.closeTabsItem.Enabled = this.documentTabs.TabCount > 1;
                return;
            }
        }

        // Idle state: product icon, no overlay, ready text and every panel cleared.
        // selectedTabIndex becomes -1, which fails the bounds check on the next refresh, so no
        // entry is unchecked then.
        this.Icon = GetProductIcon();
        if (this.closeListener != null)
        {
            this.closeListener.SetOverlayIcon(null, null);
        }
        this.statusPanel.Text = GetReadyText();
        this.fourthPanel.Text = string.Empty;
        this.framePanel.Text = string.Empty;
        this.colorPanel.Text = string.Empty;
        this.firstPanel.Text = string.Empty;
        this.secondPanel.Text = string.Empty;
        this.contextCopyItem.Checked = false;
        this.selectedTabIndex = -1;
        this.closeTabsItem.Enabled = false;
    }

    #endregion

    #region Create

    /// <summary>
    /// Registers the new form in the application's Forms collection before showing it. Failures are
    /// logged and not rethrown.
    /// </summary>
    private void OpenNewWindow()
    {
        try
        {
            MainForm form = new MainForm();
            GetApplication().Forms.Add(form);
            form.Show();
        }
        catch (Exception exc)
        {
            GetLogger().WriteException(this, exc);
        }
    }

    private void OpenCurrentInNewWindow()
    {
        try
        {
            // A null selection is tolerated because OpenInNewWindow returns at once for null.
            OpenInNewWindow(GetSelectedTab());
        }
        catch (Exception exc)
        {
            GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Moves an existing tab page into a fresh window. The page is closed on this form before
    /// AddTabPage on the new form. The new form is shown first, and then its status bar and preview
    /// are brought up to date for the moved page.
    /// </summary>
    private void OpenInNewWindow(ImagePreviewPage tabPage)
    {
        if (tabPage == null)
        {
            return;
        }

        MainForm form = new MainForm();
        GetApplication().Forms.Add(form);
        CloseTab(tabPage, false, true);
        form.AddTabPage(tabPage, false);
        form.Show();
        form.RefreshStatusBar();
        form.SetPreviewEnabled(true);
    }

    #endregion

    #region ImagePreviewPage

    /// <summary>
    /// Splits a comma-separated list, skips empty entries and formats each one with the looked-up
    /// pattern, joining them with ';'. Example: "png,,jpg" gives two formatted entries and one
    /// separator. Null returns null; an empty string returns an empty string, because its single
    /// empty entry is skipped.
    /// </summary>
    private static string NormalizeFileTypes(string fileTypes)
    {
        if (fileTypes == null)
            return null;

        StringWriter sw = new StringWriter();
        int count = 0;
        foreach (string fileType in fileTypes.Split(','))
        {
            if (fileType.Length > 0)
            {
                if (count > 0)
                    sw.Write(';');

                sw.Write(StringTable.LookupString(-1936537876), fileType);

                count++;
            }
        }
        return sw.ToString();
    }

    /// <summary>
    /// Asks the user for a target file for the current frame and writes it with TrySetStringValue.
    /// Returns the chosen path, or null if the dialog is cancelled, the save limit is reached or
    /// the write fails.
    /// </summary>
    private string SaveTabImage(ImageDocument document)
    {
        IImageFrame frame = document.GetCurrentFrame();
        // This frame value is used as a one-based filter position below, and as the threshold that
        // picks the loader (below 10 or not).
        int index = frame.GetYResolution();

        using (SaveFileDialog dialog = new SaveFileDialog())
        {
            dialog.Title = this.saveDialog.Title;

            dialog.AddExtension = true;
            dialog.OverwritePrompt = true;
            dialog.RestoreDirectory = true;

            dialog.FileName = document.GetDisplayName();

            string creator = frame.GetCreator();
            string formatName = frame.GetFormatName();
            // With no format name, the filter is copied from the main save dialog. Its filter
            // string alternates description and pattern, so entry n (one-based) starts at element
            // 2n-2. Example: index 3 gives elements 4 and 5. An index of 0 or less uses the first
            // pair.
            if (formatName == null)
            {
                string[] array = this.saveDialog.Filter.Split('|');
                int filterIndex = index > 0 ? index + index - 2 : 0;
                // If the computed pair lies past the end of the filter array, a filter is built
                // instead from the creator and the display name's extension.
                if (filterIndex + 1 < array.Length)
                {
                    dialog.Filter = array[filterIndex] + '|' + array[filterIndex + 1];
                }
                else
                {
                    formatName = Path.GetExtension(dialog.FileName);
                    dialog.Filter = string.Format(StringTable.LookupString(-1936537872), creator, formatName);
                }
            }
            else
            {
                // A known format name is treated as a comma list and turned into a ';'-separated
                // pattern list for the filter.
                string fileTypes = NormalizeFileTypes(formatName);
                dialog.Filter = string.Format(StringTable.LookupString(-1936537974), creator, fileTypes);
            }

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // A limit of 0 means unlimited. Otherwise saving is allowed only while SaveCount
                // is below the limit; a limit of 3 allows saves while SaveCount is 0, 1 or 2.
                uint saveLimit = GetSaveLimit();
                if (saveLimit == 0 || SaveCount < saveLimit)
                {
                    string fileName = dialog.FileName;

                    this.statusPanel.Text = string.Format(GetSavingFormat(), fileName);

                    // If the write reports failure, the method skips the bookkeeping and reaches
                    // the final return null.
                    if (TrySetStringValue(frame, fileName, dialog.Title))
                    {
                        this.statusPanel.Text = GetCompletedText();

                        SaveCount++;

                        // A document that was never saved is bound to the new path, given a fresh
                        // file set and loader, and reopened through OpenUriCommand. A document
                        // that already had a path keeps it; the new file is opened separately only
                        // when the OpenSavedImages option is set.
                        if (document.GetFilePath() == null)
                        {
                            document.SetFilePath(fileName);
                            document.SetDisplayName(fileName);
                            document.SetFileSet(new ResourceLoader2());
                            document.SetLoader(ContextFactory.CreateDefaultLoader());

                            RunCommandWithTarget(new OpenUriCommand(document, index < 10, false));
                        }
                        else if (Convert.ToBoolean(LoadOptions().OpenSavedImages))
                        {
                            string statusString = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936697130));

                            // Below 10, the trim flag is set and CreateLoader is used. Otherwise
                            // the default loader is used without trimming.
                            bool trimExtension = index < 10;
                            IImageLoader loader = (trimExtension ?
                                ContextFactory.CreateLoader() :
                                    ContextFactory.CreateDefaultLoader());

                            StartCommand(loader, new ResourceLoader2(), fileName, statusString, trimExtension, false);
                        }
                        return fileName;
                    }
                }
                else
                {
                    MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)), dialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Writes the document's frame into the temp folder without showing a dialog. A null fileName
    /// uses Path.GetTempFileName, which creates a uniquely named empty file that becomes the
    /// target. Any other name is joined to the temp path. Counts against the save limit like the
    /// other saves. Returns the path on success and null otherwise.
    /// </summary>
    private string SaveTempCopy(ImageDocument document, string fileName)
    {
        IImageFrame frame = document.GetFrame();

        uint saveLimit = GetSaveLimit();
        if (saveLimit == 0 || SaveCount < saveLimit)
        {
            string tempFileName;
            if (fileName == null)
            {
                tempFileName = Path.GetTempFileName();
            }
            else
            {
                string path = Path.GetTempPath();
                tempFileName = Path.Combine(path, fileName);
            }

            this.statusPanel.Text = string.Format(GetSavingFormat(), tempFileName);

            if (TrySetStringValue(frame, tempFileName, this.saveDialog.Title))
            {
                this.statusPanel.Text = string.Format(GetSavedFormat(), tempFileName);

                SaveCount++;

                return tempFileName;
            }
        }
        else
        {
            MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)), this.saveDialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        return null;
    }

    /// <summary>
    /// Wrapper methods in this group differ only in the operation they call. Each casts the
    /// selected tab, which yields null for non-preview tabs; the callee handles that null. Each
    /// wrapper logs any exception and does not rethrow it.
    /// </summary>
    private void SaveSelectedTab()
    {
        try
        {
            SaveTabAsCopy(this.documentTabs.SelectedTab as ImagePreviewPage);
        }
        catch (Exception exc)
        {
            GetLogger().WriteException(this, exc);
        }
    }

    private void ExportSelectedTab()
    {
        try
        {
            ExportTabDialog(this.documentTabs.SelectedTab as ImagePreviewPage);
        }
        catch (Exception exc)
        {
            GetLogger().WriteException(this, exc);
        }
    }

    private void ConvertSelectedTab()
    {
        try
        {
            ExportImageSequence(this.documentTabs.SelectedTab as ImagePreviewPage);
        }
        catch (Exception exc)
        {
            GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Unlike ExportSelectedTab, the tab comes from GetSelectedTab rather than from casting
    /// documentTabs.SelectedTab.
    /// </summary>
    private void ExportActiveImage()
    {
        try
        {
            ExportTabDialog(GetSelectedTab());
        }
        catch (Exception exc)
        {
            GetLogger().WriteException(this, exc);
        }
    }

    private void ResizeSelectedTab()
    {
        try
        {
            ExportWithOptions(this.documentTabs.SelectedTab as ImagePreviewPage);
        }
        catch (Exception exc)
        {
            GetLogger().WriteException(this, exc);
        }
    }

    private void ExportAsPng()
    {
        try
        {
            // Format index 4 selects filter elements 6 and 7 (4 + 4 - 2 = 6) in
            // SaveWithDimensions, and ImageUtilities.Names[4] as the file extension.
            int formatIndex = 4;
            string resourceName = StringTable.LookupString(-1936537946);
            SaveWithDimensions(formatIndex, resourceName, this.documentTabs.SelectedTab as ImagePreviewPage);
        }
        catch (Exception exc)
        {
            GetLogger().WriteException(this, exc);
        }
    }

    private void ExportWithFilter()
    {
        try
        {
            string resourceName = StringTable.LookupString(-1936537926);
            EditImageProperties(resourceName, this.documentTabs.SelectedTab as ImagePreviewPage);
        }
        catch (Exception exc)
        {
            GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Shows the preview/save dialog with a fresh file set, the default loader and the document's
    /// frame placed in its context. Returns true only when the write through TrySetIntValue
    /// succeeds.
    /// </summary>
    private bool ExportTabDialog(ImagePreviewPage tabPage)
    {
        bool result = false;

        if (tabPage != null)
        {
            ImageDocument document = tabPage.Model();

            using (ImagePreviewDialog dialog = new ImagePreviewDialog(this.saveDialog))
            {
                // isReadOnly carries the dialog's auto-scale checkbox between exports. It is read
                // in here and written back after the dialog closes.
                dialog.SetAutoScaleChecked(this.isReadOnly);

                ICustomContext context = dialog.GetCustomContext();
                IFileSet fileSet = new ResourceLoader2();
                IImageLoader loader = ContextFactory.CreateDefaultLoader();
                ((IDictionary)context)[StringTable.LookupString(-1936696718)] = fileSet;
                ((IDictionary)context)[StringTable.LookupString(-1936696825)] = loader;
                ((IDictionary)context)[StringTable.LookupString(-1936537764)] = document.GetFrame();

                if (dialog.ShowModal(this) == DialogResult.OK)
                {
                    uint saveLimit = GetSaveLimit();
                    if (saveLimit == 0 || SaveCount < saveLimit)
                    {
                        // FilterIndex is one-based in SaveFileDialog. It is passed to the write
                        // and also decides the loader choice below.
                        int index = dialog.GetFileDialog().FilterIndex;
                        string fileName = dialog.GetFileDialog().FileName;

                        this.statusPanel.Text = string.Format(GetSavingFormat(), fileName);

                        result = TrySetIntValue(document.GetFrame(), fileName, index, dialog.GetTitle());
                        if (result)
                        {
                            this.statusPanel.Text = GetCompletedText();

                            SaveCount++;

                            // The post-save steps match SaveTabImage: an unsaved document is
                            // rebound and reopened, and a saved one is opened only when
                            // OpenSavedImages is set.
                            if (document.GetFilePath() == null)
                            {
                                document.SetFilePath(fileName);
                                document.SetDisplayName(fileName);
                                document.SetFileSet(new ResourceLoader2());
                                document.SetLoader(ContextFactory.CreateDefaultLoader());

                                RunCommandWithTarget(new OpenUriCommand(document, index < 10, false));
                            }
                            else if (Convert.ToBoolean(LoadOptions().OpenSavedImages))
                            {
                                string statusString = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936697130));

                                bool trimExtension = index < 10;
                                IImageLoader openLoader = (trimExtension ?
                                    ContextFactory.CreateLoader() :
                                        ContextFactory.CreateDefaultLoader());

                                StartCommand(openLoader, new ResourceLoader2(), fileName, statusString, trimExtension, false);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)), dialog.GetTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }

                // Stored whatever the dialog result was, including cancel, so the checkbox state
                // carries over to the next export.
                this.isReadOnly = dialog.IsAutoScaleChecked();
            }
        }
        return result;
    }

    private bool SaveTabAsCopy(ImagePreviewPage tabPage)
    {
        if (tabPage == null)
        {
            return false;
        }

        // Success is judged only by SaveTabImage returning a non-null path.
        string fileName = SaveTabImage(tabPage.Model());
        return fileName != null;
    }

    /// <summary>
    /// Collects a folder, format and frame range from SettingsForm6 and starts an ItemCommand to
    /// write the frame sequence. Returns true once the command has been started, even if
    /// ShowItemDialog reports failure.
    /// </summary>
    private bool ExportImageSequence(ImagePreviewPage tabPage)
    {
        if (tabPage == null)
        {
            return false;
        }

        ImageDocument document = tabPage.Model();
        IImageFrame frame = document.GetFrame();
        if (frame == null)
        {
            return false;
        }

        string folder;
        // Start folder priority: the directory of the main save dialog's last file name, then its
        // InitialDirectory, then the process's current directory.
        if (this.saveDialog.FileName.Length != 0)
        {
            folder = Path.GetDirectoryName(this.saveDialog.FileName);
        }
        else if (this.saveDialog.InitialDirectory.Length == 0)
        {
            folder = Environment.CurrentDirectory;
        }
        else
        {
            folder = this.saveDialog.InitialDirectory;
        }

        using (SettingsForm6 form = new SettingsForm6())
        {
            int formatIndex = frame.GetYResolution();
            int firstIndex = 1;
            // The count offered to the form is the larger of GetFrameCount and GetHeight() + 1.
            // Example: height 4 and frame count 3 give 5. lastIndex is then reset to 0, so a range
            // is applied only if the form supplies an end.
            int lastIndex = frame.GetHeight() + 1;
            int frameCount = frame.GetFrameCount();
            if (frameCount < lastIndex)
            {
                frameCount = lastIndex;
            }
            lastIndex = 0;

            ICustomContext context = form.GetCustomContext();
            ((IDictionary)context)[StringTable.LookupString(-1936468960)] = formatIndex;
            ((IDictionary)context)[StringTable.LookupString(-1936509738)] = frameCount;
            ((IDictionary)context)[StringTable.LookupString(-1936597565)] = folder;

            form.Icon = frame.GetIconImage();

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The folder is read back from the context because the form may have changed it. A
                // folder that does not exist gets a formatted warning and no export.
                folder = Convert.ToString(((IDictionary)context)[StringTable.LookupString(-1936597565)]);
                if (Directory.Exists(folder))
                {
                    // Each value is taken only if the form put it in the context. Defaults are
                    // firstIndex 1, lastIndex 0 and the frame's own format index.
                    if (((IDictionary)context)[StringTable.LookupString(-1936468987)] != null)
                    {
                        firstIndex = Convert.ToInt32(((IDictionary)context)[StringTable.LookupString(-1936468987)]);
                    }
                    if (((IDictionary)context)[StringTable.LookupString(-1936468974)] != null)
                    {
                        lastIndex = Convert.ToInt32(((IDictionary)context)[StringTable.LookupString(-1936468974)]);
                    }
                    if (((IDictionary)context)[StringTable.LookupString(-1936468960)] != null)
                    {
                        formatIndex = Convert.ToInt32(((IDictionary)context)[StringTable.LookupString(-1936468960)]);
                    }

                    uint saveLimit = GetSaveLimit();
                    if (saveLimit == 0 || SaveCount < saveLimit)
                    {
                        // The document is flagged as processing before the command is built and
                        // shown.
                        document.SetProcessing(true);

                        string statusString = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537747));
                        // A positive end index turns the one-based range into a zero-based one:
                        // 2..5 becomes 1..4. Otherwise the command is built without a range.
                        ItemCommand command = lastIndex > 0 ?
                            new ItemCommand(frame, document.GetDisplayName(), statusString, folder, formatIndex, firstIndex - 1, lastIndex - 1) :
                                new ItemCommand(frame, document.GetDisplayName(), statusString, folder, formatIndex);

                        if (ShowItemDialog(command))
                        {
                            SaveCount++;
                        }
                        return true;
                    }

                    // Reached only when the save limit has been hit, because the allowed path
                    // returns before this point.
                    MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)), form.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(this, ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936468930), new object[] { folder }), form.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true without prompting when there are no options. Otherwise, an OK or Yes result
    /// copies the entered value into options.Description. Any other result returns false, which
    /// cancels the caller's export.
    /// </summary>
    private bool PromptForOptions(DisplayOptions options)
    {
        if (options == null)
        {
            return true;
        }

        string text = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537856));

        using (PasswordForm form = new PasswordForm(text))
        {
            ICustomContext context = form.GetContext();
            DialogResult dialogResult = form.ShowDialog(this);
            if (dialogResult == DialogResult.OK || dialogResult == DialogResult.Yes)
            {
                options.Description = ((IDictionary)context)[StringTable.LookupString(-1936697210)] as string;
                return true;
            }
        }
        return false;
    }

    private bool ExportWithOptions(ImagePreviewPage tabPage)
    {
        if (tabPage == null)
        {
            return false;
        }

        ImageDocument document = tabPage.Model();
        IImageFrame frame = document.GetFrame();
        if (frame == null)
        {
            return false;
        }

        string title = this.exportDialog2.Title;

        if (frame.GetThumbnail() == null)
        {
            ShowResourceWarning(title);
        }
        else
        {
            using (ExportDialog2 dialog = new ExportDialog2(this.exportDialog2))
            {
                string make = frame.GetMake();
                string software = frame.GetSoftware();
                string artist = frame.GetArtist();
                string copyright = frame.GetCopyright();
                bool optionEnabled = false;

                ICustomContext context = dialog.GetContext();
                ((IDictionary)context)[StringTable.LookupString(-1936712087)] = make;
                ((IDictionary)context)[StringTable.LookupString(-1936521053)] = software;
                ((IDictionary)context)[StringTable.LookupString(-1936712067)] = artist;
                ((IDictionary)context)[StringTable.LookupString(-1936712177)] = copyright;
                ((IDictionary)context)[StringTable.LookupString(-1936496728)] = optionEnabled;

                if (dialog.ShowModal(this) == DialogResult.OK)
                {
                    uint saveLimit = GetSaveLimit();
                    if (saveLimit == 0 || SaveCount < saveLimit)
                    {
                        make = ((IDictionary)context)[StringTable.LookupString(-1936712087)] as string;
                        software = ((IDictionary)context)[StringTable.LookupString(-1936521053)] as string;
                        artist = ((IDictionary)context)[StringTable.LookupString(-1936712067)] as string;
                        copyright = ((IDictionary)context)[StringTable.LookupString(-1936712177)] as string;
                        // These options may be absent from the context. In that case
                        // PromptForOptions accepts without showing a prompt.
                        DisplayOptions options = ((IDictionary)context)[StringTable.LookupString(-1936496705)] as DisplayOptions;
                        optionEnabled = Convert.ToBoolean(((IDictionary)context)[StringTable.LookupString(-1936496728)]);

                        if (PromptForOptions(options))
                        {
                            document.SetProcessing(true);

                            // Returns true after the command dialog has run, but SaveCount rises
                            // only when ShowCommandDialog reports success.
                            if (ShowCommandDialog(new ExportRequest(frame, document.GetDisplayName(), title, null, dialog.GetFileDialog().FileName, make, software, artist, copyright, ApplicationUtilities.GetProductTitle(), options, optionEnabled)))
                            {
                                SaveCount++;
                            }
                            return true;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)), this.exportDialog2.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// formatIndex picks both the filter pair from the main save dialog and the extension from
    /// ImageUtilities.Names. The save dialog is handed to SettingsForm4, which gathers size,
    /// offset, orientation, quality and similar values for an ExportRecord.
    /// </summary>
    private bool SaveWithDimensions(int formatIndex, string resourceName, ImagePreviewPage tabPage)
    {
        if (tabPage == null)
        {
            return false;
        }

        ImageDocument document = tabPage.Model();
        IImageFrame frame = document.GetFrame();
        if (frame == null)
        {
            return false;
        }

        string statusString = ApplicationUtilities.GetResourceString(resourceBaseName, resourceName);

        if (frame.GetThumbnail() == null)
        {
            ShowResourceWarning(statusString);
            return false;
        }

        using (SaveFileDialog dialog = new SaveFileDialog())
        {
            PropertyUtilities.SetProperty(dialog, StringTable.LookupString(-1936695925), false);
            dialog.Title = this.saveDialog.Title;

            dialog.AddExtension = true;
            dialog.OverwritePrompt = true;
            dialog.RestoreDirectory = true;

            string[] array = this.saveDialog.Filter.Split('|');
            int index = formatIndex > 0 ? formatIndex + formatIndex - 2 : 0;
            dialog.Filter = array[index] + '|' + array[index + 1];

            // The display name keeps its base name, and its extension is replaced with the one for
            // formatIndex.
            dialog.FileName = Path.ChangeExtension(document.GetDisplayName(), ImageUtilities.Names[formatIndex]);

            // The finally block disposes the form on every exit, including the early return true
            // after the command runs.
            SettingsForm4 form = new SettingsForm4(dialog);
            try
            {
                string model = frame.GetModel();
                int orientation = frame.GetOrientation();
                SRational exposure = frame.GetExposure();
                Size size = frame.GetSize();
                // The offset starts at (0, 0); only the form can change it.
                Point location = Point.Empty;

                ICustomContext context = form.GetContext();
                ((IDictionary)context)[StringTable.LookupString(-1936679544)] = model;
                ((IDictionary)context)[StringTable.LookupString(-1936596623)] = orientation;
                ((IDictionary)context)[StringTable.LookupString(-1936589068)] = size.Width;
                ((IDictionary)context)[StringTable.LookupString(-1936589717)] = size.Height;
                ((IDictionary)context)[StringTable.LookupString(-1936679526)] = location.X;
                ((IDictionary)context)[StringTable.LookupString(-1936679519)] = location.Y;
                // An exposure value is offered only when the denominator is non-zero. For
                // non-negative values, integer division gives num*1000/den, the decimal scale of 1
                // divides that by 10, and it is rounded half-to-even and multiplied by 10 again.
                // Example: 1/8 gives 125, then 12.5, then 12, then 120.
                if (exposure.Denominator != 0)
                {
                    ((IDictionary)context)[StringTable.LookupString(-1936679497)] = decimal.Round(new decimal(exposure.Numerator * 1000 / exposure.Denominator, 0, 0, false, 1), 0) * 10m;
                }

                if (form.ShowModal(this) == DialogResult.OK)
                {
                    uint saveLimit = GetSaveLimit();
                    if (saveLimit == 0 || SaveCount < saveLimit)
                    {
                        model = ((IDictionary)context)[StringTable.LookupString(-1936679544)] as string;
                        // Size and offset are read back as integers. Orientation is copied only if
                        // present, so otherwise the record keeps its default.
                        size.Width = Convert.ToInt32(((IDictionary)context)[StringTable.LookupString(-1936589068)]);
                        size.Height = Convert.ToInt32(((IDictionary)context)[StringTable.LookupString(-1936589717)]);
                        location.X = Convert.ToInt32(((IDictionary)context)[StringTable.LookupString(-1936679526)]);
                        location.Y = Convert.ToInt32(((IDictionary)context)[StringTable.LookupString(-1936679519)]);

                        ExportRecord record = new ExportRecord();
                        record.Model = model;
                        record.Size = size;
                        record.OffsetX = location.X;
                        record.OffsetY = location.Y;
                        if (((IDictionary)context)[StringTable.LookupString(-1936596623)] != null)
                        {
                            record.Orientation = Convert.ToInt32(((IDictionary)context)[StringTable.LookupString(-1936596623)]);
                        }
                        // Quality, smoothing and format are converted to bytes. Exposure comes
                        // back as the rounded decimal, or as 0 when no value is in the context.
                        record.Quality = Convert.ToByte(((IDictionary)context)[StringTable.LookupString(-1936596518)]);
                        record.Smoothing = Convert.ToByte(((IDictionary)context)[StringTable.LookupString(-1936596489)]);
                        record.Exposure = Convert.ToInt32(((IDictionary)context)[StringTable.LookupString(-1936679497)]);
                        record.Format = Convert.ToByte(((IDictionary)context)[StringTable.LookupString(-1936596588)]);

                        // The document is flagged as processing before the ExportAction runs.
                        // SaveCount rises only when ShowCommandDialog reports success.
                        document.SetProcessing(true);

                        if (ShowCommandDialog(new ExportAction(formatIndex, frame, document.GetDisplayName(), statusString, null, dialog.FileName, record)))
                        {
                            SaveCount++;
                        }
                        return true;
                    }

                    // Reached only when the save limit has been hit; the allowed path returns
                    // earlier.
                    MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)), dialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            finally
            {
                form.Dispose();
            }
        }
        return false;
    }

    #endregion

    #endregion
}

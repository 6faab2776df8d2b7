using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

using ZenviNex;

internal sealed partial class MainForm4 : System.Windows.Forms.Form
{
    #region Event Handlers

    private void OnOkClick(object sender, System.EventArgs e)
    {
        try
        {
            // An unchanged selection still closes the dialog with OK, but nothing is written back
            // to the context.
            if (AreInputsValid())
            {
                if (HasChanges())
                {
                    if (SaveSelectionToContext())
                    {
                        UndoImage(false);
                    }
                }

                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(
                    ApplicationUtilities.GetResourceString(ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215)), StringTable.LookupString(-1936616319)),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting None keeps the dialog open after the warning, so the user can correct
                // the input.
                this.DialogResult = DialogResult.None;
            }
        }
        catch (Exception exception)
        {
            this.ResolveLog().WriteException(this, exception);
        }
    }
    #endregion

    #region Public Properties

    internal ICustomContext GetContext()
    {
        if (this.context == null)
        {
            this.context = new CustomContext();
        }

        return this.context;
    }

    protected ILog ResolveLog()
    {
        if (this.log == null)
        {
            this.log = AppBootstrap.GetInstance().LoggingHandler.GetLog(this.GetType());
        }

        return this.log;
    }

    private IAppSettingsStore GetSettingsStore()
    {
        if (this.selectionModel == null)
        {
            this.selectionModel = SettingsManager.GetInstance();
        }

        return this.selectionModel;
    }

    /// <summary>
    /// Each view mode is paired with the menu item that shows it as checked. An unknown view
    /// returns null, and the Set...View methods would then throw when they clear the check.
    /// </summary>
    private MenuItem GetActiveViewMenuItem()
    {
        switch (fileList.View)
        {
            case View.LargeIcon:
                return largeIconsItem;
            case View.SmallIcon:
                return deleteMenuItem;
            case View.List:
                return listItem;
            case View.Details:
                return copyMenuItem;
            default:
                return null;
        }
    }

    protected Brush GetCheckerBrush()
    {
        if (this.backgroundBrush == null)
        {
            this.backgroundBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White);
        }
        return backgroundBrush;
    }

    private string GetTitleText()
    {
        if (this.sourcePath == null)
        {
            this.sourcePath = ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936696006));
        }
        return this.sourcePath;
    }

    private string GetHeaderText()
    {
        if (this.headerText == null)
        {
            this.headerText = ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936695855));
        }
        return headerText;
    }

    private string GetWarningText()
    {
        if (this.warningText == null)
        {
            this.warningText = ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936616274));
        }
        return warningText;
    }

    private string GetInfoText()
    {
        if (this.infoText == null)
        {
            this.infoText = ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936695831));
        }
        return this.infoText;
    }

    private string GetFileFilterText()
    {
        if (this.filterText == null)
        {
            ResourceManager manager = new ResourceManager(typeof(MainForm4));
            this.filterText = manager.GetString(StringTable.LookupString(-1936712413));
        }
        return this.filterText;
    }

    private string GetStatusText()
    {
        if (this.fileFilterText == null)
        {
            var manager = new ResourceManager(typeof(MainForm4));
            this.fileFilterText = manager.GetString(StringTable.LookupString(-1936704490));
        }
        return this.fileFilterText;
    }
    #endregion

    private IList GetSelectedItemTags()
    {
        IList result = new ArrayList();
        foreach (ListViewItem item in this.fileList.SelectedItems)
        {
            result.Add(item.Tag);
        }

        return result;
    }

    private IList GetCheckedPages()
    {
        IList result = new ArrayList();
        foreach (ListViewItem item in this.fileList.Items)
        {
            IImageItem model = item.Tag as IImageItem;
            if (model != null && model.IsSelected())
            {
                result.Add(model);
            }
        }
        return result;
    }

    private IDeviceSession GetLayoutStore()
    {
        if (this.imageRenderer == null)
        {
            this.imageRenderer = ControllerFactory.CreateDeviceSession();
        }
        return this.imageRenderer;
    }

    protected CommandExecutor GetExecutor()
    {
        if (commandExecutor == null)
        {
            commandExecutor = new SyncCommandExecutor();
        }
        return commandExecutor;
    }

    /// <summary>
    /// Runs the queue only when work is pending, so an empty queue costs no call.
    /// </summary>
    private static void ProcessPendingCommands(CommandExecutor e)
    {
        if (!e.QueueEmpty)
        {
            e.ProcessQueue();
        }
    }

    private void LoadPageState()
    {
        PropertyUtilities.SetProperty(this.openDialog, StringTable.LookupString(-1936695925), false);

        // An 8x8 tile of the checker brush is tiled behind the preview, so transparent areas stay
        // visible.
        this.previewBox.BackgroundImage = ImageUtilities.CreateFilledImage(this.GetCheckerBrush(), 8, 8);
        this.caption = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936695904));
        this.imageLoader = ContextFactory.CreateLoader();
        this.chooser = new ResourceLoader2();

        // The stored flag is read only when present, so a missing key keeps the field's current
        // value instead of resetting it to false.
        if (((IDictionary)GetContext())[StringTable.LookupString(-1936695879)] != null)
            this.isLoading = Convert.ToBoolean(((IDictionary)GetContext())[StringTable.LookupString(-1936695879)]);

        this.pageImage = ((IDictionary)GetContext())[StringTable.LookupString(-1936616123)] as IImageFrame;
        if (this.pageImage != null)
        {
            canvasSize = this.pageImage.GetSize();
            previewBox.Image = this.pageImage.GetThumbnail();
            // The thumbnail is assigned only so the preview can be sized to it, and then it is
            // cleared. The preview is drawn elsewhere, not through the Image property.
            SetPreviewSize(previewBox, ComputeFitScale(canvasSize));
            previewBox.Image = null;
            this.optionsGroup.Text = string.Format(StringTable.LookupString(-1936616107), canvasSize.Width, canvasSize.Height);
        }

        InitializePreview();
        UpdateToolbarState(GetLayoutStore().GetDeviceInfo() != AnchorSide.None);

        string[] files = ((IDictionary)GetContext())[StringTable.LookupString(-1936696747)] as string[];
        // With no file list in the context, a new item is created instead of loading files.
        if (files == null)
        {
            ExecuteCreateCommand();
        }
        else
        {
            ProcessSelectedFiles(files);
        }

        UpdateControlsState();
        this.UpdateVisualStyles();
        // The size reached after layout becomes the minimum, so the window can grow but never
        // shrink below its first laid-out size. This must run before RestoreBounds, so that saved
        // bounds cannot make the form smaller.
        this.MinimumSize = this.Size;

        this.RestoreBounds();
    }

    private void ScaleTargetFromSize(Size size)
    {
        int width = size.Width;
        int height = size.Height;
        // Maps the preview-space offset back to canvas space with rounding to nearest: adding half
        // the divisor first turns truncation into rounding. With X=50, canvas width 800 and a
        // preview width of 400, (50*800+200)/400 = 100. A width of zero throws
        // DivideByZeroException.
        this.gridBounds.X = (this.originalRect.X * this.canvasSize.Width + width / 2) / width;
        this.gridBounds.Y = (this.originalRect.Y * this.canvasSize.Height + height / 2) / height;
        ApplyTargetWidth(width);
        ApplyTargetHeight(height);
        InvalidatePreview();
    }

    private void ScaleTargetAndUpdateText(Size size)
    {
        int width = size.Width;
        int height = size.Height;
        this.gridBounds.X = (this.originalRect.X * this.canvasSize.Width + width / 2) / width;
        this.gridBounds.Y = (this.originalRect.Y * this.canvasSize.Height + height / 2) / height;
        // Only the position boxes are refreshed here. Width and height keep their current values
        // because this path does not rescale the size.
        this.leftBox.Text = Convert.ToString(this.gridBounds.Width < 0 ? this.gridBounds.Right : this.gridBounds.Left);
        this.qualityTextBox.Text = Convert.ToString(this.gridBounds.Height < 0 ? this.gridBounds.Bottom : this.gridBounds.Top);
        InvalidatePreview();
    }

    private void ApplyScaledSize(Size size)
    {
        ApplyTargetWidth(size.Width);
        ApplyTargetHeight(size.Height);
        InvalidatePreview();
    }

    private void ApplyTargetWidth(int width)
    {
        // A negative width is kept, so the rectangle may run leftwards from X. The text boxes
        // therefore show Right as the left edge and the absolute width, so the user always sees a
        // normalized rectangle.
        this.gridBounds.Width = (this.originalRect.Width * this.canvasSize.Width + width / 2) / width;
        this.leftBox.Text = Convert.ToString(this.gridBounds.Width < 0 ? this.gridBounds.Right : this.gridBounds.Left);
        this.widthBox.Text = Convert.ToString(this.gridBounds.Width < 0 ? -this.gridBounds.Width : this.gridBounds.Width);
    }

    private void ApplyTargetHeight(int height)
    {
        this.gridBounds.Height = (this.originalRect.Height * this.canvasSize.Height + height / 2) / height;
        this.qualityTextBox.Text = Convert.ToString(this.gridBounds.Height < 0 ? this.gridBounds.Bottom : this.gridBounds.Top);
        this.heightBox.Text = Convert.ToString(this.gridBounds.Height < 0 ? -this.gridBounds.Height : this.gridBounds.Height);
    }

    private void ScaleTargetYAndApply(Size size)
    {
        int width = size.Width;
        int height = size.Height;
        this.gridBounds.Y = (this.originalRect.Y * this.canvasSize.Height + height / 2) / height;
        ApplyTargetWidth(width);
        ApplyTargetHeight(height);
        InvalidatePreview();
    }

    private void ScaleTargetXAndApply(Size size)
    {
        int width = size.Width;
        int height = size.Height;
        this.gridBounds.X = (this.originalRect.X * this.canvasSize.Width + width / 2) / width;
        ApplyTargetWidth(width);
        ApplyTargetHeight(height);
        InvalidatePreview();
    }

    private void RescaleSourceToPreview()
    {
        Size client = this.previewBox.ClientSize;
        // This is the inverse of the preview-to-canvas scaling, again rounded to nearest. It
        // assumes canvasSize is non-zero, which holds only after a page image has been loaded.
        this.originalRect.X = (this.gridBounds.X * client.Width + this.canvasSize.Width / 2) / this.canvasSize.Width;
        this.originalRect.Y = (this.gridBounds.Y * client.Height + this.canvasSize.Height / 2) / this.canvasSize.Height;
        this.originalRect.Width = (this.gridBounds.Width * client.Width + this.canvasSize.Width / 2) / this.canvasSize.Width;
        this.originalRect.Height = (this.gridBounds.Height * client.Height + this.canvasSize.Height / 2) / this.canvasSize.Height;
    }

    private void RestartRefreshTimer()
    {
        this.refreshTimer.Stop();
        this.refreshTimer.Start();
    }

    private void RestoreBounds()
    {
        SettingsDto settings = GetSettingsStore().GetSettings2();
        if (settings != null)
        {
            FormSettingsDto formSettings = settings.CompositionSettings;
            if (formSettings != null)
            {
                Rectangle bounds = new Rectangle(formSettings.Left, formSettings.Top, formSettings.Width, formSettings.Height);
                // An empty rectangle means nothing was saved, so the designer bounds are kept.
                if (!bounds.IsEmpty)
                {
                    this.Bounds = bounds;
                }
            }
        }
    }

    private void SaveFormSettings()
    {
        SettingsDto settings = GetSettingsStore().GetSettings2();
        FormSettingsDto formSettings = new FormSettingsDto();
        // When the form is minimized or maximized, its current bounds are not the user's window.
        // The restore bounds are read instead, so the next open comes back at the normal size. If
        // they cannot be read, zeros are saved, and RestoreBounds ignores those as empty.
        if (base.WindowState == FormWindowState.Normal)
        {
            formSettings.Left = this.Left;
            formSettings.Top = this.Top;
            formSettings.Width = this.Width;
            formSettings.Height = this.Height;
        }
        else
        {
            object restored = PropertyUtilities.GetProperty(this, StringTable.LookupString(-1936630578));
            if (restored != null)
            {
                Rectangle bounds = (Rectangle)restored;
                formSettings.Left = bounds.Left;
                formSettings.Top = bounds.Top;
                formSettings.Width = bounds.Width;
                formSettings.Height = bounds.Height;
            }
        }
        settings.CompositionSettings = formSettings;
    }

    protected void UpdateVisualStyles()
    {
        string key = typeof(IVisualStylesHandler).FullName;
        ICustomContext appContext = AppBootstrap.GetInstance().Context;
        IVisualStylesHandler handler = ((IDictionary)appContext)[key] as IVisualStylesHandler;
        if (handler != null)
        {
            handler.UpdateControls(this);
        }
    }

    private bool SaveSelectionToContext()
    {
        ICustomContext currentContext = GetContext();
        string key = StringTable.LookupString(-1936696735);
        ((IDictionary)currentContext)[key] = this.GetCheckedPages();

        if (this.contextChangedHandler != null)
        {
            this.contextChangedHandler.Invoke(this, new ContextEventArgs(GetContext()));
        }
        // This always reports success, so the caller's branch is always taken.
        return true;
    }

    #region Other Event Handlers

    private void OnFormClosing(object sender, CancelEventArgs e)
    {
        try
        {
            SaveFormSettings();
        }
        catch (Exception exception)
        {
            this.ResolveLog().WriteException(this, exception);
        }
    }

    private void OnFormShown(object sender, System.EventArgs e)
    {
        try
        {
            LoadPageState();
        }
        catch (Exception exception)
        {
            this.ResolveLog().WriteException(this, exception);
        }
    }

    private void OnActivatedRefresh(object sender, System.EventArgs e)
    {
        UndoImage(true);
    }

    private void OnHeightEntered(object sender, CancelEventArgs e)
    {
        try
        {
            if (ValidateHeightBox(this.heightBox))
            {
                int height = Convert.ToInt32(this.heightBox.Text);
                // Normalizes the top edge before the new height is stored. With a negative height,
                // Bottom is the visual top, and writing a positive height without moving Y first
                // would flip the rectangle across Y.
                this.gridBounds.Y = this.gridBounds.Height < 0 ? this.gridBounds.Bottom : this.gridBounds.Top;
                this.gridBounds.Height = height;
                InvalidatePreview();
                RescaleSourceToPreview();
                // Restarting rather than just starting the timer debounces repeated edits, so only
                // the last change within the interval triggers a refresh.
                RestartRefreshTimer();
            }
            else
            {
                e.Cancel = true;
            }
        }
        catch (Exception exception)
        {
            this.ResolveLog().WriteException(this, exception);
        }
    }

    #endregion

    #region Context Menu and Toolvar Event Handler

    private void OnLargeIconsClick(object sender, System.EventArgs e)
    {
        try
        {
            SetLargeIconsView();
        }
        catch (Exception exception)
        {
            this.ResolveLog().WriteException(this, exception);
        }
    }

    private void SetLargeIconsView()
    {
        // The old view's item must be unchecked before View changes, because the active item is
        // looked up from the current View.
        this.GetActiveViewMenuItem().Checked = false;

        this.fileList.BeginUpdate();
        // Columns are cleared when leaving Details view. SetDetailsView adds its column back when
        // it is re-entered.
        this.fileList.Columns.Clear();
        fileList.View = View.LargeIcon;
        fileList.EndUpdate();

        this.undoButton.ImageIndex = 0;

        this.largeIconsItem.Checked = true;
    }

    private void OnSmallIconsClick(object sender, System.EventArgs e)
    {
        try
        {
            SetSmallIconsView();
        }
        catch (Exception exception)
        {
            this.ResolveLog().WriteException(this, exception);
        }
    }

    private void SetSmallIconsView()
    {
        this.GetActiveViewMenuItem().Checked = false;

        this.fileList.BeginUpdate();
        this.fileList.Columns.Clear();
        fileList.View = View.SmallIcon;
        // Icons are rearranged so that positions kept from large-icon mode do not leave gaps.
        fileList.ArrangeIcons(fileList.Alignment);
        fileList.EndUpdate();

        undoButton.ImageIndex = 2;

        this.deleteMenuItem.Checked = true;
    }

    private void SetListView()
    {
        this.GetActiveViewMenuItem().Checked = false;

        this.fileList.BeginUpdate();
        this.fileList.Columns.Clear();
        fileList.View = View.List;
        FocusSelectedItem();
        this.fileList.EndUpdate();

        this.undoButton.ImageIndex = 3;

        this.listItem.Checked = true;
    }

    private void OnDetailsClick(object sender, System.EventArgs e)
    {
        try
        {
            SetDetailsView();
        }
        catch (Exception exception)
        {
            this.ResolveLog().WriteException(this, exception);
        }
    }

    private void SetDetailsView()
    {
        this.GetActiveViewMenuItem().Checked = false;

        this.fileList.BeginUpdate();
        this.fileList.Columns.Add(this.detailsColumn);
        fileList.View = View.Details;
        UpdateListViewColumns(this.fileList);

        this.fileList.EndUpdate();

        this.undoButton.ImageIndex = 1;

        this.copyMenuItem.Checked = true;
    }
    #endregion

    private void AddFiles()
    {
        using (FilePreviewControl dialog = new FilePreviewControl(this.openDialog))
        {
            dialog.SetChecked(this.isLoading);

            ICustomContext dialogContext = dialog.CustomContext();
            ((IDictionary)dialogContext)[StringTable.LookupString(-1936696718)] = this.chooser;
            ((IDictionary)dialogContext)[StringTable.LookupString(-1936696825)] = this.imageLoader;
            ((IDictionary)dialogContext)[StringTable.LookupString(-1936696811)] = new ItemCallback(OnItemPreview);

            if (dialog.ShowModal(this) == DialogResult.OK)
            {
                ProcessSelectedFiles(dialog.GetFileDialog().FileNames);
            }

            // The checkbox state is read back even when the dialog is cancelled, so the choice
            // carries over to the next open.
            this.isLoading = dialog.IsChecked();
        }
    }

    private void BrowseForFiles()
    {
        PasteData(null, false, ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936696786)));
    }

    private static bool HasFileDropData(IDataObject data)
    {
        if (data == null)
        {
            return false;
        }

        // This returns true if any format is offered at all, not only file names.
        string[] formats = data.GetFormats(false);
        if (formats == null)
        {
            return false;
        }

        if (formats.Length > 0)
        {
            return true;
        }

        return false;
    }
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// The designer part of the layer editor: its controls, the handlers of its other parts wired to
/// them, and the layer list, preview and status members those parts call.
/// </summary>
sealed internal partial class MainForm4
{
	internal delegate void ContextChangedHandler(object sender, ContextEventArgs e);

	private System.Windows.Forms.ToolBarButton pasteButton;

	private string warningText;

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.headerPanel = new Panel();
		this.thumbnailBox = new PictureBox();
		this.titleLabel = new Label();
		this.subtitleLabel = new Label();
		this.toolTip = new ToolTip(this.components);
		this.helpProvider = new HelpProvider();
		this.errorProvider = new ErrorProvider(this.components);
		this.detailsPanel = new Panel();
		this.nameLabel = new Label();
		this.sizeLabel = new Label();
		this.dateLabel = new Label();
		this.heightBox = new TextBox();
		this.pathLabel = new Label();
		this.widthBox = new TextBox();
		this.browseButton = new Button();
		this.applyButton = new Button();
		this.cancelButton = new Button();
		this.widthLabel = new Label();
		this.heightLabel = new Label();
		this.qualityTextBox = new TextBox();
		this.optionsGroup = new GroupBox();
		this.leftBox = new TextBox();
		this.imagePanel = new Panel();
		this.previewBox = new PictureBox();
		this.filterGroup = new GroupBox();
		this.smallImages = new ImageList(this.components);
		this.toolbarImages = new ImageList(this.components);
		this.largeImageList = new ImageList(this.components);
		this.openDialog = new OpenFileDialog();
		this.refreshTimer = new Timer(this.components);
		this.fileList = new ListView();
		this.detailsColumn = new ColumnHeader();
		this.mainToolBar = new ToolBar();
		this.addButton = new ToolBarButton();
		this.pasteButton = new ToolBarButton();
		this.removeButton = new ToolBarButton();
		this.deleteToolButton = new ToolBarButton();
		this.moveDownButton = new ToolBarButton();
		this.printButton = new ToolBarButton();
		this.toolButton = new ToolBarButton();
		this.helpButton = new ToolBarButton();
		this.cropButton = new ToolBarButton();
		this.redoButton = new ToolBarButton();
		this.undoButton = new ToolBarButton();
		this.countUpDown = new NumericUpDown();
		this.countLabel = new Label();
		this.itemMenu = new ContextMenu();
		this.largeIconsItem = new MenuItem();
		this.deleteMenuItem = new MenuItem();
		this.listItem = new MenuItem();
		this.copyMenuItem = new MenuItem();
		this.listMenu = new ContextMenu();
		this.itemMenuItem = new MenuItem();
		this.pasteMenuItem = new MenuItem();
		this.editMenuItem = new MenuItem();
		this.fileMenuItem = new MenuItem();
		this.editMenuItem2 = new MenuItem();
		this.helpMenuItem2 = new MenuItem();
		this.closeMenuItem = new MenuItem();
		this.aboutMenuItem = new MenuItem();
		this.treeMenu = new ContextMenu();
		this.cutMenuItem = new MenuItem();
		this.duplicateMenuItem = new MenuItem();
		this.propertiesMenuItem = new MenuItem();
		this.moveUpMenuItem = new MenuItem();
		this.moveDownMenuItem = new MenuItem();
		this.helpMenuItem = new MenuItem();
		this.selectAllMenuItem = new MenuItem();
		this.pageMenu = new ContextMenu();
		this.pageMenuItem = new MenuItem();
		this.expandMenuItem = new MenuItem();
		this.collapseMenuItem = new MenuItem();
		this.exportMenuItem = new MenuItem();
		this.fileMenuItem2 = new MenuItem();
		this.SuspendLayout();

		// The header: the picture's thumbnail, a title and the status line.
		this.headerPanel.Dock = DockStyle.Top;
		this.headerPanel.Height = 56;
		this.thumbnailBox.SetBounds(4, 4, 48, 48);
		this.thumbnailBox.SizeMode = PictureBoxSizeMode.Zoom;
		this.titleLabel.SetBounds(60, 6, 600, 20);
		this.titleLabel.Text = "Layers";
		this.subtitleLabel.SetBounds(60, 28, 600, 20);
		this.headerPanel.Controls.AddRange(new Control[] { this.thumbnailBox, this.titleLabel, this.subtitleLabel });

		// Image lists: the layers' icons (the two lists keep one entry per layer) and the toolbar.
		this.smallImages.ImageSize = new Size(16, 16);
		this.smallImages.ColorDepth = ColorDepth.Depth32Bit;
		this.largeImageList.ImageSize = new Size(32, 32);
		this.largeImageList.ColorDepth = ColorDepth.Depth32Bit;
		this.toolbarImages.ImageSize = new Size(16, 16);

		// The view menu of the layer list.
		this.largeIconsItem.Text = "Large icons";
		this.largeIconsItem.RadioCheck = true;
		this.largeIconsItem.Checked = true;
		this.largeIconsItem.Click += new EventHandler(this.OnLargeIconsClick);
		this.deleteMenuItem.Text = "Small icons";
		this.deleteMenuItem.RadioCheck = true;
		this.deleteMenuItem.Click += new EventHandler(this.OnSmallIconsClick);
		this.listItem.Text = "List";
		this.listItem.RadioCheck = true;
		this.listItem.Click += delegate { this.Run(this.SetListView); };
		this.copyMenuItem.Text = "Details";
		this.copyMenuItem.RadioCheck = true;
		this.copyMenuItem.Click += new EventHandler(this.OnDetailsClick);
		this.itemMenu.MenuItems.AddRange(new MenuItem[] { this.largeIconsItem, this.deleteMenuItem, this.listItem, this.copyMenuItem });

		// The menu of new layers.
		this.pageMenuItem.Text = "Text";
		this.pageMenuItem.Click += delegate { this.Run(this.AddTextLayer); };
		this.expandMenuItem.Text = "Rectangle";
		this.expandMenuItem.Click += delegate { this.Run(this.AddRectangleLayer); };
		this.collapseMenuItem.Text = "Ellipse";
		this.collapseMenuItem.Click += delegate { this.Run(this.AddEllipseLayer); };
		this.selectAllMenuItem.Text = "Filled rectangle";
		this.selectAllMenuItem.Click += delegate { this.Run(this.AddFilledRectangleLayer); };
		this.exportMenuItem.Text = "Filled ellipse";
		this.exportMenuItem.Click += delegate { this.Run(this.AddFilledEllipseLayer); };
		this.fileMenuItem2.Text = "Image file...";
		this.fileMenuItem2.Click += delegate { this.Run(this.AddFiles); };
		this.pageMenu.MenuItems.AddRange(new MenuItem[] { this.pageMenuItem, this.expandMenuItem, this.collapseMenuItem, this.selectAllMenuItem, this.exportMenuItem, this.fileMenuItem2 });

		// The menu of the layer list.
		this.itemMenuItem.Text = "Add image file...";
		this.itemMenuItem.Click += delegate { this.Run(this.AddFiles); };
		this.pasteMenuItem.Text = "Paste";
		this.pasteMenuItem.Click += delegate { this.Run(this.BrowseForFiles); };
		this.editMenuItem.Text = "Remove";
		this.editMenuItem.Click += delegate { this.Run(this.RemoveSelectedLayers); };
		this.fileMenuItem.Text = "Copy";
		this.fileMenuItem.Click += delegate { this.Run(this.CopyLayer); };
		this.editMenuItem2.Text = "Duplicate";
		this.editMenuItem2.Click += delegate { this.Run(this.CloneSelectedLayers); };
		this.helpMenuItem2.Text = "Rename";
		this.helpMenuItem2.Click += delegate { this.Run(this.BeginEditSelectedLabel); };
		this.closeMenuItem.Text = "Move up";
		this.closeMenuItem.Click += delegate { this.Run(() => this.MoveSelectedItems(false)); };
		this.aboutMenuItem.Text = "Move down";
		this.aboutMenuItem.Click += delegate { this.Run(() => this.MoveSelectedItems(true)); };
		this.listMenu.MenuItems.AddRange(new MenuItem[] { this.itemMenuItem, this.pasteMenuItem, this.editMenuItem, this.fileMenuItem, this.editMenuItem2, this.helpMenuItem2, this.closeMenuItem, this.aboutMenuItem });

		// The menu of the preview.
		this.cutMenuItem.Text = "Copy picture";
		this.cutMenuItem.Click += delegate { this.Run(() => this.CopyImage(false)); };
		this.duplicateMenuItem.Text = "Copy picture and formats";
		this.duplicateMenuItem.Click += delegate { this.Run(() => this.CopyImage(true)); };
		this.propertiesMenuItem.Text = "Fit to layer";
		this.propertiesMenuItem.Click += delegate { this.Run(this.RefreshCanvasSize); };
		this.moveUpMenuItem.Text = "Move layer up";
		this.moveUpMenuItem.Click += delegate { this.Run(() => this.MoveSelectedItems(false)); };
		this.moveDownMenuItem.Text = "Move layer down";
		this.moveDownMenuItem.Click += delegate { this.Run(() => this.MoveSelectedItems(true)); };
		this.helpMenuItem.Text = "Remove layer";
		this.helpMenuItem.Click += delegate { this.Run(this.RemoveSelectedLayers); };
		this.treeMenu.MenuItems.AddRange(new MenuItem[] { this.cutMenuItem, this.duplicateMenuItem, this.propertiesMenuItem, this.moveUpMenuItem, this.moveDownMenuItem, this.helpMenuItem });

		// The toolbar.
		this.addButton.Style = ToolBarButtonStyle.DropDownButton;
		this.addButton.DropDownMenu = this.pageMenu;
		this.addButton.ToolTipText = "Add a layer";
		this.pasteButton.ToolTipText = "Paste";
		this.removeButton.ToolTipText = "Remove";
		this.deleteToolButton.ToolTipText = "Duplicate";
		this.moveDownButton.ToolTipText = "Move down";
		this.printButton.ToolTipText = "Move up";
		this.toolButton.Style = ToolBarButtonStyle.Separator;
		this.helpButton.ToolTipText = "Rename";
		this.cropButton.ToolTipText = "Fit to layer";
		this.redoButton.ToolTipText = "Copy";
		this.undoButton.Style = ToolBarButtonStyle.DropDownButton;
		this.undoButton.DropDownMenu = this.itemMenu;
		this.undoButton.ToolTipText = "View";
		this.mainToolBar.Appearance = ToolBarAppearance.Flat;
		this.mainToolBar.Dock = DockStyle.Top;
		this.mainToolBar.DropDownArrows = true;
		this.mainToolBar.ImageList = this.toolbarImages;
		this.mainToolBar.ShowToolTips = true;
		this.mainToolBar.Buttons.AddRange(new ToolBarButton[] { this.addButton, this.pasteButton, this.removeButton, this.deleteToolButton, this.moveDownButton, this.printButton, this.toolButton, this.helpButton, this.cropButton, this.redoButton, this.undoButton });
		this.mainToolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.OnToolBarButtonClick);

		// The layer list: a checked layer is shown and drawn onto the picture.
		this.detailsColumn.Text = "Layer";
		this.fileList.Dock = DockStyle.Left;
		this.fileList.Width = 220;
		this.fileList.CheckBoxes = true;
		this.fileList.LabelEdit = true;
		this.fileList.HideSelection = false;
		this.fileList.SmallImageList = this.smallImages;
		this.fileList.LargeImageList = this.largeImageList;
		this.fileList.ContextMenu = this.listMenu;
		this.fileList.SelectedIndexChanged += delegate { this.Run(() => this.UpdateLayerView(true)); };
		this.fileList.ItemCheck += new ItemCheckEventHandler(this.OnLayerCheck);
		this.fileList.AfterLabelEdit += new LabelEditEventHandler(this.OnLayerRenamed);
		this.fileList.Resize += delegate { this.UpdateListViewColumns(this.fileList); };

		// The preview of the picture with its layers.
		this.imagePanel.Dock = DockStyle.Fill;
		this.imagePanel.AutoScroll = true;
		this.previewBox.Location = new Point(8, 8);
		this.previewBox.SizeMode = PictureBoxSizeMode.StretchImage;
		this.previewBox.ContextMenu = this.treeMenu;
		this.previewBox.Paint += new PaintEventHandler(this.OnPreviewPaint);
		this.imagePanel.Controls.Add(this.previewBox);

		// The bounds of the selected layer, and the buttons.
		this.nameLabel.Text = "Left:";
		this.nameLabel.SetBounds(8, 20, 40, 20);
		this.leftBox.SetBounds(50, 18, 56, 20);
		this.leftBox.Validating += delegate(object sender, CancelEventArgs e) { e.Cancel = !this.ApplyBoundsBox(this.leftBox); };
		this.sizeLabel.Text = "Top:";
		this.sizeLabel.SetBounds(112, 20, 40, 20);
		this.qualityTextBox.SetBounds(154, 18, 56, 20);
		this.qualityTextBox.Validating += delegate(object sender, CancelEventArgs e) { e.Cancel = !this.ApplyBoundsBox(this.qualityTextBox); };
		this.widthLabel.Text = "Width:";
		this.widthLabel.SetBounds(216, 20, 44, 20);
		this.widthBox.SetBounds(262, 18, 56, 20);
		this.widthBox.Validating += delegate(object sender, CancelEventArgs e) { e.Cancel = !this.ApplyBoundsBox(this.widthBox); };
		this.heightLabel.Text = "Height:";
		this.heightLabel.SetBounds(324, 20, 48, 20);
		this.heightBox.SetBounds(374, 18, 56, 20);
		this.heightBox.Validating += new CancelEventHandler(this.OnHeightEntered);
		this.optionsGroup.SetBounds(8, 4, 440, 48);
		this.optionsGroup.Controls.AddRange(new Control[] { this.nameLabel, this.leftBox, this.sizeLabel, this.qualityTextBox, this.widthLabel, this.widthBox, this.heightLabel, this.heightBox });
		this.countLabel.SetBounds(8, 20, 60, 20);
		this.countUpDown.SetBounds(70, 18, 60, 20);
		this.filterGroup.SetBounds(456, 4, 140, 48);
		this.filterGroup.Controls.AddRange(new Control[] { this.countLabel, this.countUpDown });
		this.pathLabel.SetBounds(8, 60, 300, 20);
		this.dateLabel.SetBounds(310, 60, 140, 20);
		this.browseButton.Text = "Add...";
		this.browseButton.SetBounds(452, 58, 80, 24);
		this.browseButton.Click += delegate { this.Run(this.AddFiles); };
		this.applyButton.Text = "OK";
		this.applyButton.SetBounds(540, 58, 80, 24);
		this.applyButton.Click += new EventHandler(this.OnOkClick);
		this.cancelButton.Text = "Cancel";
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.SetBounds(626, 58, 80, 24);
		this.detailsPanel.Dock = DockStyle.Bottom;
		this.detailsPanel.Height = 88;
		this.detailsPanel.Controls.AddRange(new Control[] { this.optionsGroup, this.filterGroup, this.pathLabel, this.dateLabel, this.browseButton, this.applyButton, this.cancelButton });

		this.openDialog.Multiselect = true;
		this.refreshTimer.Interval = 500;
		this.refreshTimer.Tick += new EventHandler(this.OnRefreshTick);

		// The form.
		this.AcceptButton = this.applyButton;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new Size(720, 520);
		this.Controls.AddRange(new Control[] { this.imagePanel, this.fileList, this.detailsPanel, this.mainToolBar, this.headerPanel });
		this.StartPosition = FormStartPosition.CenterParent;
		this.ShowInTaskbar = false;
		this.Text = "Layers";
		this.Shown += new EventHandler(this.OnFormShown);
		this.Closing += new CancelEventHandler(this.OnFormClosing);
		this.Activated += new EventHandler(this.OnActivatedRefresh);
		this.ResumeLayout(false);
	}

	#region Layer list, preview and status

	/// <summary>
	/// Runs a menu or toolbar action; a failure is logged, as the form's handlers do.
	/// </summary>
	private void Run(Action action)
	{
		try
		{
			action();
		}
		catch (Exception exception)
		{
			this.ResolveLog().WriteException(this, exception);
		}
	}

	private void OnToolBarButtonClick(object sender, ToolBarButtonClickEventArgs e)
	{
		if (e.Button == this.addButton)
		{
			this.Run(this.AddFiles);
		}
		else if (e.Button == this.pasteButton)
		{
			this.Run(this.BrowseForFiles);
		}
		else if (e.Button == this.removeButton)
		{
			this.Run(this.RemoveSelectedLayers);
		}
		else if (e.Button == this.deleteToolButton)
		{
			this.Run(this.CloneSelectedLayers);
		}
		else if (e.Button == this.moveDownButton)
		{
			this.Run(() => this.MoveSelectedItems(true));
		}
		else if (e.Button == this.printButton)
		{
			this.Run(() => this.MoveSelectedItems(false));
		}
		else if (e.Button == this.helpButton)
		{
			this.Run(this.BeginEditSelectedLabel);
		}
		else if (e.Button == this.cropButton)
		{
			this.Run(this.RefreshCanvasSize);
		}
		else if (e.Button == this.redoButton)
		{
			this.Run(this.CopyLayer);
		}
	}

	private bool HasChanges()
	{
		return this.hasChanges;
	}

	/// <summary>
	/// The paste button and item are on while editing is and the clipboard offers data.
	/// </summary>
	private bool CanPaste(bool enabled)
	{
		return enabled && HasFileDropData(Clipboard.GetDataObject());
	}

	/// <summary>
	/// When the form is activated the clipboard may hold other data, so the paste button follows
	/// it; once the layers are handed on, it is off.
	/// </summary>
	private void UndoImage(bool active)
	{
		bool enabled = active && this.addButton.Enabled;
		this.pasteButton.Enabled = this.CanPaste(enabled);
		this.pasteMenuItem.Enabled = this.pasteButton.Enabled;
	}

	/// <summary>
	/// The header shows the picture; no layer is selected yet.
	/// </summary>
	private void InitializePreview()
	{
		this.thumbnailBox.Image = this.pageImage == null ? null : this.pageImage.GetThumbnail();
		this.dataModel = null;
		this.gridBounds = Rectangle.Empty;
		this.originalRect = Rectangle.Empty;
	}

	private void InvalidatePreview()
	{
		this.previewBox.Invalidate();
	}

	/// <summary>
	/// Frames the selected layer's bounds on the preview.
	/// </summary>
	private void OnPreviewPaint(object sender, PaintEventArgs e)
	{
		if (this.dataModel != null)
		{
			e.Graphics.DrawRectangle(Pens.Red, Layer.ParseRectangle(this.originalRect));
		}
	}

	/// <summary>
	/// The selected layer becomes the one edited through the bounds boxes.
	/// </summary>
	private void UpdateLayerView(bool refresh)
	{
		ListView.SelectedListViewItemCollection selected = this.fileList.SelectedItems;
		this.dataModel = selected.Count > 0 ? selected[0].Tag as IImageItem : null;
		this.UpdateControlsState();
		if (refresh && this.dataModel != null)
		{
			this.gridBounds = this.dataModel.GetBounds();
			this.leftBox.Text = Convert.ToString(this.gridBounds.Left);
			this.qualityTextBox.Text = Convert.ToString(this.gridBounds.Top);
			this.widthBox.Text = Convert.ToString(this.gridBounds.Width);
			this.heightBox.Text = Convert.ToString(this.gridBounds.Height);
			this.RescaleSourceToPreview();
		}
		this.InvalidatePreview();
	}

	private void UpdateControlsState()
	{
		this.UpdateEditButtons(this.addButton.Enabled && this.dataModel != null);
		this.optionsGroup.Enabled = this.dataModel != null;
		this.UndoImage(true);
	}

	/// <summary>
	/// After a layer is added: it is selected, and the picture is drawn again.
	/// </summary>
	private void OnLayersChanged()
	{
		this.UpdateLayerView(true);
		this.RestartRefreshTimer();
	}

	private void UpdateListViewColumns(ListView list)
	{
		if (list.View == View.Details && list.Columns.Count > 0)
		{
			list.Columns[0].Width = list.ClientSize.Width;
		}
	}

	private void OnLayerCheck(object sender, ItemCheckEventArgs e)
	{
		IImageItem item = this.fileList.Items[e.Index].Tag as IImageItem;
		if (item != null)
		{
			item.SetSelected(e.NewValue == CheckState.Checked);
			this.hasChanges = true;
			this.RestartRefreshTimer();
		}
	}

	private void OnLayerRenamed(object sender, LabelEditEventArgs e)
	{
		Layer layer = this.fileList.Items[e.Item].Tag as Layer;
		if (layer != null && e.Label != null)
		{
			layer.SetText(e.Label);
			this.hasChanges = true;
		}
	}

	/// <summary>
	/// A bounds box's value becomes the selected layer's left, top or width.
	/// </summary>
	private bool ApplyBoundsBox(TextBox box)
	{
		if (!this.ValidateWidthBox(box))
		{
			return false;
		}
		int value = Convert.ToInt32(box.Text);
		if (box == this.leftBox)
		{
			this.gridBounds.X = value;
		}
		else if (box == this.qualityTextBox)
		{
			this.gridBounds.Y = value;
		}
		else
		{
			this.gridBounds.Width = value;
		}
		this.InvalidatePreview();
		this.RescaleSourceToPreview();
		this.RestartRefreshTimer();
		return true;
	}

	/// <summary>
	/// The last edit of the bounds goes to the selected layer, and the picture is drawn again with
	/// the shown layers.
	/// </summary>
	private void OnRefreshTick(object sender, EventArgs e)
	{
		this.refreshTimer.Stop();
		try
		{
			if (this.dataModel != null && this.dataModel.GetBounds() != this.gridBounds)
			{
				this.dataModel.SetBounds(Layer.ParseRectangle(this.gridBounds));
				this.hasChanges = true;
			}
			this.ExecuteCreateCommand();
		}
		catch (Exception exception)
		{
			this.ResolveLog().WriteException(this, exception);
		}
	}

	/// <summary>
	/// The picture drawn with its layers is shown in the preview.
	/// </summary>
	private void ShowPreviewImage(IImageFrame frame)
	{
		this.ReleasePreviewImage();
		this.currentImage = frame;
		this.previewBox.Image = frame.GetThumbnail();
		this.SetStatusText(null);
	}

	private void SetStatusLabel(string text)
	{
		this.subtitleLabel.Text = text;
	}

	private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		return MessageBox.Show(this, text, caption, buttons, icon);
	}

	/// <summary>
	/// Files chosen in the open dialog are read as the commands read them.
	/// </summary>
	private void OnItemPreview(FileEventArgs e)
	{
		if (e.ShouldContinue() && !this.ConfirmSettingsPrompt(e))
		{
			e.SetContinue(false);
		}
	}

	/// <summary>
	/// A file that needs a password (its options ask for one) is read on only when the user gives
	/// it, as the main window asks.
	/// </summary>
	private bool ConfirmSettingsPrompt(FileEventArgs progress)
	{
		IDictionary settings = progress.GetOptions();
		if (settings == null || !settings.Contains(StringTable.LookupString(-1936697105)))
		{
			return true;
		}
		DialogResult result = this.InvokeRequired
			? (DialogResult)this.Invoke(new Func<IDictionary, DialogResult>(this.ShowPasswordDialog), new object[] { settings })
			: this.ShowPasswordDialog(settings);
		if (result == DialogResult.OK || result == DialogResult.Yes)
		{
			return true;
		}
		if (result == DialogResult.Cancel || result == DialogResult.Abort)
		{
			progress.Cancel = true;
		}
		return false;
	}

	private DialogResult ShowPasswordDialog(IDictionary settings)
	{
		using (PasswordForm form = new PasswordForm())
		{
			DialogResult result = form.ShowDialog(this);
			if (result == DialogResult.OK || result == DialogResult.Yes)
			{
				settings[StringTable.LookupString(-1936697105)] = ((IDictionary)form.GetContext())[StringTable.LookupString(-1936697210)] as string;
			}
			return result;
		}
	}

	#endregion
}

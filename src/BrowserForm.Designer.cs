using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ZenviNex;

internal sealed partial class BrowserForm : Form
{
	/// <summary>
	/// Layout stays suspended until every resource value is applied; selection changes restart the
	/// timer before previewing.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		ResourceManager resourceManager = new ResourceManager(typeof(BrowserForm));
		this.topPanel = new Panel();
		this.IconLabel = new Label();
		this.buttonImages = new ImageList(this.components);
		this.titleLabel = new Label();
		this.DetailLabel = new Label();
		this.footerLabel = new Label();
		this.statusLabel = new Label();
		this.toolTip = new ToolTip(this.components);
		this.bottomPanel = new Panel();
		this.toolbarPanel = new Panel();
		this.mainToolBar = new ToolBar();
		this.ItemToolButton = new ToolBarButton();
		this.reloadButton = new ToolBarButton();
		this.exportButton = new ToolBarButton();
		this.ViewToolButton = new ToolBarButton();
		this.listContextMenu = new ContextMenu();
		this.LargeIconViewMenu = new MenuItem();
		this.SmallIconViewMenu = new MenuItem();
		this.ListViewMenu = new MenuItem();
		this.DetailsViewMenu = new MenuItem();
		this.SortToolButton = new ToolBarButton();
		this.tabContextMenu = new ContextMenu();
		this.SortAscendingMenu = new MenuItem();
		this.SortDescendingMenu = new MenuItem();
		this.SortNoneMenu = new MenuItem();
		this.AlignToolButton = new ToolBarButton();
		this.treeContextMenu = new ContextMenu();
		this.AlignDefaultMenu = new MenuItem();
		this.AlignLeftMenu = new MenuItem();
		this.AlignTopMenu = new MenuItem();
		this.AlignSnapToGridMenu = new MenuItem();
		this.toolbarImages = new ImageList(this.components);
		this.ItemList = new ListView();
		this.DefaultColumn = new ColumnHeader();
		this.sizeColumn = new ColumnHeader();
		this.editContextMenu = new ContextMenu();
		this.editMenuCut = new MenuItem();
		this.editMenuCopy = new MenuItem();
		this.editMenuPaste = new MenuItem();
		this.editMenuSelectAll = new MenuItem();
		this.ColumnsMenu = new MenuItem();
		this.largeImages = new ImageList(this.components);
		this.smallImages = new ImageList(this.components);
		this.keepSettingsCheck = new CheckBox();
		this.mainSplitter = new Splitter();
		this.errorHost = new Panel();
		this.previewHost = new Panel();
		this.patternBox = new PictureBox();
		this.SearchPanel = new Panel();
		this.ContentBox = new RichTextBox();
		this.pathContextMenu = new ContextMenu();
		this.CopyMenu = new MenuItem();
		this.CutMenu = new MenuItem();
		this.WordWrapMenu = new MenuItem();
		this.findMenuItem = new MenuItem();
		this.FindNextMenu = new MenuItem();
		this.SelectAllMenu = new MenuItem();
		this.exitMenuItem = new MenuItem();
		this.filterPanel = new Panel();
		this.countLabel = new Label();
		this.formatCombo = new ComboBox();
		this.autoSelectCheck = new CheckBox();
		this.StatusLabel = new Label();
		this.okButton = new Button();
		this.cancelButton = new Button();
		this.actionButton = new Button();
		this.helpProvider = new HelpProvider();
		this.errorProvider = new ErrorProvider();
		this.treeImages = new ImageList(this.components);
		this.folderDialog = new FolderBrowserDialog();
		this.refreshTimer = new System.Windows.Forms.Timer(this.components);
		this.topPanel.SuspendLayout();
		this.bottomPanel.SuspendLayout();
		this.toolbarPanel.SuspendLayout();
		this.errorHost.SuspendLayout();
		this.previewHost.SuspendLayout();
		this.SearchPanel.SuspendLayout();
		this.filterPanel.SuspendLayout();
		base.SuspendLayout();
		this.topPanel.AccessibleDescription = resourceManager.GetString("fv.AccessibleDescription");
		this.topPanel.AccessibleName = resourceManager.GetString("fv.AccessibleName");
		this.topPanel.Anchor = (AnchorStyles)resourceManager.GetObject("fv.Anchor");
		this.topPanel.AutoScroll = (bool)resourceManager.GetObject("fv.AutoScroll");
		this.topPanel.AutoScrollMargin = (Size)resourceManager.GetObject("fv.AutoScrollMargin");
		this.topPanel.AutoScrollMinSize = (Size)resourceManager.GetObject("fv.AutoScrollMinSize");
		this.topPanel.BackColor = SystemColors.ControlLightLight;
		this.topPanel.BackgroundImage = (Image)resourceManager.GetObject("fv.BackgroundImage");
		this.topPanel.Controls.Add(this.IconLabel);
		this.topPanel.Controls.Add(this.titleLabel);
		this.topPanel.Controls.Add(this.DetailLabel);
		this.topPanel.Dock = (DockStyle)resourceManager.GetObject("fv.Dock");
		this.topPanel.Enabled = (bool)resourceManager.GetObject("fv.Enabled");
		this.errorProvider.SetError(this.topPanel, resourceManager.GetString("fv.Location"));
		this.topPanel.Font = (Font)resourceManager.GetObject("fv.Font");
		this.helpProvider.SetHelpKeyword(this.topPanel, resourceManager.GetString("fv.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.topPanel, (HelpNavigator)resourceManager.GetObject("fv.HelpNavigator"));
		this.helpProvider.SetHelpString(this.topPanel, resourceManager.GetString("fv.HelpString"));
		this.errorProvider.SetIconAlignment(this.topPanel, (ErrorIconAlignment)resourceManager.GetObject("fv.IconAlignment"));
		this.errorProvider.SetIconPadding(this.topPanel, (int)resourceManager.GetObject("fv.IconPadding"));
		this.topPanel.ImeMode = (ImeMode)resourceManager.GetObject("fv.ImeMode");
		this.topPanel.Location = (Point)resourceManager.GetObject("fv.TextAlign");
		this.topPanel.Name = "_HintPanel";
		this.topPanel.RightToLeft = (RightToLeft)resourceManager.GetObject("fv.RightToLeft");
		this.helpProvider.SetShowHelp(this.topPanel, (bool)resourceManager.GetObject("fv.Localizable"));
		this.topPanel.Size = (Size)resourceManager.GetObject("fv.TabIndex");
		this.topPanel.TabIndex = (int)resourceManager.GetObject("fv.TabStop");
		this.topPanel.Text = resourceManager.GetString("fv.Text");
		this.toolTip.SetToolTip(this.topPanel, resourceManager.GetString("fv.ToolTip"));
		this.topPanel.Visible = (bool)resourceManager.GetObject("fv.Visible");
		this.IconLabel.AccessibleDescription = resourceManager.GetString("cwc.AccessibleDescription");
		this.IconLabel.AccessibleName = resourceManager.GetString("cwc.AccessibleName");
		this.IconLabel.Anchor = (AnchorStyles)resourceManager.GetObject("cwc.Anchor");
		this.IconLabel.AutoSize = (bool)resourceManager.GetObject("cwc.AutoSize");
		this.IconLabel.Dock = (DockStyle)resourceManager.GetObject("cwc.Dock");
		this.IconLabel.Enabled = (bool)resourceManager.GetObject("cwc.Enabled");
		this.errorProvider.SetError(this.IconLabel, resourceManager.GetString("cwc.ImageLocation"));
		this.IconLabel.Font = (Font)resourceManager.GetObject("cwc.Font");
		this.helpProvider.SetHelpKeyword(this.IconLabel, resourceManager.GetString("cwc.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.IconLabel, (HelpNavigator)resourceManager.GetObject("cwc.HelpNavigator"));
		this.helpProvider.SetHelpString(this.IconLabel, resourceManager.GetString("cwc.HelpString"));
		this.errorProvider.SetIconAlignment(this.IconLabel, (ErrorIconAlignment)resourceManager.GetObject("cwc.IconAlignment"));
		this.errorProvider.SetIconPadding(this.IconLabel, (int)resourceManager.GetObject("cwc.IconPadding"));
		this.IconLabel.Image = (Image)resourceManager.GetObject("cwc.Image");
		this.IconLabel.ImageAlign = (ContentAlignment)resourceManager.GetObject("cwc.ImageAlign");
		this.IconLabel.ImageIndex = (int)resourceManager.GetObject("cwc.ImageIndex");
		this.IconLabel.ImageList = this.buttonImages;
		this.IconLabel.ImeMode = (ImeMode)resourceManager.GetObject("cwc.ImeMode");
		this.IconLabel.Location = (Point)resourceManager.GetObject("cwc.Location");
		this.IconLabel.Name = "_LinkMail";
		this.IconLabel.RightToLeft = (RightToLeft)resourceManager.GetObject("cwc.RightToLeft");
		this.helpProvider.SetShowHelp(this.IconLabel, (bool)resourceManager.GetObject("cwc.Localizable"));
		this.IconLabel.Size = (Size)resourceManager.GetObject("cwc.TabIndex");
		this.IconLabel.TabIndex = (int)resourceManager.GetObject("cwc.TabStop");
		this.IconLabel.Text = resourceManager.GetString("cwc.Text");
		this.IconLabel.TextAlign = (ContentAlignment)resourceManager.GetObject("cwc.TextAlign");
		this.toolTip.SetToolTip(this.IconLabel, resourceManager.GetString("cwc.ToolTip"));
		this.IconLabel.Visible = (bool)resourceManager.GetObject("cwc.Visible");
		this.buttonImages.ColorDepth = ColorDepth.Depth32Bit;
		this.buttonImages.ImageSize = (Size)resourceManager.GetObject("cwc.Size");
		this.buttonImages.ImageStream = (ImageListStreamer)resourceManager.GetObject("cwc.ImageStream");
		this.buttonImages.TransparentColor = Color.Transparent;
		this.titleLabel.AccessibleDescription = resourceManager.GetString("cca.AccessibleDescription");
		this.titleLabel.AccessibleName = resourceManager.GetString("cca.AccessibleName");
		this.titleLabel.Anchor = (AnchorStyles)resourceManager.GetObject("cca.Anchor");
		this.titleLabel.AutoSize = (bool)resourceManager.GetObject("cca.AutoSize");
		this.titleLabel.Dock = (DockStyle)resourceManager.GetObject("cca.Dock");
		this.titleLabel.Enabled = (bool)resourceManager.GetObject("cca.Enabled");
		this.errorProvider.SetError(this.titleLabel, resourceManager.GetString("cca.ImageLocation"));
		this.titleLabel.FlatStyle = FlatStyle.System;
		this.titleLabel.Font = (Font)resourceManager.GetObject("cca.Font");
		this.helpProvider.SetHelpKeyword(this.titleLabel, resourceManager.GetString("cca.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.titleLabel, (HelpNavigator)resourceManager.GetObject("cca.HelpNavigator"));
		this.helpProvider.SetHelpString(this.titleLabel, resourceManager.GetString("cca.HelpString"));
		this.errorProvider.SetIconAlignment(this.titleLabel, (ErrorIconAlignment)resourceManager.GetObject("cca.IconAlignment"));
		this.errorProvider.SetIconPadding(this.titleLabel, (int)resourceManager.GetObject("cca.IconPadding"));
		this.titleLabel.Image = (Image)resourceManager.GetObject("cca.Image");
		this.titleLabel.ImageAlign = (ContentAlignment)resourceManager.GetObject("cca.ImageAlign");
		this.titleLabel.ImageIndex = (int)resourceManager.GetObject("cca.ImageIndex");
		this.titleLabel.ImeMode = (ImeMode)resourceManager.GetObject("cca.ImeMode");
		this.titleLabel.Location = (Point)resourceManager.GetObject("cca.Location");
		this.titleLabel.Name = "_LinkClear";
		this.titleLabel.RightToLeft = (RightToLeft)resourceManager.GetObject("cca.RightToLeft");
		this.helpProvider.SetShowHelp(this.titleLabel, (bool)resourceManager.GetObject("cca.Localizable"));
		this.titleLabel.Size = (Size)resourceManager.GetObject("cca.Size");
		this.titleLabel.TabIndex = (int)resourceManager.GetObject("cca.TabIndex");
		this.titleLabel.Text = resourceManager.GetString("cca.Text");
		this.titleLabel.TextAlign = (ContentAlignment)resourceManager.GetObject("cca.TextAlign");
		this.toolTip.SetToolTip(this.titleLabel, resourceManager.GetString("cca.ToolTip"));
		this.titleLabel.Visible = (bool)resourceManager.GetObject("cca.Visible");
		this.DetailLabel.AccessibleDescription = resourceManager.GetString("ccc.AccessibleDescription");
		this.DetailLabel.AccessibleName = resourceManager.GetString("ccc.AccessibleName");
		this.DetailLabel.Anchor = (AnchorStyles)resourceManager.GetObject("ccc.Anchor");
		this.DetailLabel.AutoSize = (bool)resourceManager.GetObject("ccc.AutoSize");
		this.DetailLabel.Dock = (DockStyle)resourceManager.GetObject("ccc.Dock");
		this.DetailLabel.Enabled = (bool)resourceManager.GetObject("ccc.Enabled");
		this.errorProvider.SetError(this.DetailLabel, resourceManager.GetString("ccc.ImageLocation"));
		this.DetailLabel.FlatStyle = FlatStyle.System;
		this.DetailLabel.Font = (Font)resourceManager.GetObject("ccc.Font");
		this.helpProvider.SetHelpKeyword(this.DetailLabel, resourceManager.GetString("ccc.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.DetailLabel, (HelpNavigator)resourceManager.GetObject("ccc.HelpNavigator"));
		this.helpProvider.SetHelpString(this.DetailLabel, resourceManager.GetString("ccc.HelpString"));
		this.errorProvider.SetIconAlignment(this.DetailLabel, (ErrorIconAlignment)resourceManager.GetObject("ccc.IconAlignment"));
		this.errorProvider.SetIconPadding(this.DetailLabel, (int)resourceManager.GetObject("ccc.IconPadding"));
		this.DetailLabel.Image = (Image)resourceManager.GetObject("ccc.Image");
		this.DetailLabel.ImageAlign = (ContentAlignment)resourceManager.GetObject("ccc.ImageAlign");
		this.DetailLabel.ImageIndex = (int)resourceManager.GetObject("ccc.ImageIndex");
		this.DetailLabel.ImeMode = (ImeMode)resourceManager.GetObject("ccc.ImeMode");
		this.DetailLabel.Location = (Point)resourceManager.GetObject("ccc.Location");
		this.DetailLabel.Name = "_LinkBack";
		this.DetailLabel.RightToLeft = (RightToLeft)resourceManager.GetObject("ccc.RightToLeft");
		this.helpProvider.SetShowHelp(this.DetailLabel, (bool)resourceManager.GetObject("ccc.Localizable"));
		this.DetailLabel.Size = (Size)resourceManager.GetObject("ccc.Size");
		this.DetailLabel.TabIndex = (int)resourceManager.GetObject("ccc.TabIndex");
		this.DetailLabel.Text = resourceManager.GetString("ccc.Text");
		this.DetailLabel.TextAlign = (ContentAlignment)resourceManager.GetObject("ccc.TextAlign");
		this.toolTip.SetToolTip(this.DetailLabel, resourceManager.GetString("ccc.ToolTip"));
		this.DetailLabel.Visible = (bool)resourceManager.GetObject("ccc.Visible");
		this.footerLabel.AccessibleDescription = resourceManager.GetString("cac.AccessibleDescription");
		this.footerLabel.AccessibleName = resourceManager.GetString("cac.AccessibleName");
		this.footerLabel.Anchor = (AnchorStyles)resourceManager.GetObject("cac.Anchor");
		this.footerLabel.AutoSize = (bool)resourceManager.GetObject("cac.AutoSize");
		this.footerLabel.BorderStyle = BorderStyle.Fixed3D;
		this.footerLabel.Dock = (DockStyle)resourceManager.GetObject("cac.Dock");
		this.footerLabel.Enabled = (bool)resourceManager.GetObject("cac.Enabled");
		this.errorProvider.SetError(this.footerLabel, resourceManager.GetString("cac.ImageLocation"));
		this.footerLabel.FlatStyle = FlatStyle.System;
		this.footerLabel.Font = (Font)resourceManager.GetObject("cac.Font");
		this.helpProvider.SetHelpKeyword(this.footerLabel, resourceManager.GetString("cac.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.footerLabel, (HelpNavigator)resourceManager.GetObject("cac.HelpNavigator"));
		this.helpProvider.SetHelpString(this.footerLabel, resourceManager.GetString("cac.HelpString"));
		this.errorProvider.SetIconAlignment(this.footerLabel, (ErrorIconAlignment)resourceManager.GetObject("cac.IconAlignment"));
		this.errorProvider.SetIconPadding(this.footerLabel, (int)resourceManager.GetObject("cac.IconPadding"));
		this.footerLabel.Image = (Image)resourceManager.GetObject("cac.Image");
		this.footerLabel.ImageAlign = (ContentAlignment)resourceManager.GetObject("cac.ImageAlign");
		this.footerLabel.ImageIndex = (int)resourceManager.GetObject("cac.ImageIndex");
		this.footerLabel.ImeMode = (ImeMode)resourceManager.GetObject("cac.ImeMode");
		this.footerLabel.Location = (Point)resourceManager.GetObject("cac.Location");
		this.footerLabel.Name = "_TitleName";
		this.footerLabel.RightToLeft = (RightToLeft)resourceManager.GetObject("cac.RightToLeft");
		this.helpProvider.SetShowHelp(this.footerLabel, (bool)resourceManager.GetObject("cac.Localizable"));
		this.footerLabel.Size = (Size)resourceManager.GetObject("cac.Size");
		this.footerLabel.TabIndex = (int)resourceManager.GetObject("cac.TabIndex");
		this.footerLabel.Text = resourceManager.GetString("cac.Text");
		this.footerLabel.TextAlign = (ContentAlignment)resourceManager.GetObject("cac.TextAlign");
		this.toolTip.SetToolTip(this.footerLabel, resourceManager.GetString("cac.ToolTip"));
		this.footerLabel.Visible = (bool)resourceManager.GetObject("cac.Visible");
		this.statusLabel.AccessibleDescription = resourceManager.GetString("cae.AccessibleDescription");
		this.statusLabel.AccessibleName = resourceManager.GetString("cae.AccessibleName");
		this.statusLabel.Anchor = (AnchorStyles)resourceManager.GetObject("cae.Anchor");
		this.statusLabel.AutoSize = (bool)resourceManager.GetObject("cae.AutoSize");
		this.statusLabel.BorderStyle = BorderStyle.Fixed3D;
		this.statusLabel.Dock = (DockStyle)resourceManager.GetObject("cae.Dock");
		this.statusLabel.Enabled = (bool)resourceManager.GetObject("cae.Enabled");
		this.errorProvider.SetError(this.statusLabel, resourceManager.GetString("cae.ImageLocation"));
		this.statusLabel.FlatStyle = FlatStyle.System;
		this.statusLabel.Font = (Font)resourceManager.GetObject("cae.Font");
		this.helpProvider.SetHelpKeyword(this.statusLabel, resourceManager.GetString("cae.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.statusLabel, (HelpNavigator)resourceManager.GetObject("cae.HelpNavigator"));
		this.helpProvider.SetHelpString(this.statusLabel, resourceManager.GetString("cae.HelpString"));
		this.errorProvider.SetIconAlignment(this.statusLabel, (ErrorIconAlignment)resourceManager.GetObject("cae.IconAlignment"));
		this.errorProvider.SetIconPadding(this.statusLabel, (int)resourceManager.GetObject("cae.IconPadding"));
		this.statusLabel.Image = (Image)resourceManager.GetObject("cae.Image");
		this.statusLabel.ImageAlign = (ContentAlignment)resourceManager.GetObject("cae.ImageAlign");
		this.statusLabel.ImageIndex = (int)resourceManager.GetObject("cae.ImageIndex");
		this.statusLabel.ImeMode = (ImeMode)resourceManager.GetObject("cae.ImeMode");
		this.statusLabel.Location = (Point)resourceManager.GetObject("cae.Location");
		this.statusLabel.Name = "_TitleMail";
		this.statusLabel.RightToLeft = (RightToLeft)resourceManager.GetObject("cae.RightToLeft");
		this.helpProvider.SetShowHelp(this.statusLabel, (bool)resourceManager.GetObject("cae.Localizable"));
		this.statusLabel.Size = (Size)resourceManager.GetObject("cae.Size");
		this.statusLabel.TabIndex = (int)resourceManager.GetObject("cae.TabIndex");
		this.statusLabel.Text = resourceManager.GetString("cae.Text");
		this.statusLabel.TextAlign = (ContentAlignment)resourceManager.GetObject("cae.TextAlign");
		this.toolTip.SetToolTip(this.statusLabel, resourceManager.GetString("cae.ToolTip"));
		this.statusLabel.Visible = (bool)resourceManager.GetObject("cae.Visible");
		this.bottomPanel.AccessibleDescription = resourceManager.GetString("ckz.AccessibleDescription");
		this.bottomPanel.AccessibleName = resourceManager.GetString("ckz.AccessibleName");
		this.bottomPanel.Anchor = (AnchorStyles)resourceManager.GetObject("ckz.Anchor");
		this.bottomPanel.AutoScroll = (bool)resourceManager.GetObject("ckz.AutoScroll");
		this.bottomPanel.AutoScrollMargin = (Size)resourceManager.GetObject("ckz.AutoScrollMargin");
		this.bottomPanel.AutoScrollMinSize = (Size)resourceManager.GetObject("ckz.AutoScrollMinSize");
		this.bottomPanel.BackgroundImage = (Image)resourceManager.GetObject("ckz.BackgroundImage");
		this.bottomPanel.Controls.Add(this.toolbarPanel);
		this.bottomPanel.Controls.Add(this.mainSplitter);
		this.bottomPanel.Controls.Add(this.errorHost);
		this.bottomPanel.Controls.Add(this.StatusLabel);
		this.bottomPanel.Dock = (DockStyle)resourceManager.GetObject("ckz.Dock");
		this.bottomPanel.Enabled = (bool)resourceManager.GetObject("ckz.Enabled");
		this.errorProvider.SetError(this.bottomPanel, resourceManager.GetString("ckz.Location"));
		this.bottomPanel.Font = (Font)resourceManager.GetObject("ckz.Font");
		this.helpProvider.SetHelpKeyword(this.bottomPanel, resourceManager.GetString("ckz.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.bottomPanel, (HelpNavigator)resourceManager.GetObject("ckz.HelpNavigator"));
		this.helpProvider.SetHelpString(this.bottomPanel, resourceManager.GetString("ckz.HelpString"));
		this.errorProvider.SetIconAlignment(this.bottomPanel, (ErrorIconAlignment)resourceManager.GetObject("ckz.IconAlignment"));
		this.errorProvider.SetIconPadding(this.bottomPanel, (int)resourceManager.GetObject("ckz.IconPadding"));
		this.bottomPanel.ImeMode = (ImeMode)resourceManager.GetObject("ckz.ImeMode");
		this.bottomPanel.Location = (Point)resourceManager.GetObject("ckz.TextAlign");
		this.bottomPanel.Name = "_MainPanel";
		this.bottomPanel.RightToLeft = (RightToLeft)resourceManager.GetObject("ckz.RightToLeft");
		this.helpProvider.SetShowHelp(this.bottomPanel, (bool)resourceManager.GetObject("ckz.Localizable"));
		this.bottomPanel.Size = (Size)resourceManager.GetObject("ckz.TabIndex");
		this.bottomPanel.TabIndex = (int)resourceManager.GetObject("ckz.TabStop");
		this.bottomPanel.Text = resourceManager.GetString("ckz.Text");
		this.toolTip.SetToolTip(this.bottomPanel, resourceManager.GetString("ckz.ToolTip"));
		this.bottomPanel.Visible = (bool)resourceManager.GetObject("ckz.Visible");
		this.bottomPanel.SizeChanged += this.ResizeStatusLabelClick;
		this.toolbarPanel.AccessibleDescription = resourceManager.GetString("ckr.AccessibleDescription");
		this.toolbarPanel.AccessibleName = resourceManager.GetString("ckr.AccessibleName");
		this.toolbarPanel.Anchor = (AnchorStyles)resourceManager.GetObject("ckr.Anchor");
		this.toolbarPanel.AutoScroll = (bool)resourceManager.GetObject("ckr.AutoScroll");
		this.toolbarPanel.AutoScrollMargin = (Size)resourceManager.GetObject("ckr.AutoScrollMargin");
		this.toolbarPanel.AutoScrollMinSize = (Size)resourceManager.GetObject("ckr.AutoScrollMinSize");
		this.toolbarPanel.BackgroundImage = (Image)resourceManager.GetObject("ckr.BackgroundImage");
		this.toolbarPanel.Controls.Add(this.mainToolBar);
		this.toolbarPanel.Controls.Add(this.ItemList);
		this.toolbarPanel.Controls.Add(this.keepSettingsCheck);
		this.toolbarPanel.Dock = (DockStyle)resourceManager.GetObject("ckr.Dock");
		this.toolbarPanel.Enabled = (bool)resourceManager.GetObject("ckr.Enabled");
		this.errorProvider.SetError(this.toolbarPanel, resourceManager.GetString("ckr.Location"));
		this.toolbarPanel.Font = (Font)resourceManager.GetObject("ckr.Font");
		this.helpProvider.SetHelpKeyword(this.toolbarPanel, resourceManager.GetString("ckr.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.toolbarPanel, (HelpNavigator)resourceManager.GetObject("ckr.HelpNavigator"));
		this.helpProvider.SetHelpString(this.toolbarPanel, resourceManager.GetString("ckr.HelpString"));
		this.errorProvider.SetIconAlignment(this.toolbarPanel, (ErrorIconAlignment)resourceManager.GetObject("ckr.IconAlignment"));
		this.errorProvider.SetIconPadding(this.toolbarPanel, (int)resourceManager.GetObject("ckr.IconPadding"));
		this.toolbarPanel.ImeMode = (ImeMode)resourceManager.GetObject("ckr.ImeMode");
		this.toolbarPanel.Location = (Point)resourceManager.GetObject("ckr.TextAlign");
		this.toolbarPanel.Name = "_FileList";
		this.toolbarPanel.RightToLeft = (RightToLeft)resourceManager.GetObject("ckr.RightToLeft");
		this.helpProvider.SetShowHelp(this.toolbarPanel, (bool)resourceManager.GetObject("ckr.Localizable"));
		this.toolbarPanel.Size = (Size)resourceManager.GetObject("ckr.TabIndex");
		this.toolbarPanel.TabIndex = (int)resourceManager.GetObject("ckr.TabStop");
		this.toolbarPanel.Text = resourceManager.GetString("ckr.Text");
		this.toolTip.SetToolTip(this.toolbarPanel, resourceManager.GetString("ckr.ToolTip"));
		this.toolbarPanel.Visible = (bool)resourceManager.GetObject("ckr.Visible");
		this.mainToolBar.AccessibleDescription = resourceManager.GetString("cks.AccessibleDescription");
		this.mainToolBar.AccessibleName = resourceManager.GetString("cks.AccessibleName");
		this.mainToolBar.Anchor = (AnchorStyles)resourceManager.GetObject("cks.Anchor");
		this.mainToolBar.Appearance = (ToolBarAppearance)resourceManager.GetObject("cks.Appearance");
		this.mainToolBar.AutoSize = (bool)resourceManager.GetObject("cks.AutoSize");
		this.mainToolBar.BackgroundImage = (Image)resourceManager.GetObject("cks.BackgroundImage");
		this.mainToolBar.Buttons.AddRange(new ToolBarButton[]
		{
			this.ItemToolButton,
			this.reloadButton,
			this.exportButton,
			this.ViewToolButton,
			this.SortToolButton,
			this.AlignToolButton
		});
		this.mainToolBar.ButtonSize = (Size)resourceManager.GetObject("cks.ButtonSize");
		this.mainToolBar.Divider = false;
		this.mainToolBar.Dock = (DockStyle)resourceManager.GetObject("cks.Dock");
		this.mainToolBar.DropDownArrows = (bool)resourceManager.GetObject("cks.DropDownArrows");
		this.mainToolBar.Enabled = (bool)resourceManager.GetObject("cks.Enabled");
		this.mainToolBar.Font = (Font)resourceManager.GetObject("cks.Font");
		this.helpProvider.SetHelpKeyword(this.mainToolBar, resourceManager.GetString("cks.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.mainToolBar, (HelpNavigator)resourceManager.GetObject("cks.HelpNavigator"));
		this.helpProvider.SetHelpString(this.mainToolBar, resourceManager.GetString("cks.HelpString"));
		this.mainToolBar.ImageList = this.toolbarImages;
		this.mainToolBar.ImeMode = (ImeMode)resourceManager.GetObject("cks.ImeMode");
		this.mainToolBar.Location = (Point)resourceManager.GetObject("cks.Location");
		this.mainToolBar.Name = "_ToolBar";
		this.mainToolBar.RightToLeft = (RightToLeft)resourceManager.GetObject("cks.RightToLeft");
		this.helpProvider.SetShowHelp(this.mainToolBar, (bool)resourceManager.GetObject("cks.Localizable"));
		this.mainToolBar.ShowToolTips = (bool)resourceManager.GetObject("cks.ShowToolTips");
		this.mainToolBar.Size = (Size)resourceManager.GetObject("cks.Size");
		this.mainToolBar.TabIndex = (int)resourceManager.GetObject("cks.TabIndex");
		this.mainToolBar.TextAlign = (ToolBarTextAlign)resourceManager.GetObject("cks.TextAlign");
		this.toolTip.SetToolTip(this.mainToolBar, resourceManager.GetString("cks.ToolTip"));
		this.mainToolBar.Visible = (bool)resourceManager.GetObject("cks.Visible");
		this.mainToolBar.Wrappable = (bool)resourceManager.GetObject("cks.Wrappable");
		this.mainToolBar.ButtonClick += this.OnToolBarClick;
		this.ItemToolButton.Enabled = (bool)resourceManager.GetObject("ckn.Enabled");
		this.ItemToolButton.ImageIndex = (int)resourceManager.GetObject("ckn.ImageIndex");
		this.ItemToolButton.Text = resourceManager.GetString("ckn.Text");
		this.ItemToolButton.ToolTipText = resourceManager.GetString("ckn.ToolTip");
		this.ItemToolButton.Visible = (bool)resourceManager.GetObject("ckn.Visible");
		this.reloadButton.Enabled = (bool)resourceManager.GetObject("csq.Enabled");
		this.reloadButton.ImageIndex = (int)resourceManager.GetObject("csq.ImageIndex");
		this.reloadButton.Text = resourceManager.GetString("csq.Text");
		this.reloadButton.ToolTipText = resourceManager.GetString("csq.ToolTip");
		this.reloadButton.Visible = (bool)resourceManager.GetObject("csq.Visible");
		this.exportButton.Enabled = (bool)resourceManager.GetObject("ctg.Enabled");
		this.exportButton.ImageIndex = (int)resourceManager.GetObject("ctg.ImageIndex");
		this.exportButton.Text = resourceManager.GetString("ctg.Text");
		this.exportButton.ToolTipText = resourceManager.GetString("ctg.ToolTip");
		this.exportButton.Visible = (bool)resourceManager.GetObject("ctg.Visible");
		this.ViewToolButton.DropDownMenu = this.listContextMenu;
		this.ViewToolButton.Enabled = (bool)resourceManager.GetObject("ckk.Enabled");
		this.ViewToolButton.ImageIndex = (int)resourceManager.GetObject("ckk.ImageIndex");
		this.ViewToolButton.Style = ToolBarButtonStyle.DropDownButton;
		this.ViewToolButton.Text = resourceManager.GetString("ckk.Text");
		this.ViewToolButton.ToolTipText = resourceManager.GetString("ckk.ToolTip");
		this.ViewToolButton.Visible = (bool)resourceManager.GetObject("ckk.Visible");
		this.listContextMenu.MenuItems.AddRange(new MenuItem[]
		{
			this.LargeIconViewMenu,
			this.SmallIconViewMenu,
			this.ListViewMenu,
			this.DetailsViewMenu
		});
		this.listContextMenu.RightToLeft = (RightToLeft)resourceManager.GetObject("ckk.RightToLeft");
		this.LargeIconViewMenu.Enabled = (bool)resourceManager.GetObject("ckl.Enabled");
		this.LargeIconViewMenu.Index = 0;
		this.LargeIconViewMenu.RadioCheck = true;
		this.LargeIconViewMenu.Shortcut = (Shortcut)resourceManager.GetObject("ckl.Shortcut");
		this.LargeIconViewMenu.ShowShortcut = (bool)resourceManager.GetObject("ckl.ShowShortcut");
		this.LargeIconViewMenu.Text = resourceManager.GetString("ckl.Text");
		this.LargeIconViewMenu.Visible = (bool)resourceManager.GetObject("ckl.Visible");
		this.LargeIconViewMenu.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.ResetView();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.SmallIconViewMenu.Enabled = (bool)resourceManager.GetObject("ckm.Enabled");
		this.SmallIconViewMenu.Index = 1;
		this.SmallIconViewMenu.RadioCheck = true;
		this.SmallIconViewMenu.Shortcut = (Shortcut)resourceManager.GetObject("ckm.Shortcut");
		this.SmallIconViewMenu.ShowShortcut = (bool)resourceManager.GetObject("ckm.ShowShortcut");
		this.SmallIconViewMenu.Text = resourceManager.GetString("ckm.Text");
		this.SmallIconViewMenu.Visible = (bool)resourceManager.GetObject("ckm.Visible");
		this.SmallIconViewMenu.Click += this.SmallIconViewClick;
		this.ListViewMenu.Checked = true;
		this.ListViewMenu.Enabled = (bool)resourceManager.GetObject("ckk.Items.Items5.Enabled");
		this.ListViewMenu.Index = 2;
		this.ListViewMenu.RadioCheck = true;
		this.ListViewMenu.Shortcut = (Shortcut)resourceManager.GetObject("ckk.Items.Items5.Shortcut");
		this.ListViewMenu.ShowShortcut = (bool)resourceManager.GetObject("ckk.Items.Items5.ShowShortcut");
		this.ListViewMenu.Text = resourceManager.GetString("ckk.Items.Items5.Text");
		this.ListViewMenu.Visible = (bool)resourceManager.GetObject("ckk.Items.Items5.Visible");
		this.ListViewMenu.Click += this.ListViewClick;
		this.DetailsViewMenu.Enabled = (bool)resourceManager.GetObject("ckk.Items.Items6.Enabled");
		this.DetailsViewMenu.Index = 3;
		this.DetailsViewMenu.RadioCheck = true;
		this.DetailsViewMenu.Shortcut = (Shortcut)resourceManager.GetObject("ckk.Items.Items6.Shortcut");
		this.DetailsViewMenu.ShowShortcut = (bool)resourceManager.GetObject("ckk.Items.Items6.ShowShortcut");
		this.DetailsViewMenu.Text = resourceManager.GetString("ckk.Items.Items6.Text");
		this.DetailsViewMenu.Visible = (bool)resourceManager.GetObject("ckk.Items.Items6.Visible");
		this.DetailsViewMenu.Click += this.DetailsViewClick;
		this.SortToolButton.DropDownMenu = this.tabContextMenu;
		this.SortToolButton.Enabled = (bool)resourceManager.GetObject("clt.Enabled");
		this.SortToolButton.ImageIndex = (int)resourceManager.GetObject("cls.ImageIndex");
		this.SortToolButton.Style = ToolBarButtonStyle.DropDownButton;
		this.SortToolButton.Text = resourceManager.GetString("cls.Text");
		this.SortToolButton.ToolTipText = resourceManager.GetString("cls.ToolTip");
		this.SortToolButton.Visible = (bool)resourceManager.GetObject("cls.Visible");
		this.tabContextMenu.MenuItems.AddRange(new MenuItem[]
		{
			this.SortAscendingMenu,
			this.SortDescendingMenu,
			this.SortNoneMenu
		});
		this.tabContextMenu.RightToLeft = (RightToLeft)resourceManager.GetObject("clp.RightToLeft");
		this.SortAscendingMenu.Enabled = (bool)resourceManager.GetObject("clq.Enabled");
		this.SortAscendingMenu.Index = 0;
		this.SortAscendingMenu.RadioCheck = true;
		this.SortAscendingMenu.Shortcut = (Shortcut)resourceManager.GetObject("clq.Shortcut");
		this.SortAscendingMenu.ShowShortcut = (bool)resourceManager.GetObject("clq.ShowShortcut");
		this.SortAscendingMenu.Text = resourceManager.GetString("clq.Text");
		this.SortAscendingMenu.Visible = (bool)resourceManager.GetObject("clq.Visible");
		this.SortAscendingMenu.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.SortAscending();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.SortDescendingMenu.Enabled = (bool)resourceManager.GetObject("clz.Enabled");
		this.SortDescendingMenu.Index = 1;
		this.SortDescendingMenu.RadioCheck = true;
		this.SortDescendingMenu.Shortcut = (Shortcut)resourceManager.GetObject("clz.Shortcut");
		this.SortDescendingMenu.ShowShortcut = (bool)resourceManager.GetObject("clz.ShowShortcut");
		this.SortDescendingMenu.Text = resourceManager.GetString("clz.Text");
		this.SortDescendingMenu.Visible = (bool)resourceManager.GetObject("clz.Visible");
		this.SortDescendingMenu.Click += this.SortDescendingClick;
		this.SortNoneMenu.Checked = true;
		this.SortNoneMenu.Enabled = (bool)resourceManager.GetObject("clv.Enabled");
		this.SortNoneMenu.Index = 2;
		this.SortNoneMenu.RadioCheck = true;
		this.SortNoneMenu.Shortcut = (Shortcut)resourceManager.GetObject("clv.Shortcut");
		this.SortNoneMenu.ShowShortcut = (bool)resourceManager.GetObject("clv.ShowShortcut");
		this.SortNoneMenu.Text = resourceManager.GetString("clv.Text");
		this.SortNoneMenu.Visible = (bool)resourceManager.GetObject("clv.Visible");
		this.SortNoneMenu.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.ClearSort();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.AlignToolButton.DropDownMenu = this.treeContextMenu;
		this.AlignToolButton.Enabled = (bool)resourceManager.GetObject("clu.Enabled");
		this.AlignToolButton.ImageIndex = (int)resourceManager.GetObject("clu.ImageIndex");
		this.AlignToolButton.Style = ToolBarButtonStyle.DropDownButton;
		this.AlignToolButton.Text = resourceManager.GetString("clu.Text");
		this.AlignToolButton.ToolTipText = resourceManager.GetString("clu.ToolTip");
		this.AlignToolButton.Visible = (bool)resourceManager.GetObject("clu.Visible");
		this.treeContextMenu.MenuItems.AddRange(new MenuItem[]
		{
			this.AlignDefaultMenu,
			this.AlignLeftMenu,
			this.AlignTopMenu,
			this.AlignSnapToGridMenu
		});
		this.treeContextMenu.RightToLeft = (RightToLeft)resourceManager.GetObject("clj.RightToLeft");
		this.AlignDefaultMenu.Checked = true;
		this.AlignDefaultMenu.Enabled = (bool)resourceManager.GetObject("cll.Enabled");
		this.AlignDefaultMenu.Index = 0;
		this.AlignDefaultMenu.RadioCheck = true;
		this.AlignDefaultMenu.Shortcut = (Shortcut)resourceManager.GetObject("cll.Shortcut");
		this.AlignDefaultMenu.ShowShortcut = (bool)resourceManager.GetObject("cll.ShowShortcut");
		this.AlignDefaultMenu.Text = resourceManager.GetString("cll.Text");
		this.AlignDefaultMenu.Visible = (bool)resourceManager.GetObject("cll.Visible");
		this.AlignDefaultMenu.Click += this.AlignDefaultClick;
		this.AlignLeftMenu.Enabled = (bool)resourceManager.GetObject("clo.Enabled");
		this.AlignLeftMenu.Index = 1;
		this.AlignLeftMenu.RadioCheck = true;
		this.AlignLeftMenu.Shortcut = (Shortcut)resourceManager.GetObject("clo.Shortcut");
		this.AlignLeftMenu.ShowShortcut = (bool)resourceManager.GetObject("clo.ShowShortcut");
		this.AlignLeftMenu.Text = resourceManager.GetString("clo.Text");
		this.AlignLeftMenu.Visible = (bool)resourceManager.GetObject("clo.Visible");
		this.AlignLeftMenu.Click += this.AlignLeftClick;
		this.AlignTopMenu.Enabled = (bool)resourceManager.GetObject("clp.Enabled");
		this.AlignTopMenu.Index = 2;
		this.AlignTopMenu.RadioCheck = true;
		this.AlignTopMenu.Shortcut = (Shortcut)resourceManager.GetObject("clp.Shortcut");
		this.AlignTopMenu.ShowShortcut = (bool)resourceManager.GetObject("clp.ShowShortcut");
		this.AlignTopMenu.Text = resourceManager.GetString("clp.Text");
		this.AlignTopMenu.Visible = (bool)resourceManager.GetObject("clp.Visible");
		this.AlignTopMenu.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.AlignTop();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.AlignSnapToGridMenu.Enabled = (bool)resourceManager.GetObject("cma.Enabled");
		this.AlignSnapToGridMenu.Index = 3;
		this.AlignSnapToGridMenu.RadioCheck = true;
		this.AlignSnapToGridMenu.Shortcut = (Shortcut)resourceManager.GetObject("cma.Shortcut");
		this.AlignSnapToGridMenu.ShowShortcut = (bool)resourceManager.GetObject("cma.ShowShortcut");
		this.AlignSnapToGridMenu.Text = resourceManager.GetString("cma.Text");
		this.AlignSnapToGridMenu.Visible = (bool)resourceManager.GetObject("cma.Visible");
		this.AlignSnapToGridMenu.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.AlignSnapToGrid();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.toolbarImages.ColorDepth = ColorDepth.Depth32Bit;
		this.toolbarImages.ImageSize = (Size)resourceManager.GetObject("cli.ImageSize");
		this.toolbarImages.ImageStream = (ImageListStreamer)resourceManager.GetObject("cli.ImageStream");
		this.toolbarImages.TransparentColor = Color.Transparent;
		this.ItemList.AccessibleDescription = resourceManager.GetString("ckv.AccessibleDescription");
		this.ItemList.AccessibleName = resourceManager.GetString("ckv.AccessibleName");
		this.ItemList.Alignment = (ListViewAlignment)resourceManager.GetObject("ckv.Alignment");
		this.ItemList.AllowDrop = true;
		this.ItemList.Anchor = (AnchorStyles)resourceManager.GetObject("ckv.Anchor");
		this.ItemList.AutoArrange = false;
		this.ItemList.BackgroundImage = (Image)resourceManager.GetObject("ckv.BackgroundImage");
		this.ItemList.Columns.AddRange(new ColumnHeader[]
		{
			this.DefaultColumn,
			this.sizeColumn
		});
		this.ItemList.ContextMenu = this.editContextMenu;
		this.ItemList.Dock = (DockStyle)resourceManager.GetObject("ckv.Dock");
		this.ItemList.Enabled = (bool)resourceManager.GetObject("ckv.Enabled");
		this.errorProvider.SetError(this.ItemList, resourceManager.GetString("ckv.Location"));
		this.ItemList.Font = (Font)resourceManager.GetObject("ckv.Font");
		this.ItemList.FullRowSelect = true;
		this.helpProvider.SetHelpKeyword(this.ItemList, resourceManager.GetString("ckv.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.ItemList, (HelpNavigator)resourceManager.GetObject("ckv.HelpNavigator"));
		this.helpProvider.SetHelpString(this.ItemList, resourceManager.GetString("ckv.HelpString"));
		this.ItemList.HideSelection = false;
		this.errorProvider.SetIconAlignment(this.ItemList, (ErrorIconAlignment)resourceManager.GetObject("ckv.IconAlignment"));
		this.errorProvider.SetIconPadding(this.ItemList, (int)resourceManager.GetObject("ckv.IconPadding"));
		this.ItemList.ImeMode = (ImeMode)resourceManager.GetObject("ckv.ImeMode");
		this.ItemList.LabelWrap = (bool)resourceManager.GetObject("ckv.LabelWrap");
		this.ItemList.LargeImageList = this.largeImages;
		this.ItemList.Location = (Point)resourceManager.GetObject("ckv.TextAlign");
		this.ItemList.Name = "_FileInfo";
		this.ItemList.RightToLeft = (RightToLeft)resourceManager.GetObject("ckv.RightToLeft");
		this.helpProvider.SetShowHelp(this.ItemList, (bool)resourceManager.GetObject("ckv.Localizable"));
		this.ItemList.Size = (Size)resourceManager.GetObject("ckv.Size");
		this.ItemList.SmallImageList = this.smallImages;
		this.ItemList.TabIndex = (int)resourceManager.GetObject("ckv.TabStop");
		this.ItemList.Text = resourceManager.GetString("ckv.Text");
		this.toolTip.SetToolTip(this.ItemList, resourceManager.GetString("ckv.ToolTip"));
		this.ItemList.View = View.List;
		this.ItemList.Visible = (bool)resourceManager.GetObject("ckv.Visible");
		this.ItemList.ItemActivate += delegate(object s, EventArgs x)
		{
			try
			{
				if (this.ItemList.SelectedItems.Count > 0)
				{
					this.OpenFocusedItem();
				}
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.ItemList.DragDrop += delegate(object s, DragEventArgs x)
		{
			try
			{
				ListViewItem listViewItem = x.Data.GetData(typeof(ListViewItem)) as ListViewItem;
				if (listViewItem != null)
				{
					Point point = this.ItemList.PointToClient(new Point(x.X, x.Y));
					if (PropertyUtilities.IsWritable(listViewItem, "LocationCenter"))
					{
						PropertyUtilities.SetPublicProperty(listViewItem, "LocationCenter", point);
					}
					else
					{
						ControlHelpers.HitTestListView(this.ItemList, listViewItem.Index, point);
					}
				}
			}
			catch (Exception ex2)
			{
				this.GetLogger().WriteException(this, ex2);
			}
		};
		this.ItemList.DragEnter += new DragEventHandler(this.ItemDragEnter);
		this.ItemList.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
		this.ItemList.ItemDrag += new ItemDragEventHandler(this.ItemDrag);
		this.ItemList.SelectedIndexChanged += delegate(object s, EventArgs x)
		{
			try
			{
				this.refreshTimer.Stop();
				this.refreshTimer.Start();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.DefaultColumn.Text = resourceManager.GetString("ckw.Text");
		this.DefaultColumn.TextAlign = (HorizontalAlignment)resourceManager.GetObject("ckw.TextAlign");
		this.DefaultColumn.Width = (int)resourceManager.GetObject("ckw.Width");
		this.sizeColumn.Text = resourceManager.GetString("clb.Text");
		this.sizeColumn.TextAlign = (HorizontalAlignment)resourceManager.GetObject("clb.TextAlign");
		this.sizeColumn.Width = (int)resourceManager.GetObject("clb.Width");
		this.editContextMenu.MenuItems.AddRange(new MenuItem[]
		{
			this.editMenuCut,
			this.editMenuCopy,
			this.editMenuPaste,
			this.editMenuSelectAll,
			this.ColumnsMenu
		});
		this.editContextMenu.RightToLeft = (RightToLeft)resourceManager.GetObject("cmn.RightToLeft");
		this.editMenuCut.Enabled = (bool)resourceManager.GetObject("cmg.Enabled");
		this.editMenuCut.Index = 0;
		this.editMenuCut.Shortcut = (Shortcut)resourceManager.GetObject("cmg.Shortcut");
		this.editMenuCut.ShowShortcut = (bool)resourceManager.GetObject("cmg.ShowShortcut");
		this.editMenuCut.Text = resourceManager.GetString("cmg.Text");
		this.editMenuCut.Visible = (bool)resourceManager.GetObject("cmg.Visible");
		this.editMenuCut.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.ItemList.Focus();
				foreach (ListViewItem listViewItem in this.ItemList.Items)
				{
					listViewItem.Selected = true;
				}
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.editMenuCopy.Enabled = (bool)resourceManager.GetObject("cmh.Enabled");
		this.editMenuCopy.Index = 1;
		this.editMenuCopy.Shortcut = (Shortcut)resourceManager.GetObject("cmh.Shortcut");
		this.editMenuCopy.ShowShortcut = (bool)resourceManager.GetObject("cmh.ShowShortcut");
		this.editMenuCopy.Text = resourceManager.GetString("cmh.Text");
		this.editMenuCopy.Visible = (bool)resourceManager.GetObject("cmh.Visible");
		this.editMenuCopy.Click += this.ResetSelection;
		this.editMenuPaste.Enabled = (bool)resourceManager.GetObject("cmi.Enabled");
		this.editMenuPaste.Index = 2;
		this.editMenuPaste.Shortcut = (Shortcut)resourceManager.GetObject("cmi.Shortcut");
		this.editMenuPaste.ShowShortcut = (bool)resourceManager.GetObject("cmi.ShowShortcut");
		this.editMenuPaste.Text = resourceManager.GetString("cmi.Text");
		this.editMenuPaste.Visible = (bool)resourceManager.GetObject("cmi.Visible");
		this.editMenuPaste.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.ItemList.Focus();
				foreach (ListViewItem listViewItem in this.ItemList.Items)
				{
					listViewItem.Selected = !listViewItem.Selected;
				}
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.editMenuSelectAll.Enabled = (bool)resourceManager.GetObject("cmj.Enabled");
		this.editMenuSelectAll.Index = 3;
		this.editMenuSelectAll.Shortcut = (Shortcut)resourceManager.GetObject("cmj.Shortcut");
		this.editMenuSelectAll.ShowShortcut = (bool)resourceManager.GetObject("cmj.ShowShortcut");
		this.editMenuSelectAll.Text = resourceManager.GetString("cmj.Text");
		this.editMenuSelectAll.Visible = (bool)resourceManager.GetObject("cmj.Visible");
		this.ColumnsMenu.Enabled = (bool)resourceManager.GetObject("cmk.Enabled");
		this.ColumnsMenu.Index = 4;
		this.ColumnsMenu.Shortcut = (Shortcut)resourceManager.GetObject("cmk.Shortcut");
		this.ColumnsMenu.ShowShortcut = (bool)resourceManager.GetObject("cmk.ShowShortcut");
		this.ColumnsMenu.Text = resourceManager.GetString("cmk.Text");
		this.ColumnsMenu.Visible = (bool)resourceManager.GetObject("cmk.Visible");
		this.largeImages.ColorDepth = ColorDepth.Depth32Bit;
		this.largeImages.ImageSize = (Size)resourceManager.GetObject("ckq.ImageSize");
		this.largeImages.ImageStream = (ImageListStreamer)resourceManager.GetObject("ckq.ImageStream");
		this.largeImages.TransparentColor = Color.Transparent;
		this.smallImages.ColorDepth = ColorDepth.Depth32Bit;
		this.smallImages.ImageSize = (Size)resourceManager.GetObject("ckp.ImageSize");
		this.smallImages.ImageStream = (ImageListStreamer)resourceManager.GetObject("ckp.ImageStream");
		this.smallImages.TransparentColor = Color.Transparent;
		this.keepSettingsCheck.AccessibleDescription = resourceManager.GetString("ckx.AccessibleDescription");
		this.keepSettingsCheck.AccessibleName = resourceManager.GetString("ckx.AccessibleName");
		this.keepSettingsCheck.Anchor = (AnchorStyles)resourceManager.GetObject("ckx.Anchor");
		this.keepSettingsCheck.Appearance = (Appearance)resourceManager.GetObject("ckx.Appearance");
		this.keepSettingsCheck.BackgroundImage = (Image)resourceManager.GetObject("ckx.BackgroundImage");
		this.keepSettingsCheck.CheckAlign = (ContentAlignment)resourceManager.GetObject("ckx.CheckAlign");
		this.keepSettingsCheck.Dock = (DockStyle)resourceManager.GetObject("ckx.Dock");
		this.keepSettingsCheck.Enabled = (bool)resourceManager.GetObject("ckx.Enabled");
		this.errorProvider.SetError(this.keepSettingsCheck, resourceManager.GetString("ckx.ImageList"));
		this.keepSettingsCheck.FlatStyle = (FlatStyle)resourceManager.GetObject("ckx.FlatStyle");
		this.keepSettingsCheck.Font = (Font)resourceManager.GetObject("ckx.Font");
		this.helpProvider.SetHelpKeyword(this.keepSettingsCheck, resourceManager.GetString("ckx.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.keepSettingsCheck, (HelpNavigator)resourceManager.GetObject("ckx.HelpNavigator"));
		this.helpProvider.SetHelpString(this.keepSettingsCheck, resourceManager.GetString("ckx.HelpString"));
		this.errorProvider.SetIconAlignment(this.keepSettingsCheck, (ErrorIconAlignment)resourceManager.GetObject("ckx.IconAlignment"));
		this.errorProvider.SetIconPadding(this.keepSettingsCheck, (int)resourceManager.GetObject("ckx.IconPadding"));
		this.keepSettingsCheck.Image = (Image)resourceManager.GetObject("ckx.Image");
		this.keepSettingsCheck.ImageAlign = (ContentAlignment)resourceManager.GetObject("ckx.ImageAlign");
		this.keepSettingsCheck.ImageIndex = (int)resourceManager.GetObject("ckx.ImageIndex");
		this.keepSettingsCheck.ImeMode = (ImeMode)resourceManager.GetObject("ckx.ImeMode");
		this.keepSettingsCheck.Location = (Point)resourceManager.GetObject("ckx.Location");
		this.keepSettingsCheck.Name = "_ClipboardChain";
		this.keepSettingsCheck.RightToLeft = (RightToLeft)resourceManager.GetObject("ckx.RightToLeft");
		this.helpProvider.SetShowHelp(this.keepSettingsCheck, (bool)resourceManager.GetObject("ckx.Localizable"));
		this.keepSettingsCheck.Size = (Size)resourceManager.GetObject("ckx.Size");
		this.keepSettingsCheck.TabIndex = (int)resourceManager.GetObject("ckx.TabIndex");
		this.keepSettingsCheck.Text = resourceManager.GetString("ckx.Text");
		this.keepSettingsCheck.TextAlign = (ContentAlignment)resourceManager.GetObject("ckx.TextAlign");
		this.toolTip.SetToolTip(this.keepSettingsCheck, resourceManager.GetString("ckx.ToolTip"));
		this.keepSettingsCheck.Visible = (bool)resourceManager.GetObject("ckx.Visible");
		this.mainSplitter.AccessibleDescription = resourceManager.GetString("cky.AccessibleDescription");
		this.mainSplitter.AccessibleName = resourceManager.GetString("cky.AccessibleName");
		this.mainSplitter.Anchor = (AnchorStyles)resourceManager.GetObject("cky.Anchor");
		this.mainSplitter.BackgroundImage = (Image)resourceManager.GetObject("cky.BackgroundImage");
		this.mainSplitter.Dock = (DockStyle)resourceManager.GetObject("cky.Dock");
		this.mainSplitter.Enabled = (bool)resourceManager.GetObject("cky.Enabled");
		this.errorProvider.SetError(this.mainSplitter, resourceManager.GetString("cky.ImageList"));
		this.mainSplitter.Font = (Font)resourceManager.GetObject("cky.Font");
		this.helpProvider.SetHelpKeyword(this.mainSplitter, resourceManager.GetString("cky.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.mainSplitter, (HelpNavigator)resourceManager.GetObject("cky.HelpNavigator"));
		this.helpProvider.SetHelpString(this.mainSplitter, resourceManager.GetString("cky.HelpString"));
		this.errorProvider.SetIconAlignment(this.mainSplitter, (ErrorIconAlignment)resourceManager.GetObject("cky.IconAlignment"));
		this.errorProvider.SetIconPadding(this.mainSplitter, (int)resourceManager.GetObject("cky.IconPadding"));
		this.mainSplitter.ImeMode = (ImeMode)resourceManager.GetObject("cky.ImeMode");
		this.mainSplitter.Location = (Point)resourceManager.GetObject("cky.TextAlign");
		this.mainSplitter.MinExtra = (int)resourceManager.GetObject("cky.MinExtra");
		this.mainSplitter.MinSize = (int)resourceManager.GetObject("cky.MinSize");
		this.mainSplitter.Name = "_BottomBounder";
		this.mainSplitter.RightToLeft = (RightToLeft)resourceManager.GetObject("cky.RightToLeft");
		this.helpProvider.SetShowHelp(this.mainSplitter, (bool)resourceManager.GetObject("cky.Localizable"));
		this.mainSplitter.Size = (Size)resourceManager.GetObject("cky.Size");
		this.mainSplitter.TabIndex = (int)resourceManager.GetObject("cky.TabIndex");
		this.mainSplitter.TabStop = false;
		this.toolTip.SetToolTip(this.mainSplitter, resourceManager.GetString("cky.ToolTip"));
		this.mainSplitter.Visible = (bool)resourceManager.GetObject("cky.Visible");
		this.errorHost.AccessibleDescription = resourceManager.GetString("ckz.AccessibleDescription");
		this.errorHost.AccessibleName = resourceManager.GetString("ckz.AccessibleName");
		this.errorHost.Anchor = (AnchorStyles)resourceManager.GetObject("ckz.Anchor");
		this.errorHost.AutoScroll = (bool)resourceManager.GetObject("ckz.AutoScroll");
		this.errorHost.AutoScrollMargin = (Size)resourceManager.GetObject("ckz.AutoScrollMargin");
		this.errorHost.AutoScrollMinSize = (Size)resourceManager.GetObject("ckz.AutoScrollMinSize");
		this.errorHost.BackgroundImage = (Image)resourceManager.GetObject("ckz.BackgroundImage");
		this.errorHost.Controls.Add(this.previewHost);
		this.errorHost.Controls.Add(this.SearchPanel);
		this.errorHost.Controls.Add(this.filterPanel);
		this.errorHost.Dock = (DockStyle)resourceManager.GetObject("ckz.Dock");
		this.errorHost.Enabled = (bool)resourceManager.GetObject("ckz.Enabled");
		this.errorProvider.SetError(this.errorHost, resourceManager.GetString("ckz.ImageList"));
		this.errorHost.Font = (Font)resourceManager.GetObject("ckz.Font");
		this.helpProvider.SetHelpKeyword(this.errorHost, resourceManager.GetString("ckz.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.errorHost, (HelpNavigator)resourceManager.GetObject("ckz.HelpNavigator"));
		this.helpProvider.SetHelpString(this.errorHost, resourceManager.GetString("ckz.HelpString"));
		this.errorProvider.SetIconAlignment(this.errorHost, (ErrorIconAlignment)resourceManager.GetObject("ckz.IconAlignment"));
		this.errorProvider.SetIconPadding(this.errorHost, (int)resourceManager.GetObject("ckz.IconPadding"));
		this.errorHost.ImeMode = (ImeMode)resourceManager.GetObject("ckz.ImeMode");
		this.errorHost.Location = (Point)resourceManager.GetObject("ckz.TextAlign");
		this.errorHost.Name = "_InfoPanel";
		this.errorHost.RightToLeft = (RightToLeft)resourceManager.GetObject("ckz.RightToLeft");
		this.helpProvider.SetShowHelp(this.errorHost, (bool)resourceManager.GetObject("ckz.Localizable"));
		this.errorHost.Size = (Size)resourceManager.GetObject("ckz.Size");
		this.errorHost.TabIndex = (int)resourceManager.GetObject("ckz.TabIndex");
		this.errorHost.Text = resourceManager.GetString("ckz.Text");
		this.toolTip.SetToolTip(this.errorHost, resourceManager.GetString("ckz.ToolTip"));
		this.errorHost.Visible = (bool)resourceManager.GetObject("ckz.Visible");
		this.previewHost.AccessibleDescription = resourceManager.GetString("cld.AccessibleDescription");
		this.previewHost.AccessibleName = resourceManager.GetString("cld.AccessibleName");
		this.previewHost.Anchor = (AnchorStyles)resourceManager.GetObject("cld.Anchor");
		this.previewHost.AutoScroll = (bool)resourceManager.GetObject("cld.AutoScroll");
		this.previewHost.AutoScrollMargin = (Size)resourceManager.GetObject("cld.AutoScrollMargin");
		this.previewHost.AutoScrollMinSize = (Size)resourceManager.GetObject("cld.AutoScrollMinSize");
		this.previewHost.BackgroundImage = (Image)resourceManager.GetObject("cld.BackgroundImage");
		this.previewHost.Controls.Add(this.patternBox);
		this.previewHost.Dock = (DockStyle)resourceManager.GetObject("cld.Dock");
		this.previewHost.Enabled = (bool)resourceManager.GetObject("cld.Enabled");
		this.errorProvider.SetError(this.previewHost, resourceManager.GetString("cld.ImageList"));
		this.previewHost.Font = (Font)resourceManager.GetObject("cld.Font");
		this.helpProvider.SetHelpKeyword(this.previewHost, resourceManager.GetString("cld.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.previewHost, (HelpNavigator)resourceManager.GetObject("cld.HelpNavigator"));
		this.helpProvider.SetHelpString(this.previewHost, resourceManager.GetString("cld.HelpString"));
		this.errorProvider.SetIconAlignment(this.previewHost, (ErrorIconAlignment)resourceManager.GetObject("cld.IconAlignment"));
		this.errorProvider.SetIconPadding(this.previewHost, (int)resourceManager.GetObject("cld.IconPadding"));
		this.previewHost.ImeMode = (ImeMode)resourceManager.GetObject("cld.ImeMode");
		this.previewHost.Location = (Point)resourceManager.GetObject("cld.TextAlign");
		this.previewHost.Name = "_TabPageView";
		this.previewHost.RightToLeft = (RightToLeft)resourceManager.GetObject("cld.RightToLeft");
		this.helpProvider.SetShowHelp(this.previewHost, (bool)resourceManager.GetObject("cld.Localizable"));
		this.previewHost.Size = (Size)resourceManager.GetObject("cld.Size");
		this.previewHost.TabIndex = (int)resourceManager.GetObject("cld.TabStop");
		this.previewHost.Text = resourceManager.GetString("cld.Text");
		this.toolTip.SetToolTip(this.previewHost, resourceManager.GetString("cld.ToolTip"));
		this.previewHost.Visible = (bool)resourceManager.GetObject("cld.Visible");
		this.previewHost.Resize += delegate(object s, EventArgs x)
		{
			try
			{
				if (this.currentPreview != null)
				{
					Size size = this.currentPreview.GetSize();
					this.ApplyZoom(this.patternBox, this.ComputeZoom(size));
				}
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.patternBox.AccessibleDescription = resourceManager.GetString("cld.cldn.AccessibleDescription");
		this.patternBox.AccessibleName = resourceManager.GetString("cld.cldn.AccessibleName");
		this.patternBox.Anchor = (AnchorStyles)resourceManager.GetObject("cld.cldn.Anchor");
		this.patternBox.BackgroundImage = (Image)resourceManager.GetObject("cld.cldn.BackgroundImage");
		this.patternBox.BorderStyle = BorderStyle.Fixed3D;
		this.patternBox.Dock = (DockStyle)resourceManager.GetObject("cld.cldn.Dock");
		this.patternBox.Enabled = (bool)resourceManager.GetObject("cld.cldn.Enabled");
		this.errorProvider.SetError(this.patternBox, resourceManager.GetString("cld.cldn.ImageList"));
		this.patternBox.Font = (Font)resourceManager.GetObject("cld.cldn.Font");
		this.helpProvider.SetHelpKeyword(this.patternBox, resourceManager.GetString("cld.cldn.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.patternBox, (HelpNavigator)resourceManager.GetObject("cld.cldn.HelpNavigator"));
		this.helpProvider.SetHelpString(this.patternBox, resourceManager.GetString("cld.cldn.HelpString"));
		this.errorProvider.SetIconAlignment(this.patternBox, (ErrorIconAlignment)resourceManager.GetObject("cld.cldn.IconAlignment"));
		this.errorProvider.SetIconPadding(this.patternBox, (int)resourceManager.GetObject("cld.cldn.IconPadding"));
		this.patternBox.Image = (Image)resourceManager.GetObject("cld.cldn.Image");
		this.patternBox.ImeMode = (ImeMode)resourceManager.GetObject("cld.cldn.ImeMode");
		this.patternBox.Location = (Point)resourceManager.GetObject("cld.cldn.Location");
		this.patternBox.Name = "_SlideView";
		this.patternBox.RightToLeft = (RightToLeft)resourceManager.GetObject("cld.cldn.RightToLeft");
		this.helpProvider.SetShowHelp(this.patternBox, (bool)resourceManager.GetObject("cld.cldn.Localizable"));
		this.patternBox.Size = (Size)resourceManager.GetObject("cld.cldn.Size");
		this.patternBox.SizeMode = (PictureBoxSizeMode)resourceManager.GetObject("cld.cldn.SizeMode");
		this.patternBox.TabIndex = (int)resourceManager.GetObject("cld.cldn.TabIndex");
		this.patternBox.TabStop = false;
		this.patternBox.Text = resourceManager.GetString("cld.cldn.Text");
		this.toolTip.SetToolTip(this.patternBox, resourceManager.GetString("cld.cldn.ToolTip"));
		this.patternBox.Visible = (bool)resourceManager.GetObject("cld.cldn.Visible");
		this.patternBox.Resize += delegate(object s, EventArgs x)
		{
		};
		this.SearchPanel.AccessibleDescription = resourceManager.GetString("clg.AccessibleDescription");
		this.SearchPanel.AccessibleName = resourceManager.GetString("clg.AccessibleName");
		this.SearchPanel.Anchor = (AnchorStyles)resourceManager.GetObject("clg.Anchor");
		this.SearchPanel.AutoScroll = (bool)resourceManager.GetObject("clg.AutoScroll");
		this.SearchPanel.AutoScrollMargin = (Size)resourceManager.GetObject("clg.AutoScrollMargin");
		this.SearchPanel.AutoScrollMinSize = (Size)resourceManager.GetObject("clg.AutoScrollMinSize");
		this.SearchPanel.BackgroundImage = (Image)resourceManager.GetObject("clg.BackgroundImage");
		this.SearchPanel.Controls.Add(this.ContentBox);
		this.SearchPanel.Dock = (DockStyle)resourceManager.GetObject("clg.Dock");
		this.SearchPanel.Enabled = (bool)resourceManager.GetObject("clg.Enabled");
		this.errorProvider.SetError(this.SearchPanel, resourceManager.GetString("clg.ImageList"));
		this.SearchPanel.Font = (Font)resourceManager.GetObject("clg.Font");
		this.helpProvider.SetHelpKeyword(this.SearchPanel, resourceManager.GetString("clg.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.SearchPanel, (HelpNavigator)resourceManager.GetObject("clg.HelpNavigator"));
		this.helpProvider.SetHelpString(this.SearchPanel, resourceManager.GetString("clg.HelpString"));
		this.errorProvider.SetIconAlignment(this.SearchPanel, (ErrorIconAlignment)resourceManager.GetObject("clg.IconAlignment"));
		this.errorProvider.SetIconPadding(this.SearchPanel, (int)resourceManager.GetObject("clg.IconPadding"));
		this.SearchPanel.ImeMode = (ImeMode)resourceManager.GetObject("clg.ImeMode");
		this.SearchPanel.Location = (Point)resourceManager.GetObject("clg.TextAlign");
		this.SearchPanel.Name = "_MetaPanel";
		this.SearchPanel.RightToLeft = (RightToLeft)resourceManager.GetObject("clg.RightToLeft");
		this.helpProvider.SetShowHelp(this.SearchPanel, (bool)resourceManager.GetObject("clg.Localizable"));
		this.SearchPanel.Size = (Size)resourceManager.GetObject("clg.Size");
		this.SearchPanel.TabIndex = (int)resourceManager.GetObject("clg.TabIndex");
		this.SearchPanel.Text = resourceManager.GetString("clg.Text");
		this.toolTip.SetToolTip(this.SearchPanel, resourceManager.GetString("clg.ToolTip"));
		this.SearchPanel.Visible = (bool)resourceManager.GetObject("clg.Visible");
		this.ContentBox.AccessibleDescription = resourceManager.GetString("clh.AccessibleDescription");
		this.ContentBox.AccessibleName = resourceManager.GetString("clh.AccessibleName");
		this.ContentBox.Anchor = (AnchorStyles)resourceManager.GetObject("clh.Anchor");
		this.ContentBox.AutoSize = (bool)resourceManager.GetObject("clh.AutoSize");
		this.ContentBox.BackgroundImage = (Image)resourceManager.GetObject("clh.BackgroundImage");
		this.ContentBox.BulletIndent = (int)resourceManager.GetObject("clh.BulletIndent");
		this.ContentBox.ContextMenu = this.pathContextMenu;
		this.ContentBox.Dock = (DockStyle)resourceManager.GetObject("clh.Dock");
		this.ContentBox.Enabled = (bool)resourceManager.GetObject("clh.Enabled");
		this.errorProvider.SetError(this.ContentBox, resourceManager.GetString("clh.ImageList"));
		this.ContentBox.Font = (Font)resourceManager.GetObject("clh.Font");
		this.helpProvider.SetHelpKeyword(this.ContentBox, resourceManager.GetString("clh.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.ContentBox, (HelpNavigator)resourceManager.GetObject("clh.HelpNavigator"));
		this.helpProvider.SetHelpString(this.ContentBox, resourceManager.GetString("clh.HelpString"));
		this.errorProvider.SetIconAlignment(this.ContentBox, (ErrorIconAlignment)resourceManager.GetObject("clh.IconAlignment"));
		this.errorProvider.SetIconPadding(this.ContentBox, (int)resourceManager.GetObject("clh.IconPadding"));
		this.ContentBox.ImeMode = (ImeMode)resourceManager.GetObject("clh.ImeMode");
		this.ContentBox.Location = (Point)resourceManager.GetObject("clh.TextAlign");
		this.ContentBox.MaxLength = (int)resourceManager.GetObject("clh.MaxLength");
		this.ContentBox.Multiline = (bool)resourceManager.GetObject("clh.Multiline");
		this.ContentBox.Name = "_MetaInfo";
		this.ContentBox.ReadOnly = true;
		this.ContentBox.RightMargin = (int)resourceManager.GetObject("clh.RightMargin");
		this.ContentBox.RightToLeft = (RightToLeft)resourceManager.GetObject("clh.RightToLeft");
		this.ContentBox.ScrollBars = (RichTextBoxScrollBars)resourceManager.GetObject("clh.ScrollBars");
		this.helpProvider.SetShowHelp(this.ContentBox, (bool)resourceManager.GetObject("clh.Localizable"));
		this.ContentBox.Size = (Size)resourceManager.GetObject("clh.Size");
		this.ContentBox.TabIndex = (int)resourceManager.GetObject("clh.TabIndex");
		this.ContentBox.Text = resourceManager.GetString("clh.Text");
		this.toolTip.SetToolTip(this.ContentBox, resourceManager.GetString("clh.ToolTip"));
		this.ContentBox.Visible = (bool)resourceManager.GetObject("clh.Visible");
		this.ContentBox.WordWrap = (bool)resourceManager.GetObject("clh.WordWrap");
		this.ContentBox.ZoomFactor = (float)resourceManager.GetObject("clh.ZoomFactor");
		this.pathContextMenu.MenuItems.AddRange(new MenuItem[]
		{
			this.CopyMenu,
			this.CutMenu,
			this.WordWrapMenu,
			this.findMenuItem,
			this.FindNextMenu,
			this.SelectAllMenu,
			this.exitMenuItem
		});
		this.pathContextMenu.RightToLeft = (RightToLeft)resourceManager.GetObject("clj.RightToLeft");
		this.pathContextMenu.Popup += this.UpdateEditMenus;
		this.CopyMenu.Enabled = (bool)resourceManager.GetObject("clr.Enabled");
		this.CopyMenu.Index = 0;
		this.CopyMenu.Shortcut = (Shortcut)resourceManager.GetObject("clr.Shortcut");
		this.CopyMenu.ShowShortcut = (bool)resourceManager.GetObject("clr.ShowShortcut");
		this.CopyMenu.Text = resourceManager.GetString("clr.Text");
		this.CopyMenu.Visible = (bool)resourceManager.GetObject("clr.Visible");
		this.CopyMenu.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.ContentBox.Copy();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.CutMenu.Enabled = (bool)resourceManager.GetObject("clt.Enabled");
		this.CutMenu.Index = 1;
		this.CutMenu.Shortcut = (Shortcut)resourceManager.GetObject("clt.Shortcut");
		this.CutMenu.ShowShortcut = (bool)resourceManager.GetObject("clt.ShowShortcut");
		this.CutMenu.Text = resourceManager.GetString("clt.Text");
		this.CutMenu.Visible = (bool)resourceManager.GetObject("clt.Visible");
		this.CutMenu.Click += this.FocusAndSelectAllClick;
		this.WordWrapMenu.Enabled = (bool)resourceManager.GetObject("clu.Enabled");
		this.WordWrapMenu.Index = 2;
		this.WordWrapMenu.Shortcut = (Shortcut)resourceManager.GetObject("clu.Shortcut");
		this.WordWrapMenu.ShowShortcut = (bool)resourceManager.GetObject("clu.ShowShortcut");
		this.WordWrapMenu.Text = resourceManager.GetString("clu.Text");
		this.WordWrapMenu.Visible = (bool)resourceManager.GetObject("clu.Visible");
		this.WordWrapMenu.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.ContentBox.WordWrap = !this.ContentBox.WordWrap;
				this.WordWrapMenu.Checked = this.ContentBox.WordWrap;
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.findMenuItem.Enabled = (bool)resourceManager.GetObject("clw.Enabled");
		this.findMenuItem.Index = 3;
		this.findMenuItem.Shortcut = (Shortcut)resourceManager.GetObject("clw.Shortcut");
		this.findMenuItem.ShowShortcut = (bool)resourceManager.GetObject("clw.ShowShortcut");
		this.findMenuItem.Text = resourceManager.GetString("clw.Text");
		this.findMenuItem.Visible = (bool)resourceManager.GetObject("clw.Visible");
		this.FindNextMenu.Enabled = (bool)resourceManager.GetObject("clv.Enabled");
		this.FindNextMenu.Index = 4;
		this.FindNextMenu.Shortcut = (Shortcut)resourceManager.GetObject("clv.Shortcut");
		this.FindNextMenu.ShowShortcut = (bool)resourceManager.GetObject("clv.ShowShortcut");
		this.FindNextMenu.Text = resourceManager.GetString("clv.Text");
		this.FindNextMenu.Visible = (bool)resourceManager.GetObject("clv.Visible");
		this.FindNextMenu.Click += this.FindClick;
		this.SelectAllMenu.Enabled = (bool)resourceManager.GetObject("cly.Enabled");
		this.SelectAllMenu.Index = 5;
		this.SelectAllMenu.Shortcut = (Shortcut)resourceManager.GetObject("cly.Shortcut");
		this.SelectAllMenu.ShowShortcut = (bool)resourceManager.GetObject("cly.ShowShortcut");
		this.SelectAllMenu.Text = resourceManager.GetString("cly.Text");
		this.SelectAllMenu.Visible = (bool)resourceManager.GetObject("cly.Visible");
		this.SelectAllMenu.Click += delegate(object s, EventArgs x)
		{
			try
			{
				if (this.LastSearchText == null)
				{
					this.ShowFindDialog();
				}
				else
				{
					this.FindNext();
				}
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.exitMenuItem.Enabled = (bool)resourceManager.GetObject("cmq.Enabled");
		this.exitMenuItem.Index = 6;
		this.exitMenuItem.Shortcut = (Shortcut)resourceManager.GetObject("cmq.Shortcut");
		this.exitMenuItem.ShowShortcut = (bool)resourceManager.GetObject("cmq.ShowShortcut");
		this.exitMenuItem.Text = resourceManager.GetString("cmq.Text");
		this.exitMenuItem.Visible = (bool)resourceManager.GetObject("cmq.Visible");
		this.exitMenuItem.Click += delegate(object s, EventArgs x)
		{
			try
			{
				this.GoToLine();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.filterPanel.AccessibleDescription = resourceManager.GetString("cle.AccessibleDescription");
		this.filterPanel.AccessibleName = resourceManager.GetString("cle.AccessibleName");
		this.filterPanel.Anchor = (AnchorStyles)resourceManager.GetObject("cle.Anchor");
		this.filterPanel.AutoScroll = (bool)resourceManager.GetObject("cle.AutoScroll");
		this.filterPanel.AutoScrollMargin = (Size)resourceManager.GetObject("cle.AutoScrollMargin");
		this.filterPanel.AutoScrollMinSize = (Size)resourceManager.GetObject("cle.AutoScrollMinSize");
		this.filterPanel.BackgroundImage = (Image)resourceManager.GetObject("cle.BackgroundImage");
		this.filterPanel.Controls.Add(this.countLabel);
		this.filterPanel.Controls.Add(this.formatCombo);
		this.filterPanel.Controls.Add(this.autoSelectCheck);
		this.filterPanel.Dock = (DockStyle)resourceManager.GetObject("cle.Dock");
		this.filterPanel.Enabled = (bool)resourceManager.GetObject("cle.Enabled");
		this.errorProvider.SetError(this.filterPanel, resourceManager.GetString("cle.ImageList"));
		this.filterPanel.Font = (Font)resourceManager.GetObject("cle.Font");
		this.helpProvider.SetHelpKeyword(this.filterPanel, resourceManager.GetString("cle.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.filterPanel, (HelpNavigator)resourceManager.GetObject("cle.HelpNavigator"));
		this.helpProvider.SetHelpString(this.filterPanel, resourceManager.GetString("cle.HelpString"));
		this.errorProvider.SetIconAlignment(this.filterPanel, (ErrorIconAlignment)resourceManager.GetObject("cle.IconAlignment"));
		this.errorProvider.SetIconPadding(this.filterPanel, (int)resourceManager.GetObject("cle.IconPadding"));
		this.filterPanel.ImeMode = (ImeMode)resourceManager.GetObject("cle.ImeMode");
		this.filterPanel.Location = (Point)resourceManager.GetObject("cle.TextAlign");
		this.filterPanel.Name = "_EditPanel";
		this.filterPanel.RightToLeft = (RightToLeft)resourceManager.GetObject("cle.RightToLeft");
		this.helpProvider.SetShowHelp(this.filterPanel, (bool)resourceManager.GetObject("cle.Localizable"));
		this.filterPanel.Size = (Size)resourceManager.GetObject("cle.Size");
		this.filterPanel.TabIndex = (int)resourceManager.GetObject("cle.TabIndex");
		this.filterPanel.Text = resourceManager.GetString("cle.Text");
		this.toolTip.SetToolTip(this.filterPanel, resourceManager.GetString("cle.ToolTip"));
		this.filterPanel.Visible = (bool)resourceManager.GetObject("cle.Visible");
		this.countLabel.AccessibleDescription = resourceManager.GetString("cmf.AccessibleDescription");
		this.countLabel.AccessibleName = resourceManager.GetString("cmf.AccessibleName");
		this.countLabel.Anchor = (AnchorStyles)resourceManager.GetObject("cmf.Anchor");
		this.countLabel.AutoSize = (bool)resourceManager.GetObject("cmf.AutoSize");
		this.countLabel.Dock = (DockStyle)resourceManager.GetObject("cmf.Dock");
		this.countLabel.Enabled = (bool)resourceManager.GetObject("cmf.Enabled");
		this.errorProvider.SetError(this.countLabel, resourceManager.GetString("cmf.ImageList"));
		this.countLabel.FlatStyle = FlatStyle.System;
		this.countLabel.Font = (Font)resourceManager.GetObject("cmf.Font");
		this.helpProvider.SetHelpKeyword(this.countLabel, resourceManager.GetString("cmf.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.countLabel, (HelpNavigator)resourceManager.GetObject("cmf.HelpNavigator"));
		this.helpProvider.SetHelpString(this.countLabel, resourceManager.GetString("cmf.HelpString"));
		this.errorProvider.SetIconAlignment(this.countLabel, (ErrorIconAlignment)resourceManager.GetObject("cmf.IconAlignment"));
		this.errorProvider.SetIconPadding(this.countLabel, (int)resourceManager.GetObject("cmf.IconPadding"));
		this.countLabel.Image = (Image)resourceManager.GetObject("cmf.Image");
		this.countLabel.ImageAlign = (ContentAlignment)resourceManager.GetObject("cmf.ImageAlign");
		this.countLabel.ImageIndex = (int)resourceManager.GetObject("cmf.ImageIndex");
		this.countLabel.ImeMode = (ImeMode)resourceManager.GetObject("cmf.ImeMode");
		this.countLabel.Location = (Point)resourceManager.GetObject("cmf.Location");
		this.countLabel.Name = "_InfoUpdate";
		this.countLabel.RightToLeft = (RightToLeft)resourceManager.GetObject("cmf.RightToLeft");
		this.helpProvider.SetShowHelp(this.countLabel, (bool)resourceManager.GetObject("cmf.Localizable"));
		this.countLabel.Size = (Size)resourceManager.GetObject("cmf.Size");
		this.countLabel.TabIndex = (int)resourceManager.GetObject("cmf.TabIndex");
		this.countLabel.Text = resourceManager.GetString("cmf.Text");
		this.countLabel.TextAlign = (ContentAlignment)resourceManager.GetObject("cmf.TextAlign");
		this.toolTip.SetToolTip(this.countLabel, resourceManager.GetString("cmf.ToolTip"));
		this.countLabel.Visible = (bool)resourceManager.GetObject("cmf.Visible");
		this.formatCombo.AccessibleDescription = resourceManager.GetString("cme.AccessibleDescription");
		this.formatCombo.AccessibleName = resourceManager.GetString("cme.AccessibleName");
		this.formatCombo.Anchor = (AnchorStyles)resourceManager.GetObject("cme.Anchor");
		this.formatCombo.BackgroundImage = (Image)resourceManager.GetObject("cme.BackgroundImage");
		this.formatCombo.Dock = (DockStyle)resourceManager.GetObject("cme.Dock");
		this.formatCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.formatCombo.Enabled = (bool)resourceManager.GetObject("cme.Enabled");
		this.errorProvider.SetError(this.formatCombo, resourceManager.GetString("cme.ImageList"));
		this.formatCombo.Font = (Font)resourceManager.GetObject("cme.Font");
		this.helpProvider.SetHelpKeyword(this.formatCombo, resourceManager.GetString("cme.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.formatCombo, (HelpNavigator)resourceManager.GetObject("cme.HelpNavigator"));
		this.helpProvider.SetHelpString(this.formatCombo, resourceManager.GetString("cme.HelpString"));
		this.errorProvider.SetIconAlignment(this.formatCombo, (ErrorIconAlignment)resourceManager.GetObject("cme.IconAlignment"));
		this.errorProvider.SetIconPadding(this.formatCombo, (int)resourceManager.GetObject("cme.IconPadding"));
		this.formatCombo.ImeMode = (ImeMode)resourceManager.GetObject("cme.ImeMode");
		this.formatCombo.IntegralHeight = (bool)resourceManager.GetObject("cme.IntegralHeight");
		this.formatCombo.ItemHeight = (int)resourceManager.GetObject("cme.ItemHeight");
		this.formatCombo.Items.AddRange(new object[]
		{
			resourceManager.GetString("cme.Items"),
			resourceManager.GetString("cme.Items1"),
			resourceManager.GetString("cme.Items2"),
			resourceManager.GetString("cme.Items3"),
			resourceManager.GetString("cme.Items4"),
			resourceManager.GetString("cme.Items5"),
			resourceManager.GetString("cme.Items6"),
			resourceManager.GetString("cme.Items7")
		});
		this.formatCombo.Location = (Point)resourceManager.GetObject("cme.TextAlign");
		this.formatCombo.MaxDropDownItems = (int)resourceManager.GetObject("cme.MaxDropDownItems");
		this.formatCombo.MaxLength = (int)resourceManager.GetObject("cme.MaxLength");
		this.formatCombo.Name = "_FileReadOnlyAttribute";
		this.formatCombo.RightToLeft = (RightToLeft)resourceManager.GetObject("cme.RightToLeft");
		this.helpProvider.SetShowHelp(this.formatCombo, (bool)resourceManager.GetObject("cme.Localizable"));
		this.formatCombo.Size = (Size)resourceManager.GetObject("cme.Size");
		this.formatCombo.TabIndex = (int)resourceManager.GetObject("cme.TabIndex");
		this.formatCombo.Text = resourceManager.GetString("cme.Text");
		this.toolTip.SetToolTip(this.formatCombo, resourceManager.GetString("cme.ToolTip"));
		this.formatCombo.Visible = (bool)resourceManager.GetObject("cme.Visible");
		this.formatCombo.SelectedIndexChanged += delegate(object s, EventArgs x)
		{
			try
			{
				this.focusedItem = this.ItemList.FocusedItem;
				this.ShowItem(this.focusedItem);
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.autoSelectCheck.AccessibleDescription = resourceManager.GetString("clf.AccessibleDescription");
		this.autoSelectCheck.AccessibleName = resourceManager.GetString("clf.AccessibleName");
		this.autoSelectCheck.Anchor = (AnchorStyles)resourceManager.GetObject("clf.Anchor");
		this.autoSelectCheck.Appearance = (Appearance)resourceManager.GetObject("clf.Appearance");
		this.autoSelectCheck.BackgroundImage = (Image)resourceManager.GetObject("clf.BackgroundImage");
		this.autoSelectCheck.CheckAlign = (ContentAlignment)resourceManager.GetObject("clf.CheckAlign");
		this.autoSelectCheck.Checked = true;
		this.autoSelectCheck.CheckState = CheckState.Checked;
		this.autoSelectCheck.Dock = (DockStyle)resourceManager.GetObject("clf.Dock");
		this.autoSelectCheck.Enabled = (bool)resourceManager.GetObject("clf.Enabled");
		this.errorProvider.SetError(this.autoSelectCheck, resourceManager.GetString("clf.ImageList"));
		this.autoSelectCheck.FlatStyle = (FlatStyle)resourceManager.GetObject("clf.FlatStyle");
		this.autoSelectCheck.Font = (Font)resourceManager.GetObject("clf.Font");
		this.helpProvider.SetHelpKeyword(this.autoSelectCheck, resourceManager.GetString("clf.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.autoSelectCheck, (HelpNavigator)resourceManager.GetObject("clf.HelpNavigator"));
		this.helpProvider.SetHelpString(this.autoSelectCheck, resourceManager.GetString("clf.HelpString"));
		this.errorProvider.SetIconAlignment(this.autoSelectCheck, (ErrorIconAlignment)resourceManager.GetObject("clf.IconAlignment"));
		this.errorProvider.SetIconPadding(this.autoSelectCheck, (int)resourceManager.GetObject("clf.IconPadding"));
		this.autoSelectCheck.Image = (Image)resourceManager.GetObject("clf.Image");
		this.autoSelectCheck.ImageAlign = (ContentAlignment)resourceManager.GetObject("clf.ImageAlign");
		this.autoSelectCheck.ImageIndex = (int)resourceManager.GetObject("clf.ImageIndex");
		this.autoSelectCheck.ImeMode = (ImeMode)resourceManager.GetObject("clf.ImeMode");
		this.autoSelectCheck.Location = (Point)resourceManager.GetObject("clf.Location");
		this.autoSelectCheck.Name = "_FileSensitive";
		this.autoSelectCheck.RightToLeft = (RightToLeft)resourceManager.GetObject("clf.RightToLeft");
		this.helpProvider.SetShowHelp(this.autoSelectCheck, (bool)resourceManager.GetObject("clf.Localizable"));
		this.autoSelectCheck.Size = (Size)resourceManager.GetObject("clf.Size");
		this.autoSelectCheck.TabIndex = (int)resourceManager.GetObject("clf.TabIndex");
		this.autoSelectCheck.Text = resourceManager.GetString("clf.Text");
		this.autoSelectCheck.TextAlign = (ContentAlignment)resourceManager.GetObject("clf.TextAlign");
		this.toolTip.SetToolTip(this.autoSelectCheck, resourceManager.GetString("clf.ToolTip"));
		this.autoSelectCheck.Visible = (bool)resourceManager.GetObject("clf.Visible");
		this.autoSelectCheck.CheckedChanged += this.OnItemFocused;
		this.StatusLabel.AccessibleDescription = resourceManager.GetString("clx.AccessibleDescription");
		this.StatusLabel.AccessibleName = resourceManager.GetString("clx.AccessibleName");
		this.StatusLabel.Anchor = (AnchorStyles)resourceManager.GetObject("clx.Anchor");
		this.StatusLabel.AutoSize = (bool)resourceManager.GetObject("clx.AutoSize");
		this.StatusLabel.Dock = (DockStyle)resourceManager.GetObject("clx.Dock");
		this.StatusLabel.Enabled = (bool)resourceManager.GetObject("clx.Enabled");
		this.errorProvider.SetError(this.StatusLabel, resourceManager.GetString("clx.ImageList"));
		this.StatusLabel.Font = (Font)resourceManager.GetObject("clx.Font");
		this.helpProvider.SetHelpKeyword(this.StatusLabel, resourceManager.GetString("clx.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.StatusLabel, (HelpNavigator)resourceManager.GetObject("clx.HelpNavigator"));
		this.helpProvider.SetHelpString(this.StatusLabel, resourceManager.GetString("clx.HelpString"));
		this.errorProvider.SetIconAlignment(this.StatusLabel, (ErrorIconAlignment)resourceManager.GetObject("clx.IconAlignment"));
		this.errorProvider.SetIconPadding(this.StatusLabel, (int)resourceManager.GetObject("clx.IconPadding"));
		this.StatusLabel.Image = (Image)resourceManager.GetObject("clx.Image");
		this.StatusLabel.ImageAlign = (ContentAlignment)resourceManager.GetObject("clx.ImageAlign");
		this.StatusLabel.ImageIndex = (int)resourceManager.GetObject("clx.ImageIndex");
		this.StatusLabel.ImeMode = (ImeMode)resourceManager.GetObject("clx.ImeMode");
		this.StatusLabel.Location = (Point)resourceManager.GetObject("clx.Location");
		this.StatusLabel.Name = "_HintText";
		this.StatusLabel.RightToLeft = (RightToLeft)resourceManager.GetObject("clx.RightToLeft");
		this.helpProvider.SetShowHelp(this.StatusLabel, (bool)resourceManager.GetObject("clx.Localizable"));
		this.StatusLabel.Size = (Size)resourceManager.GetObject("clx.Size");
		this.StatusLabel.TabIndex = (int)resourceManager.GetObject("clx.TabIndex");
		this.StatusLabel.Text = resourceManager.GetString("clx.Text");
		this.StatusLabel.TextAlign = (ContentAlignment)resourceManager.GetObject("clx.TextAlign");
		this.toolTip.SetToolTip(this.StatusLabel, resourceManager.GetString("clx.ToolTip"));
		this.StatusLabel.Visible = (bool)resourceManager.GetObject("clx.Visible");
		this.StatusLabel.TextChanged += delegate(object s, EventArgs x)
		{
			try
			{
				this.ResizeStatusLabel();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.okButton.AccessibleDescription = resourceManager.GetString("cmq.AccessibleDescription");
		this.okButton.AccessibleName = resourceManager.GetString("cmq.AccessibleName");
		this.okButton.Anchor = (AnchorStyles)resourceManager.GetObject("cmq.Anchor");
		this.okButton.BackgroundImage = (Image)resourceManager.GetObject("cmq.BackgroundImage");
		this.okButton.Dock = (DockStyle)resourceManager.GetObject("cmq.Dock");
		this.okButton.Enabled = (bool)resourceManager.GetObject("cmq.Enabled");
		this.errorProvider.SetError(this.okButton, resourceManager.GetString("cmq.ImageList"));
		this.okButton.FlatStyle = (FlatStyle)resourceManager.GetObject("cmq.FlatStyle");
		this.okButton.Font = (Font)resourceManager.GetObject("cmq.Font");
		this.helpProvider.SetHelpKeyword(this.okButton, resourceManager.GetString("cmq.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.okButton, (HelpNavigator)resourceManager.GetObject("cmq.HelpNavigator"));
		this.helpProvider.SetHelpString(this.okButton, resourceManager.GetString("cmq.HelpString"));
		this.errorProvider.SetIconAlignment(this.okButton, (ErrorIconAlignment)resourceManager.GetObject("cmq.IconAlignment"));
		this.errorProvider.SetIconPadding(this.okButton, (int)resourceManager.GetObject("cmq.IconPadding"));
		this.okButton.Image = (Image)resourceManager.GetObject("cmq.Image");
		this.okButton.ImageAlign = (ContentAlignment)resourceManager.GetObject("cmq.ImageAlign");
		this.okButton.ImageIndex = (int)resourceManager.GetObject("cmq.ImageIndex");
		this.okButton.ImeMode = (ImeMode)resourceManager.GetObject("cmq.ImeMode");
		this.okButton.Location = (Point)resourceManager.GetObject("cmq.Location");
		this.okButton.Name = "_Help";
		this.okButton.RightToLeft = (RightToLeft)resourceManager.GetObject("cmq.RightToLeft");
		this.helpProvider.SetShowHelp(this.okButton, (bool)resourceManager.GetObject("cmq.Localizable"));
		this.okButton.Size = (Size)resourceManager.GetObject("cmq.Size");
		this.okButton.TabIndex = (int)resourceManager.GetObject("cmq.TabIndex");
		this.okButton.Text = resourceManager.GetString("cmq.Text");
		this.okButton.TextAlign = (ContentAlignment)resourceManager.GetObject("cmq.TextAlign");
		this.toolTip.SetToolTip(this.okButton, resourceManager.GetString("cmq.ToolTip"));
		this.okButton.Visible = (bool)resourceManager.GetObject("cmq.Visible");
		this.okButton.Click += delegate(object s, EventArgs x)
		{
			try
			{
				string helpNamespace = this.helpProvider.HelpNamespace;
				HelpNavigator helpNavigator = this.helpProvider.GetHelpNavigator(this);
				string helpKeyword = this.helpProvider.GetHelpKeyword(this);
				Help.ShowHelp(this, helpNamespace, helpNavigator, helpKeyword);
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		this.cancelButton.AccessibleDescription = resourceManager.GetString("cmr.AccessibleDescription");
		this.cancelButton.AccessibleName = resourceManager.GetString("cmr.AccessibleName");
		this.cancelButton.Anchor = (AnchorStyles)resourceManager.GetObject("cmr.Anchor");
		this.cancelButton.BackgroundImage = (Image)resourceManager.GetObject("cmr.BackgroundImage");
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Dock = (DockStyle)resourceManager.GetObject("cmr.Dock");
		this.cancelButton.Enabled = (bool)resourceManager.GetObject("cmr.Enabled");
		this.errorProvider.SetError(this.cancelButton, resourceManager.GetString("cmr.ImageList"));
		this.cancelButton.FlatStyle = (FlatStyle)resourceManager.GetObject("cmr.FlatStyle");
		this.cancelButton.Font = (Font)resourceManager.GetObject("cmr.Font");
		this.helpProvider.SetHelpKeyword(this.cancelButton, resourceManager.GetString("cmr.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.cancelButton, (HelpNavigator)resourceManager.GetObject("cmr.HelpNavigator"));
		this.helpProvider.SetHelpString(this.cancelButton, resourceManager.GetString("cmr.HelpString"));
		this.errorProvider.SetIconAlignment(this.cancelButton, (ErrorIconAlignment)resourceManager.GetObject("cmr.IconAlignment"));
		this.errorProvider.SetIconPadding(this.cancelButton, (int)resourceManager.GetObject("cmr.IconPadding"));
		this.cancelButton.Image = (Image)resourceManager.GetObject("cmr.Image");
		this.cancelButton.ImageAlign = (ContentAlignment)resourceManager.GetObject("cmr.ImageAlign");
		this.cancelButton.ImageIndex = (int)resourceManager.GetObject("cmr.ImageIndex");
		this.cancelButton.ImeMode = (ImeMode)resourceManager.GetObject("cmr.ImeMode");
		this.cancelButton.Location = (Point)resourceManager.GetObject("cmr.Location");
		this.cancelButton.Name = "_Cancel";
		this.cancelButton.RightToLeft = (RightToLeft)resourceManager.GetObject("cmr.RightToLeft");
		this.helpProvider.SetShowHelp(this.cancelButton, (bool)resourceManager.GetObject("cmr.Localizable"));
		this.cancelButton.Size = (Size)resourceManager.GetObject("cmr.Size");
		this.cancelButton.TabIndex = (int)resourceManager.GetObject("cmr.TabIndex");
		this.cancelButton.Text = resourceManager.GetString("cmr.Text");
		this.cancelButton.TextAlign = (ContentAlignment)resourceManager.GetObject("cmr.TextAlign");
		this.toolTip.SetToolTip(this.cancelButton, resourceManager.GetString("cmr.ToolTip"));
		this.cancelButton.Visible = (bool)resourceManager.GetObject("cmr.Visible");
		this.actionButton.AccessibleDescription = resourceManager.GetString("cms.AccessibleDescription");
		this.actionButton.AccessibleName = resourceManager.GetString("cms.AccessibleName");
		this.actionButton.Anchor = (AnchorStyles)resourceManager.GetObject("cms.Anchor");
		this.actionButton.BackgroundImage = (Image)resourceManager.GetObject("cms.BackgroundImage");
		this.actionButton.DialogResult = DialogResult.OK;
		this.actionButton.Dock = (DockStyle)resourceManager.GetObject("cms.Dock");
		this.actionButton.Enabled = (bool)resourceManager.GetObject("cms.Enabled");
		this.errorProvider.SetError(this.actionButton, resourceManager.GetString("cms.ImageList"));
		this.actionButton.FlatStyle = (FlatStyle)resourceManager.GetObject("cms.FlatStyle");
		this.actionButton.Font = (Font)resourceManager.GetObject("cms.Font");
		this.helpProvider.SetHelpKeyword(this.actionButton, resourceManager.GetString("cms.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this.actionButton, (HelpNavigator)resourceManager.GetObject("cms.HelpNavigator"));
		this.helpProvider.SetHelpString(this.actionButton, resourceManager.GetString("cms.HelpString"));
		this.errorProvider.SetIconAlignment(this.actionButton, (ErrorIconAlignment)resourceManager.GetObject("cms.IconAlignment"));
		this.errorProvider.SetIconPadding(this.actionButton, (int)resourceManager.GetObject("cms.IconPadding"));
		this.actionButton.Image = (Image)resourceManager.GetObject("cms.Image");
		this.actionButton.ImageAlign = (ContentAlignment)resourceManager.GetObject("cms.ImageAlign");
		this.actionButton.ImageIndex = (int)resourceManager.GetObject("cms.ImageIndex");
		this.actionButton.ImeMode = (ImeMode)resourceManager.GetObject("cms.ImeMode");
		this.actionButton.Location = (Point)resourceManager.GetObject("cms.Location");
		this.actionButton.Name = "_OK";
		this.actionButton.RightToLeft = (RightToLeft)resourceManager.GetObject("cms.RightToLeft");
		this.helpProvider.SetShowHelp(this.actionButton, (bool)resourceManager.GetObject("cms.Localizable"));
		this.actionButton.Size = (Size)resourceManager.GetObject("cms.Size");
		this.actionButton.TabIndex = (int)resourceManager.GetObject("cms.TabIndex");
		this.actionButton.Text = resourceManager.GetString("cms.Text");
		this.actionButton.TextAlign = (ContentAlignment)resourceManager.GetObject("cms.TextAlign");
		this.toolTip.SetToolTip(this.actionButton, resourceManager.GetString("cms.ToolTip"));
		this.actionButton.Visible = (bool)resourceManager.GetObject("cms.Visible");
		this.actionButton.Click += this.RunInitialTasks;
		this.helpProvider.HelpNamespace = resourceManager.GetString("ckf.HelpNamespace");
		this.errorProvider.ContainerControl = this;
		this.errorProvider.Icon = (Icon)resourceManager.GetObject("ckg.Icon");
		this.treeImages.ColorDepth = ColorDepth.Depth32Bit;
		this.treeImages.ImageSize = (Size)resourceManager.GetObject("clj.ImageSize");
		this.treeImages.ImageStream = (ImageListStreamer)resourceManager.GetObject("clj.ImageStream");
		this.treeImages.TransparentColor = Color.Transparent;
		this.folderDialog.Description = resourceManager.GetString("clz.Description");
		this.folderDialog.SelectedPath = resourceManager.GetString("clz.SelectedPath");
		this.refreshTimer.Tick += delegate(object s, EventArgs x)
		{
			try
			{
				this.refreshTimer.Stop();
				this.OnSelectionChanged();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		base.AcceptButton = this.actionButton;
		this.AccessibleDescription = resourceManager.GetString("ck.AccessibleDescription");
		this.AccessibleName = resourceManager.GetString("ck.AccessibleName");
		this.AutoScaleBaseSize = (Size)resourceManager.GetObject("ck.AutoScaleBaseSize");
		this.AutoScroll = (bool)resourceManager.GetObject("ck.AutoScroll");
		this.AutoScrollMargin = (Size)resourceManager.GetObject("ck.AutoScrollMargin");
		this.AutoScrollMinSize = (Size)resourceManager.GetObject("ck.AutoScrollMinSize");
		this.BackgroundImage = (Image)resourceManager.GetObject("ck.BackgroundImage");
		base.CancelButton = this.cancelButton;
		this.ClientSize = (Size)resourceManager.GetObject("ck.ClientSize");
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.cancelButton);
		base.Controls.Add(this.actionButton);
		base.Controls.Add(this.bottomPanel);
		base.Controls.Add(this.statusLabel);
		base.Controls.Add(this.footerLabel);
		base.Controls.Add(this.topPanel);
		this.Enabled = (bool)resourceManager.GetObject("ck.Enabled");
		this.Font = (Font)resourceManager.GetObject("ck.Font");
		this.helpProvider.SetHelpKeyword(this, resourceManager.GetString("ck.HelpKeyword"));
		this.helpProvider.SetHelpNavigator(this, (HelpNavigator)resourceManager.GetObject("ck.HelpNavigator"));
		this.helpProvider.SetHelpString(this, resourceManager.GetString("ck.HelpString"));
		this.Icon = (Icon)resourceManager.GetObject("ck.Icon");
		this.ImeMode = (ImeMode)resourceManager.GetObject("ck.ImeMode");
		this.Location = (Point)resourceManager.GetObject("ck.Location");
		this.MaximumSize = (Size)resourceManager.GetObject("ck.MaximumSize");
		this.MinimumSize = (Size)resourceManager.GetObject("ck.MinimumSize");
		this.Name = "_MainForm";
		this.RightToLeft = (RightToLeft)resourceManager.GetObject("ck.RightToLeft");
		this.helpProvider.SetShowHelp(this, (bool)resourceManager.GetObject("ck.Localizable"));
		base.StartPosition = (FormStartPosition)resourceManager.GetObject("ck.StartPosition");
		this.Text = resourceManager.GetString("ck.Text");
		this.toolTip.SetToolTip(this, resourceManager.GetString("ck.ToolTip"));
		base.Closing += delegate(object s, CancelEventArgs x)
		{
			try
			{
				this.SaveSettings();
			}
			catch (Exception ex)
			{
				this.GetLogger().WriteException(this, ex);
			}
		};
		base.Load += this.OnRefreshClick;
		this.topPanel.ResumeLayout(false);
		this.bottomPanel.ResumeLayout(false);
		this.toolbarPanel.ResumeLayout(false);
		this.errorHost.ResumeLayout(false);
		this.previewHost.ResumeLayout(false);
		this.SearchPanel.ResumeLayout(false);
		this.filterPanel.ResumeLayout(false);
		base.ResumeLayout(false);
	}
}

/*
 * Shows a calculated image width and height and lets the user edit a default width, height and
 * pixel-format choice, then writes them back into a shared context. On Load, values are read from
 * the custom context and copied into the editable boxes. OK enablement is then computed, visual
 * styles applied and saved window bounds restored. Each box's Validating handler records an error
 * message in the ErrorProvider. The OK click checks those recorded errors and, if there are none,
 * writes the values to the context and invokes the registered context-changed handlers. On
 * closing, the window bounds are assigned to the settings object returned by the settings store.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZenviNex;

internal sealed class SettingsDialog : Form
{
	/// <summary>
	/// Handlers receive ContextEventArgs wrapping this dialog's context, after the edited values
	/// have been written into it.
	/// </summary>
	internal delegate void ContextChangedHandler(object sender, ContextEventArgs e);

	/// <summary>
	/// Read and written only through IsModified and SetIsModified.
	/// </summary>
	private bool inputIsValid;

	private ILog log;

	private ICustomContext context;

	private IAppSettingsStore settingsStore;

	/// <summary>
	/// Multicast list built by AddContextChanged and invoked by CommitModifications; null while no
	/// handler is registered.
	/// </summary>
	private SettingsDialog.ContextChangedHandler contextChanged;

	private Panel previewPanel;

	private PictureBox previewBox;

	private Label textLabel;

	private Label imageSize;

	private ToolTip dialogToolTip;

	private HelpProvider dialogHelpProvider;

	private ErrorProvider dialogErrorProvider;

	private Panel mainPanel;

	private Label mainLabel1;

	private Label mainLabel2;

	private GroupBox groupBox1;

	private GroupBox inputGroupBox;

	private Label groupLabel4;

	private TextBox defaultWidth;

	private Label groupLabel5;

	private TextBox defaultHeight;

	private ComboBox defaultPixelFormat;

	private Label defSizeLabel;

	private Label widthLabel;

	private Label heightLabel;

	private Label width;

	private Label height;

	private Button setFromOpenedButton;

	private Button helpButton;

	private Button cancelButton;

	private Button okButton;

	private System.ComponentModel.IContainer components;

	public SettingsDialog()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// Synchronized locks on this instance, so adding and removing handlers from other threads
	/// cannot lose an update.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void AddContextChanged(SettingsDialog.ContextChangedHandler e)
	{
		// Combining with a null list yields the new handler alone; adding the same handler twice
		// makes it run twice per commit.
		this.contextChanged = (SettingsDialog.ContextChangedHandler)Delegate.Combine(this.contextChanged, e);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void RemoveContextChanged(SettingsDialog.ContextChangedHandler e)
	{
		// Removes the last matching occurrence; removing a handler that was never added leaves the
		// list unchanged.
		this.contextChanged = (SettingsDialog.ContextChangedHandler)Delegate.Remove(this.contextChanged, e);
	}

	/// <summary>
	/// Only the tooltip is created with the components container; child controls are disposed by
	/// base.Dispose through the Controls collection.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Layout, text, help and tooltip values come from the resource file under "control.Property"
	/// keys, with layout suspended until all are set. The pixel-format Validating handler only
	/// re-evaluates OK. The width and height handlers validate first and then re-evaluate OK. Text
	/// and selection changes set the modified flag. The set-from-opened button copies the
	/// calculated labels into the boxes. When a recorded error exists, the OK click shows a message
	/// and sets DialogResult to None to keep the dialog open.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		ResourceManager resources = new ResourceManager(typeof(SettingsDialog));
		this.previewPanel = new Panel();
		this.previewBox = new PictureBox();
		this.textLabel = new Label();
		this.imageSize = new Label();
		this.mainLabel1 = new Label();
		this.mainLabel2 = new Label();
		this.dialogToolTip = new ToolTip(this.components);
		this.mainPanel = new Panel();
		this.inputGroupBox = new GroupBox();
		this.defSizeLabel = new Label();
		this.defaultPixelFormat = new ComboBox();
		this.groupBox1 = new GroupBox();
		this.setFromOpenedButton = new Button();
		this.heightLabel = new Label();
		this.widthLabel = new Label();
		this.width = new Label();
		this.height = new Label();
		this.groupLabel4 = new Label();
		this.defaultWidth = new TextBox();
		this.groupLabel5 = new Label();
		this.defaultHeight = new TextBox();
		this.helpButton = new Button();
		this.cancelButton = new Button();
		this.okButton = new Button();
		this.dialogHelpProvider = new HelpProvider();
		this.dialogErrorProvider = new ErrorProvider();
		this.previewPanel.SuspendLayout();
		this.mainPanel.SuspendLayout();
		this.inputGroupBox.SuspendLayout();
		this.groupBox1.SuspendLayout();
		base.SuspendLayout();
		this.previewPanel.AccessibleDescription = resources.GetString("previewPanel.AccessibleDescription");
		this.previewPanel.AccessibleName = resources.GetString("previewPanel.AccessibleName");
		this.previewPanel.Anchor = (AnchorStyles)resources.GetObject("previewPanel.Anchor");
		this.previewPanel.AutoScroll = (bool)resources.GetObject("previewPanel.AutoScroll");
		this.previewPanel.AutoScrollMargin = (Size)resources.GetObject("previewPanel.AutoScrollMargin");
		this.previewPanel.AutoScrollMinSize = (Size)resources.GetObject("previewPanel.AutoScrollMinSize");
		this.previewPanel.BackColor = SystemColors.ControlLightLight;
		this.previewPanel.BackgroundImage = (Image)resources.GetObject("previewPanel.BackgroundImage");
		this.previewPanel.Controls.Add(this.previewBox);
		this.previewPanel.Controls.Add(this.textLabel);
		this.previewPanel.Controls.Add(this.imageSize);
		this.previewPanel.Dock = (DockStyle)resources.GetObject("previewPanel.Dock");
		this.previewPanel.Enabled = (bool)resources.GetObject("previewPanel.Enabled");
		this.dialogErrorProvider.SetError(this.previewPanel, resources.GetString("previewPanel.Error"));
		this.previewPanel.Font = (Font)resources.GetObject("previewPanel.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.previewPanel, resources.GetString("previewPanel.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.previewPanel, (HelpNavigator)resources.GetObject("previewPanel.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.previewPanel, resources.GetString("previewPanel.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.previewPanel, (ErrorIconAlignment)resources.GetObject("previewPanel.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.previewPanel, (int)resources.GetObject("previewPanel.IconPadding"));
		this.previewPanel.ImeMode = (ImeMode)resources.GetObject("previewPanel.ImeMode");
		this.previewPanel.Location = (Point)resources.GetObject("previewPanel.Location");
		this.previewPanel.Name = "previewPanel";
		this.previewPanel.RightToLeft = (RightToLeft)resources.GetObject("previewPanel.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.previewPanel, (bool)resources.GetObject("previewPanel.ShowHelp"));
		this.previewPanel.Size = (Size)resources.GetObject("previewPanel.Size");
		this.previewPanel.TabIndex = (int)resources.GetObject("previewPanel.TabIndex");
		this.previewPanel.Text = resources.GetString("previewPanel.Text");
		this.dialogToolTip.SetToolTip(this.previewPanel, resources.GetString("previewPanel.ToolTip"));
		this.previewPanel.Visible = (bool)resources.GetObject("previewPanel.Visible");
		this.previewBox.AccessibleDescription = resources.GetString("previewBox.AccessibleDescription");
		this.previewBox.AccessibleName = resources.GetString("previewBox.AccessibleName");
		this.previewBox.Anchor = (AnchorStyles)resources.GetObject("previewBox.Anchor");
		this.previewBox.BackgroundImage = (Image)resources.GetObject("previewBox.BackgroundImage");
		this.previewBox.Dock = (DockStyle)resources.GetObject("previewBox.Dock");
		this.previewBox.Enabled = (bool)resources.GetObject("previewBox.Enabled");
		this.dialogErrorProvider.SetError(this.previewBox, resources.GetString("previewBox.Error"));
		this.previewBox.Font = (Font)resources.GetObject("previewBox.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.previewBox, resources.GetString("previewBox.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.previewBox, (HelpNavigator)resources.GetObject("previewBox.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.previewBox, resources.GetString("previewBox.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.previewBox, (ErrorIconAlignment)resources.GetObject("previewBox.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.previewBox, (int)resources.GetObject("previewBox.IconPadding"));
		this.previewBox.Image = (Image)resources.GetObject("previewBox.Image");
		this.previewBox.ImeMode = (ImeMode)resources.GetObject("previewBox.ImeMode");
		this.previewBox.Location = (Point)resources.GetObject("previewBox.Location");
		this.previewBox.Name = "previewBox";
		this.previewBox.RightToLeft = (RightToLeft)resources.GetObject("previewBox.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.previewBox, (bool)resources.GetObject("previewBox.ShowHelp"));
		this.previewBox.Size = (Size)resources.GetObject("previewBox.Size");
		this.previewBox.SizeMode = (PictureBoxSizeMode)resources.GetObject("previewBox.SizeMode");
		this.previewBox.TabIndex = (int)resources.GetObject("previewBox.TabIndex");
		this.previewBox.TabStop = false;
		this.previewBox.Text = resources.GetString("previewBox.Text");
		this.dialogToolTip.SetToolTip(this.previewBox, resources.GetString("previewBox.ToolTip"));
		this.previewBox.Visible = (bool)resources.GetObject("previewBox.Visible");
		this.textLabel.AccessibleDescription = resources.GetString("textLabel.AccessibleDescription");
		this.textLabel.AccessibleName = resources.GetString("textLabel.AccessibleName");
		this.textLabel.Anchor = (AnchorStyles)resources.GetObject("textLabel.Anchor");
		this.textLabel.AutoSize = (bool)resources.GetObject("textLabel.AutoSize");
		this.textLabel.Dock = (DockStyle)resources.GetObject("textLabel.Dock");
		this.textLabel.Enabled = (bool)resources.GetObject("textLabel.Enabled");
		this.dialogErrorProvider.SetError(this.textLabel, resources.GetString("textLabel.Error"));
		this.textLabel.FlatStyle = FlatStyle.System;
		this.textLabel.Font = (Font)resources.GetObject("textLabel.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.textLabel, resources.GetString("textLabel.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.textLabel, (HelpNavigator)resources.GetObject("textLabel.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.textLabel, resources.GetString("textLabel.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.textLabel, (ErrorIconAlignment)resources.GetObject("textLabel.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.textLabel, (int)resources.GetObject("textLabel.IconPadding"));
		this.textLabel.Image = (Image)resources.GetObject("textLabel.Image");
		this.textLabel.ImageAlign = (ContentAlignment)resources.GetObject("textLabel.ImageAlign");
		this.textLabel.ImageIndex = (int)resources.GetObject("textLabel.ImageIndex");
		this.textLabel.ImeMode = (ImeMode)resources.GetObject("textLabel.ImeMode");
		this.textLabel.Location = (Point)resources.GetObject("textLabel.Location");
		this.textLabel.Name = "textLabel";
		this.textLabel.RightToLeft = (RightToLeft)resources.GetObject("textLabel.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.textLabel, (bool)resources.GetObject("textLabel.ShowHelp"));
		this.textLabel.Size = (Size)resources.GetObject("textLabel.Size");
		this.textLabel.TabIndex = (int)resources.GetObject("textLabel.TabIndex");
		this.textLabel.Text = resources.GetString("textLabel.Text");
		this.textLabel.TextAlign = (ContentAlignment)resources.GetObject("textLabel.TextAlign");
		this.dialogToolTip.SetToolTip(this.textLabel, resources.GetString("textLabel.ToolTip"));
		this.textLabel.Visible = (bool)resources.GetObject("textLabel.Visible");
		this.imageSize.AccessibleDescription = resources.GetString("imageSize.AccessibleDescription");
		this.imageSize.AccessibleName = resources.GetString("imageSize.AccessibleName");
		this.imageSize.Anchor = (AnchorStyles)resources.GetObject("imageSize.Anchor");
		this.imageSize.AutoSize = (bool)resources.GetObject("imageSize.AutoSize");
		this.imageSize.Dock = (DockStyle)resources.GetObject("imageSize.Dock");
		this.imageSize.Enabled = (bool)resources.GetObject("imageSize.Enabled");
		this.dialogErrorProvider.SetError(this.imageSize, resources.GetString("imageSize.Error"));
		this.imageSize.FlatStyle = FlatStyle.System;
		this.imageSize.Font = (Font)resources.GetObject("imageSize.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.imageSize, resources.GetString("imageSize.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.imageSize, (HelpNavigator)resources.GetObject("imageSize.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.imageSize, resources.GetString("imageSize.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.imageSize, (ErrorIconAlignment)resources.GetObject("imageSize.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.imageSize, (int)resources.GetObject("imageSize.IconPadding"));
		this.imageSize.Image = (Image)resources.GetObject("imageSize.Image");
		this.imageSize.ImageAlign = (ContentAlignment)resources.GetObject("imageSize.ImageAlign");
		this.imageSize.ImageIndex = (int)resources.GetObject("imageSize.ImageIndex");
		this.imageSize.ImeMode = (ImeMode)resources.GetObject("imageSize.ImeMode");
		this.imageSize.Location = (Point)resources.GetObject("imageSize.Location");
		this.imageSize.Name = "imageSize";
		this.imageSize.RightToLeft = (RightToLeft)resources.GetObject("imageSize.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.imageSize, (bool)resources.GetObject("imageSize.ShowHelp"));
		this.imageSize.Size = (Size)resources.GetObject("imageSize.Size");
		this.imageSize.TabIndex = (int)resources.GetObject("imageSize.TabIndex");
		this.imageSize.Text = resources.GetString("imageSize.Text");
		this.imageSize.TextAlign = (ContentAlignment)resources.GetObject("imageSize.TextAlign");
		this.dialogToolTip.SetToolTip(this.imageSize, resources.GetString("imageSize.ToolTip"));
		this.imageSize.Visible = (bool)resources.GetObject("imageSize.Visible");
		this.mainLabel1.AccessibleDescription = resources.GetString("mainLabel1.AccessibleDescription");
		this.mainLabel1.AccessibleName = resources.GetString("mainLabel1.AccessibleName");
		this.mainLabel1.Anchor = (AnchorStyles)resources.GetObject("mainLabel1.Anchor");
		this.mainLabel1.AutoSize = (bool)resources.GetObject("mainLabel1.AutoSize");
		this.mainLabel1.BorderStyle = BorderStyle.Fixed3D;
		this.mainLabel1.Dock = (DockStyle)resources.GetObject("mainLabel1.Dock");
		this.mainLabel1.Enabled = (bool)resources.GetObject("mainLabel1.Enabled");
		this.dialogErrorProvider.SetError(this.mainLabel1, resources.GetString("mainLabel1.Error"));
		this.mainLabel1.FlatStyle = FlatStyle.System;
		this.mainLabel1.Font = (Font)resources.GetObject("mainLabel1.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.mainLabel1, resources.GetString("mainLabel1.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.mainLabel1, (HelpNavigator)resources.GetObject("mainLabel1.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.mainLabel1, resources.GetString("mainLabel1.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.mainLabel1, (ErrorIconAlignment)resources.GetObject("mainLabel1.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.mainLabel1, (int)resources.GetObject("mainLabel1.IconPadding"));
		this.mainLabel1.Image = (Image)resources.GetObject("mainLabel1.Image");
		this.mainLabel1.ImageAlign = (ContentAlignment)resources.GetObject("mainLabel1.ImageAlign");
		this.mainLabel1.ImageIndex = (int)resources.GetObject("mainLabel1.ImageIndex");
		this.mainLabel1.ImeMode = (ImeMode)resources.GetObject("mainLabel1.ImeMode");
		this.mainLabel1.Location = (Point)resources.GetObject("mainLabel1.Location");
		this.mainLabel1.Name = "mainLabel1";
		this.mainLabel1.RightToLeft = (RightToLeft)resources.GetObject("mainLabel1.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.mainLabel1, (bool)resources.GetObject("mainLabel1.ShowHelp"));
		this.mainLabel1.Size = (Size)resources.GetObject("mainLabel1.Size");
		this.mainLabel1.TabIndex = (int)resources.GetObject("mainLabel1.TabIndex");
		this.mainLabel1.Text = resources.GetString("mainLabel1.Text");
		this.mainLabel1.TextAlign = (ContentAlignment)resources.GetObject("mainLabel1.TextAlign");
		this.dialogToolTip.SetToolTip(this.mainLabel1, resources.GetString("mainLabel1.ToolTip"));
		this.mainLabel1.Visible = (bool)resources.GetObject("mainLabel1.Visible");
		this.mainLabel2.AccessibleDescription = resources.GetString("mainLabel2.AccessibleDescription");
		this.mainLabel2.AccessibleName = resources.GetString("mainLabel2.AccessibleName");
		this.mainLabel2.Anchor = (AnchorStyles)resources.GetObject("mainLabel2.Anchor");
		this.mainLabel2.AutoSize = (bool)resources.GetObject("mainLabel2.AutoSize");
		this.mainLabel2.BorderStyle = BorderStyle.Fixed3D;
		this.mainLabel2.Dock = (DockStyle)resources.GetObject("mainLabel2.Dock");
		this.mainLabel2.Enabled = (bool)resources.GetObject("mainLabel2.Enabled");
		this.dialogErrorProvider.SetError(this.mainLabel2, resources.GetString("mainLabel2.Error"));
		this.mainLabel2.FlatStyle = FlatStyle.System;
		this.mainLabel2.Font = (Font)resources.GetObject("mainLabel2.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.mainLabel2, resources.GetString("mainLabel2.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.mainLabel2, (HelpNavigator)resources.GetObject("mainLabel2.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.mainLabel2, resources.GetString("mainLabel2.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.mainLabel2, (ErrorIconAlignment)resources.GetObject("mainLabel2.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.mainLabel2, (int)resources.GetObject("mainLabel2.IconPadding"));
		this.mainLabel2.Image = (Image)resources.GetObject("mainLabel2.Image");
		this.mainLabel2.ImageAlign = (ContentAlignment)resources.GetObject("mainLabel2.ImageAlign");
		this.mainLabel2.ImageIndex = (int)resources.GetObject("mainLabel2.ImageIndex");
		this.mainLabel2.ImeMode = (ImeMode)resources.GetObject("mainLabel2.ImeMode");
		this.mainLabel2.Location = (Point)resources.GetObject("mainLabel2.Location");
		this.mainLabel2.Name = "mainLabel2";
		this.mainLabel2.RightToLeft = (RightToLeft)resources.GetObject("mainLabel2.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.mainLabel2, (bool)resources.GetObject("mainLabel2.ShowHelp"));
		this.mainLabel2.Size = (Size)resources.GetObject("mainLabel2.Size");
		this.mainLabel2.TabIndex = (int)resources.GetObject("mainLabel2.TabIndex");
		this.mainLabel2.Text = resources.GetString("mainLabel2.Text");
		this.mainLabel2.TextAlign = (ContentAlignment)resources.GetObject("mainLabel2.TextAlign");
		this.dialogToolTip.SetToolTip(this.mainLabel2, resources.GetString("mainLabel2.ToolTip"));
		this.mainLabel2.Visible = (bool)resources.GetObject("mainLabel2.Visible");
		this.mainPanel.AccessibleDescription = resources.GetString("mainPanel.AccessibleDescription");
		this.mainPanel.AccessibleName = resources.GetString("mainPanel.AccessibleName");
		this.mainPanel.Anchor = (AnchorStyles)resources.GetObject("mainPanel.Anchor");
		this.mainPanel.AutoScroll = (bool)resources.GetObject("mainPanel.AutoScroll");
		this.mainPanel.AutoScrollMargin = (Size)resources.GetObject("mainPanel.AutoScrollMargin");
		this.mainPanel.AutoScrollMinSize = (Size)resources.GetObject("mainPanel.AutoScrollMinSize");
		this.mainPanel.BackgroundImage = (Image)resources.GetObject("mainPanel.BackgroundImage");
		this.mainPanel.Controls.Add(this.inputGroupBox);
		this.mainPanel.Controls.Add(this.groupBox1);
		this.mainPanel.Dock = (DockStyle)resources.GetObject("mainPanel.Dock");
		this.mainPanel.DockPadding.All = 8;
		this.mainPanel.Enabled = (bool)resources.GetObject("mainPanel.Enabled");
		this.dialogErrorProvider.SetError(this.mainPanel, resources.GetString("mainPanel.Error"));
		this.mainPanel.Font = (Font)resources.GetObject("mainPanel.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.mainPanel, resources.GetString("mainPanel.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.mainPanel, (HelpNavigator)resources.GetObject("mainPanel.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.mainPanel, resources.GetString("mainPanel.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.mainPanel, (ErrorIconAlignment)resources.GetObject("mainPanel.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.mainPanel, (int)resources.GetObject("mainPanel.IconPadding"));
		this.mainPanel.ImeMode = (ImeMode)resources.GetObject("mainPanel.ImeMode");
		this.mainPanel.Location = (Point)resources.GetObject("mainPanel.Location");
		this.mainPanel.Name = "mainPanel";
		this.mainPanel.RightToLeft = (RightToLeft)resources.GetObject("mainPanel.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.mainPanel, (bool)resources.GetObject("mainPanel.ShowHelp"));
		this.mainPanel.Size = (Size)resources.GetObject("mainPanel.Size");
		this.mainPanel.TabIndex = (int)resources.GetObject("mainPanel.TabIndex");
		this.mainPanel.Text = resources.GetString("mainPanel.Text");
		this.dialogToolTip.SetToolTip(this.mainPanel, resources.GetString("mainPanel.ToolTip"));
		this.mainPanel.Visible = (bool)resources.GetObject("mainPanel.Visible");
		this.inputGroupBox.AccessibleDescription = resources.GetString("inputGroupBox.AccessibleDescription");
		this.inputGroupBox.AccessibleName = resources.GetString("inputGroupBox.AccessibleName");
		this.inputGroupBox.Anchor = (AnchorStyles)resources.GetObject("inputGroupBox.Anchor");
		this.inputGroupBox.BackgroundImage = (Image)resources.GetObject("inputGroupBox.BackgroundImage");
		this.inputGroupBox.Controls.Add(this.defSizeLabel);
		this.inputGroupBox.Controls.Add(this.defaultPixelFormat);
		this.inputGroupBox.Dock = (DockStyle)resources.GetObject("inputGroupBox.Dock");
		this.inputGroupBox.Enabled = (bool)resources.GetObject("inputGroupBox.Enabled");
		this.dialogErrorProvider.SetError(this.inputGroupBox, resources.GetString("inputGroupBox.Error"));
		this.inputGroupBox.FlatStyle = FlatStyle.System;
		this.inputGroupBox.Font = (Font)resources.GetObject("inputGroupBox.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.inputGroupBox, resources.GetString("inputGroupBox.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.inputGroupBox, (HelpNavigator)resources.GetObject("inputGroupBox.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.inputGroupBox, resources.GetString("inputGroupBox.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.inputGroupBox, (ErrorIconAlignment)resources.GetObject("inputGroupBox.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.inputGroupBox, (int)resources.GetObject("inputGroupBox.IconPadding"));
		this.inputGroupBox.ImeMode = (ImeMode)resources.GetObject("inputGroupBox.ImeMode");
		this.inputGroupBox.Location = (Point)resources.GetObject("inputGroupBox.Location");
		this.inputGroupBox.Name = "inputGroupBox";
		this.inputGroupBox.RightToLeft = (RightToLeft)resources.GetObject("inputGroupBox.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.inputGroupBox, (bool)resources.GetObject("inputGroupBox.ShowHelp"));
		this.inputGroupBox.Size = (Size)resources.GetObject("inputGroupBox.Size");
		this.inputGroupBox.TabIndex = (int)resources.GetObject("inputGroupBox.TabIndex");
		this.inputGroupBox.TabStop = false;
		this.inputGroupBox.Text = resources.GetString("inputGroupBox.Text");
		this.dialogToolTip.SetToolTip(this.inputGroupBox, resources.GetString("inputGroupBox.ToolTip"));
		this.inputGroupBox.Visible = (bool)resources.GetObject("inputGroupBox.Visible");
		this.defSizeLabel.AccessibleDescription = resources.GetString("defSizeLabel.AccessibleDescription");
		this.defSizeLabel.AccessibleName = resources.GetString("defSizeLabel.AccessibleName");
		this.defSizeLabel.Anchor = (AnchorStyles)resources.GetObject("defSizeLabel.Anchor");
		this.defSizeLabel.AutoSize = (bool)resources.GetObject("defSizeLabel.AutoSize");
		this.defSizeLabel.Dock = (DockStyle)resources.GetObject("defSizeLabel.Dock");
		this.defSizeLabel.Enabled = (bool)resources.GetObject("defSizeLabel.Enabled");
		this.dialogErrorProvider.SetError(this.defSizeLabel, resources.GetString("defSizeLabel.Error"));
		this.defSizeLabel.FlatStyle = FlatStyle.System;
		this.defSizeLabel.Font = (Font)resources.GetObject("defSizeLabel.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.defSizeLabel, resources.GetString("defSizeLabel.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.defSizeLabel, (HelpNavigator)resources.GetObject("defSizeLabel.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.defSizeLabel, resources.GetString("defSizeLabel.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.defSizeLabel, (ErrorIconAlignment)resources.GetObject("defSizeLabel.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.defSizeLabel, (int)resources.GetObject("defSizeLabel.IconPadding"));
		this.defSizeLabel.Image = (Image)resources.GetObject("defSizeLabel.Image");
		this.defSizeLabel.ImageAlign = (ContentAlignment)resources.GetObject("defSizeLabel.ImageAlign");
		this.defSizeLabel.ImageIndex = (int)resources.GetObject("defSizeLabel.ImageIndex");
		this.defSizeLabel.ImeMode = (ImeMode)resources.GetObject("defSizeLabel.ImeMode");
		this.defSizeLabel.Location = (Point)resources.GetObject("defSizeLabel.Location");
		this.defSizeLabel.Name = "defSizeLabel";
		this.defSizeLabel.RightToLeft = (RightToLeft)resources.GetObject("defSizeLabel.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.defSizeLabel, (bool)resources.GetObject("defSizeLabel.ShowHelp"));
		this.defSizeLabel.Size = (Size)resources.GetObject("defSizeLabel.Size");
		this.defSizeLabel.TabIndex = (int)resources.GetObject("defSizeLabel.TabIndex");
		this.defSizeLabel.Text = resources.GetString("defSizeLabel.Text");
		this.defSizeLabel.TextAlign = (ContentAlignment)resources.GetObject("defSizeLabel.TextAlign");
		this.dialogToolTip.SetToolTip(this.defSizeLabel, resources.GetString("defSizeLabel.ToolTip"));
		this.defSizeLabel.Visible = (bool)resources.GetObject("defSizeLabel.Visible");
		this.defaultPixelFormat.AccessibleDescription = resources.GetString("defaultPixelFormat.AccessibleDescription");
		this.defaultPixelFormat.AccessibleName = resources.GetString("defaultPixelFormat.AccessibleName");
		this.defaultPixelFormat.Anchor = (AnchorStyles)resources.GetObject("defaultPixelFormat.Anchor");
		this.defaultPixelFormat.BackgroundImage = (Image)resources.GetObject("defaultPixelFormat.BackgroundImage");
		this.defaultPixelFormat.Dock = (DockStyle)resources.GetObject("defaultPixelFormat.Dock");
		this.defaultPixelFormat.DropDownStyle = ComboBoxStyle.DropDownList;
		this.defaultPixelFormat.Enabled = (bool)resources.GetObject("defaultPixelFormat.Enabled");
		this.dialogErrorProvider.SetError(this.defaultPixelFormat, resources.GetString("defaultPixelFormat.Error"));
		this.defaultPixelFormat.Font = (Font)resources.GetObject("defaultPixelFormat.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.defaultPixelFormat, resources.GetString("defaultPixelFormat.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.defaultPixelFormat, (HelpNavigator)resources.GetObject("defaultPixelFormat.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.defaultPixelFormat, resources.GetString("defaultPixelFormat.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.defaultPixelFormat, (ErrorIconAlignment)resources.GetObject("defaultPixelFormat.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.defaultPixelFormat, (int)resources.GetObject("defaultPixelFormat.IconPadding"));
		this.defaultPixelFormat.ImeMode = (ImeMode)resources.GetObject("defaultPixelFormat.ImeMode");
		this.defaultPixelFormat.IntegralHeight = (bool)resources.GetObject("defaultPixelFormat.IntegralHeight");
		this.defaultPixelFormat.ItemHeight = (int)resources.GetObject("defaultPixelFormat.ItemHeight");
		this.defaultPixelFormat.Items.AddRange(new object[]
		{
			resources.GetString("defaultPixelFormat.Items"),
			resources.GetString("defaultPixelFormat.Items1"),
			resources.GetString("defaultPixelFormat.Items2"),
			resources.GetString("defaultPixelFormat.Items3"),
			resources.GetString("defaultPixelFormat.Items4"),
			resources.GetString("defaultPixelFormat.Items5"),
			resources.GetString("defaultPixelFormat.Items6"),
			resources.GetString("defaultPixelFormat.Items7")
		});
		this.defaultPixelFormat.Location = (Point)resources.GetObject("defaultPixelFormat.Location");
		this.defaultPixelFormat.MaxDropDownItems = (int)resources.GetObject("defaultPixelFormat.MaxDropDownItems");
		this.defaultPixelFormat.MaxLength = (int)resources.GetObject("defaultPixelFormat.MaxLength");
		this.defaultPixelFormat.Name = "defaultPixelFormat";
		this.defaultPixelFormat.RightToLeft = (RightToLeft)resources.GetObject("defaultPixelFormat.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.defaultPixelFormat, (bool)resources.GetObject("defaultPixelFormat.ShowHelp"));
		this.defaultPixelFormat.Size = (Size)resources.GetObject("defaultPixelFormat.Size");
		this.defaultPixelFormat.TabIndex = (int)resources.GetObject("defaultPixelFormat.TabIndex");
		this.defaultPixelFormat.Text = resources.GetString("defaultPixelFormat.Text");
		this.dialogToolTip.SetToolTip(this.defaultPixelFormat, resources.GetString("defaultPixelFormat.ToolTip"));
		this.defaultPixelFormat.Visible = (bool)resources.GetObject("defaultPixelFormat.Visible");
		this.defaultPixelFormat.Validating += delegate(object e, System.ComponentModel.CancelEventArgs x)
		{
			try
			{
				this.EnableOkButton();
			}
			catch (Exception exception)
			{
				this.GetLog().WriteException(this, exception);
			}
		};
		this.defaultPixelFormat.SelectedValueChanged += delegate(object e, EventArgs x)
		{
			this.SetIsModified(true);
		};
		this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
		this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
		this.groupBox1.Anchor = (AnchorStyles)resources.GetObject("groupBox1.Anchor");
		this.groupBox1.BackgroundImage = (Image)resources.GetObject("groupBox1.BackgroundImage");
		this.groupBox1.Controls.Add(this.setFromOpenedButton);
		this.groupBox1.Controls.Add(this.heightLabel);
		this.groupBox1.Controls.Add(this.widthLabel);
		this.groupBox1.Controls.Add(this.width);
		this.groupBox1.Controls.Add(this.height);
		this.groupBox1.Controls.Add(this.groupLabel4);
		this.groupBox1.Controls.Add(this.defaultWidth);
		this.groupBox1.Controls.Add(this.groupLabel5);
		this.groupBox1.Controls.Add(this.defaultHeight);
		this.groupBox1.Dock = (DockStyle)resources.GetObject("groupBox1.Dock");
		this.groupBox1.Enabled = (bool)resources.GetObject("groupBox1.Enabled");
		this.dialogErrorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
		this.groupBox1.FlatStyle = FlatStyle.System;
		this.groupBox1.Font = (Font)resources.GetObject("groupBox1.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.groupBox1, resources.GetString("groupBox1.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.groupBox1, (HelpNavigator)resources.GetObject("groupBox1.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.groupBox1, resources.GetString("groupBox1.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.groupBox1, (ErrorIconAlignment)resources.GetObject("groupBox1.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.groupBox1, (int)resources.GetObject("groupBox1.IconPadding"));
		this.groupBox1.ImeMode = (ImeMode)resources.GetObject("groupBox1.ImeMode");
		this.groupBox1.Location = (Point)resources.GetObject("groupBox1.Location");
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.RightToLeft = (RightToLeft)resources.GetObject("groupBox1.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.groupBox1, (bool)resources.GetObject("groupBox1.ShowHelp"));
		this.groupBox1.Size = (Size)resources.GetObject("groupBox1.Size");
		this.groupBox1.TabIndex = (int)resources.GetObject("groupBox1.TabIndex");
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = resources.GetString("groupBox1.Text");
		this.dialogToolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
		this.groupBox1.Visible = (bool)resources.GetObject("groupBox1.Visible");
		this.setFromOpenedButton.AccessibleDescription = resources.GetString("setFromOpenedButton.AccessibleDescription");
		this.setFromOpenedButton.AccessibleName = resources.GetString("setFromOpenedButton.AccessibleName");
		this.setFromOpenedButton.Anchor = (AnchorStyles)resources.GetObject("setFromOpenedButton.Anchor");
		this.setFromOpenedButton.BackgroundImage = (Image)resources.GetObject("setFromOpenedButton.BackgroundImage");
		this.setFromOpenedButton.Dock = (DockStyle)resources.GetObject("setFromOpenedButton.Dock");
		this.setFromOpenedButton.Enabled = (bool)resources.GetObject("setFromOpenedButton.Enabled");
		this.dialogErrorProvider.SetError(this.setFromOpenedButton, resources.GetString("setFromOpenedButton.Error"));
		this.setFromOpenedButton.FlatStyle = (FlatStyle)resources.GetObject("setFromOpenedButton.FlatStyle");
		this.setFromOpenedButton.Font = (Font)resources.GetObject("setFromOpenedButton.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.setFromOpenedButton, resources.GetString("setFromOpenedButton.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.setFromOpenedButton, (HelpNavigator)resources.GetObject("setFromOpenedButton.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.setFromOpenedButton, resources.GetString("setFromOpenedButton.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.setFromOpenedButton, (ErrorIconAlignment)resources.GetObject("setFromOpenedButton.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.setFromOpenedButton, (int)resources.GetObject("setFromOpenedButton.IconPadding"));
		this.setFromOpenedButton.Image = (Image)resources.GetObject("setFromOpenedButton.Image");
		this.setFromOpenedButton.ImageAlign = (ContentAlignment)resources.GetObject("setFromOpenedButton.ImageAlign");
		this.setFromOpenedButton.ImageIndex = (int)resources.GetObject("setFromOpenedButton.ImageIndex");
		this.setFromOpenedButton.ImeMode = (ImeMode)resources.GetObject("setFromOpenedButton.ImeMode");
		this.setFromOpenedButton.Location = (Point)resources.GetObject("setFromOpenedButton.Location");
		this.setFromOpenedButton.Name = "setFromOpenedButton";
		this.setFromOpenedButton.RightToLeft = (RightToLeft)resources.GetObject("setFromOpenedButton.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.setFromOpenedButton, (bool)resources.GetObject("setFromOpenedButton.ShowHelp"));
		this.setFromOpenedButton.Size = (Size)resources.GetObject("setFromOpenedButton.Size");
		this.setFromOpenedButton.TabIndex = (int)resources.GetObject("setFromOpenedButton.TabIndex");
		this.setFromOpenedButton.Text = resources.GetString("setFromOpenedButton.Text");
		this.setFromOpenedButton.TextAlign = (ContentAlignment)resources.GetObject("setFromOpenedButton.TextAlign");
		this.dialogToolTip.SetToolTip(this.setFromOpenedButton, resources.GetString("setFromOpenedButton.ToolTip"));
		this.setFromOpenedButton.Visible = (bool)resources.GetObject("setFromOpenedButton.Visible");
		this.setFromOpenedButton.Click += delegate(object e, EventArgs x)
		{
			try
			{
				this.defaultHeight.Text = this.height.Text;
				this.defaultWidth.Text = this.width.Text;
			}
			catch (Exception exception)
			{
				this.GetLog().WriteException(this, exception);
			}
		};
		this.heightLabel.AccessibleDescription = resources.GetString("heightLabel.AccessibleDescription");
		this.heightLabel.AccessibleName = resources.GetString("heightLabel.AccessibleName");
		this.heightLabel.Anchor = (AnchorStyles)resources.GetObject("heightLabel.Anchor");
		this.heightLabel.AutoSize = (bool)resources.GetObject("heightLabel.AutoSize");
		this.heightLabel.Dock = (DockStyle)resources.GetObject("heightLabel.Dock");
		this.heightLabel.Enabled = (bool)resources.GetObject("heightLabel.Enabled");
		this.dialogErrorProvider.SetError(this.heightLabel, resources.GetString("heightLabel.Error"));
		this.heightLabel.FlatStyle = FlatStyle.System;
		this.heightLabel.Font = (Font)resources.GetObject("heightLabel.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.heightLabel, resources.GetString("heightLabel.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.heightLabel, (HelpNavigator)resources.GetObject("heightLabel.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.heightLabel, resources.GetString("heightLabel.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.heightLabel, (ErrorIconAlignment)resources.GetObject("heightLabel.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.heightLabel, (int)resources.GetObject("heightLabel.IconPadding"));
		this.heightLabel.Image = (Image)resources.GetObject("heightLabel.Image");
		this.heightLabel.ImageAlign = (ContentAlignment)resources.GetObject("heightLabel.ImageAlign");
		this.heightLabel.ImageIndex = (int)resources.GetObject("heightLabel.ImageIndex");
		this.heightLabel.ImeMode = (ImeMode)resources.GetObject("heightLabel.ImeMode");
		this.heightLabel.Location = (Point)resources.GetObject("heightLabel.Location");
		this.heightLabel.Name = "heightLabel";
		this.heightLabel.RightToLeft = (RightToLeft)resources.GetObject("heightLabel.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.heightLabel, (bool)resources.GetObject("heightLabel.ShowHelp"));
		this.heightLabel.Size = (Size)resources.GetObject("heightLabel.Size");
		this.heightLabel.TabIndex = (int)resources.GetObject("heightLabel.TabIndex");
		this.heightLabel.Text = resources.GetString("heightLabel.Text");
		this.heightLabel.TextAlign = (ContentAlignment)resources.GetObject("heightLabel.TextAlign");
		this.dialogToolTip.SetToolTip(this.heightLabel, resources.GetString("heightLabel.ToolTip"));
		this.heightLabel.Visible = (bool)resources.GetObject("heightLabel.Visible");
		this.widthLabel.AccessibleDescription = resources.GetString("widthLabel.AccessibleDescription");
		this.widthLabel.AccessibleName = resources.GetString("widthLabel.AccessibleName");
		this.widthLabel.Anchor = (AnchorStyles)resources.GetObject("widthLabel.Anchor");
		this.widthLabel.AutoSize = (bool)resources.GetObject("widthLabel.AutoSize");
		this.widthLabel.Dock = (DockStyle)resources.GetObject("widthLabel.Dock");
		this.widthLabel.Enabled = (bool)resources.GetObject("widthLabel.Enabled");
		this.dialogErrorProvider.SetError(this.widthLabel, resources.GetString("widthLabel.Error"));
		this.widthLabel.FlatStyle = FlatStyle.System;
		this.widthLabel.Font = (Font)resources.GetObject("widthLabel.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.widthLabel, resources.GetString("widthLabel.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.widthLabel, (HelpNavigator)resources.GetObject("widthLabel.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.widthLabel, resources.GetString("widthLabel.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.widthLabel, (ErrorIconAlignment)resources.GetObject("widthLabel.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.widthLabel, (int)resources.GetObject("widthLabel.IconPadding"));
		this.widthLabel.Image = (Image)resources.GetObject("widthLabel.Image");
		this.widthLabel.ImageAlign = (ContentAlignment)resources.GetObject("widthLabel.ImageAlign");
		this.widthLabel.ImageIndex = (int)resources.GetObject("widthLabel.ImageIndex");
		this.widthLabel.ImeMode = (ImeMode)resources.GetObject("widthLabel.ImeMode");
		this.widthLabel.Location = (Point)resources.GetObject("widthLabel.Location");
		this.widthLabel.Name = "widthLabel";
		this.widthLabel.RightToLeft = (RightToLeft)resources.GetObject("widthLabel.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.widthLabel, (bool)resources.GetObject("widthLabel.ShowHelp"));
		this.widthLabel.Size = (Size)resources.GetObject("widthLabel.Size");
		this.widthLabel.TabIndex = (int)resources.GetObject("widthLabel.TabIndex");
		this.widthLabel.Text = resources.GetString("widthLabel.Text");
		this.widthLabel.TextAlign = (ContentAlignment)resources.GetObject("widthLabel.TextAlign");
		this.dialogToolTip.SetToolTip(this.widthLabel, resources.GetString("widthLabel.ToolTip"));
		this.widthLabel.Visible = (bool)resources.GetObject("widthLabel.Visible");
		this.width.AccessibleDescription = resources.GetString("width.AccessibleDescription");
		this.width.AccessibleName = resources.GetString("width.AccessibleName");
		this.width.Anchor = (AnchorStyles)resources.GetObject("width.Anchor");
		this.width.AutoSize = (bool)resources.GetObject("width.AutoSize");
		this.width.BorderStyle = BorderStyle.Fixed3D;
		this.width.Dock = (DockStyle)resources.GetObject("width.Dock");
		this.width.Enabled = (bool)resources.GetObject("width.Enabled");
		this.dialogErrorProvider.SetError(this.width, resources.GetString("width.Error"));
		this.width.FlatStyle = FlatStyle.System;
		this.width.Font = (Font)resources.GetObject("width.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.width, resources.GetString("width.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.width, (HelpNavigator)resources.GetObject("width.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.width, resources.GetString("width.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.width, (ErrorIconAlignment)resources.GetObject("width.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.width, (int)resources.GetObject("width.IconPadding"));
		this.width.Image = (Image)resources.GetObject("width.Image");
		this.width.ImageAlign = (ContentAlignment)resources.GetObject("width.ImageAlign");
		this.width.ImageIndex = (int)resources.GetObject("width.ImageIndex");
		this.width.ImeMode = (ImeMode)resources.GetObject("width.ImeMode");
		this.width.Location = (Point)resources.GetObject("width.Location");
		this.width.Name = "width";
		this.width.RightToLeft = (RightToLeft)resources.GetObject("width.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.width, (bool)resources.GetObject("width.ShowHelp"));
		this.width.Size = (Size)resources.GetObject("width.Size");
		this.width.TabIndex = (int)resources.GetObject("width.TabIndex");
		this.width.Text = resources.GetString("width.Text");
		this.width.TextAlign = (ContentAlignment)resources.GetObject("width.TextAlign");
		this.dialogToolTip.SetToolTip(this.width, resources.GetString("width.ToolTip"));
		this.width.Visible = (bool)resources.GetObject("width.Visible");
		this.height.AccessibleDescription = resources.GetString("height.AccessibleDescription");
		this.height.AccessibleName = resources.GetString("height.AccessibleName");
		this.height.Anchor = (AnchorStyles)resources.GetObject("height.Anchor");
		this.height.AutoSize = (bool)resources.GetObject("height.AutoSize");
		this.height.BorderStyle = BorderStyle.Fixed3D;
		this.height.Dock = (DockStyle)resources.GetObject("height.Dock");
		this.height.Enabled = (bool)resources.GetObject("height.Enabled");
		this.dialogErrorProvider.SetError(this.height, resources.GetString("height.Error"));
		this.height.FlatStyle = FlatStyle.System;
		this.height.Font = (Font)resources.GetObject("height.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.height, resources.GetString("height.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.height, (HelpNavigator)resources.GetObject("height.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.height, resources.GetString("height.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.height, (ErrorIconAlignment)resources.GetObject("height.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.height, (int)resources.GetObject("height.IconPadding"));
		this.height.Image = (Image)resources.GetObject("height.Image");
		this.height.ImageAlign = (ContentAlignment)resources.GetObject("height.ImageAlign");
		this.height.ImageIndex = (int)resources.GetObject("height.ImageIndex");
		this.height.ImeMode = (ImeMode)resources.GetObject("height.ImeMode");
		this.height.Location = (Point)resources.GetObject("height.Location");
		this.height.Name = "height";
		this.height.RightToLeft = (RightToLeft)resources.GetObject("height.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.height, (bool)resources.GetObject("height.ShowHelp"));
		this.height.Size = (Size)resources.GetObject("height.Size");
		this.height.TabIndex = (int)resources.GetObject("height.TabIndex");
		this.height.Text = resources.GetString("height.Text");
		this.height.TextAlign = (ContentAlignment)resources.GetObject("height.TextAlign");
		this.dialogToolTip.SetToolTip(this.height, resources.GetString("height.ToolTip"));
		this.height.Visible = (bool)resources.GetObject("height.Visible");
		this.groupLabel4.AccessibleDescription = resources.GetString("groupLabel4.AccessibleDescription");
		this.groupLabel4.AccessibleName = resources.GetString("groupLabel4.AccessibleName");
		this.groupLabel4.Anchor = (AnchorStyles)resources.GetObject("groupLabel4.Anchor");
		this.groupLabel4.AutoSize = (bool)resources.GetObject("groupLabel4.AutoSize");
		this.groupLabel4.Dock = (DockStyle)resources.GetObject("groupLabel4.Dock");
		this.groupLabel4.Enabled = (bool)resources.GetObject("groupLabel4.Enabled");
		this.dialogErrorProvider.SetError(this.groupLabel4, resources.GetString("groupLabel4.Error"));
		this.groupLabel4.FlatStyle = FlatStyle.System;
		this.groupLabel4.Font = (Font)resources.GetObject("groupLabel4.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.groupLabel4, resources.GetString("groupLabel4.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.groupLabel4, (HelpNavigator)resources.GetObject("groupLabel4.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.groupLabel4, resources.GetString("groupLabel4.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.groupLabel4, (ErrorIconAlignment)resources.GetObject("groupLabel4.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.groupLabel4, (int)resources.GetObject("groupLabel4.IconPadding"));
		this.groupLabel4.Image = (Image)resources.GetObject("groupLabel4.Image");
		this.groupLabel4.ImageAlign = (ContentAlignment)resources.GetObject("groupLabel4.ImageAlign");
		this.groupLabel4.ImageIndex = (int)resources.GetObject("groupLabel4.ImageIndex");
		this.groupLabel4.ImeMode = (ImeMode)resources.GetObject("groupLabel4.ImeMode");
		this.groupLabel4.Location = (Point)resources.GetObject("groupLabel4.Location");
		this.groupLabel4.Name = "groupLabel4";
		this.groupLabel4.RightToLeft = (RightToLeft)resources.GetObject("groupLabel4.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.groupLabel4, (bool)resources.GetObject("groupLabel4.ShowHelp"));
		this.groupLabel4.Size = (Size)resources.GetObject("groupLabel4.Size");
		this.groupLabel4.TabIndex = (int)resources.GetObject("groupLabel4.TabIndex");
		this.groupLabel4.Text = resources.GetString("groupLabel4.Text");
		this.groupLabel4.TextAlign = (ContentAlignment)resources.GetObject("groupLabel4.TextAlign");
		this.dialogToolTip.SetToolTip(this.groupLabel4, resources.GetString("groupLabel4.ToolTip"));
		this.groupLabel4.Visible = (bool)resources.GetObject("groupLabel4.Visible");
		this.defaultWidth.AccessibleDescription = resources.GetString("defaultWidth.AccessibleDescription");
		this.defaultWidth.AccessibleName = resources.GetString("defaultWidth.AccessibleName");
		this.defaultWidth.Anchor = (AnchorStyles)resources.GetObject("defaultWidth.Anchor");
		this.defaultWidth.AutoSize = (bool)resources.GetObject("defaultWidth.AutoSize");
		this.defaultWidth.BackgroundImage = (Image)resources.GetObject("defaultWidth.BackgroundImage");
		this.defaultWidth.Dock = (DockStyle)resources.GetObject("defaultWidth.Dock");
		this.defaultWidth.Enabled = (bool)resources.GetObject("defaultWidth.Enabled");
		this.dialogErrorProvider.SetError(this.defaultWidth, resources.GetString("defaultWidth.Error"));
		this.defaultWidth.Font = (Font)resources.GetObject("defaultWidth.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.defaultWidth, resources.GetString("defaultWidth.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.defaultWidth, (HelpNavigator)resources.GetObject("defaultWidth.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.defaultWidth, resources.GetString("defaultWidth.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.defaultWidth, (ErrorIconAlignment)resources.GetObject("defaultWidth.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.defaultWidth, (int)resources.GetObject("defaultWidth.IconPadding"));
		this.defaultWidth.ImeMode = (ImeMode)resources.GetObject("defaultWidth.ImeMode");
		this.defaultWidth.Location = (Point)resources.GetObject("defaultWidth.Location");
		this.defaultWidth.MaxLength = (int)resources.GetObject("defaultWidth.MaxLength");
		this.defaultWidth.Multiline = (bool)resources.GetObject("defaultWidth.Multiline");
		this.defaultWidth.Name = "defaultWidth";
		this.defaultWidth.PasswordChar = (char)resources.GetObject("defaultWidth.PasswordChar");
		this.defaultWidth.RightToLeft = (RightToLeft)resources.GetObject("defaultWidth.RightToLeft");
		this.defaultWidth.ScrollBars = (ScrollBars)resources.GetObject("defaultWidth.ScrollBars");
		this.dialogHelpProvider.SetShowHelp(this.defaultWidth, (bool)resources.GetObject("defaultWidth.ShowHelp"));
		this.defaultWidth.Size = (Size)resources.GetObject("defaultWidth.Size");
		this.defaultWidth.TabIndex = (int)resources.GetObject("defaultWidth.TabIndex");
		this.defaultWidth.Text = resources.GetString("defaultWidth.Text");
		this.defaultWidth.TextAlign = (HorizontalAlignment)resources.GetObject("defaultWidth.TextAlign");
		this.dialogToolTip.SetToolTip(this.defaultWidth, resources.GetString("defaultWidth.ToolTip"));
		this.defaultWidth.Visible = (bool)resources.GetObject("defaultWidth.Visible");
		this.defaultWidth.WordWrap = (bool)resources.GetObject("defaultWidth.WordWrap");
		this.defaultWidth.Validating += delegate(object e, System.ComponentModel.CancelEventArgs x)
		{
			try
			{
				this.ValidateDialog(this.defaultWidth);
				this.EnableOkButton();
			}
			catch (Exception exception)
			{
				this.GetLog().WriteException(this, exception);
			}
		};
		this.defaultWidth.TextChanged += new EventHandler(this.DefaultWidth_TextChanged);
		this.groupLabel5.AccessibleDescription = resources.GetString("groupLabel5.AccessibleDescription");
		this.groupLabel5.AccessibleName = resources.GetString("groupLabel5.AccessibleName");
		this.groupLabel5.Anchor = (AnchorStyles)resources.GetObject("groupLabel5.Anchor");
		this.groupLabel5.AutoSize = (bool)resources.GetObject("groupLabel5.AutoSize");
		this.groupLabel5.Dock = (DockStyle)resources.GetObject("groupLabel5.Dock");
		this.groupLabel5.Enabled = (bool)resources.GetObject("groupLabel5.Enabled");
		this.dialogErrorProvider.SetError(this.groupLabel5, resources.GetString("groupLabel5.Error"));
		this.groupLabel5.FlatStyle = FlatStyle.System;
		this.groupLabel5.Font = (Font)resources.GetObject("groupLabel5.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.groupLabel5, resources.GetString("groupLabel5.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.groupLabel5, (HelpNavigator)resources.GetObject("groupLabel5.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.groupLabel5, resources.GetString("groupLabel5.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.groupLabel5, (ErrorIconAlignment)resources.GetObject("groupLabel5.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.groupLabel5, (int)resources.GetObject("groupLabel5.IconPadding"));
		this.groupLabel5.Image = (Image)resources.GetObject("groupLabel5.Image");
		this.groupLabel5.ImageAlign = (ContentAlignment)resources.GetObject("groupLabel5.ImageAlign");
		this.groupLabel5.ImageIndex = (int)resources.GetObject("groupLabel5.ImageIndex");
		this.groupLabel5.ImeMode = (ImeMode)resources.GetObject("groupLabel5.ImeMode");
		this.groupLabel5.Location = (Point)resources.GetObject("groupLabel5.Location");
		this.groupLabel5.Name = "groupLabel5";
		this.groupLabel5.RightToLeft = (RightToLeft)resources.GetObject("groupLabel5.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.groupLabel5, (bool)resources.GetObject("groupLabel5.ShowHelp"));
		this.groupLabel5.Size = (Size)resources.GetObject("groupLabel5.Size");
		this.groupLabel5.TabIndex = (int)resources.GetObject("groupLabel5.TabIndex");
		this.groupLabel5.Text = resources.GetString("groupLabel5.Text");
		this.groupLabel5.TextAlign = (ContentAlignment)resources.GetObject("groupLabel5.TextAlign");
		this.dialogToolTip.SetToolTip(this.groupLabel5, resources.GetString("groupLabel5.ToolTip"));
		this.groupLabel5.Visible = (bool)resources.GetObject("groupLabel5.Visible");
		this.defaultHeight.AccessibleDescription = resources.GetString("defaultHeight.AccessibleDescription");
		this.defaultHeight.AccessibleName = resources.GetString("defaultHeight.AccessibleName");
		this.defaultHeight.Anchor = (AnchorStyles)resources.GetObject("defaultHeight.Anchor");
		this.defaultHeight.AutoSize = (bool)resources.GetObject("defaultHeight.AutoSize");
		this.defaultHeight.BackgroundImage = (Image)resources.GetObject("defaultHeight.BackgroundImage");
		this.defaultHeight.Dock = (DockStyle)resources.GetObject("defaultHeight.Dock");
		this.defaultHeight.Enabled = (bool)resources.GetObject("defaultHeight.Enabled");
		this.dialogErrorProvider.SetError(this.defaultHeight, resources.GetString("defaultHeight.Error"));
		this.defaultHeight.Font = (Font)resources.GetObject("defaultHeight.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.defaultHeight, resources.GetString("defaultHeight.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.defaultHeight, (HelpNavigator)resources.GetObject("defaultHeight.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.defaultHeight, resources.GetString("defaultHeight.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.defaultHeight, (ErrorIconAlignment)resources.GetObject("defaultHeight.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.defaultHeight, (int)resources.GetObject("defaultHeight.IconPadding"));
		this.defaultHeight.ImeMode = (ImeMode)resources.GetObject("defaultHeight.ImeMode");
		this.defaultHeight.Location = (Point)resources.GetObject("defaultHeight.Location");
		this.defaultHeight.MaxLength = (int)resources.GetObject("defaultHeight.MaxLength");
		this.defaultHeight.Multiline = (bool)resources.GetObject("defaultHeight.Multiline");
		this.defaultHeight.Name = "defaultHeight";
		this.defaultHeight.PasswordChar = (char)resources.GetObject("defaultHeight.PasswordChar");
		this.defaultHeight.RightToLeft = (RightToLeft)resources.GetObject("defaultHeight.RightToLeft");
		this.defaultHeight.ScrollBars = (ScrollBars)resources.GetObject("defaultHeight.ScrollBars");
		this.dialogHelpProvider.SetShowHelp(this.defaultHeight, (bool)resources.GetObject("defaultHeight.ShowHelp"));
		this.defaultHeight.Size = (Size)resources.GetObject("defaultHeight.Size");
		this.defaultHeight.TabIndex = (int)resources.GetObject("defaultHeight.TabIndex");
		this.defaultHeight.Text = resources.GetString("defaultHeight.Text");
		this.defaultHeight.TextAlign = (HorizontalAlignment)resources.GetObject("defaultHeight.TextAlign");
		this.dialogToolTip.SetToolTip(this.defaultHeight, resources.GetString("defaultHeight.ToolTip"));
		this.defaultHeight.Visible = (bool)resources.GetObject("defaultHeight.Visible");
		this.defaultHeight.WordWrap = (bool)resources.GetObject("defaultHeight.WordWrap");
		this.defaultHeight.Validating += new System.ComponentModel.CancelEventHandler(this.DefaultHeight_Validating);
		this.defaultHeight.TextChanged += delegate(object e, EventArgs x)
		{
			this.SetIsModified(true);
		};
		this.helpButton.AccessibleDescription = resources.GetString("helpButton.AccessibleDescription");
		this.helpButton.AccessibleName = resources.GetString("helpButton.AccessibleName");
		this.helpButton.Anchor = (AnchorStyles)resources.GetObject("helpButton.Anchor");
		this.helpButton.BackgroundImage = (Image)resources.GetObject("helpButton.BackgroundImage");
		this.helpButton.Dock = (DockStyle)resources.GetObject("helpButton.Dock");
		this.helpButton.Enabled = (bool)resources.GetObject("helpButton.Enabled");
		this.dialogErrorProvider.SetError(this.helpButton, resources.GetString("helpButton.Error"));
		this.helpButton.FlatStyle = (FlatStyle)resources.GetObject("helpButton.FlatStyle");
		this.helpButton.Font = (Font)resources.GetObject("helpButton.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.helpButton, resources.GetString("helpButton.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.helpButton, (HelpNavigator)resources.GetObject("helpButton.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.helpButton, resources.GetString("helpButton.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.helpButton, (ErrorIconAlignment)resources.GetObject("helpButton.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.helpButton, (int)resources.GetObject("helpButton.IconPadding"));
		this.helpButton.Image = (Image)resources.GetObject("helpButton.Image");
		this.helpButton.ImageAlign = (ContentAlignment)resources.GetObject("helpButton.ImageAlign");
		this.helpButton.ImageIndex = (int)resources.GetObject("helpButton.ImageIndex");
		this.helpButton.ImeMode = (ImeMode)resources.GetObject("helpButton.ImeMode");
		this.helpButton.Location = (Point)resources.GetObject("helpButton.Location");
		this.helpButton.Name = "helpButton";
		this.helpButton.RightToLeft = (RightToLeft)resources.GetObject("helpButton.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.helpButton, (bool)resources.GetObject("helpButton.ShowHelp"));
		this.helpButton.Size = (Size)resources.GetObject("helpButton.Size");
		this.helpButton.TabIndex = (int)resources.GetObject("helpButton.TabIndex");
		this.helpButton.Text = resources.GetString("helpButton.Text");
		this.helpButton.TextAlign = (ContentAlignment)resources.GetObject("helpButton.TextAlign");
		this.dialogToolTip.SetToolTip(this.helpButton, resources.GetString("helpButton.ToolTip"));
		this.helpButton.Visible = (bool)resources.GetObject("helpButton.Visible");
		this.helpButton.Click += new EventHandler(this.HelpButton_Click);
		this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
		this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
		this.cancelButton.Anchor = (AnchorStyles)resources.GetObject("cancelButton.Anchor");
		this.cancelButton.BackgroundImage = (Image)resources.GetObject("cancelButton.BackgroundImage");
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Dock = (DockStyle)resources.GetObject("cancelButton.Dock");
		this.cancelButton.Enabled = (bool)resources.GetObject("cancelButton.Enabled");
		this.dialogErrorProvider.SetError(this.cancelButton, resources.GetString("cancelButton.Error"));
		this.cancelButton.FlatStyle = (FlatStyle)resources.GetObject("cancelButton.FlatStyle");
		this.cancelButton.Font = (Font)resources.GetObject("cancelButton.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.cancelButton, resources.GetString("cancelButton.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.cancelButton, (HelpNavigator)resources.GetObject("cancelButton.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.cancelButton, resources.GetString("cancelButton.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.cancelButton, (ErrorIconAlignment)resources.GetObject("cancelButton.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.cancelButton, (int)resources.GetObject("cancelButton.IconPadding"));
		this.cancelButton.Image = (Image)resources.GetObject("cancelButton.Image");
		this.cancelButton.ImageAlign = (ContentAlignment)resources.GetObject("cancelButton.ImageAlign");
		this.cancelButton.ImageIndex = (int)resources.GetObject("cancelButton.ImageIndex");
		this.cancelButton.ImeMode = (ImeMode)resources.GetObject("cancelButton.ImeMode");
		this.cancelButton.Location = (Point)resources.GetObject("cancelButton.Location");
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.RightToLeft = (RightToLeft)resources.GetObject("cancelButton.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.cancelButton, (bool)resources.GetObject("cancelButton.ShowHelp"));
		this.cancelButton.Size = (Size)resources.GetObject("cancelButton.Size");
		this.cancelButton.TabIndex = (int)resources.GetObject("cancelButton.TabIndex");
		this.cancelButton.Text = resources.GetString("cancelButton.Text");
		this.cancelButton.TextAlign = (ContentAlignment)resources.GetObject("cancelButton.TextAlign");
		this.dialogToolTip.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
		this.cancelButton.Visible = (bool)resources.GetObject("cancelButton.Visible");
		this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
		this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
		this.okButton.Anchor = (AnchorStyles)resources.GetObject("okButton.Anchor");
		this.okButton.BackgroundImage = (Image)resources.GetObject("okButton.BackgroundImage");
		this.okButton.DialogResult = DialogResult.OK;
		this.okButton.Dock = (DockStyle)resources.GetObject("okButton.Dock");
		this.okButton.Enabled = (bool)resources.GetObject("okButton.Enabled");
		this.dialogErrorProvider.SetError(this.okButton, resources.GetString("okButton.Error"));
		this.okButton.FlatStyle = (FlatStyle)resources.GetObject("okButton.FlatStyle");
		this.okButton.Font = (Font)resources.GetObject("okButton.Font");
		this.dialogHelpProvider.SetHelpKeyword(this.okButton, resources.GetString("okButton.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this.okButton, (HelpNavigator)resources.GetObject("okButton.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this.okButton, resources.GetString("okButton.HelpString"));
		this.dialogErrorProvider.SetIconAlignment(this.okButton, (ErrorIconAlignment)resources.GetObject("okButton.IconAlignment"));
		this.dialogErrorProvider.SetIconPadding(this.okButton, (int)resources.GetObject("okButton.IconPadding"));
		this.okButton.Image = (Image)resources.GetObject("okButton.Image");
		this.okButton.ImageAlign = (ContentAlignment)resources.GetObject("okButton.ImageAlign");
		this.okButton.ImageIndex = (int)resources.GetObject("okButton.ImageIndex");
		this.okButton.ImeMode = (ImeMode)resources.GetObject("okButton.ImeMode");
		this.okButton.Location = (Point)resources.GetObject("okButton.Location");
		this.okButton.Name = "okButton";
		this.okButton.RightToLeft = (RightToLeft)resources.GetObject("okButton.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this.okButton, (bool)resources.GetObject("okButton.ShowHelp"));
		this.okButton.Size = (Size)resources.GetObject("okButton.Size");
		this.okButton.TabIndex = (int)resources.GetObject("okButton.TabIndex");
		this.okButton.Text = resources.GetString("okButton.Text");
		this.okButton.TextAlign = (ContentAlignment)resources.GetObject("okButton.TextAlign");
		this.dialogToolTip.SetToolTip(this.okButton, resources.GetString("okButton.ToolTip"));
		this.okButton.Visible = (bool)resources.GetObject("okButton.Visible");
		this.okButton.Click += delegate(object e, EventArgs x)
		{
			try
			{
				if (!this.ValidatePanels())
				{
					MessageBox.Show(ApplicationUtilities.GetResourceString(ResourceHelper.GetResourceName("ErrMsg_FormValidationFailed"), "Apply new settings was canceled."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.DialogResult = DialogResult.None;
				}
				else
				{
					if (this.IsModified() && this.CommitModifications())
					{
						this.SetIsModified(false);
					}
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception exception)
			{
				this.GetLog().WriteException(this, exception);
			}
		};
		this.dialogHelpProvider.HelpNamespace = resources.GetString("dialogHelpProvider.HelpNamespace");
		this.dialogErrorProvider.ContainerControl = this;
		this.dialogErrorProvider.Icon = (Icon)resources.GetObject("dialogErrorProvider.Icon");
		this.AcceptButton = this.okButton;
		this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		this.AccessibleName = resources.GetString("$this.AccessibleName");
		this.AutoScaleBaseSize = (Size)resources.GetObject("$this.AutoScaleBaseSize");
		this.AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
		this.AutoScrollMargin = (Size)resources.GetObject("$this.AutoScrollMargin");
		this.AutoScrollMinSize = (Size)resources.GetObject("$this.AutoScrollMinSize");
		this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
		this.CancelButton = this.cancelButton;
		this.ClientSize = (Size)resources.GetObject("$this.ClientSize");
		this.Controls.Add(this.helpButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.mainLabel2);
		this.Controls.Add(this.mainPanel);
		this.Controls.Add(this.mainLabel1);
		this.Controls.Add(this.previewPanel);
		this.Enabled = (bool)resources.GetObject("$this.Enabled");
		this.Font = (Font)resources.GetObject("$this.Font");
		this.dialogHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
		this.dialogHelpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
		this.dialogHelpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
		this.Location = (Point)resources.GetObject("$this.Location");
		this.MaximumSize = (Size)resources.GetObject("$this.MaximumSize");
		this.MinimumSize = (Size)resources.GetObject("$this.MinimumSize");
		this.Name = "OpenOptionsDialog";
		this.RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
		this.dialogHelpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
		this.StartPosition = (FormStartPosition)resources.GetObject("$this.StartPosition");
		this.Text = resources.GetString("$this.Text");
		this.dialogToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
		this.Closing += delegate(object e, System.ComponentModel.CancelEventArgs x)
		{
			try
			{
				this.SaveSettingsAppState();
			}
			catch (Exception exception)
			{
				this.GetLog().WriteException(this, exception);
			}
		};
		this.Load += delegate(object e, EventArgs x)
		{
			try
			{
				this.LoadOpenOptionsDialog();
			}
			catch (Exception exception)
			{
				this.GetLog().WriteException(this, exception);
			}
		};
		this.previewPanel.ResumeLayout(false);
		this.mainPanel.ResumeLayout(false);
		this.inputGroupBox.ResumeLayout(false);
		this.groupBox1.ResumeLayout(false);
		base.ResumeLayout(false);
	}

	/// <summary>
	/// Created lazily so a caller may supply values before the dialog loads.
	/// </summary>
	internal ICustomContext GetCustomContext()
	{
		if (this.context == null)
		{
			this.context = new CustomContext();
		}
		return this.context;
	}

	/// <summary>
	/// The first call resolves a log for the runtime type from the bootstrap's logging handler and
	/// caches it; every event handler's catch block depends on this call.
	/// </summary>
	protected ILog GetLog()
	{
		if (this.log == null)
		{
			ILoggingHandler loggingHandler = AppBootstrap.GetInstance().LoggingHandler;
			this.log = loggingHandler.GetLog(base.GetType());
		}
		return this.log;
	}

	private IAppSettingsStore GetSettingsStore()
	{
		if (this.settingsStore == null)
		{
			// Cached after the first call, so a store changed later is not picked up.
			this.settingsStore = SettingsManager.GetInstance();
		}
		return this.settingsStore;
	}

	/// <summary>
	/// Order matters: filling the default boxes from the detected size raises TextChanged, which
	/// marks the dialog as modified. Visual styles are applied before the current size is taken as
	/// the minimum. Saved bounds are restored after that.
	/// </summary>
	private void LoadOpenOptionsDialog()
	{
		// Convert.ToString turns a null value into an empty string, which leaves OK disabled
		// through EnableOkButton.
		this.height.Text = Convert.ToString(this.GetCustomContext()["CalculatedHeight"]);
		this.width.Text = Convert.ToString(this.GetCustomContext()["CalculatedWidth"]);
		this.defaultHeight.Text = this.height.Text;
		this.defaultWidth.Text = this.width.Text;
		// With no stored index the combo keeps its designer selection.
		if (this.GetCustomContext()["PixelFormatIndex"] != null)
		{
			// An index outside the item list throws; the Load handler catches and logs it, which
			// skips every later step in this method.
			this.defaultPixelFormat.SelectedIndex = Convert.ToInt32(this.GetCustomContext()["PixelFormatIndex"]);
		}
		this.EnableOkButton();
		this.ApplyVisualStyles();
		// Taken after styles are applied, so the user cannot shrink the dialog below its loaded
		// size.
		this.MinimumSize = this.Size;
		this.LoadSettingsAppState();
	}

	/// <summary>
	/// An all-zero saved rectangle is ignored, so the designer position stays.
	/// </summary>
	private void LoadSettingsAppState()
	{
		// The store may return null here, in which case the designer bounds stay.
		SettingsDto settings = this.GetSettingsStore().GetSettings2();
		if (settings != null)
		{
			FormSettingsDto scaleSettings = settings.ScaleSettings;
			if (scaleSettings != null)
			{
				Rectangle rectangle = new Rectangle(scaleSettings.Left, scaleSettings.Top, scaleSettings.Width, scaleSettings.Height);
				if (!rectangle.IsEmpty)
				{
					this.Bounds = rectangle;
				}
			}
		}
	}

	/// <summary>
	/// When the window is minimized or maximized, its restore bounds are stored instead of the
	/// current ones. If they cannot be read, zero bounds are stored, and LoadSettingsAppState then
	/// ignores them.
	/// </summary>
	private void SaveSettingsAppState()
	{
		SettingsDto settings = this.GetSettingsStore().GetSettings2();
		FormSettingsDto formSettingsDto = new FormSettingsDto();
		if (this.WindowState == FormWindowState.Normal)
		{
			formSettingsDto.Left = this.Left;
			formSettingsDto.Top = this.Top;
			formSettingsDto.Width = this.Width;
			formSettingsDto.Height = this.Height;
		}
		else
		{
			// The property is read by name through PropertyUtilities and its result is cast to
			// Rectangle.
			object property = PropertyUtilities.GetProperty(this, "RestoreBounds");
			if (property != null)
			{
				Rectangle rectangle = (Rectangle)property;
				formSettingsDto.Left = rectangle.Left;
				formSettingsDto.Top = rectangle.Top;
				formSettingsDto.Width = rectangle.Width;
				formSettingsDto.Height = rectangle.Height;
			}
		}
		// Assumes the store returns a settings object here; unlike LoadSettingsAppState there is
		// no null check.
		settings.ScaleSettings = formSettingsDto;
	}

	/// <summary>
	/// Styles are applied only if a handler is registered in the app context under the full
	/// interface name.
	/// </summary>
	protected void ApplyVisualStyles()
	{
		// The registration key is the interface's full type name, not a short name.
		string typeName = typeof(IVisualStylesHandler).FullName;
		ICustomContext context = AppBootstrap.GetInstance().Context;
		IVisualStylesHandler handler = context[typeName] as IVisualStylesHandler;
		if (handler != null)
		{
			handler.UpdateControls(this);
		}
	}

	/// <summary>
	/// Writes the edited values into the context first, then notifies handlers, so they read the
	/// new values. Returns false on every path, so the OK handler never clears the modified flag.
	/// </summary>
	private bool CommitModifications()
	{
		// Non-numeric text throws here after earlier keys may already be written; the OK handler
		// catches and logs the exception.
		this.GetCustomContext()["CalculatedHeight"] = Convert.ToInt32(this.defaultHeight.Text);
		this.GetCustomContext()["CalculatedWidth"] = Convert.ToInt32(this.defaultWidth.Text);
		this.GetCustomContext()["PixelFormatIndex"] = this.defaultPixelFormat.SelectedIndex;
		if (this.contextChanged != null)
		{
			// Handlers run synchronously on the calling thread, in registration order, and all
			// share the same context instance.
			this.contextChanged(this, new ContextEventArgs(this.GetCustomContext()));
		}
		return false;
	}

	private void HelpButton_Click(object sender, EventArgs e)
	{
		try
		{
			string helpNamespace = this.dialogHelpProvider.HelpNamespace;
			HelpNavigator helpNavigator = this.dialogHelpProvider.GetHelpNavigator(this);
			string helpKeyword = this.dialogHelpProvider.GetHelpKeyword(this);
			// The help file, navigator and keyword are the form-level values set from resources in
			// InitializeComponent.
			Help.ShowHelp(this, helpNamespace, helpNavigator, helpKeyword);
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void DefaultHeight_Validating(object e, System.ComponentModel.CancelEventArgs x)
	{
		try
		{
			// Cancel is never set, so focus can still leave a box that shows an error.
			this.ValidateDialog(this.defaultHeight);
			this.EnableOkButton();
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void DefaultWidth_TextChanged(object e, EventArgs x)
	{
		this.SetIsModified(true);
	}

	private bool ValidateDialog(Control e)
	{
		string errorString = SettingsDialog.ValidatePixelValue(e.Text);
		if (errorString == null)
		{
			// Setting a null error clears the icon, so IsErrorFoundFor then reports no error for
			// this control.
			this.dialogErrorProvider.SetError(e, null);
			return true;
		}
		this.dialogErrorProvider.SetError(e, errorString);
		return false;
	}

	/// <summary>
	/// Returns null when the text is acceptable, otherwise a message. Null and empty text pass
	/// here; an empty box instead disables OK through EnableOkButton. Accepted range is 1 to 32767,
	/// so "0" or "-5" fail, as does "40000".
	/// </summary>
	private static string ValidatePixelValue(string e)
	{
		if (e == null)
		{
			return null;
		}
		if (e.Length == 0)
		{
			return null;
		}
		string result;
		try
		{
			// For example, "12a" makes Convert throw a FormatException, and "40000" converts but
			// fails the upper bound below.
			int num = Convert.ToInt32(e);
			if (num <= 0)
			{
				result = ApplicationUtilities.FormatResourceString(ResourceHelper.GetResourceName("ErrMsg_FormValidationFailed"), "{0} is not a valid pixel value. Must be greater than 0.", new object[]
				{
					0
				});
				return result;
			}
			if (num > 32767)
			{
				result = ApplicationUtilities.FormatResourceString(ResourceHelper.GetResourceName("ErrMsg_FormValidationFailed"), "{0} is not a valid pixel value. Must be less than 32,767.", new object[]
				{
					32767
				});
				return result;
			}
		}
		catch (Exception ex)
		{
			// Non-numeric text or a value outside Int32 makes Convert throw; its message becomes
			// the error shown beside the box.
			result = ex.Message;
			return result;
		}
		return null;
	}

	/// <summary>
	/// Reads the errors the ErrorProvider already holds and does not re-run validation, so a box
	/// that never raised Validating counts as valid.
	/// </summary>
	private bool ValidatePanels()
	{
		if (this.IsErrorFoundFor(this.defaultHeight))
		{
			return false;
		}
		if (this.IsErrorFoundFor(this.defaultWidth))
		{
			return false;
		}
		return true;
	}

	private bool IsErrorFoundFor(Control e)
	{
		string error = this.dialogErrorProvider.GetError(e);
		// An empty string from the ErrorProvider counts as no error, the same as null.
		return error != null && error.Length > 0;
	}

	/// <summary>
	/// OK stays enabled even while a box shows an error; the OK click rejects that case through
	/// ValidatePanels.
	/// </summary>
	private void EnableOkButton()
	{
		// TextLength counts every character, so a single space enables OK; ValidatePixelValue then
		// rejects that text as non-numeric.
		this.okButton.Enabled = (this.defaultHeight.TextLength > 0 && this.defaultWidth.TextLength > 0);
	}

	/// <summary>
	/// The flag is set by any text or format change and reports that input was modified; it does
	/// not show that the input is valid.
	/// </summary>
	private bool IsModified()
	{
		return this.inputIsValid;
	}

	private void SetIsModified(bool e)
	{
		this.inputIsValid = e;
	}
}

using System;

using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZenviNex;

internal sealed class SettingsForm2 : Form
{
    private bool okEnabled;
    private ILog log;
    private ICustomContext context;
    private IAppSettingsStore settingsStore;
    private SettingsForm2.ContextChangedHandler contextUpdateHandler;

    private System.Windows.Forms.Panel ctlPreviewPanel;
    private System.Windows.Forms.PictureBox ctlPreviewBox;
    private System.Windows.Forms.Label ctlPreviewSizeLabel;
    private System.Windows.Forms.Label ctlPreviewTimeLabel;
    private System.Windows.Forms.ToolTip ctlToolTip;
    private System.Windows.Forms.HelpProvider ctlHelpProvider;
    private System.Windows.Forms.ErrorProvider ctlErrorProvider;
    private System.Windows.Forms.Panel ctlValuesPanel;
    private System.Windows.Forms.Label ctlParameterLabel;
    private Label ctlThresholdLabel;
    private System.Windows.Forms.Label ctlValueLabel;
    private System.Windows.Forms.NumericUpDown ctlThresholdInput;
    private System.Windows.Forms.TrackBar ctlThresholdTrack;
    private System.Windows.Forms.Button ctlUpdateButton;
    private System.Windows.Forms.Button ctlHelpButton;
    private System.Windows.Forms.Button ctlCancelButton;
    private System.Windows.Forms.Button ctlOkButton;
    private System.ComponentModel.IContainer ctlComponents;

    public SettingsForm2()
        : base() {
            this.InitializeComponent();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddContextChanged(SettingsForm2.ContextChangedHandler handler) {
        this.contextUpdateHandler = (SettingsForm2.ContextChangedHandler) Delegate.Combine(contextUpdateHandler, handler);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveContextChanged(SettingsForm2.ContextChangedHandler handler) {
        this.contextUpdateHandler = (SettingsForm2.ContextChangedHandler) Delegate.Remove(contextUpdateHandler, handler);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if(disposing && ctlComponents != null)
            ctlComponents.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.ctlComponents = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SettingsForm2));
        this.ctlPreviewPanel = new System.Windows.Forms.Panel();
        this.ctlPreviewBox = new System.Windows.Forms.PictureBox();
        this.ctlPreviewSizeLabel = new System.Windows.Forms.Label();
        this.ctlPreviewTimeLabel = new System.Windows.Forms.Label();
        this.ctlErrorProvider = new System.Windows.Forms.ErrorProvider();
        this.ctlToolTip = new System.Windows.Forms.ToolTip(this.ctlComponents);
        this.ctlValuesPanel = new System.Windows.Forms.Panel();
        this.ctlParameterLabel = new System.Windows.Forms.Label();
        this.ctlThresholdLabel = new System.Windows.Forms.Label();
        this.ctlValueLabel = new System.Windows.Forms.Label();
        this.ctlThresholdInput = new System.Windows.Forms.NumericUpDown();
        this.ctlThresholdTrack = new System.Windows.Forms.TrackBar();
        this.ctlUpdateButton = new System.Windows.Forms.Button();
        this.ctlHelpButton = new System.Windows.Forms.Button();
        this.ctlCancelButton = new System.Windows.Forms.Button();
        this.ctlOkButton = new System.Windows.Forms.Button();
        this.ctlHelpProvider = new System.Windows.Forms.HelpProvider();
        this.ctlPreviewPanel.SuspendLayout();
        this.ctlValuesPanel.SuspendLayout();
        this.ctlThresholdInput.BeginInit();
        this.ctlThresholdTrack.BeginInit();
        this.SuspendLayout();
        //
        // panelPreview
        //
        this.ctlPreviewPanel.AccessibleDescription = resources.GetString("panelPreview.AccessibleDescription");
        this.ctlPreviewPanel.AccessibleName = resources.GetString("panelPreview.AccessibleName");
        this.ctlPreviewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelPreview.Anchor")));
        this.ctlPreviewPanel.AutoScroll = ((bool)(resources.GetObject("panelPreview.AutoScroll")));
        this.ctlPreviewPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelPreview.AutoScrollMargin")));
        this.ctlPreviewPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelPreview.AutoScrollMinSize")));
        this.ctlPreviewPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.ctlPreviewPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelPreview.BackgroundImage")));
        this.ctlPreviewPanel.Controls.Add(this.ctlPreviewBox);
        this.ctlPreviewPanel.Controls.Add(this.ctlPreviewSizeLabel);
        this.ctlPreviewPanel.Controls.Add(this.ctlPreviewTimeLabel);
        this.ctlPreviewPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelPreview.Dock")));
        this.ctlPreviewPanel.Enabled = ((bool)(resources.GetObject("panelPreview.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlPreviewPanel, resources.GetString("panelPreview.Error"));
        this.ctlPreviewPanel.Font = ((System.Drawing.Font)(resources.GetObject("panelPreview.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlPreviewPanel, resources.GetString("panelPreview.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlPreviewPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelPreview.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlPreviewPanel, resources.GetString("panelPreview.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlPreviewPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelPreview.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlPreviewPanel, ((int)(resources.GetObject("panelPreview.IconPadding"))));
        this.ctlPreviewPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelPreview.ImeMode")));
        this.ctlPreviewPanel.Location = ((System.Drawing.Point)(resources.GetObject("panelPreview.Location")));
        this.ctlPreviewPanel.Name = "ctlPreviewPanel";
        this.ctlPreviewPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelPreview.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlPreviewPanel, ((bool)(resources.GetObject("panelPreview.ShowHelp"))));
        this.ctlPreviewPanel.Size = ((System.Drawing.Size)(resources.GetObject("panelPreview.Size")));
        this.ctlPreviewPanel.TabIndex = ((int)(resources.GetObject("panelPreview.TabIndex")));
        this.ctlPreviewPanel.Text = resources.GetString("panelPreview.Text");
        this.ctlToolTip.SetToolTip(this.ctlPreviewPanel, resources.GetString("panelPreview.ToolTip"));
        this.ctlPreviewPanel.Visible = ((bool)(resources.GetObject("panelPreview.Visible")));
        //
        // previewBox
        //
        this.ctlPreviewBox.AccessibleDescription = resources.GetString("previewBox.AccessibleDescription");
        this.ctlPreviewBox.AccessibleName = resources.GetString("previewBox.AccessibleName");
        this.ctlPreviewBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("previewBox.Anchor")));
        this.ctlPreviewBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("previewBox.BackgroundImage")));
        this.ctlPreviewBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("previewBox.Dock")));
        this.ctlPreviewBox.Enabled = ((bool)(resources.GetObject("previewBox.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlPreviewBox, resources.GetString("previewBox.Error"));
        this.ctlPreviewBox.Font = ((System.Drawing.Font)(resources.GetObject("previewBox.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlPreviewBox, resources.GetString("previewBox.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlPreviewBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("previewBox.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlPreviewBox, resources.GetString("previewBox.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlPreviewBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("previewBox.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlPreviewBox, ((int)(resources.GetObject("previewBox.IconPadding"))));
        this.ctlPreviewBox.Image = ((System.Drawing.Image)(resources.GetObject("previewBox.Image")));
        this.ctlPreviewBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("previewBox.ImeMode")));
        this.ctlPreviewBox.Location = ((System.Drawing.Point)(resources.GetObject("previewBox.Location")));
        this.ctlPreviewBox.Name = "ctlPreviewBox";
        this.ctlPreviewBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("previewBox.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlPreviewBox, ((bool)(resources.GetObject("previewBox.ShowHelp"))));
        this.ctlPreviewBox.Size = ((System.Drawing.Size)(resources.GetObject("previewBox.Size")));
        this.ctlPreviewBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("previewBox.SizeMode")));
        this.ctlPreviewBox.TabIndex = ((int)(resources.GetObject("previewBox.TabIndex")));
        this.ctlPreviewBox.TabStop = false;
        this.ctlPreviewBox.Text = resources.GetString("previewBox.Text");
        this.ctlToolTip.SetToolTip(this.ctlPreviewBox, resources.GetString("previewBox.ToolTip"));
        this.ctlPreviewBox.Visible = ((bool)(resources.GetObject("previewBox.Visible")));
        //
        // previewSizeLabel
        //
        this.ctlPreviewSizeLabel.AccessibleDescription = resources.GetString("previewSizeLabel.AccessibleDescription");
        this.ctlPreviewSizeLabel.AccessibleName = resources.GetString("previewSizeLabel.AccessibleName");
        this.ctlPreviewSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("previewSizeLabel.Anchor")));
        this.ctlPreviewSizeLabel.AutoSize = ((bool)(resources.GetObject("previewSizeLabel.AutoSize")));
        this.ctlPreviewSizeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("previewSizeLabel.Dock")));
        this.ctlPreviewSizeLabel.Enabled = ((bool)(resources.GetObject("previewSizeLabel.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlPreviewSizeLabel, resources.GetString("previewSizeLabel.Error"));
        this.ctlPreviewSizeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.ctlPreviewSizeLabel.Font = ((System.Drawing.Font)(resources.GetObject("previewSizeLabel.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlPreviewSizeLabel, resources.GetString("previewSizeLabel.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlPreviewSizeLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("previewSizeLabel.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlPreviewSizeLabel, resources.GetString("previewSizeLabel.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlPreviewSizeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("previewSizeLabel.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlPreviewSizeLabel, ((int)(resources.GetObject("previewSizeLabel.IconPadding"))));
        this.ctlPreviewSizeLabel.Image = ((System.Drawing.Image)(resources.GetObject("previewSizeLabel.Image")));
        this.ctlPreviewSizeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("previewSizeLabel.ImageAlign")));
        this.ctlPreviewSizeLabel.ImageIndex = ((int)(resources.GetObject("previewSizeLabel.ImageIndex")));
        this.ctlPreviewSizeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("previewSizeLabel.ImeMode")));
        this.ctlPreviewSizeLabel.Location = ((System.Drawing.Point)(resources.GetObject("previewSizeLabel.Location")));
        this.ctlPreviewSizeLabel.Name = "previewSizeLabel";
        this.ctlPreviewSizeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("previewSizeLabel.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlPreviewSizeLabel, ((bool)(resources.GetObject("previewSizeLabel.ShowHelp"))));
        this.ctlPreviewSizeLabel.Size = ((System.Drawing.Size)(resources.GetObject("previewSizeLabel.Size")));
        this.ctlPreviewSizeLabel.TabIndex = ((int)(resources.GetObject("previewSizeLabel.TabIndex")));
        this.ctlPreviewSizeLabel.Text = resources.GetString("previewSizeLabel.Text");
        this.ctlPreviewSizeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("previewSizeLabel.TextAlign")));
        this.ctlToolTip.SetToolTip(this.ctlPreviewSizeLabel, resources.GetString("previewSizeLabel.ToolTip"));
        this.ctlPreviewSizeLabel.Visible = ((bool)(resources.GetObject("previewSizeLabel.Visible")));
        //
        // previewTimeLabel
        //
        this.ctlPreviewTimeLabel.AccessibleDescription = resources.GetString("previewTimeLabel.AccessibleDescription");
        this.ctlPreviewTimeLabel.AccessibleName = resources.GetString("previewTimeLabel.AccessibleName");
        this.ctlPreviewTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("previewTimeLabel.Anchor")));
        this.ctlPreviewTimeLabel.AutoSize = ((bool)(resources.GetObject("previewTimeLabel.AutoSize")));
        this.ctlPreviewTimeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("previewTimeLabel.Dock")));
        this.ctlPreviewTimeLabel.Enabled = ((bool)(resources.GetObject("previewTimeLabel.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlPreviewTimeLabel, resources.GetString("previewTimeLabel.Error"));
        this.ctlPreviewTimeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.ctlPreviewTimeLabel.Font = ((System.Drawing.Font)(resources.GetObject("previewTimeLabel.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlPreviewTimeLabel, resources.GetString("previewTimeLabel.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlPreviewTimeLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("previewTimeLabel.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlPreviewTimeLabel, resources.GetString("previewTimeLabel.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlPreviewTimeLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("previewTimeLabel.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlPreviewTimeLabel, ((int)(resources.GetObject("previewTimeLabel.IconPadding"))));
        this.ctlPreviewTimeLabel.Image = ((System.Drawing.Image)(resources.GetObject("previewTimeLabel.Image")));
        this.ctlPreviewTimeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("previewTimeLabel.ImageAlign")));
        this.ctlPreviewTimeLabel.ImageIndex = ((int)(resources.GetObject("previewTimeLabel.ImageIndex")));
        this.ctlPreviewTimeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("previewTimeLabel.ImeMode")));
        this.ctlPreviewTimeLabel.Location = ((System.Drawing.Point)(resources.GetObject("previewTimeLabel.Location")));
        this.ctlPreviewTimeLabel.Name = "previewTimeLabel";
        this.ctlPreviewTimeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("previewTimeLabel.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlPreviewTimeLabel, ((bool)(resources.GetObject("previewTimeLabel.ShowHelp"))));
        this.ctlPreviewTimeLabel.Size = ((System.Drawing.Size)(resources.GetObject("previewTimeLabel.Size")));
        this.ctlPreviewTimeLabel.TabIndex = ((int)(resources.GetObject("previewTimeLabel.TabIndex")));
        this.ctlPreviewTimeLabel.Text = resources.GetString("previewTimeLabel.Text");
        this.ctlPreviewTimeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("previewTimeLabel.TextAlign")));
        this.ctlToolTip.SetToolTip(this.ctlPreviewTimeLabel, resources.GetString("previewTimeLabel.ToolTip"));
        this.ctlPreviewTimeLabel.Visible = ((bool)(resources.GetObject("previewTimeLabel.Visible")));
        //
        // panelValues
        //
        this.ctlValuesPanel.AccessibleDescription = resources.GetString("panelValues.AccessibleDescription");
        this.ctlValuesPanel.AccessibleName = resources.GetString("panelValues.AccessibleName");
        this.ctlValuesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelValues.Anchor")));
        this.ctlValuesPanel.AutoScroll = ((bool)(resources.GetObject("panelValues.AutoScroll")));
        this.ctlValuesPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelValues.AutoScrollMargin")));
        this.ctlValuesPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelValues.AutoScrollMinSize")));
        this.ctlValuesPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelValues.BackgroundImage")));
        this.ctlValuesPanel.Controls.Add(this.ctlValueLabel);
        this.ctlValuesPanel.Controls.Add(this.ctlThresholdInput);
        this.ctlValuesPanel.Controls.Add(this.ctlThresholdTrack);
        this.ctlValuesPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelValues.Dock")));
        this.ctlValuesPanel.DockPadding.All = 8;
        this.ctlValuesPanel.Enabled = ((bool)(resources.GetObject("panelValues.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlValuesPanel, resources.GetString("panelValues.Error"));
        this.ctlValuesPanel.Font = ((System.Drawing.Font)(resources.GetObject("panelValues.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlValuesPanel, resources.GetString("panelValues.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlValuesPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelValues.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlValuesPanel, resources.GetString("panelValues.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlValuesPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelValues.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlValuesPanel, ((int)(resources.GetObject("panelValues.IconPadding"))));
        this.ctlValuesPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelValues.ImeMode")));
        this.ctlValuesPanel.Location = ((System.Drawing.Point)(resources.GetObject("panelValues.Location")));
        this.ctlValuesPanel.Name = "ctlValuesPanel";
        this.ctlValuesPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelValues.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlValuesPanel, ((bool)(resources.GetObject("panelValues.ShowHelp"))));
        this.ctlValuesPanel.Size = ((System.Drawing.Size)(resources.GetObject("panelValues.Size")));
        this.ctlValuesPanel.TabIndex = ((int)(resources.GetObject("panelValues.TabIndex")));
        this.ctlValuesPanel.Text = resources.GetString("panelValues.Text");
        this.ctlToolTip.SetToolTip(this.ctlValuesPanel, resources.GetString("panelValues.ToolTip"));
        this.ctlValuesPanel.Visible = ((bool)(resources.GetObject("panelValues.Visible")));
        //
        // parameterLabel
        //
        this.ctlParameterLabel.AccessibleDescription = resources.GetString("parameterLabel.AccessibleDescription");
        this.ctlParameterLabel.AccessibleName = resources.GetString("parameterLabel.AccessibleName");
        this.ctlParameterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("parameterLabel.Anchor")));
        this.ctlParameterLabel.AutoSize = ((bool)(resources.GetObject("parameterLabel.AutoSize")));
        this.ctlParameterLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.ctlParameterLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("parameterLabel.Dock")));
        this.ctlParameterLabel.Enabled = ((bool)(resources.GetObject("parameterLabel.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlParameterLabel, resources.GetString("parameterLabel.Error"));
        this.ctlParameterLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.ctlParameterLabel.Font = ((System.Drawing.Font)(resources.GetObject("parameterLabel.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlParameterLabel, resources.GetString("parameterLabel.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlParameterLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("parameterLabel.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlParameterLabel, resources.GetString("parameterLabel.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlParameterLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("parameterLabel.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlParameterLabel, ((int)(resources.GetObject("parameterLabel.IconPadding"))));
        this.ctlParameterLabel.Image = ((System.Drawing.Image)(resources.GetObject("parameterLabel.Image")));
        this.ctlParameterLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("parameterLabel.ImageAlign")));
        this.ctlParameterLabel.ImageIndex = ((int)(resources.GetObject("parameterLabel.ImageIndex")));
        this.ctlParameterLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("parameterLabel.ImeMode")));
        this.ctlParameterLabel.Location = ((System.Drawing.Point)(resources.GetObject("parameterLabel.Location")));
        this.ctlParameterLabel.Name = "ctlParameterLabel";
        this.ctlParameterLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("parameterLabel.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlParameterLabel, ((bool)(resources.GetObject("parameterLabel.ShowHelp"))));
        this.ctlParameterLabel.Size = ((System.Drawing.Size)(resources.GetObject("parameterLabel.Size")));
        this.ctlParameterLabel.TabIndex = ((int)(resources.GetObject("parameterLabel.TabIndex")));
        this.ctlParameterLabel.Text = resources.GetString("parameterLabel.Text");
        this.ctlParameterLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("parameterLabel.TextAlign")));
        this.ctlToolTip.SetToolTip(this.ctlParameterLabel, resources.GetString("parameterLabel.ToolTip"));
        this.ctlParameterLabel.Visible = ((bool)(resources.GetObject("parameterLabel.Visible")));
        //
        // thresholdLabel
        //
        this.ctlThresholdLabel.AccessibleDescription = resources.GetString("thresholdLabel.AccessibleDescription");
        this.ctlThresholdLabel.AccessibleName = resources.GetString("thresholdLabel.AccessibleName");
        this.ctlThresholdLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("thresholdLabel.Anchor")));
        this.ctlThresholdLabel.AutoSize = ((bool)(resources.GetObject("thresholdLabel.AutoSize")));
        this.ctlThresholdLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.ctlThresholdLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("thresholdLabel.Dock")));
        this.ctlThresholdLabel.Enabled = ((bool)(resources.GetObject("thresholdLabel.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlThresholdLabel, resources.GetString("thresholdLabel.Error"));
        this.ctlThresholdLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.ctlThresholdLabel.Font = ((System.Drawing.Font)(resources.GetObject("thresholdLabel.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlThresholdLabel, resources.GetString("thresholdLabel.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlThresholdLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("thresholdLabel.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlThresholdLabel, resources.GetString("thresholdLabel.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlThresholdLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("thresholdLabel.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlThresholdLabel, ((int)(resources.GetObject("thresholdLabel.IconPadding"))));
        this.ctlThresholdLabel.Image = ((System.Drawing.Image)(resources.GetObject("thresholdLabel.Image")));
        this.ctlThresholdLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("thresholdLabel.ImageAlign")));
        this.ctlThresholdLabel.ImageIndex = ((int)(resources.GetObject("thresholdLabel.ImageIndex")));
        this.ctlThresholdLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("thresholdLabel.ImeMode")));
        this.ctlThresholdLabel.Location = ((System.Drawing.Point)(resources.GetObject("thresholdLabel.Location")));
        this.ctlThresholdLabel.Name = "ctlThresholdLabel";
        this.ctlThresholdLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("thresholdLabel.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlThresholdLabel, ((bool)(resources.GetObject("thresholdLabel.ShowHelp"))));
        this.ctlThresholdLabel.Size = ((System.Drawing.Size)(resources.GetObject("thresholdLabel.Size")));
        this.ctlThresholdLabel.TabIndex = ((int)(resources.GetObject("thresholdLabel.TabIndex")));
        this.ctlThresholdLabel.Text = resources.GetString("thresholdLabel.Text");
        this.ctlThresholdLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("thresholdLabel.TextAlign")));
        this.ctlToolTip.SetToolTip(this.ctlThresholdLabel, resources.GetString("thresholdLabel.ToolTip"));
        this.ctlThresholdLabel.Visible = ((bool)(resources.GetObject("thresholdLabel.Visible")));
        //
        // valueLabel
        //
        this.ctlValueLabel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936336365));
        this.ctlValueLabel.AccessibleName = resources.GetString(StringTable.LookupString(-1936336190));
        this.ctlValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936336150))));
        this.ctlValueLabel.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936336246))));
        this.ctlValueLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936336216))));
        this.ctlValueLabel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936336054))));
        this.ctlErrorProvider.SetError(this.ctlValueLabel, resources.GetString(StringTable.LookupString(-1936336021)));
        this.ctlValueLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.ctlValueLabel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936336118))));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlValueLabel, resources.GetString(StringTable.LookupString(-1936336084)));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlValueLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936335927)))));
        this.ctlHelpProvider.SetHelpString(this.ctlValueLabel, resources.GetString(StringTable.LookupString(-1936335888)));
        this.ctlErrorProvider.SetIconAlignment(this.ctlValueLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936335972)))));
        this.ctlErrorProvider.SetIconPadding(this.ctlValueLabel, ((int)(resources.GetObject(StringTable.LookupString(-1936336825)))));
        this.ctlValueLabel.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936336800))));
        this.ctlValueLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936336893))));
        this.ctlValueLabel.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936336849))));
        this.ctlValueLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936336693))));
        this.ctlValueLabel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936336664))));
        this.ctlValueLabel.Name = StringTable.LookupString(-1936336746);
        this.ctlValueLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936336721))));
        this.ctlHelpProvider.SetShowHelp(this.ctlValueLabel, ((bool)(resources.GetObject(StringTable.LookupString(-1936336568)))));
        this.ctlValueLabel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936336522))));
        this.ctlValueLabel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936336632))));
        this.ctlValueLabel.Text = resources.GetString(StringTable.LookupString(-1936336586));
        this.ctlValueLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936336440))));
        this.ctlToolTip.SetToolTip(this.ctlValueLabel, resources.GetString(StringTable.LookupString(-1936336393)));
        this.ctlValueLabel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936336492))));
        //
        // thresholdInput
        //
        this.ctlThresholdInput.AccessibleDescription = resources.GetString("thresholdInput.AccessibleDescription");
        this.ctlThresholdInput.AccessibleName = resources.GetString("thresholdInput.AccessibleName");
        this.ctlThresholdInput.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("thresholdInput.Anchor")));
        this.ctlThresholdInput.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("thresholdInput.Dock")));
        this.ctlThresholdInput.Enabled = ((bool)(resources.GetObject("thresholdInput.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlThresholdInput, resources.GetString("thresholdInput.Error"));
        this.ctlThresholdInput.Font = ((System.Drawing.Font)(resources.GetObject("thresholdInput.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlThresholdInput, resources.GetString("thresholdInput.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlThresholdInput, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("thresholdInput.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlThresholdInput, resources.GetString("thresholdInput.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlThresholdInput, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("thresholdInput.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlThresholdInput, ((int)(resources.GetObject("thresholdInput.IconPadding"))));
        this.ctlThresholdInput.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("thresholdInput.ImeMode")));
        this.ctlThresholdInput.Location = ((System.Drawing.Point)(resources.GetObject("thresholdInput.Location")));
        this.ctlThresholdInput.Maximum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.ctlThresholdInput.Minimum = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.ctlThresholdInput.Name = "ctlThresholdInput";
        this.ctlThresholdInput.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("thresholdInput.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlThresholdInput, ((bool)(resources.GetObject("thresholdInput.ShowHelp"))));
        this.ctlThresholdInput.Size = ((System.Drawing.Size)(resources.GetObject("thresholdInput.Size")));
        this.ctlThresholdInput.TabIndex = ((int)(resources.GetObject("thresholdInput.TabIndex")));
        this.ctlThresholdInput.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("thresholdInput.TextAlign")));
        this.ctlThresholdInput.ThousandsSeparator = ((bool)(resources.GetObject("thresholdInput.ThousandsSeparator")));
        this.ctlToolTip.SetToolTip(this.ctlThresholdInput, resources.GetString("thresholdInput.ToolTip"));
        this.ctlThresholdInput.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("thresholdInput.UpDownAlign")));
        this.ctlThresholdInput.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.ctlThresholdInput.Visible = ((bool)(resources.GetObject("thresholdInput.Visible")));
        this.ctlThresholdInput.Validating += new System.ComponentModel.CancelEventHandler(this.thresholdInput_Validating);
        this.ctlThresholdInput.ValueChanged += new System.EventHandler(this.thresholdInput_ValueChanged);
        //
        // thresholdTrack
        //
        this.ctlThresholdTrack.AccessibleDescription = resources.GetString("thresholdTrack.AccessibleDescription");
        this.ctlThresholdTrack.AccessibleName = resources.GetString("thresholdTrack.AccessibleName");
        this.ctlThresholdTrack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("thresholdTrack.Anchor")));
        this.ctlThresholdTrack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("thresholdTrack.BackgroundImage")));
        this.ctlThresholdTrack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("thresholdTrack.Dock")));
        this.ctlThresholdTrack.Enabled = ((bool)(resources.GetObject("thresholdTrack.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlThresholdTrack, resources.GetString("thresholdTrack.Error"));
        this.ctlThresholdTrack.Font = ((System.Drawing.Font)(resources.GetObject("thresholdTrack.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlThresholdTrack, resources.GetString("thresholdTrack.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlThresholdTrack, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("thresholdTrack.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlThresholdTrack, resources.GetString("thresholdTrack.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlThresholdTrack, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("thresholdTrack.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlThresholdTrack, ((int)(resources.GetObject("thresholdTrack.IconPadding"))));
        this.ctlThresholdTrack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("thresholdTrack.ImeMode")));
        this.ctlThresholdTrack.Location = ((System.Drawing.Point)(resources.GetObject("thresholdTrack.Location")));
        this.ctlThresholdTrack.Maximum = 1;
        this.ctlThresholdTrack.Minimum = 1;
        this.ctlThresholdTrack.Name = "ctlThresholdTrack";
        this.ctlThresholdTrack.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("thresholdTrack.Orientation")));
        this.ctlThresholdTrack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("thresholdTrack.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlThresholdTrack, ((bool)(resources.GetObject("thresholdTrack.ShowHelp"))));
        this.ctlThresholdTrack.Size = ((System.Drawing.Size)(resources.GetObject("thresholdTrack.Size")));
        this.ctlThresholdTrack.TabIndex = ((int)(resources.GetObject("thresholdTrack.TabIndex")));
        this.ctlThresholdTrack.Text = resources.GetString("thresholdTrack.Text");
        this.ctlToolTip.SetToolTip(this.ctlThresholdTrack, resources.GetString("thresholdTrack.ToolTip"));
        this.ctlThresholdTrack.Value = 1;
        this.ctlThresholdTrack.Visible = ((bool)(resources.GetObject("thresholdTrack.Visible")));
        this.ctlThresholdTrack.Validating += new System.ComponentModel.CancelEventHandler(this.thresholdTrack_Validating);
        this.ctlThresholdTrack.ValueChanged += new System.EventHandler(this.thresholdTrack_ValueChanged);
        //
        // updateButton
        //
        this.ctlUpdateButton.AccessibleDescription = resources.GetString("acceptButton.AccessibleDescription");
        this.ctlUpdateButton.AccessibleName = resources.GetString("acceptButton.AccessibleName");
        this.ctlUpdateButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("acceptButton.Anchor")));
        this.ctlUpdateButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("acceptButton.BackgroundImage")));
        this.ctlUpdateButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("acceptButton.Dock")));
        this.ctlUpdateButton.Enabled = ((bool)(resources.GetObject("acceptButton.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlUpdateButton, resources.GetString("acceptButton.Error"));
        this.ctlUpdateButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("acceptButton.FlatStyle")));
        this.ctlUpdateButton.Font = ((System.Drawing.Font)(resources.GetObject("acceptButton.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlUpdateButton, resources.GetString("acceptButton.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlUpdateButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("acceptButton.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlUpdateButton, resources.GetString("acceptButton.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlUpdateButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("acceptButton.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlUpdateButton, ((int)(resources.GetObject("acceptButton.IconPadding"))));
        this.ctlUpdateButton.Image = ((System.Drawing.Image)(resources.GetObject("acceptButton.Image")));
        this.ctlUpdateButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("acceptButton.ImageAlign")));
        this.ctlUpdateButton.ImageIndex = ((int)(resources.GetObject("acceptButton.ImageIndex")));
        this.ctlUpdateButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("acceptButton.ImeMode")));
        this.ctlUpdateButton.Location = ((System.Drawing.Point)(resources.GetObject("acceptButton.Location")));
        this.ctlUpdateButton.Name = "ctlUpdateButton";
        this.ctlUpdateButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("acceptButton.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlUpdateButton, ((bool)(resources.GetObject("acceptButton.ShowHelp"))));
        this.ctlUpdateButton.Size = ((System.Drawing.Size)(resources.GetObject("acceptButton.Size")));
        this.ctlUpdateButton.TabIndex = ((int)(resources.GetObject("acceptButton.TabIndex")));
        this.ctlUpdateButton.Text = resources.GetString("acceptButton.Text");
        this.ctlUpdateButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("acceptButton.TextAlign")));
        this.ctlToolTip.SetToolTip(this.ctlUpdateButton, resources.GetString("acceptButton.ToolTip"));
        this.ctlUpdateButton.Visible = ((bool)(resources.GetObject("acceptButton.Visible")));
        this.ctlUpdateButton.Click += new System.EventHandler(this.acceptButton_Click);
        //
        // helpButton
        //
        this.ctlHelpButton.AccessibleDescription = resources.GetString("helpButton.AccessibleDescription");
        this.ctlHelpButton.AccessibleName = resources.GetString("helpButton.AccessibleName");
        this.ctlHelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("helpButton.Anchor")));
        this.ctlHelpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("helpButton.BackgroundImage")));
        this.ctlHelpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("helpButton.Dock")));
        this.ctlHelpButton.Enabled = ((bool)(resources.GetObject("helpButton.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlHelpButton, resources.GetString("helpButton.Error"));
        this.ctlHelpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("helpButton.FlatStyle")));
        this.ctlHelpButton.Font = ((System.Drawing.Font)(resources.GetObject("helpButton.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlHelpButton, resources.GetString("helpButton.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlHelpButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpButton.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlHelpButton, resources.GetString("helpButton.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlHelpButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpButton.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlHelpButton, ((int)(resources.GetObject("helpButton.IconPadding"))));
        this.ctlHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("helpButton.Image")));
        this.ctlHelpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("helpButton.ImageAlign")));
        this.ctlHelpButton.ImageIndex = ((int)(resources.GetObject("helpButton.ImageIndex")));
        this.ctlHelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("helpButton.ImeMode")));
        this.ctlHelpButton.Location = ((System.Drawing.Point)(resources.GetObject("helpButton.Location")));
        this.ctlHelpButton.Name = "ctlHelpButton";
        this.ctlHelpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("helpButton.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlHelpButton, ((bool)(resources.GetObject("helpButton.ShowHelp"))));
        this.ctlHelpButton.Size = ((System.Drawing.Size)(resources.GetObject("helpButton.Size")));
        this.ctlHelpButton.TabIndex = ((int)(resources.GetObject("helpButton.TabIndex")));
        this.ctlHelpButton.Text = resources.GetString("helpButton.Text");
        this.ctlHelpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("helpButton.TextAlign")));
        this.ctlToolTip.SetToolTip(this.ctlHelpButton, resources.GetString("helpButton.ToolTip"));
        this.ctlHelpButton.Visible = ((bool)(resources.GetObject("helpButton.Visible")));
        this.ctlHelpButton.Click += new System.EventHandler(this.helpButton_Click);
        //
        // cancelButton
        //
        this.ctlCancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
        this.ctlCancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
        this.ctlCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
        this.ctlCancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
        this.ctlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.ctlCancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelButton.Dock")));
        this.ctlCancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlCancelButton, resources.GetString("cancelButton.Error"));
        this.ctlCancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancelButton.FlatStyle")));
        this.ctlCancelButton.Font = ((System.Drawing.Font)(resources.GetObject("cancelButton.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlCancelButton, resources.GetString("cancelButton.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlCancelButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cancelButton.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlCancelButton, resources.GetString("cancelButton.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlCancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelButton.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlCancelButton, ((int)(resources.GetObject("cancelButton.IconPadding"))));
        this.ctlCancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
        this.ctlCancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.ImageAlign")));
        this.ctlCancelButton.ImageIndex = ((int)(resources.GetObject("cancelButton.ImageIndex")));
        this.ctlCancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelButton.ImeMode")));
        this.ctlCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
        this.ctlCancelButton.Name = "ctlCancelButton";
        this.ctlCancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlCancelButton, ((bool)(resources.GetObject("cancelButton.ShowHelp"))));
        this.ctlCancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
        this.ctlCancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
        this.ctlCancelButton.Text = resources.GetString("cancelButton.Text");
        this.ctlCancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.TextAlign")));
        this.ctlToolTip.SetToolTip(this.ctlCancelButton, resources.GetString("cancelButton.ToolTip"));
        this.ctlCancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
        //
        // okButton
        //
        this.ctlOkButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
        this.ctlOkButton.AccessibleName = resources.GetString("okButton.AccessibleName");
        this.ctlOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okButton.Anchor")));
        this.ctlOkButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okButton.BackgroundImage")));
        this.ctlOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.ctlOkButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("okButton.Dock")));
        this.ctlOkButton.Enabled = ((bool)(resources.GetObject("okButton.Enabled")));
        this.ctlErrorProvider.SetError(this.ctlOkButton, resources.GetString("okButton.Error"));
        this.ctlOkButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("okButton.FlatStyle")));
        this.ctlOkButton.Font = ((System.Drawing.Font)(resources.GetObject("okButton.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this.ctlOkButton, resources.GetString("okButton.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this.ctlOkButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("okButton.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this.ctlOkButton, resources.GetString("okButton.HelpString"));
        this.ctlErrorProvider.SetIconAlignment(this.ctlOkButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
        this.ctlErrorProvider.SetIconPadding(this.ctlOkButton, ((int)(resources.GetObject("okButton.IconPadding"))));
        this.ctlOkButton.Image = ((System.Drawing.Image)(resources.GetObject("okButton.Image")));
        this.ctlOkButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.ImageAlign")));
        this.ctlOkButton.ImageIndex = ((int)(resources.GetObject("okButton.ImageIndex")));
        this.ctlOkButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("okButton.ImeMode")));
        this.ctlOkButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
        this.ctlOkButton.Name = "ctlOkButton";
        this.ctlOkButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("okButton.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this.ctlOkButton, ((bool)(resources.GetObject("okButton.ShowHelp"))));
        this.ctlOkButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
        this.ctlOkButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
        this.ctlOkButton.Text = resources.GetString("okButton.Text");
        this.ctlOkButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.TextAlign")));
        this.ctlToolTip.SetToolTip(this.ctlOkButton, resources.GetString("okButton.ToolTip"));
        this.ctlOkButton.Visible = ((bool)(resources.GetObject("okButton.Visible")));
        this.ctlOkButton.Click += new System.EventHandler(this.okButton_Click);
        //
        // helpProvider
        //
        this.ctlHelpProvider.HelpNamespace = resources.GetString("helpProvider.HelpNamespace");
        //
        // errorProvider
        //
        this.ctlErrorProvider.ContainerControl = this;
        this.ctlErrorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
        //
        // SettingsForm2
        //
        this.AcceptButton = this.ctlOkButton;
        this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
        this.AccessibleName = resources.GetString("$this.AccessibleName");
        this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.CancelButton = this.ctlCancelButton;
        this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
        this.Controls.Add(this.ctlUpdateButton);
        this.Controls.Add(this.ctlHelpButton);
        this.Controls.Add(this.ctlCancelButton);
        this.Controls.Add(this.ctlOkButton);
        this.Controls.Add(this.ctlValuesPanel);
        this.Controls.Add(this.ctlThresholdLabel);
        this.Controls.Add(this.ctlParameterLabel);
        this.Controls.Add(this.ctlPreviewPanel);
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.ctlHelpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
        this.ctlHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
        this.ctlHelpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
        this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
        this.Name = "JpegThresholdDialog";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.ctlHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
        this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
        this.Text = resources.GetString("$this.Text");
        this.ctlToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
        this.Closing += new System.ComponentModel.CancelEventHandler(this.SettingsForm2_Closing);
        this.Load += new System.EventHandler(this.SettingsForm2_Load);
        this.ctlPreviewPanel.ResumeLayout(false);
        this.ctlValuesPanel.ResumeLayout(false);
        this.ctlThresholdInput.EndInit();
        this.ctlThresholdTrack.EndInit();
        this.ResumeLayout(false);

    }

    private void helpButton_Click(object sender, System.EventArgs e) {
        try {
            System.Windows.Forms.Help.ShowHelp(this, ctlHelpProvider.HelpNamespace,
                ctlHelpProvider.GetHelpNavigator(this), ctlHelpProvider.GetHelpKeyword(this));
        }
        catch(Exception ex) {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void acceptButton_Click(object sender, System.EventArgs e) {
        try {
            if(this.HasValuesChanged() && this.UpdatePreviewImage())
                this.SetValuesChanged(false);
        }
        catch(Exception ex) {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void thresholdTrack_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            if(this.ctlThresholdTrack.Value < this.ctlThresholdTrack.Minimum)
            {
                this.ctlErrorProvider.SetError(this.ctlThresholdTrack, ZenviNex.ApplicationUtilities.FormatResourceString(
                       ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215)),
                       "IntegerValidator_MinimumError", new object[] { this.ctlThresholdTrack.Minimum }));
                e.Cancel = true;
                return;
            }

            if(this.ctlThresholdTrack.Value > this.ctlThresholdTrack.Maximum)
            {
                this.ctlErrorProvider.SetError(this.ctlThresholdTrack, ZenviNex.ApplicationUtilities.FormatResourceString(
                        ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215)),
                        "IntegerValidator_MaximumError", new object[] { this.ctlThresholdTrack.Maximum }));
                e.Cancel = true;
                return;
            }
        }
        catch(Exception ex) {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void thresholdInput_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            if(this.ctlThresholdInput.Value < this.ctlThresholdInput.Minimum)
            {
                this.ctlErrorProvider.SetError(this.ctlThresholdInput, ZenviNex.ApplicationUtilities.FormatResourceString(
                       ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215)),
                       "IntegerValidator_MinimumError", new object[] { this.ctlThresholdInput.Minimum }));
                e.Cancel = true;
                return;
            }

            if(this.ctlThresholdInput.Value > this.ctlThresholdInput.Maximum)
            {
                this.ctlErrorProvider.SetError(this.ctlThresholdInput, ZenviNex.ApplicationUtilities.FormatResourceString(
                        ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215)),
                        "IntegerValidator_MaximumError", new object[] { this.ctlThresholdInput.Maximum }));
                e.Cancel = true;
                return;
            }
        }
        catch(Exception ex) {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void thresholdInput_ValueChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.SetValuesChanged(true);
            this.ctlThresholdTrack.Value = (int)this.ctlThresholdInput.Value;

            this.EnableControls();
        }
        catch(Exception ex) {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void thresholdTrack_ValueChanged(object sender, System.EventArgs e)
    {
        try
        {
            this.ctlThresholdInput.Value = this.ctlThresholdTrack.Value;
            this.ctlThresholdInput.Update();

            this.SetValuesChanged(true);
            this.EnableControls();
        }
        catch(Exception ex) {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void okButton_Click(object sender, System.EventArgs e)
    {
        try
        {
            if(this.HasValuesChanged() && this.UpdatePreviewImage())
                this.SetValuesChanged(false);
        }
        catch(Exception ex) {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void SettingsForm2_Load(object sender, System.EventArgs e)
    {
        try {
            this.SetupControls();
        }
        catch(Exception ex) {
            this.GetLog().WriteException(this, ex);
        }
    }

    private bool HasValuesChanged()
    {
        return this.okEnabled;
    }

    private void SetValuesChanged(bool changed)
    {
        this.okEnabled = changed;
    }

    internal ICustomContext GetContext()
    {
        if(null == this.context)
            this.context = new CustomContext();

        return this.context;
    }

    protected ILog GetLog()
    {
        if(null == this.log)
            this.log = AppBootstrap.GetInstance().LoggingHandler.GetLog(this.GetType());

        return this.log;
    }

    private IAppSettingsStore GetSettingsStore()
    {
        if(this.settingsStore == null)
            this.settingsStore = SettingsManager.GetInstance();

        return this.settingsStore;
    }

    private void SetupControls()
    {
        ICustomContext e = this.GetContext();

        if(((System.Collections.IDictionary)e)["jpeg-threshold-maximum"] != null)
        {
            int max = System.Convert.ToInt32(((System.Collections.IDictionary)e)["jpeg-threshold-maximum"]);

            this.ctlThresholdTrack.Maximum = max;

            if(this.ctlThresholdTrack.Maximum > 200)
                this.ctlThresholdTrack.TickFrequency = this.ctlThresholdTrack.Maximum / 200;

            this.ctlThresholdTrack.LargeChange = this.ctlThresholdTrack.Maximum < 50 ? this.ctlThresholdTrack.SmallChange : this.ctlThresholdTrack.Maximum / 50;

            this.ctlThresholdInput.Maximum = System.Convert.ToDecimal(((System.Collections.IDictionary)e)["jpeg-threshold-maximum"]);
        }

        if(((System.Collections.IDictionary)e)["jpeg-threshold"] != null)
        {
            this.ctlThresholdTrack.Value = System.Convert.ToInt32(((System.Collections.IDictionary)e)["jpeg-threshold"]);
            this.ctlThresholdInput.Value = System.Convert.ToDecimal(((System.Collections.IDictionary)e)["jpeg-threshold"]);
        }

        this.SetValuesChanged(false);
        this.EnableControls();

        this.ApplyVisualStyles();
        this.MinimumSize = this.Size;
        this.RestoreSettingSizes();
    }

    private void SaveSettingSizes()
    {
        ZenviNex.SettingsDto rp = this.GetSettingsStore().GetSettings2();
        ZenviNex.FormSettingsDto fsd = new ZenviNex.FormSettingsDto();

        if(this.WindowState == FormWindowState.Normal)
        {
            fsd.Left = this.Left;
            fsd.Top = this.Top;
            fsd.Width = this.Width;
            fsd.Height = this.Height;
        }
        else
        {
            object obj = ZenviNex.PropertyUtilities.GetProperty(this, "RestoreBounds");
            if(obj != null)
            {
                Rectangle bounds = (Rectangle)obj;
                fsd.Left = bounds.Left;
                fsd.Top = bounds.Top;
                fsd.Width = bounds.Width;
                fsd.Height = bounds.Height;
            }
        }

        rp.SelectFrameSettings = fsd;
    }

    private void RestoreSettingSizes()
    {
        ZenviNex.SettingsDto rp = this.GetSettingsStore().GetSettings2();
        if(null != rp)
        {
            ZenviNex.FormSettingsDto obj = rp.SelectFrameSettings;
            if(null != obj)
            {
                Rectangle bounds = new Rectangle(obj.Left, obj.Top, obj.Width, obj.Height);
                if(!bounds.IsEmpty)
                    this.Bounds = bounds;
            }
        }
    }

    protected void ApplyVisualStyles()
    {
        string key = typeof(ZenviNex.IVisualStylesHandler).FullName;
        ICustomContext rp = AppBootstrap.GetInstance().Context;

        ZenviNex.IVisualStylesHandler visuals = ((System.Collections.IDictionary)rp)[key] as ZenviNex.IVisualStylesHandler;
        if(null != visuals)
        {
            visuals.UpdateControls((Control)this);
        }
    }

    private bool UpdatePreviewImage()
    {
        ICustomContext e = this.GetContext();
        ((System.Collections.IDictionary)e)["jpeg-threshold"] = this.ctlThresholdTrack.Value;

        if(this.contextUpdateHandler != null)
        {
            this.contextUpdateHandler(this, new ZenviNex.ContextEventArgs(this.GetContext()));
        }

        return false;
    }

    private void SettingsForm2_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            this.SaveSettingSizes();
        }
        catch(Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }

    private void EnableControls()
    {
        this.ctlUpdateButton.Enabled = this.HasValuesChanged();
    }

    internal delegate void ContextChangedHandler(object sender, ZenviNex.ContextEventArgs e);
}

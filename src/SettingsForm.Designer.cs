using System.Resources;

#region SettingsForm class

/// <summary>
/// Dialog for selecting the zoom factor.
/// </summary>
internal sealed partial class SettingsForm : System.Windows.Forms.Form
{
	#region Ctoor/Dtoor
	public SettingsForm()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}
	#endregion
	#region Overrides
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
	#endregion
	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		ResourceManager resources = new ResourceManager(typeof(SettingsForm));
		this.panelSample = new System.Windows.Forms.Panel();
		this.pictSample = new System.Windows.Forms.PictureBox();
		this.labelTopLeft = new System.Windows.Forms.Label();
		this.labelTopRight = new System.Windows.Forms.Label();
		this.labelSelectZoomPrompt = new System.Windows.Forms.Label();
		this.tip = new System.Windows.Forms.ToolTip(this.components);
		this.panelZoomControl = new System.Windows.Forms.Panel();
		this.labelZoom = new System.Windows.Forms.Label();
		this.numericZoom = new System.Windows.Forms.NumericUpDown();
		this.trackBarZoom = new System.Windows.Forms.TrackBar();
		this.buttonPercentage = new System.Windows.Forms.Button();
		this.buttonCancel = new System.Windows.Forms.Button();
		this.buttonOk = new System.Windows.Forms.Button();
		this.buttonHelp = new System.Windows.Forms.Button();
		this.labelSelectedZoom = new System.Windows.Forms.Label();
		this.hlp = new System.Windows.Forms.HelpProvider();
		this.errors = new System.Windows.Forms.ErrorProvider();
		this.panelSample.SuspendLayout();
		this.panelZoomControl.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.numericZoom)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.trackBarZoom)).BeginInit();
		this.SuspendLayout();
		// 
		// panelSample
		// 
		this.panelSample.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936638883));
		this.panelSample.AccessibleName = resources.GetString(StringTable.LookupString(-1936638973));
		this.panelSample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936638930))));
		this.panelSample.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936638779))));
		this.panelSample.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936638748))));
		this.panelSample.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936638847))));
		this.panelSample.BackColor = System.Drawing.SystemColors.ControlLightLight;
		this.panelSample.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSample.BackgroundImage")));
		this.panelSample.Controls.Add(this.pictSample);
		this.panelSample.Controls.Add(this.labelTopLeft);
		this.panelSample.Controls.Add(this.labelTopRight);
		this.panelSample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936638633))));
		this.panelSample.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936638612))));
		this.errors.SetError(this.panelSample, resources.GetString(StringTable.LookupString(-1936630529)));
		this.panelSample.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936638720))));
		this.hlp.SetHelpKeyword(this.panelSample, resources.GetString(StringTable.LookupString(-1936630635)));
		this.hlp.SetHelpNavigator(this.panelSample, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936630603)))));
		this.hlp.SetHelpString(this.panelSample, resources.GetString(StringTable.LookupString(-1936630445)));
		this.errors.SetIconAlignment(this.panelSample, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936630414)))));
		this.errors.SetIconPadding(this.panelSample, ((int)(resources.GetObject(StringTable.LookupString(-1936630512)))));
		this.panelSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936638695))));
		this.panelSample.Location = ((System.Drawing.Point)(resources.GetObject("panelSample.Location")));
		this.panelSample.Name = "panelSample";
		this.panelSample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936638486))));
		this.hlp.SetShowHelp(this.panelSample, ((bool)(resources.GetObject(StringTable.LookupString(-1936630480)))));
		this.panelSample.Size = ((System.Drawing.Size)(resources.GetObject("panelSample.Size")));
		this.panelSample.TabIndex = ((int)(resources.GetObject("panelSample.TabIndex")));
		this.panelSample.Text = resources.GetString("panelSample.Text");
		this.tip.SetToolTip(this.panelSample, resources.GetString(StringTable.LookupString(-1936630315)));
		this.panelSample.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936639395))));
		// 
		// pictSample
		// 
		this.pictSample.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936640143));
		this.pictSample.AccessibleName = resources.GetString(StringTable.LookupString(-1936640224));
		this.pictSample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936640056))));
		this.pictSample.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936640024))));
		this.pictSample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936640111))));
		this.pictSample.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936640077))));
		this.errors.SetError(this.pictSample, resources.GetString(StringTable.LookupString(-1936630295)));
		this.pictSample.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936640944))));
		this.hlp.SetHelpKeyword(this.pictSample, resources.GetString(StringTable.LookupString(-1936630392)));
		this.hlp.SetHelpNavigator(this.pictSample, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936630347)))));
		this.hlp.SetHelpString(this.pictSample, resources.GetString(StringTable.LookupString(-1936631204)));
		this.errors.SetIconAlignment(this.pictSample, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936631176)))));
		this.errors.SetIconPadding(this.pictSample, ((int)(resources.GetObject(StringTable.LookupString(-1936631261)))));
		this.pictSample.Image = ((System.Drawing.Image)(resources.GetObject("pictSample.Image")));
		this.pictSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936641003))));
		this.pictSample.Location = ((System.Drawing.Point)(resources.GetObject("pictSample.Location")));
		this.pictSample.Name = "pictSample";
		this.pictSample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936640791))));
		this.hlp.SetShowHelp(this.pictSample, ((bool)(resources.GetObject(StringTable.LookupString(-1936631092)))));
		this.pictSample.Size = ((System.Drawing.Size)(resources.GetObject("pictSample.Size")));
		this.pictSample.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject(StringTable.LookupString(-1936640844))));
		this.pictSample.TabIndex = ((int)(resources.GetObject("pictSample.TabIndex")));
		this.pictSample.TabStop = false;
		this.pictSample.Text = resources.GetString("pictSample.Text");
		this.tip.SetToolTip(this.pictSample, resources.GetString(StringTable.LookupString(-1936631062)));
		this.pictSample.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936640750))));
		// 
		// labelTopLeft
		// 
		this.labelTopLeft.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936640717));
		this.labelTopLeft.AccessibleName = resources.GetString(StringTable.LookupString(-1936640532));
		this.labelTopLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936640610))));
		this.labelTopLeft.AutoSize = ((bool)(resources.GetObject("labelTopLeft.AutoSize")));
		this.labelTopLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936641440))));
		this.labelTopLeft.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936641524))));
		this.errors.SetError(this.labelTopLeft, resources.GetString(StringTable.LookupString(-1936631157)));
		this.labelTopLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.labelTopLeft.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936641481))));
		this.hlp.SetHelpKeyword(this.labelTopLeft, resources.GetString(StringTable.LookupString(-1936631116)));
		this.hlp.SetHelpNavigator(this.labelTopLeft, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936630949)))));
		this.hlp.SetHelpString(this.labelTopLeft, resources.GetString(StringTable.LookupString(-1936631028)));
		this.errors.SetIconAlignment(this.labelTopLeft, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936630990)))));
		this.errors.SetIconPadding(this.labelTopLeft, ((int)(resources.GetObject(StringTable.LookupString(-1936630809)))));
		this.labelTopLeft.Image = ((System.Drawing.Image)(resources.GetObject("labelTopLeft.Image")));
		this.labelTopLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTopLeft.ImageAlign")));
		this.labelTopLeft.ImageIndex = ((int)(resources.GetObject("labelTopLeft.ImageIndex")));
		this.labelTopLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936641208))));
		this.labelTopLeft.Location = ((System.Drawing.Point)(resources.GetObject("labelTopLeft.Location")));
		this.labelTopLeft.Name = "labelTopLeft";
		this.labelTopLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936641222))));
		this.hlp.SetShowHelp(this.labelTopLeft, ((bool)(resources.GetObject(StringTable.LookupString(-1936630902)))));
		this.labelTopLeft.Size = ((System.Drawing.Size)(resources.GetObject("labelTopLeft.Size")));
		this.labelTopLeft.TabIndex = ((int)(resources.GetObject("labelTopLeft.TabIndex")));
		this.labelTopLeft.Text = resources.GetString("labelTopLeft.Text");
		this.labelTopLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTopLeft.TextAlign")));
		this.tip.SetToolTip(this.labelTopLeft, resources.GetString(StringTable.LookupString(-1936630862)));
		this.labelTopLeft.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936642042))));
		// 
		// labelTopRight
		// 
		this.labelTopRight.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936642015));
		this.labelTopRight.AccessibleName = resources.GetString(StringTable.LookupString(-1936641833));
		this.labelTopRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936641806))));
		this.labelTopRight.AutoSize = ((bool)(resources.GetObject("labelTopRight.AutoSize")));
		this.labelTopRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936641878))));
		this.labelTopRight.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936641725))));
		this.errors.SetError(this.labelTopRight, resources.GetString(StringTable.LookupString(-1936631715)));
		this.labelTopRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.labelTopRight.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936641689))));
		this.hlp.SetHelpKeyword(this.labelTopRight, resources.GetString(StringTable.LookupString(-1936631693)));
		this.hlp.SetHelpNavigator(this.labelTopRight, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936631789)))));
		this.hlp.SetHelpString(this.labelTopRight, resources.GetString(StringTable.LookupString(-1936631759)));
		this.errors.SetIconAlignment(this.labelTopRight, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936631600)))));
		this.errors.SetIconPadding(this.labelTopRight, ((int)(resources.GetObject(StringTable.LookupString(-1936631554)))));
		this.labelTopRight.Image = ((System.Drawing.Image)(resources.GetObject("labelTopRight.Image")));
		this.labelTopRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTopRight.ImageAlign")));
		this.labelTopRight.ImageIndex = ((int)(resources.GetObject("labelTopRight.ImageIndex")));
		this.labelTopRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936641580))));
		this.labelTopRight.Location = ((System.Drawing.Point)(resources.GetObject("labelTopRight.Location")));
		this.labelTopRight.Name = "labelTopRight";
		this.labelTopRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936641639))));
		this.hlp.SetShowHelp(this.labelTopRight, ((bool)(resources.GetObject(StringTable.LookupString(-1936631650)))));
		this.labelTopRight.Size = ((System.Drawing.Size)(resources.GetObject("labelTopRight.Size")));
		this.labelTopRight.TabIndex = ((int)(resources.GetObject("labelTopRight.TabIndex")));
		this.labelTopRight.Text = resources.GetString("labelTopRight.Text");
		this.labelTopRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelTopRight.TextAlign")));
		this.tip.SetToolTip(this.labelTopRight, resources.GetString("labelTopRight.ToolTip"));
		this.labelTopRight.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936642518))));
		// 
		// labelSelectZoomPrompt
		// 
		this.labelSelectZoomPrompt.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936642354));
		this.labelSelectZoomPrompt.AccessibleName = resources.GetString(StringTable.LookupString(-1936642305));
		this.labelSelectZoomPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936642395))));
		this.labelSelectZoomPrompt.AutoSize = ((bool)(resources.GetObject("labelSelectZoomPrompt.AutoSize")));
		this.labelSelectZoomPrompt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.labelSelectZoomPrompt.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936642193))));
		this.labelSelectZoomPrompt.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936642289))));
		this.errors.SetError(this.labelSelectZoomPrompt, resources.GetString(StringTable.LookupString(-1936631465)));
		this.labelSelectZoomPrompt.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.labelSelectZoomPrompt.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936642262))));
		this.hlp.SetHelpKeyword(this.labelSelectZoomPrompt, resources.GetString(StringTable.LookupString(-1936631436)));
		this.hlp.SetHelpNavigator(this.labelSelectZoomPrompt, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936631521)))));
		this.hlp.SetHelpString(this.labelSelectZoomPrompt, resources.GetString(StringTable.LookupString(-1936631356)));
		this.errors.SetIconAlignment(this.labelSelectZoomPrompt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936631314)))));
		this.errors.SetIconPadding(this.labelSelectZoomPrompt, ((int)(resources.GetObject(StringTable.LookupString(-1936631401)))));
		this.labelSelectZoomPrompt.Image = ((System.Drawing.Image)(resources.GetObject("labelSelectZoomPrompt.Image")));
		this.labelSelectZoomPrompt.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSelectZoomPrompt.ImageAlign")));
		this.labelSelectZoomPrompt.ImageIndex = ((int)(resources.GetObject("labelSelectZoomPrompt.ImageIndex")));
		this.labelSelectZoomPrompt.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936642113))));
		this.labelSelectZoomPrompt.Location = ((System.Drawing.Point)(resources.GetObject("labelSelectZoomPrompt.Location")));
		this.labelSelectZoomPrompt.Name = "labelSelectZoomPrompt";
		this.labelSelectZoomPrompt.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936643043))));
		this.hlp.SetShowHelp(this.labelSelectZoomPrompt, ((bool)(resources.GetObject(StringTable.LookupString(-1936631362)))));
		this.labelSelectZoomPrompt.Size = ((System.Drawing.Size)(resources.GetObject("labelSelectZoomPrompt.Size")));
		this.labelSelectZoomPrompt.TabIndex = ((int)(resources.GetObject("labelSelectZoomPrompt.TabIndex")));
		this.labelSelectZoomPrompt.Text = resources.GetString("labelSelectZoomPrompt.Text");
		this.labelSelectZoomPrompt.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSelectZoomPrompt.TextAlign")));
		this.tip.SetToolTip(this.labelSelectZoomPrompt, resources.GetString("labelSelectZoomPrompt.ToolTip"));
		this.labelSelectZoomPrompt.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936642739))));
		// 
		// panelZoomControl
		// 
		this.panelZoomControl.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936633259));
		this.panelZoomControl.AccessibleName = resources.GetString(StringTable.LookupString(-1936633224));
		this.panelZoomControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936633308))));
		this.panelZoomControl.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936633288))));
		this.panelZoomControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936633128))));
		this.panelZoomControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936633214))));
		this.panelZoomControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelZoomControl.BackgroundImage")));
		this.panelZoomControl.Controls.Add(this.labelZoom);
		this.panelZoomControl.Controls.Add(this.numericZoom);
		this.panelZoomControl.Controls.Add(this.trackBarZoom);
		this.panelZoomControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936633002))));
		this.panelZoomControl.DockPadding.All = 8;
		this.panelZoomControl.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936632980))));
		this.errors.SetError(this.panelZoomControl, resources.GetString(StringTable.LookupString(-1936633087)));
		this.panelZoomControl.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936633052))));
		this.hlp.SetHelpKeyword(this.panelZoomControl, resources.GetString(StringTable.LookupString(-1936633030)));
		this.hlp.SetHelpNavigator(this.panelZoomControl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936632869)))));
		this.hlp.SetHelpString(this.panelZoomControl, resources.GetString(StringTable.LookupString(-1936632954)));
		this.errors.SetIconAlignment(this.panelZoomControl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936632922)))));
		this.errors.SetIconPadding(this.panelZoomControl, ((int)(resources.GetObject(StringTable.LookupString(-1936633787)))));
		this.panelZoomControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936633758))));
		this.panelZoomControl.Location = ((System.Drawing.Point)(resources.GetObject("panelZoomControl.Location")));
		this.panelZoomControl.Name = "panelZoomControl";
		this.panelZoomControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936633806))));
		this.hlp.SetShowHelp(this.panelZoomControl, ((bool)(resources.GetObject(StringTable.LookupString(-1936633645)))));
		this.panelZoomControl.Size = ((System.Drawing.Size)(resources.GetObject("panelZoomControl.Size")));
		this.panelZoomControl.TabIndex = ((int)(resources.GetObject("panelZoomControl.TabIndex")));
		this.panelZoomControl.Text = resources.GetString("panelZoomControl.Text");
		this.tip.SetToolTip(this.panelZoomControl, resources.GetString(StringTable.LookupString(-1936633533)));
		this.panelZoomControl.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936633500))));
		// 
		// labelZoom
		// 
		this.labelZoom.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936387345));
		this.labelZoom.AccessibleName = resources.GetString(StringTable.LookupString(-1936387439));
		this.labelZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936387400))));
		this.labelZoom.AutoSize = ((bool)(resources.GetObject("labelZoom.AutoSize")));
		this.labelZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936387208))));
		this.labelZoom.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936387299))));
		this.errors.SetError(this.labelZoom, resources.GetString(StringTable.LookupString(-1936387267)));
		this.labelZoom.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.labelZoom.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936387105))));
		this.hlp.SetHelpKeyword(this.labelZoom, resources.GetString(StringTable.LookupString(-1936387088)));
		this.hlp.SetHelpNavigator(this.labelZoom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936387172)))));
		this.hlp.SetHelpString(this.labelZoom, resources.GetString(StringTable.LookupString(-1936388026)));
		this.errors.SetIconAlignment(this.labelZoom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936387995)))));
		this.errors.SetIconPadding(this.labelZoom, ((int)(resources.GetObject(StringTable.LookupString(-1936388081)))));
		this.labelZoom.Image = ((System.Drawing.Image)(resources.GetObject("labelZoom.Image")));
		this.labelZoom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelZoom.ImageAlign")));
		this.labelZoom.ImageIndex = ((int)(resources.GetObject("labelZoom.ImageIndex")));
		this.labelZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936387945))));
		this.labelZoom.Location = ((System.Drawing.Point)(resources.GetObject("labelZoom.Location")));
		this.labelZoom.Name = "labelZoom";
		this.labelZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936387732))));
		this.hlp.SetShowHelp(this.labelZoom, ((bool)(resources.GetObject(StringTable.LookupString(-1936387832)))));
		this.labelZoom.Size = ((System.Drawing.Size)(resources.GetObject("labelZoom.Size")));
		this.labelZoom.TabIndex = ((int)(resources.GetObject("labelZoom.TabIndex")));
		this.labelZoom.Text = resources.GetString("labelZoom.Text");
		this.labelZoom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelZoom.TextAlign")));
		this.tip.SetToolTip(this.labelZoom, resources.GetString(StringTable.LookupString(-1936387670)));
		this.labelZoom.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936388534))));
		// 
		// numericZoom
		// 
		this.numericZoom.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936388502));
		this.numericZoom.AccessibleName = resources.GetString(StringTable.LookupString(-1936388572));
		this.numericZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936388393))));
		this.numericZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936388354))));
		this.numericZoom.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936388453))));
		this.errors.SetError(this.numericZoom, resources.GetString(StringTable.LookupString(-1936388285)));
		this.numericZoom.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936388243))));
		this.hlp.SetHelpKeyword(this.numericZoom, resources.GetString(StringTable.LookupString(-1936388330)));
		this.hlp.SetHelpNavigator(this.numericZoom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936388294)))));
		this.hlp.SetHelpString(this.numericZoom, resources.GetString(StringTable.LookupString(-1936388116)));
		this.errors.SetIconAlignment(this.numericZoom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936388205)))));
		this.errors.SetIconPadding(this.numericZoom, ((int)(resources.GetObject(StringTable.LookupString(-1936389051)))));
		this.numericZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936389015))));
		this.numericZoom.Location = ((System.Drawing.Point)(resources.GetObject("numericZoom.Location")));
		this.numericZoom.Maximum = new System.Decimal(new int[] {
																	1600,
																	0,
																	0,
																	0});
		this.numericZoom.Minimum = new System.Decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
		this.numericZoom.Name = "numericZoom";
		this.numericZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936388890))));
		this.hlp.SetShowHelp(this.numericZoom, ((bool)(resources.GetObject(StringTable.LookupString(-1936388982)))));
		this.numericZoom.Size = ((System.Drawing.Size)(resources.GetObject("numericZoom.Size")));
		this.numericZoom.TabIndex = ((int)(resources.GetObject("numericZoom.TabIndex")));
		this.numericZoom.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936388859))));
		this.numericZoom.ThousandsSeparator = ((bool)(resources.GetObject(StringTable.LookupString(-1936388821))));
		this.tip.SetToolTip(this.numericZoom, resources.GetString("numericZoom.ToolTip"));
		this.numericZoom.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject(StringTable.LookupString(-1936388722))));
		this.numericZoom.Value = new System.Decimal(new int[] {
																  100,
																  0,
																  0,
																  0});
		this.numericZoom.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936388686))));
		this.numericZoom.Validating += new System.ComponentModel.CancelEventHandler(this.numericZoom_Validating);
		this.numericZoom.ValueChanged += new System.EventHandler(this.numericZoom_ValueChanged);
		// 
		// trackBarZoom
		// 
		this.trackBarZoom.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936389542));
		this.trackBarZoom.AccessibleName = resources.GetString(StringTable.LookupString(-1936389621));
		this.trackBarZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936389583))));
		this.trackBarZoom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("trackBarZoom.BackgroundImage")));
		this.trackBarZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936389502))));
		this.trackBarZoom.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936389470))));
		this.errors.SetError(this.trackBarZoom, resources.GetString(StringTable.LookupString(-1936389311)));
		this.trackBarZoom.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936389266))));
		this.hlp.SetHelpKeyword(this.trackBarZoom, resources.GetString(StringTable.LookupString(-1936389362)));
		this.hlp.SetHelpNavigator(this.trackBarZoom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936389335)))));
		this.hlp.SetHelpString(this.trackBarZoom, resources.GetString(StringTable.LookupString(-1936389154)));
		this.errors.SetIconAlignment(this.trackBarZoom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936389128)))));
		this.errors.SetIconPadding(this.trackBarZoom, ((int)(resources.GetObject(StringTable.LookupString(-1936389215)))));
		this.trackBarZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936390072))));
		this.trackBarZoom.LargeChange = 25;
		this.trackBarZoom.Location = ((System.Drawing.Point)(resources.GetObject("trackBarZoom.Location")));
		this.trackBarZoom.Maximum = 1600;
		this.trackBarZoom.Minimum = 1;
		this.trackBarZoom.Name = "trackBarZoom";
		this.trackBarZoom.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackBarZoom.Orientation")));
		this.trackBarZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936389935))));
		this.hlp.SetShowHelp(this.trackBarZoom, ((bool)(resources.GetObject(StringTable.LookupString(-1936389896)))));
		this.trackBarZoom.Size = ((System.Drawing.Size)(resources.GetObject("trackBarZoom.Size")));
		this.trackBarZoom.SmallChange = 10;
		this.trackBarZoom.TabIndex = ((int)(resources.GetObject("trackBarZoom.TabIndex")));
		this.trackBarZoom.Text = resources.GetString(StringTable.LookupString(-1936389792));
		this.trackBarZoom.TickFrequency = 50;
		this.tip.SetToolTip(this.trackBarZoom, resources.GetString("trackBarZoom.ToolTip"));
		this.trackBarZoom.Value = 100;
		this.trackBarZoom.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936389841))));
		this.trackBarZoom.Validating += new System.ComponentModel.CancelEventHandler(this.trackBarZoom_Validating);
		this.trackBarZoom.ValueChanged += new System.EventHandler(this.trackBarZoom_ValueChanged);
		// 
		// buttonPercentage
		// 
		this.buttonPercentage.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936389686));
		this.buttonPercentage.AccessibleName = resources.GetString(StringTable.LookupString(-1936389648));
		this.buttonPercentage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936389729))));
		this.buttonPercentage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPercentage.BackgroundImage")));
		this.buttonPercentage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936390562))));
		this.buttonPercentage.Enabled = ((bool)(resources.GetObject("buttonPercentage.Enabled")));
		this.errors.SetError(this.buttonPercentage, resources.GetString(StringTable.LookupString(-1936390645)));
		this.buttonPercentage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonPercentage.FlatStyle")));
		this.buttonPercentage.Font = ((System.Drawing.Font)(resources.GetObject("buttonPercentage.Font")));
		this.hlp.SetHelpKeyword(this.buttonPercentage, resources.GetString(StringTable.LookupString(-1936390440)));
		this.hlp.SetHelpNavigator(this.buttonPercentage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936390408)))));
		this.hlp.SetHelpString(this.buttonPercentage, resources.GetString(StringTable.LookupString(-1936390490)));
		this.errors.SetIconAlignment(this.buttonPercentage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936390471)))));
		this.errors.SetIconPadding(this.buttonPercentage, ((int)(resources.GetObject(StringTable.LookupString(-1936390297)))));
		this.buttonPercentage.Image = ((System.Drawing.Image)(resources.GetObject("buttonPercentage.Image")));
		this.buttonPercentage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonPercentage.ImageAlign")));
		this.buttonPercentage.ImageIndex = ((int)(resources.GetObject("buttonPercentage.ImageIndex")));
		this.buttonPercentage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936390177))));
		this.buttonPercentage.Location = ((System.Drawing.Point)(resources.GetObject("buttonPercentage.Location")));
		this.buttonPercentage.Name = "buttonPercentage";
		this.buttonPercentage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936390240))));
		this.hlp.SetShowHelp(this.buttonPercentage, ((bool)(resources.GetObject(StringTable.LookupString(-1936391104)))));
		this.buttonPercentage.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936391067))));
		this.buttonPercentage.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936391046))));
		this.buttonPercentage.Text = resources.GetString("buttonPercentage.Text");
		this.buttonPercentage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonPercentage.TextAlign")));
		this.tip.SetToolTip(this.buttonPercentage, resources.GetString("buttonPercentage.ToolTip"));
		this.buttonPercentage.Visible = ((bool)(resources.GetObject("buttonPercentage.Visible")));
		this.buttonPercentage.Click += new System.EventHandler(this.buttonPercentage_Click);
		// 
		// buttonCancel
		// 
		this.buttonCancel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936614412));
		this.buttonCancel.AccessibleName = resources.GetString(StringTable.LookupString(-1936614501));
		this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936615353))));
		this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
		this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936615420))));
		this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
		this.errors.SetError(this.buttonCancel, resources.GetString(StringTable.LookupString(-1936615361)));
		this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
		this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
		this.hlp.SetHelpKeyword(this.buttonCancel, resources.GetString(StringTable.LookupString(-1936615285)));
		this.hlp.SetHelpNavigator(this.buttonCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936615256)))));
		this.hlp.SetHelpString(this.buttonCancel, resources.GetString(StringTable.LookupString(-1936615081)));
		this.errors.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936615049)))));
		this.errors.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject(StringTable.LookupString(-1936615150)))));
		this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
		this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
		this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
		this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936615018))));
		this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936615834))));
		this.hlp.SetShowHelp(this.buttonCancel, ((bool)(resources.GetObject(StringTable.LookupString(-1936615929)))));
		this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936615911))));
		this.buttonCancel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936615873))));
		this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
		this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
		this.tip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
		this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
		// 
		// buttonOk
		// 
		this.buttonOk.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936648212));
		this.buttonOk.AccessibleName = resources.GetString(StringTable.LookupString(-1936648297));
		this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936648265))));
		this.buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.BackgroundImage")));
		this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936649108))));
		this.buttonOk.Enabled = ((bool)(resources.GetObject("buttonOk.Enabled")));
		this.errors.SetError(this.buttonOk, resources.GetString(StringTable.LookupString(-1936615604)));
		this.buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOk.FlatStyle")));
		this.buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("buttonOk.Font")));
		this.hlp.SetHelpKeyword(this.buttonOk, resources.GetString(StringTable.LookupString(-1936615577)));
		this.hlp.SetHelpNavigator(this.buttonOk, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936615560)))));
		this.hlp.SetHelpString(this.buttonOk, resources.GetString(StringTable.LookupString(-1936615653)));
		this.errors.SetIconAlignment(this.buttonOk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936615617)))));
		this.errors.SetIconPadding(this.buttonOk, ((int)(resources.GetObject(StringTable.LookupString(-1936615458)))));
		this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
		this.buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.ImageAlign")));
		this.buttonOk.ImageIndex = ((int)(resources.GetObject("buttonOk.ImageIndex")));
		this.buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936649057))));
		this.buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
		this.buttonOk.Name = "buttonOk";
		this.buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936648869))));
		this.hlp.SetShowHelp(this.buttonOk, ((bool)(resources.GetObject(StringTable.LookupString(-1936615437)))));
		this.buttonOk.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936648836))));
		this.buttonOk.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936648938))));
		this.buttonOk.Text = resources.GetString("buttonOk.Text");
		this.buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.TextAlign")));
		this.tip.SetToolTip(this.buttonOk, resources.GetString("buttonOk.ToolTip"));
		this.buttonOk.Visible = ((bool)(resources.GetObject("buttonOk.Visible")));
		this.buttonOk.Click += new System.EventHandler(this.OkButtonClick);
		// 
		// buttonHelp
		// 
		this.buttonHelp.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936614188));
		this.buttonHelp.AccessibleName = resources.GetString(StringTable.LookupString(-1936614147));
		this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936614245))));
		this.buttonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHelp.BackgroundImage")));
		this.buttonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936614052))));
		this.buttonHelp.Enabled = ((bool)(resources.GetObject("buttonHelp.Enabled")));
		this.errors.SetError(this.buttonHelp, resources.GetString(StringTable.LookupString(-1936614133)));
		this.buttonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonHelp.FlatStyle")));
		this.buttonHelp.Font = ((System.Drawing.Font)(resources.GetObject("buttonHelp.Font")));
		this.hlp.SetHelpKeyword(this.buttonHelp, resources.GetString(StringTable.LookupString(-1936613923)));
		this.hlp.SetHelpNavigator(this.buttonHelp, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936613892)))));
		this.hlp.SetHelpString(this.buttonHelp, resources.GetString(StringTable.LookupString(-1936613987)));
		this.errors.SetIconAlignment(this.buttonHelp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936613953)))));
		this.errors.SetIconPadding(this.buttonHelp, ((int)(resources.GetObject(StringTable.LookupString(-1936614820)))));
		this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
		this.buttonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.ImageAlign")));
		this.buttonHelp.ImageIndex = ((int)(resources.GetObject("buttonHelp.ImageIndex")));
		this.buttonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936614712))));
		this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
		this.buttonHelp.Name = "buttonHelp";
		this.buttonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936614754))));
		this.hlp.SetShowHelp(this.buttonHelp, ((bool)(resources.GetObject(StringTable.LookupString(-1936614735)))));
		this.buttonHelp.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936614571))));
		this.buttonHelp.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936614547))));
		this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
		this.buttonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.TextAlign")));
		this.tip.SetToolTip(this.buttonHelp, resources.GetString("buttonHelp.ToolTip"));
		this.buttonHelp.Visible = ((bool)(resources.GetObject("buttonHelp.Visible")));
		this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
		// 
		// labelSelectedZoom
		// 
		this.labelSelectedZoom.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936632199));
		this.labelSelectedZoom.AccessibleName = resources.GetString(StringTable.LookupString(-1936632266));
		this.labelSelectedZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936632100))));
		this.labelSelectedZoom.AutoSize = ((bool)(resources.GetObject("labelSelectedZoom.AutoSize")));
		this.labelSelectedZoom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.labelSelectedZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936632154))));
		this.labelSelectedZoom.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936631994))));
		this.errors.SetError(this.labelSelectedZoom, resources.GetString(StringTable.LookupString(-1936631963)));
		this.labelSelectedZoom.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.labelSelectedZoom.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936632062))));
		this.hlp.SetHelpKeyword(this.labelSelectedZoom, resources.GetString(StringTable.LookupString(-1936632030)));
		this.hlp.SetHelpNavigator(this.labelSelectedZoom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936631859)))));
		this.hlp.SetHelpString(this.labelSelectedZoom, resources.GetString(StringTable.LookupString(-1936631822)));
		this.errors.SetIconAlignment(this.labelSelectedZoom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936631908)))));
		this.errors.SetIconPadding(this.labelSelectedZoom, ((int)(resources.GetObject(StringTable.LookupString(-1936632763)))));
		this.labelSelectedZoom.Image = ((System.Drawing.Image)(resources.GetObject("labelSelectedZoom.Image")));
		this.labelSelectedZoom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSelectedZoom.ImageAlign")));
		this.labelSelectedZoom.ImageIndex = ((int)(resources.GetObject("labelSelectedZoom.ImageIndex")));
		this.labelSelectedZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936632623))));
		this.labelSelectedZoom.Location = ((System.Drawing.Point)(resources.GetObject("labelSelectedZoom.Location")));
		this.labelSelectedZoom.Name = "labelSelectedZoom";
		this.labelSelectedZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936632641))));
		this.hlp.SetShowHelp(this.labelSelectedZoom, ((bool)(resources.GetObject(StringTable.LookupString(-1936632474)))));
		this.labelSelectedZoom.Size = ((System.Drawing.Size)(resources.GetObject("labelSelectedZoom.Size")));
		this.labelSelectedZoom.TabIndex = ((int)(resources.GetObject("labelSelectedZoom.TabIndex")));
		this.labelSelectedZoom.Text = resources.GetString("labelSelectedZoom.Text");
		this.labelSelectedZoom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSelectedZoom.TextAlign")));
		this.tip.SetToolTip(this.labelSelectedZoom, resources.GetString("labelSelectedZoom.ToolTip"));
		this.labelSelectedZoom.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936632394))));
		// 
		// hlp
		// 
		this.hlp.HelpNamespace = resources.GetString(StringTable.LookupString(-1936615506));
		// 
		// errors
		// 
		this.errors.ContainerControl = this;
		this.errors.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936616371))));
		// 
		// SettingsForm
		// 
		this.AcceptButton = this.buttonOk;
		this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		this.AccessibleName = resources.GetString("$this.AccessibleName");
		this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
		this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		this.CancelButton = this.buttonCancel;
		this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
		this.Controls.Add(this.buttonPercentage);
		this.Controls.Add(this.buttonCancel);
		this.Controls.Add(this.buttonOk);
		this.Controls.Add(this.buttonHelp);
		this.Controls.Add(this.labelSelectedZoom);
		this.Controls.Add(this.panelZoomControl);
		this.Controls.Add(this.labelSelectZoomPrompt);
		this.Controls.Add(this.panelSample);
		this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
		this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
		this.hlp.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
		this.hlp.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
		this.hlp.SetHelpString(this, resources.GetString("$this.HelpString"));
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
		this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
		this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
		this.Name = "ZoomForm";
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		this.hlp.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
		this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
		this.Text = resources.GetString("$this.Text");
		this.tip.SetToolTip(this, resources.GetString("$this.ToolTip"));
		this.Closing += new System.ComponentModel.CancelEventHandler(this.SettingsForm_Closing);
		this.Load += new System.EventHandler(this.SettingsForm_Load);
		this.panelSample.ResumeLayout(false);
		this.panelZoomControl.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.numericZoom)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.trackBarZoom)).EndInit();
		this.ResumeLayout(false);

	}
	#endregion
	private System.Windows.Forms.Panel panelSample;
	private System.Windows.Forms.PictureBox pictSample;
	private System.Windows.Forms.Label labelTopLeft;
	private System.Windows.Forms.Label labelTopRight;
	private System.Windows.Forms.ToolTip tip;
	private System.Windows.Forms.HelpProvider hlp;
	private System.Windows.Forms.ErrorProvider errors;
	private System.Windows.Forms.Panel panelZoomControl;
	private System.Windows.Forms.Label labelZoom;
	private System.Windows.Forms.NumericUpDown numericZoom;
	private System.Windows.Forms.TrackBar trackBarZoom;
	private System.Windows.Forms.Label labelSelectZoomPrompt;
	private System.Windows.Forms.Button buttonPercentage;
	private System.Windows.Forms.Button buttonCancel;
	private System.Windows.Forms.Button buttonOk;
	private System.Windows.Forms.Button buttonHelp;
	private System.Windows.Forms.Label labelSelectedZoom;
	private System.ComponentModel.IContainer components;
}
#endregion

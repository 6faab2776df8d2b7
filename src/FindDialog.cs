/*!
@file src/shared/winforms/Implementation/Forms/FindDialog.cs
@brief Contains the definition for the class FindDialog.
*/


using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Reflection;

using ZenviNex;

/// <summary>
/// Summary description for Find.
/// </summary>
internal sealed class FindDialog : System.Windows.Forms.Form
{
	/// <summary>
	/// Initializes a new instance of the FindDialog class.
	/// </summary>
	public FindDialog()
	{
		// This call is required by the Windows Form Designer.
		InitializeComponent();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Method InitializeComponent
	/// </summary> 
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FindDialog));
		this.label1 = new System.Windows.Forms.Label();
		this.findTextBox = new System.Windows.Forms.ComboBox();
		this.matchCaseCheckBox = new System.Windows.Forms.CheckBox();
		this.wholeWordCheckBox = new System.Windows.Forms.CheckBox();
		this.reverseCheckBox = new System.Windows.Forms.CheckBox();
		this.findNextButton = new System.Windows.Forms.Button();
		this.cancelButton = new System.Windows.Forms.Button();
		this.errorProvider = new System.Windows.Forms.ErrorProvider();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.helpProvider1 = new System.Windows.Forms.HelpProvider();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936470305));
		this.label1.AccessibleName = resources.GetString(StringTable.LookupString(-1936470393));
		this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936470364))));
		this.label1.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936470339))));
		this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936470192))));
		this.label1.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936470165))));
		this.errorProvider.SetError(this.label1, resources.GetString(StringTable.LookupString(-1936470271)));
		this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.label1.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936470247))));
		this.helpProvider1.SetHelpKeyword(this.label1, resources.GetString(StringTable.LookupString(-1936470224)));
		this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936470062)))));
		this.helpProvider1.SetHelpString(this.label1, resources.GetString(StringTable.LookupString(-1936470030)));
		this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936470121)))));
		this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject(StringTable.LookupString(-1936470089)))));
		this.label1.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936470967))));
		this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936470943))));
		this.label1.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936471038))));
		this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936471001))));
		this.label1.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936470979))));
		this.label1.Name = StringTable.LookupString(-1936470832);
		this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936470802))));
		this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject(StringTable.LookupString(-1936470912)))));
		this.label1.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936470873))));
		this.label1.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936470850))));
		this.label1.Text = resources.GetString(StringTable.LookupString(-1936470699));
		this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936470676))));
		this.toolTip.SetToolTip(this.label1, resources.GetString(StringTable.LookupString(-1936470784)));
		this.label1.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936470746))));
		// 
		// findTextBox
		// 
		this.findTextBox.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936470724));
		this.findTextBox.AccessibleName = resources.GetString(StringTable.LookupString(-1936470546));
		this.findTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936470647))));
		this.findTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936470616))));
		this.findTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936471472))));
		this.findTextBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
		this.findTextBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936471435))));
		this.errorProvider.SetError(this.findTextBox, resources.GetString(StringTable.LookupString(-1936471531)));
		this.findTextBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936471497))));
		this.helpProvider1.SetHelpKeyword(this.findTextBox, resources.GetString(StringTable.LookupString(-1936471352)));
		this.helpProvider1.SetHelpNavigator(this.findTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936471308)))));
		this.helpProvider1.SetHelpString(this.findTextBox, resources.GetString(StringTable.LookupString(-1936471394)));
		this.errorProvider.SetIconAlignment(this.findTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936471363)))));
		this.errorProvider.SetIconPadding(this.findTextBox, ((int)(resources.GetObject(StringTable.LookupString(-1936471193)))));
		this.findTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936471293))));
		this.findTextBox.IntegralHeight = ((bool)(resources.GetObject(StringTable.LookupString(-1936471261))));
		this.findTextBox.ItemHeight = ((int)(resources.GetObject(StringTable.LookupString(-1936471094))));
		this.findTextBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936471063))));
		this.findTextBox.MaxDropDownItems = ((int)(resources.GetObject(StringTable.LookupString(-1936471146))));
		this.findTextBox.MaxLength = ((int)(resources.GetObject(StringTable.LookupString(-1936471105))));
		this.findTextBox.Name = StringTable.LookupString(-1936471971);
		this.findTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936471947))));
		this.helpProvider1.SetShowHelp(this.findTextBox, ((bool)(resources.GetObject(StringTable.LookupString(-1936472047)))));
		this.findTextBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936472002))));
		this.findTextBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936471853))));
		this.findTextBox.Text = resources.GetString(StringTable.LookupString(-1936471824));
		this.toolTip.SetToolTip(this.findTextBox, resources.GetString(StringTable.LookupString(-1936471915)));
		this.findTextBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936471883))));
		this.findTextBox.TextChanged += new System.EventHandler((object sender, System.EventArgs e) => 
			{ 
				this.IsInitializing = true;
				this.UpdateFindButtonState();
			});
		// 
		// matchCaseCheckBox
		// 
		this.matchCaseCheckBox.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936471723));
		this.matchCaseCheckBox.AccessibleName = resources.GetString(StringTable.LookupString(-1936471803));
		this.matchCaseCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936471766))));
		this.matchCaseCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject(StringTable.LookupString(-1936471605))));
		this.matchCaseCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936471564))));
		this.matchCaseCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936471654))));
		this.matchCaseCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936472505))));
		this.matchCaseCheckBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936472474))));
		this.errorProvider.SetError(this.matchCaseCheckBox, resources.GetString(StringTable.LookupString(-1936472572)));
		this.matchCaseCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject(StringTable.LookupString(-1936472540))));
		this.matchCaseCheckBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936472384))));
		this.helpProvider1.SetHelpKeyword(this.matchCaseCheckBox, resources.GetString(StringTable.LookupString(-1936472349)));
		this.helpProvider1.SetHelpNavigator(this.matchCaseCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936472435)))));
		this.helpProvider1.SetHelpString(this.matchCaseCheckBox, resources.GetString(StringTable.LookupString(-1936472395)));
		this.errorProvider.SetIconAlignment(this.matchCaseCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936472226)))));
		this.errorProvider.SetIconPadding(this.matchCaseCheckBox, ((int)(resources.GetObject(StringTable.LookupString(-1936472314)))));
		this.matchCaseCheckBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936472288))));
		this.matchCaseCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936472128))));
		this.matchCaseCheckBox.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936472083))));
		this.matchCaseCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936472170))));
		this.matchCaseCheckBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936472140))));
		this.matchCaseCheckBox.Name = StringTable.LookupString(-1936473005);
		this.matchCaseCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936472983))));
		this.helpProvider1.SetShowHelp(this.matchCaseCheckBox, ((bool)(resources.GetObject(StringTable.LookupString(-1936473069)))));
		this.matchCaseCheckBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936473026))));
		this.matchCaseCheckBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936472879))));
		this.matchCaseCheckBox.Text = resources.GetString(StringTable.LookupString(-1936472836));
		this.matchCaseCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936472929))));
		this.toolTip.SetToolTip(this.matchCaseCheckBox, resources.GetString(StringTable.LookupString(-1936472901)));
		this.matchCaseCheckBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936472743))));
		// 
		// wholeWordCheckBox
		// 
		this.wholeWordCheckBox.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936472825));
		this.wholeWordCheckBox.AccessibleName = resources.GetString(StringTable.LookupString(-1936472784));
		this.wholeWordCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936472606))));
		this.wholeWordCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject(StringTable.LookupString(-1936472692))));
		this.wholeWordCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936472654))));
		this.wholeWordCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936473499))));
		this.wholeWordCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936473589))));
		this.wholeWordCheckBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936473545))));
		this.errorProvider.SetError(this.wholeWordCheckBox, resources.GetString(StringTable.LookupString(-1936473378)));
		this.wholeWordCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject(StringTable.LookupString(-1936473349))));
		this.wholeWordCheckBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936473440))));
		this.helpProvider1.SetHelpKeyword(this.wholeWordCheckBox, resources.GetString(StringTable.LookupString(-1936473268)));
		this.helpProvider1.SetHelpNavigator(this.wholeWordCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936473229)))));
		this.helpProvider1.SetHelpString(this.wholeWordCheckBox, resources.GetString(StringTable.LookupString(-1936473308)));
		this.errorProvider.SetIconAlignment(this.wholeWordCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936473142)))));
		this.errorProvider.SetIconPadding(this.wholeWordCheckBox, ((int)(resources.GetObject(StringTable.LookupString(-1936473089)))));
		this.wholeWordCheckBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936473182))));
		this.wholeWordCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936474033))));
		this.wholeWordCheckBox.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936473995))));
		this.wholeWordCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936474085))));
		this.wholeWordCheckBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936473918))));
		this.wholeWordCheckBox.Name = StringTable.LookupString(-1936473878);
		this.wholeWordCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936473971))));
		this.helpProvider1.SetShowHelp(this.wholeWordCheckBox, ((bool)(resources.GetObject(StringTable.LookupString(-1936473936)))));
		this.wholeWordCheckBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936473768))));
		this.wholeWordCheckBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936473852))));
		this.wholeWordCheckBox.Text = resources.GetString(StringTable.LookupString(-1936473812));
		this.wholeWordCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936473656))));
		this.toolTip.SetToolTip(this.wholeWordCheckBox, resources.GetString(StringTable.LookupString(-1936473615)));
		this.wholeWordCheckBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936473704))));
		// 
		// reverseCheckBox
		// 
		this.reverseCheckBox.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936458173));
		this.reverseCheckBox.AccessibleName = resources.GetString(StringTable.LookupString(-1936458126));
		this.reverseCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936458214))));
		this.reverseCheckBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject(StringTable.LookupString(-1936458182))));
		this.reverseCheckBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936458010))));
		this.reverseCheckBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936458097))));
		this.reverseCheckBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936458069))));
		this.reverseCheckBox.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936457907))));
		this.errorProvider.SetError(this.reverseCheckBox, resources.GetString(StringTable.LookupString(-1936457878)));
		this.reverseCheckBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject(StringTable.LookupString(-1936457971))));
		this.reverseCheckBox.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936457944))));
		this.helpProvider1.SetHelpKeyword(this.reverseCheckBox, resources.GetString(StringTable.LookupString(-1936457782)));
		this.helpProvider1.SetHelpNavigator(this.reverseCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936457737)))));
		this.helpProvider1.SetHelpString(this.reverseCheckBox, resources.GetString(StringTable.LookupString(-1936457826)));
		this.errorProvider.SetIconAlignment(this.reverseCheckBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936457798)))));
		this.errorProvider.SetIconPadding(this.reverseCheckBox, ((int)(resources.GetObject(StringTable.LookupString(-1936458651)))));
		this.reverseCheckBox.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936458738))));
		this.reverseCheckBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936458719))));
		this.reverseCheckBox.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936458547))));
		this.reverseCheckBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936458519))));
		this.reverseCheckBox.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936458602))));
		this.reverseCheckBox.Name = StringTable.LookupString(-1936458572);
		this.reverseCheckBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936458419))));
		this.helpProvider1.SetShowHelp(this.reverseCheckBox, ((bool)(resources.GetObject(StringTable.LookupString(-1936458378)))));
		this.reverseCheckBox.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936458476))));
		this.reverseCheckBox.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936458442))));
		this.reverseCheckBox.Text = resources.GetString(StringTable.LookupString(-1936458284));
		this.reverseCheckBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936458250))));
		this.toolTip.SetToolTip(this.reverseCheckBox, resources.GetString(StringTable.LookupString(-1936458347)));
		this.reverseCheckBox.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936458318))));
		// 
		// findNextButton
		// 
		this.findNextButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936459181));
		this.findNextButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936459260));
		this.findNextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936459218))));
		this.findNextButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936459072))));
		this.findNextButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.findNextButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936459029))));
		this.findNextButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936459121))));
		this.errorProvider.SetError(this.findNextButton, resources.GetString(StringTable.LookupString(-1936459090)));
		this.findNextButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject(StringTable.LookupString(-1936458941))));
		this.findNextButton.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936458912))));
		this.helpProvider1.SetHelpKeyword(this.findNextButton, resources.GetString(StringTable.LookupString(-1936459004)));
		this.helpProvider1.SetHelpNavigator(this.findNextButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936458973)))));
		this.helpProvider1.SetHelpString(this.findNextButton, resources.GetString(StringTable.LookupString(-1936458804)));
		this.errorProvider.SetIconAlignment(this.findNextButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936458774)))));
		this.errorProvider.SetIconPadding(this.findNextButton, ((int)(resources.GetObject(StringTable.LookupString(-1936458857)))));
		this.findNextButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936458830))));
		this.findNextButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936459689))));
		this.findNextButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936459659))));
		this.findNextButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936459757))));
		this.findNextButton.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936459726))));
		this.findNextButton.Name = StringTable.LookupString(-1936459566);
		this.findNextButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936459539))));
		this.helpProvider1.SetShowHelp(this.findNextButton, ((bool)(resources.GetObject(StringTable.LookupString(-1936459640)))));
		this.findNextButton.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936459608))));
		this.findNextButton.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936459444))));
		this.findNextButton.Text = resources.GetString(StringTable.LookupString(-1936459412));
		this.findNextButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936459520))));
		this.toolTip.SetToolTip(this.findNextButton, resources.GetString(StringTable.LookupString(-1936459487)));
		this.findNextButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936459328))));
		this.findNextButton.Click += new System.EventHandler(this.findNextButton_Click_1);
		// 
		// cancelButton
		// 
		this.cancelButton.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936614412));
		this.cancelButton.AccessibleName = resources.GetString(StringTable.LookupString(-1936614501));
		this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936615353))));
		this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936615333))));
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936615420))));
		this.cancelButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936615398))));
		this.errorProvider.SetError(this.cancelButton, resources.GetString(StringTable.LookupString(-1936615361)));
		this.cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject(StringTable.LookupString(-1936615214))));
		this.cancelButton.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936615179))));
		this.helpProvider1.SetHelpKeyword(this.cancelButton, resources.GetString(StringTable.LookupString(-1936615285)));
		this.helpProvider1.SetHelpNavigator(this.cancelButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936615256)))));
		this.helpProvider1.SetHelpString(this.cancelButton, resources.GetString(StringTable.LookupString(-1936615081)));
		this.errorProvider.SetIconAlignment(this.cancelButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject(StringTable.LookupString(-1936615049)))));
		this.errorProvider.SetIconPadding(this.cancelButton, ((int)(resources.GetObject(StringTable.LookupString(-1936615150)))));
		this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936615117))));
		this.cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936614954))));
		this.cancelButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936614922))));
		this.cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936615018))));
		this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936614997))));
		this.cancelButton.Name = StringTable.LookupString(-1936615859);
		this.cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936615834))));
		this.helpProvider1.SetShowHelp(this.cancelButton, ((bool)(resources.GetObject(StringTable.LookupString(-1936615929)))));
		this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936615911))));
		this.cancelButton.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936615873))));
		this.cancelButton.Text = resources.GetString(StringTable.LookupString(-1936615727));
		this.cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936615689))));
		this.toolTip.SetToolTip(this.cancelButton, resources.GetString(StringTable.LookupString(-1936615786)));
		this.cancelButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936615765))));
		// 
		// errorProvider
		// 
		this.errorProvider.ContainerControl = this;
		this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936616371))));
		// 
		// helpProvider1
		// 
		this.helpProvider1.HelpNamespace = resources.GetString(StringTable.LookupString(-1936615506));
		// 
		// Find
		// 
		this.AcceptButton = this.findNextButton;
		this.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936630193));
		this.AccessibleName = resources.GetString(StringTable.LookupString(-1936630163));
		this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630272))));
		this.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936630238))));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630211))));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630050))));
		this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936630032))));
		this.CancelButton = this.cancelButton;
		this.ClientSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630124))));
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.findNextButton);
		this.Controls.Add(this.reverseCheckBox);
		this.Controls.Add(this.wholeWordCheckBox);
		this.Controls.Add(this.matchCaseCheckBox);
		this.Controls.Add(this.findTextBox);
		this.Controls.Add(this.label1);
		this.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936630097))));
		this.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936630085))));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.HelpButton = true;
		this.helpProvider1.SetHelpKeyword(this, resources.GetString(StringTable.LookupString(-1936616352)));
		this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936616328)))));
		this.helpProvider1.SetHelpString(this, resources.GetString(StringTable.LookupString(-1936616418)));
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936629944))));
		this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936629927))));
		this.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936629899))));
		this.MaximizeBox = false;
		this.MaximumSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630002))));
		this.MinimizeBox = false;
		this.MinimumSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936629978))));
		this.Name = StringTable.LookupString(-1936459293);
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936629823))));
		this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject(StringTable.LookupString(-1936616256)))));
		this.ShowInTaskbar = false;
		this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject(StringTable.LookupString(-1936629799))));
		this.Text = resources.GetString(StringTable.LookupString(-1936629761));
		this.toolTip.SetToolTip(this, resources.GetString(StringTable.LookupString(-1936616227)));
		this.Closing += new System.ComponentModel.CancelEventHandler((object sender, System.ComponentModel.CancelEventArgs e) => 
			{ 
				try 
				{
					this.SaveSettings();
				}
				catch (System.Exception ex)
				{
					this.GetLog().WriteException(this, ex);
				}
				
			});
		this.Load += new System.EventHandler((object sender, System.EventArgs e) => 
			{ 
				try 
				{
					this.LoadSettings();
				}
				catch (System.Exception ex)
				{
					this.GetLog().WriteException(this, ex);
				}
				
			});
		this.ResumeLayout(false);
	}
	#endregion

	/// <summary>
	/// Method findNextButton_Click_1
	/// </summary>
	/// <param name="sender"></param> 
	/// <param name="e"></param> 
	private void findNextButton_Click_1(object sender, System.EventArgs e)
	{
		try
		{
			if (this.IsInitializing 
				&& this.ApplyToFindChanges())
			{
				this.IsInitializing = false;
			}
		}
		catch (System.Exception ex)
		{
			this.GetLog().WriteException(this, ex);
		}
	}


#region Properties
	/// <summary>
	/// Gets the context that receives the last search pattern and options.
	/// </summary>
	internal ZenviNex.ICustomContext GetCustomContext()
	{
		if (this._Context == null)
		{
			this._Context = new ZenviNex.CustomContext();
		}
		return this._Context;
	}

	/// <summary>
	/// Method GetLog
	/// </summary>
	protected ZenviNex.ILog GetLog()
	{
		if (this._Log == null)
		{
			ZenviNex.ILoggingHandler loggingHandler = AppBootstrap.GetInstance().LoggingHandler;
			this._Log = loggingHandler.GetLog(this.GetType());
		}
		return this._Log;
	}

	/// <summary>
	/// Gets the active settings instance.
	/// </summary>
	private IAppSettingsStore SettingsService
	{
		get
		{
			if (this._SettingsService == null)
			{
				this._SettingsService = SettingsManager.GetInstance();
			}
			return this._SettingsService;
		}
	}

	/// <summary>
	/// Gets the store holding the options.
	/// </summary>
	private IOptionsSettingsStore OptionsStore
	{
		get
		{
			if (this._OptionsStore == null)
			{
				this._OptionsStore = ConfigurationFactory.GetInstance();
			}
			return this._OptionsStore;
		}
	}

	/// <summary>
	/// Method FindMRU
	/// </summary>
	private EntryInfo FindMRU
	{
		get
		{
			if (this._FindMRU == null)
			{
				this._FindMRU = new EntryInfo(this.OptionsStore.GetOptions().RecentFindCount);
			}
			return this._FindMRU;
		}
	}

	/// <summary>
	/// Gets or sets whether the search text was changed since the last search.
	/// </summary>
	private bool IsInitializing
	{
		get
		{
			return this._IsInitializing;
		}
		set
		{
			this._IsInitializing = value;
		}
	}
#endregion

	/// <summary>
	/// Method LoadSettings
	/// </summary>
	private void LoadSettings()
	{
		this.findTextBox.Text = Convert.ToString(((System.Collections.IDictionary)this.GetCustomContext())[StringTable.LookupString(-1936459266)]);
		System.Type findsType = typeof(System.Windows.Forms.RichTextBoxFinds);
		System.Windows.Forms.RichTextBoxFinds value = (System.Windows.Forms.RichTextBoxFinds)System.Enum.ToObject(findsType, ((System.Collections.IDictionary)this.GetCustomContext())[StringTable.LookupString(-1936459377)]);
		this.matchCaseCheckBox.Checked = (value & System.Windows.Forms.RichTextBoxFinds.MatchCase) == (System.Windows.Forms.RichTextBoxFinds.MatchCase);
		this.wholeWordCheckBox.Checked = (value & System.Windows.Forms.RichTextBoxFinds.WholeWord) == (System.Windows.Forms.RichTextBoxFinds.WholeWord);
		this.reverseCheckBox.Checked = (value & System.Windows.Forms.RichTextBoxFinds.Reverse) == (System.Windows.Forms.RichTextBoxFinds.Reverse);
		this.UpdateFindButtonState();
		this.ApplyVisualStyles();
		this.MinimumSize = this.Size;
		this.RestoreFindSettings();
	}

	/// <summary>
	/// Restores the window bounds and the recent search patterns.
	/// </summary>
	private void RestoreFindSettings()
	{
		ZenviNex.SettingsDto getSetting = this.SettingsService.GetSettings2();

		if (getSetting != null)
		{
			ZenviNex.FindSettingsDto findSettings = getSetting.FindSettings;
			if (findSettings != null)
			{
				Rectangle rectToUse = new Rectangle(findSettings.Left, findSettings.Top, findSettings.Width, findSettings.Height);

				if (!rectToUse.IsEmpty)
				{
					this.Bounds = rectToUse;
				}
				this.LoadMRUPatterns(findSettings.MRUFindPatterns);
			}
		}
	}

	/// <summary>
	/// Fills the search box list with the recent search patterns.
	/// </summary>
	/// <param name="patterns"></param> 
	private void LoadMRUPatterns(System.Collections.Specialized.StringCollection patterns)
	{
		if (patterns != null)
		{
			string[] ar = new string[patterns.Count];
			patterns.CopyTo(ar, 0);
			EntryInfo mruCol = this.FindMRU;
			mruCol.AddRange(ar);
			if (mruCol.Count > 0)
			{
				System.Windows.Forms.ComboBox.ObjectCollection items = findTextBox.Items;
				if (items != null)
				{
					foreach (string str in mruCol)
					{
						items.Add(str);
					}
				}
			}
		}
	}

	/// <summary>
	/// Method SaveSettings
	/// </summary>
	private void SaveSettings()
	{
		ZenviNex.SettingsDto settings = this.SettingsService.GetSettings2();
		ZenviNex.FindSettingsDto findSettings = new ZenviNex.FindSettingsDto();

		if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
		{
			findSettings.Left = this.Left;
			findSettings.Top = this.Top;

			findSettings.Width = this.Width;
			findSettings.Height = this.Height;
		}
		else
		{
			object getPropValue = ZenviNex.PropertyUtilities.GetProperty(this, StringTable.LookupString(-1936630578));
			if (getPropValue != null)
			{
				Rectangle rect = (Rectangle) getPropValue;

				findSettings.Left = rect.Left;
				findSettings.Top = rect.Top;

				findSettings.Width = rect.Width;
				findSettings.Height = rect.Height;
			}
		}
		EntryInfo mruCol = this.FindMRU;
		string[] ar = new string[mruCol.Count];
		mruCol.CopyTo(ar, 0);

		System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection();
		sc.AddRange(ar);
		findSettings.MRUFindPatterns = sc;

		settings.FindSettings = findSettings;
	}

	/// <summary>
	/// Applies the current visual styles to this form.
	/// </summary>
	protected void ApplyVisualStyles()
	{
		string handlerKey = typeof(ZenviNex.IVisualStylesHandler).FullName;
		ZenviNex.ICustomContext context = AppBootstrap.GetInstance().Context;
		ZenviNex.IVisualStylesHandler stylesHandler = ((System.Collections.IDictionary)context)[handlerKey] as ZenviNex.IVisualStylesHandler;

		if (stylesHandler != null)
		{
			// Set style for this form
			stylesHandler.UpdateControls(this);
		}
	}

	/// <summary>
	/// Method UpdateFindButtonState
	/// </summary>
	private void UpdateFindButtonState()
	{
		this.findNextButton.Enabled = (this.findTextBox.Text.Length > 0);
	}

	/// <summary>
	/// Method ApplyToFindChanges
	/// </summary>
	/// <returns>Always false.</returns> 
	private bool ApplyToFindChanges()
	{
		System.Windows.Forms.RichTextBoxFinds searchOptions = System.Windows.Forms.RichTextBoxFinds.None;

		if (this.matchCaseCheckBox.Checked)
		{
			searchOptions = searchOptions | System.Windows.Forms.RichTextBoxFinds.MatchCase;
		}
		if (this.wholeWordCheckBox.Checked)
		{
			searchOptions = searchOptions | System.Windows.Forms.RichTextBoxFinds.WholeWord;
		}
		if (this.reverseCheckBox.Checked)
		{
			searchOptions = searchOptions | System.Windows.Forms.RichTextBoxFinds.Reverse;
		}

		((System.Collections.IDictionary)this.GetCustomContext())[StringTable.LookupString(-1936459266)] = this.findTextBox.Text;
		((System.Collections.IDictionary)this.GetCustomContext())[StringTable.LookupString(-1936459377)] = searchOptions;

		this.FindMRU.Insert(0, this.findTextBox.Text);
		return false;
	}

#region Fields
	/// <summary>
	/// For internal use only.
	/// </summary>
	private bool _IsInitializing;

	/// <summary>
	/// For internal use only.
	/// </summary>
	private ZenviNex.ILog _Log;

	/// <summary>
	/// For internal use only.
	/// </summary>
	private ZenviNex.ICustomContext _Context;

	/// <summary>
	/// For internal use only.
	/// </summary>
	private IAppSettingsStore _SettingsService;

	/// <summary>
	/// For internal use only.
	/// </summary>
	private IOptionsSettingsStore _OptionsStore;

	/// <summary>
	/// For internal use only.
	/// </summary>
	private EntryInfo _FindMRU;

	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.ComboBox findTextBox;
	private System.Windows.Forms.CheckBox matchCaseCheckBox;
	private System.Windows.Forms.CheckBox wholeWordCheckBox;
	private System.Windows.Forms.CheckBox reverseCheckBox;
	private System.Windows.Forms.Button findNextButton;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.ErrorProvider errorProvider;
	private System.Windows.Forms.ToolTip toolTip;
	private System.Windows.Forms.HelpProvider helpProvider1;
	private System.ComponentModel.IContainer components;
#endregion
}

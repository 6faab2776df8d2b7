using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

/// <summary>
/// Password field custom form.
/// </summary>
partial class PasswordForm : System.Windows.Forms.Form
{
	#region Private fields

	private System.Windows.Forms.Button buttonCancel;
	private System.Windows.Forms.ErrorProvider errorProvider;
	private System.Windows.Forms.ToolTip toolTip;
	private System.Windows.Forms.HelpProvider helpProvider;
	private System.Windows.Forms.Label labelStart;
	private System.Windows.Forms.Button buttonOK;
	private System.Windows.Forms.TextBox textBoxStart;
	private System.ComponentModel.IContainer components;

	#endregion

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();

		//
		// Resources
		//

		ResourceManager resources = 
		    new ResourceManager(typeof(PasswordForm));

		this.labelStart = new System.Windows.Forms.Label();
		this.buttonOK = new System.Windows.Forms.Button();
		this.buttonCancel = new System.Windows.Forms.Button();
		this.errorProvider = new System.Windows.Forms.ErrorProvider();
		this.textBoxStart = new System.Windows.Forms.TextBox();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.helpProvider = new System.Windows.Forms.HelpProvider();
		this.SuspendLayout();

		//
		// labelStart
		//

		labelStart.AccessibleDescription = ((string)(resources.GetObject("labelStart.AccessibleDescription")));
		labelStart.AccessibleName =  ((string)(resources.GetObject("labelStart.AccessibleName")));
		labelStart.Anchor =  ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelStart.Anchor")));
		labelStart.AutoSize =  ((bool)(resources.GetObject("labelStart.AutoSize")));
		labelStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelStart.Dock")));
		labelStart.Enabled = ((bool)(resources.GetObject("labelStart.Enabled")));
		errorProvider.SetError(this.labelStart, resources.GetString("labelStart.Error"));
		labelStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
		labelStart.Font = ((System.Drawing.Font)(resources.GetObject("labelStart.Font")));
		helpProvider.SetHelpKeyword(this.labelStart, ((string)(resources.GetObject("labelStart.HelpKeyword"))));
		helpProvider.SetHelpNavigator(this.labelStart, 
			((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelStart.HelpNavigator"))));
		helpProvider.SetHelpString(this.labelStart, resources.GetString("labelStart.HelpString"));
		errorProvider.SetIconAlignment(this.labelStart, 
		    ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelStart.IconAlignment"))));
		errorProvider.SetIconPadding(this.labelStart, ((int)(resources.GetObject("labelStart.IconPadding"))));
		labelStart.Image = ((System.Drawing.Image)(resources.GetObject("labelStart.Image")));
		labelStart.ImageAlign =  ((System.Drawing.ContentAlignment)(resources.GetObject("labelStart.ImageAlign")));
		labelStart.ImageIndex =  ((int)(resources.GetObject("labelStart.ImageIndex")));
		labelStart.ImeMode =  ((System.Windows.Forms.ImeMode)(resources.GetObject("labelStart.ImeMode")));
		labelStart.Location =  ((System.Drawing.Point)(resources.GetObject("labelStart.Location")));
		labelStart.Name =  "labelStart";
		labelStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelStart.RightToLeft")));
		helpProvider.SetShowHelp(this.labelStart, ((bool)(resources.GetObject("labelStart.ShowHelp"))));
		labelStart.Size = ((System.Drawing.Size)(resources.GetObject("labelStart.Size")));
		labelStart.TabIndex =  ((int)(resources.GetObject("labelStart.TabIndex")));
		labelStart.Text = resources.GetString("labelStart.Text");
		labelStart.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelStart.TextAlign")));
		this.toolTip.SetToolTip(this.labelStart, resources.GetString("labelStart.ToolTip"));
		labelStart.Visible = ((bool)(resources.GetObject("labelStart.Visible")));

		//
		// buttonOK
		//

		buttonOK.AccessibleDescription =  ((string)(resources.GetObject("buttonOK.AccessibleDescription")));
		buttonOK.AccessibleName =  ((string)(resources.GetObject("buttonOK.AccessibleName")));
		buttonOK.Anchor =  ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor")));
		buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
		buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		buttonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock")));
		buttonOK.Enabled =  ((bool)(resources.GetObject("buttonOK.Enabled")));
		errorProvider.SetError(this.buttonOK, resources.GetString("buttonOK.Error"));
		buttonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle")));
		buttonOK.Font =  ((System.Drawing.Font)(resources.GetObject("buttonOK.Font")));
		helpProvider.SetHelpKeyword(this.buttonOK, ((string)(resources.GetObject("buttonOK.HelpKeyword"))));
		helpProvider.SetHelpNavigator(this.buttonOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonOK.HelpNavigator"))));
		helpProvider.SetHelpString(this.buttonOK, resources.GetString("buttonOK.HelpString"));
		errorProvider.SetIconAlignment(this.buttonOK, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonOK.IconAlignment"))));
		errorProvider.SetIconPadding(this.buttonOK, ((int)(resources.GetObject("buttonOK.IconPadding"))));
		buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
		buttonOK.ImageAlign =  ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign")));
		buttonOK.ImageIndex =  ((int)(resources.GetObject("buttonOK.ImageIndex")));
		buttonOK.ImeMode =  ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode")));
		buttonOK.Location =  ((System.Drawing.Point)(resources.GetObject("buttonOK.Location")));
		buttonOK.Name =  "buttonOK";
		buttonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft")));
		helpProvider.SetShowHelp(this.buttonOK, ((bool)(resources.GetObject("buttonOK.ShowHelp"))));
		buttonOK.Size =  ((System.Drawing.Size)(resources.GetObject("buttonOK.Size")));
		buttonOK.TabIndex =  ((int)(resources.GetObject("buttonOK.TabIndex")));
		buttonOK.Text =  resources.GetString("buttonOK.Text");
		buttonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign")));
		this.toolTip.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
		buttonOK.Visible = ((bool)(resources.GetObject("buttonOK.Visible")));
		buttonOK.Click += new System.EventHandler(this.OnButtonOKClick);

		//
		// buttonCancel
		//

		buttonCancel.AccessibleDescription =  ((string)(resources.GetObject("buttonCancel.AccessibleDescription")));
		buttonCancel.AccessibleName =  ((string)(resources.GetObject("buttonCancel.AccessibleName")));
		buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
		buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
		buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		buttonCancel.Dock =  ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
		buttonCancel.Enabled  = ((bool)(resources.GetObject("buttonCancel.Enabled")));
		errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
		buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
		buttonCancel.Font =  ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
		helpProvider.SetHelpKeyword(this.buttonCancel, ((string)(resources.GetObject("buttonCancel.HelpKeyword"))));
		helpProvider.SetHelpNavigator(this.buttonCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonCancel.HelpNavigator"))));
		helpProvider.SetHelpString(this.buttonCancel, resources.GetString("buttonCancel.HelpString"));
		errorProvider.SetIconAlignment(this.buttonCancel, 
		    ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
		errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
		buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
		buttonCancel.ImageAlign =  ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
		buttonCancel.ImageIndex =  ((int)(resources.GetObject("buttonCancel.ImageIndex")));
		buttonCancel.ImeMode =  ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
		buttonCancel.Location =  ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
		buttonCancel.Name =  "buttonCancel";
		buttonCancel.RightToLeft =  ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
		helpProvider.SetShowHelp(this.buttonCancel, ((bool)(resources.GetObject("buttonCancel.ShowHelp"))));
		buttonCancel.Size =  ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
		buttonCancel.TabIndex =  ((int)(resources.GetObject("buttonCancel.TabIndex")));
		buttonCancel.Text =  resources.GetString("buttonCancel.Text");
		buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
		this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
		buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));			

		//
		// textBoxStart
		//

		textBoxStart.AccessibleDescription =  ((string)(resources.GetObject("textBoxStart.AccessibleDescription")));
		textBoxStart.AccessibleName =  ((string)(resources.GetObject("textBoxStart.AccessibleName")));
		textBoxStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxStart.Anchor")));
		textBoxStart.AutoSize = ((bool)(resources.GetObject("textBoxStart.AutoSize")));
		textBoxStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxStart.BackgroundImage")));
		textBoxStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxStart.Dock")));
		textBoxStart.Enabled = ((bool)(resources.GetObject("textBoxStart.Enabled")));
		errorProvider.SetError(this.textBoxStart, resources.GetString("textBoxStart.Error"));
		textBoxStart.Font = ((System.Drawing.Font)(resources.GetObject("textBoxStart.Font")));
		helpProvider.SetHelpKeyword(this.textBoxStart, ((string)(resources.GetObject("textBoxStart.HelpKeyword"))));
		helpProvider.SetHelpNavigator(this.textBoxStart, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxStart.HelpNavigator"))));
		helpProvider.SetHelpString(this.textBoxStart, resources.GetString("textBoxStart.HelpString"));
		errorProvider.SetIconAlignment(this.textBoxStart, 
		    ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxStart.IconAlignment"))));
		errorProvider.SetIconPadding(this.textBoxStart, ((int)(resources.GetObject("textBoxStart.IconPadding"))));
		textBoxStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxStart.ImeMode")));
		textBoxStart.Location = ((System.Drawing.Point)(resources.GetObject("textBoxStart.Location")));
		textBoxStart.MaxLength = ((int)(resources.GetObject("textBoxStart.MaxLength")));
		textBoxStart.Multiline = ((bool)(resources.GetObject("textBoxStart.Multiline")));
		textBoxStart.Name = "textBoxStart";
		textBoxStart.PasswordChar = ((char)(resources.GetObject("textBoxStart.PasswordChar")));
		textBoxStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxStart.RightToLeft")));
		textBoxStart.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxStart.ScrollBars")));
		helpProvider.SetShowHelp(this.textBoxStart, ((bool)(resources.GetObject("textBoxStart.ShowHelp"))));
		textBoxStart.Size = ((System.Drawing.Size)(resources.GetObject("textBoxStart.Size")));
		textBoxStart.TabIndex = ((int)(resources.GetObject("textBoxStart.TabIndex")));
		textBoxStart.Text = resources.GetString("textBoxStart.Text");
		textBoxStart.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxStart.TextAlign")));
		this.toolTip.SetToolTip(this.textBoxStart, resources.GetString("textBoxStart.ToolTip"));
		textBoxStart.Visible = ((bool)(resources.GetObject("textBoxStart.Visible")));
		textBoxStart.WordWrap = ((bool)(resources.GetObject("textBoxStart.WordWrap")));
		textBoxStart.TextChanged += new System.EventHandler(this.OnTextBoxStartTextChanged);

		//
		// errorProvider
		//

		errorProvider.ContainerControl = this;
		errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));

		//
		// HelpProvider
		// 

		helpProvider.HelpNamespace = resources.GetString("helpProvider.HelpNamespace");
		
		//
		// Form
		//

		this.AcceptButton =  this.buttonOK;
		this.AccessibleDescription =  ((string)(resources.GetObject("$this.AccessibleDescription")));
		this.AccessibleName =  ((string)(resources.GetObject("$this.AccessibleName")));
		this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));	
		this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		this.CancelButton = this.buttonCancel;
		this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
		this.Controls.Add(this.textBoxStart);
		this.Controls.Add(this.buttonCancel);
		this.Controls.Add(this.buttonOK);
		this.Controls.Add(this.labelStart);
		this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
		this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.HelpButton = true;
		helpProvider.SetHelpKeyword(this, ((string)(resources.GetObject("$this.HelpKeyword"))));
		helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
		helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
		this.MaximizeBox = false;
		this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
		this.MinimizeBox = false;
		this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
		this.Name = "FormFactoryPassword";
		this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
		this.ShowInTaskbar = false;
		this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
		this.Text = resources.GetString("$this.Text");
		this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
		this.Closing += new CancelEventHandler(this.OnFormClosing);
		this.Load += new EventHandler(this.OnLoad);

		this.ResumeLayout(false);
	}
	#endregion
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZenviNex;

/// <summary>
/// The fields from _log to _productInfo are caches filled by the Get accessors below on first use.
/// The control fields are all built in InitializeComponent.
/// </summary>
internal sealed class MainForm3 : System.Windows.Forms.Form
{
    private ZenviNex.ILog _log;
    private ZenviNex.ICustomContext _context;
    private IAppSettingsStore _settingsManager;
    /// <summary>
    /// GetDeviceSession sets this on first use, and SaveFormSettingsOnClose resets it to null. A
    /// later call therefore builds a new session that has no listener attached.
    /// </summary>
    private IDeviceSession _deviceSession;
    private PasswordAppContext _appPathManager;
    private StringPair _productInfo;
    private System.Windows.Forms.PictureBox pbLogo;
    private System.Windows.Forms.Button bnOK;
    private System.Windows.Forms.Button bnCancel;
    private System.Windows.Forms.Button bnPolicy;
    private System.Windows.Forms.Button bnSaveInfo;
    private System.Windows.Forms.Button bnDetails;
    private System.Windows.Forms.Button bnLogViewer;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.HelpProvider helpProvider;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Label lblResult;
    private System.Windows.Forms.Label lblCopyright;
    private System.Windows.Forms.Label lblMessage;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    /// <summary>
    /// The tooltip is created with this container, so a managed Dispose releases it along with the
    /// container.
    /// </summary>
    private System.ComponentModel.IContainer components;
    
    /// <summary>
    /// This is resolved once, when the type initializes, and shared by every instance.
    /// </summary>
    private static readonly string ResourcePath = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
    
    /// <summary>
    /// lblMessage keeps the text it was given from the resources.
    /// </summary>
    public MainForm3()
    {
        this.InitializeComponent();
    }
    
    /// <summary>
    /// The message replaces the designer text only after the controls exist.
    /// </summary>
    public MainForm3(string message)
    {
        this.InitializeComponent();
        this.lblMessage.Text = message;
    }
    
    /// <summary>
    /// The container is released only on a managed dispose. The base call runs in both cases.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    /// <summary>
    /// Each control reads its layout, text, help and tooltip values from the MainForm3 resources.
    /// Code sets only the names, a few fixed styles and the event wiring. OK and Cancel carry
    /// dialog results and are the accept and cancel buttons, so either one closes the form when it
    /// is shown modally. The logo click starts whatever the AboutForm resource "bcc" holds. The
    /// Load, Closing and Closed handlers wired at the end drive the settings and listener
    /// lifecycle.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm3));
        this.pbLogo = new System.Windows.Forms.PictureBox();
        this.lblVersion = new System.Windows.Forms.Label();
        this.bnPolicy = new System.Windows.Forms.Button();
        this.bnCancel = new System.Windows.Forms.Button();
        this.bnOK = new System.Windows.Forms.Button();
        this.bnSaveInfo = new System.Windows.Forms.Button();
        this.bnDetails = new System.Windows.Forms.Button();
        this.bnLogViewer = new System.Windows.Forms.Button();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.helpProvider = new System.Windows.Forms.HelpProvider();
        this.lblCopyright = new System.Windows.Forms.Label();
        this.lblResult = new System.Windows.Forms.Label();
        this.lblMessage = new System.Windows.Forms.Label();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.SuspendLayout();
        // 
        // pbLogo
        // 
        this.pbLogo.AccessibleDescription = resources.GetString("pbLogo.AccessibleDescription");
        this.pbLogo.AccessibleName = resources.GetString("pbLogo.AccessibleName");
        this.pbLogo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbLogo.Anchor")));
        this.pbLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbLogo.BackgroundImage")));
        this.pbLogo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.pbLogo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbLogo.Dock")));
        this.pbLogo.Enabled = ((bool)(resources.GetObject("pbLogo.Enabled")));
        this.pbLogo.Font = ((System.Drawing.Font)(resources.GetObject("pbLogo.Font")));
        this.helpProvider.SetHelpKeyword(this.pbLogo, resources.GetString("pbLogo.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.pbLogo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pbLogo.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.pbLogo, resources.GetString("pbLogo.HelpString"));
        this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
        this.pbLogo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbLogo.ImeMode")));
        this.pbLogo.Location = ((System.Drawing.Point)(resources.GetObject("pbLogo.Location")));
        this.pbLogo.Name = "pbLogo";
        this.pbLogo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbLogo.RightToLeft")));
        this.helpProvider.SetShowHelp(this.pbLogo, ((bool)(resources.GetObject("pbLogo.ShowHelp"))));
        this.pbLogo.Size = ((System.Drawing.Size)(resources.GetObject("pbLogo.Size")));
        this.pbLogo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbLogo.SizeMode")));
        this.pbLogo.TabIndex = ((int)(resources.GetObject("pbLogo.TabIndex")));
        this.pbLogo.TabStop = false;
        this.pbLogo.Text = resources.GetString("pbLogo.Text");
        this.toolTip.SetToolTip(this.pbLogo, resources.GetString("pbLogo.ToolTip"));
        this.pbLogo.Visible = ((bool)(resources.GetObject("pbLogo.Visible")));
        this.pbLogo.Click += new System.EventHandler(delegate(object sender, System.EventArgs args)
        {
            try
            {
                System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(AboutForm));
                System.Diagnostics.Process process = System.Diagnostics.Process.Start(manager.GetString("bcc"));
            }
            catch (System.Exception ex)
            {
                this.GetLog().WriteException(this, ex);
            }
        });
        // 
        // lblVersion
        // 
        this.lblVersion.AccessibleDescription = resources.GetString("lblVersion.AccessibleDescription");
        this.lblVersion.AccessibleName = resources.GetString("lblVersion.AccessibleName");
        this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblVersion.Anchor")));
        this.lblVersion.AutoSize = ((bool)(resources.GetObject("lblVersion.AutoSize")));
        this.lblVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblVersion.Dock")));
        this.lblVersion.Enabled = ((bool)(resources.GetObject("lblVersion.Enabled")));
        this.lblVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblVersion.Font = ((System.Drawing.Font)(resources.GetObject("lblVersion.Font")));
        this.helpProvider.SetHelpKeyword(this.lblVersion, resources.GetString("lblVersion.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.lblVersion, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblVersion.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.lblVersion, resources.GetString("lblVersion.HelpString"));
        this.lblVersion.Image = ((System.Drawing.Image)(resources.GetObject("lblVersion.Image")));
        this.lblVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVersion.ImageAlign")));
        this.lblVersion.ImageIndex = ((int)(resources.GetObject("lblVersion.ImageIndex")));
        this.lblVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblVersion.ImeMode")));
        this.lblVersion.Location = ((System.Drawing.Point)(resources.GetObject("lblVersion.Location")));
        this.lblVersion.Name = "lblVersion";
        this.lblVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblVersion.RightToLeft")));
        this.helpProvider.SetShowHelp(this.lblVersion, ((bool)(resources.GetObject("lblVersion.ShowHelp"))));
        this.lblVersion.Size = ((System.Drawing.Size)(resources.GetObject("lblVersion.Size")));
        this.lblVersion.TabIndex = ((int)(resources.GetObject("lblVersion.TabIndex")));
        this.lblVersion.Text = resources.GetString("lblVersion.Text");
        this.lblVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVersion.TextAlign")));
        this.toolTip.SetToolTip(this.lblVersion, resources.GetString("lblVersion.ToolTip"));
        this.lblVersion.Visible = ((bool)(resources.GetObject("lblVersion.Visible")));
        // 
        // bnPolicy
        // 
        this.bnPolicy.AccessibleDescription = resources.GetString("bnPolicy.AccessibleDescription");
        this.bnPolicy.AccessibleName = resources.GetString("bnPolicy.AccessibleName");
        this.bnPolicy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnPolicy.Anchor")));
        this.bnPolicy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnPolicy.BackgroundImage")));
        this.bnPolicy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnPolicy.Dock")));
        this.bnPolicy.Enabled = ((bool)(resources.GetObject("bnPolicy.Enabled")));
        this.bnPolicy.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnPolicy.FlatStyle")));
        this.bnPolicy.Font = ((System.Drawing.Font)(resources.GetObject("bnPolicy.Font")));
        this.helpProvider.SetHelpKeyword(this.bnPolicy, resources.GetString("bnPolicy.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.bnPolicy, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bnPolicy.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.bnPolicy, resources.GetString("bnPolicy.HelpString"));
        this.bnPolicy.Image = ((System.Drawing.Image)(resources.GetObject("bnPolicy.Image")));
        this.bnPolicy.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnPolicy.ImageAlign")));
        this.bnPolicy.ImageIndex = ((int)(resources.GetObject("bnPolicy.ImageIndex")));
        this.bnPolicy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnPolicy.ImeMode")));
        this.bnPolicy.Location = ((System.Drawing.Point)(resources.GetObject("bnPolicy.Location")));
        this.bnPolicy.Name = "bnPolicy";
        this.bnPolicy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnPolicy.RightToLeft")));
        this.helpProvider.SetShowHelp(this.bnPolicy, ((bool)(resources.GetObject("bnPolicy.ShowHelp"))));
        this.bnPolicy.Size = ((System.Drawing.Size)(resources.GetObject("bnPolicy.Size")));
        this.bnPolicy.TabIndex = ((int)(resources.GetObject("bnPolicy.TabIndex")));
        this.bnPolicy.Text = resources.GetString("bnPolicy.Text");
        this.bnPolicy.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnPolicy.TextAlign")));
        this.toolTip.SetToolTip(this.bnPolicy, resources.GetString("bnPolicy.ToolTip"));
        this.bnPolicy.Visible = ((bool)(resources.GetObject("bnPolicy.Visible")));
        this.bnPolicy.Click += new System.EventHandler(bnPolicy_Click);
        // 
        // bnCancel
        // 
        this.bnCancel.AccessibleDescription = resources.GetString("bnCancel.AccessibleDescription");
        this.bnCancel.AccessibleName = resources.GetString("bnCancel.AccessibleName");
        this.bnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnCancel.Anchor")));
        this.bnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnCancel.BackgroundImage")));
        this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.bnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnCancel.Dock")));
        this.bnCancel.Enabled = ((bool)(resources.GetObject("bnCancel.Enabled")));
        this.bnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnCancel.FlatStyle")));
        this.bnCancel.Font = ((System.Drawing.Font)(resources.GetObject("bnCancel.Font")));
        this.helpProvider.SetHelpKeyword(this.bnCancel, resources.GetString("bnCancel.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.bnCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bnCancel.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.bnCancel, resources.GetString("bnCancel.HelpString"));
        this.bnCancel.Image = ((System.Drawing.Image)(resources.GetObject("bnCancel.Image")));
        this.bnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnCancel.ImageAlign")));
        this.bnCancel.ImageIndex = ((int)(resources.GetObject("bnCancel.ImageIndex")));
        this.bnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnCancel.ImeMode")));
        this.bnCancel.Location = ((System.Drawing.Point)(resources.GetObject("bnCancel.Location")));
        this.bnCancel.Name = "bnCancel";
        this.bnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnCancel.RightToLeft")));
        this.helpProvider.SetShowHelp(this.bnCancel, ((bool)(resources.GetObject("bnCancel.ShowHelp"))));
        this.bnCancel.Size = ((System.Drawing.Size)(resources.GetObject("bnCancel.Size")));
        this.bnCancel.TabIndex = ((int)(resources.GetObject("bnCancel.TabIndex")));
        this.bnCancel.Text = resources.GetString("bnCancel.Text");
        this.bnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnCancel.TextAlign")));
        this.toolTip.SetToolTip(this.bnCancel, resources.GetString("bnCancel.ToolTip"));
        this.bnCancel.Visible = ((bool)(resources.GetObject("bnCancel.Visible")));
        this.bnCancel.Click += new System.EventHandler(btnCancel_Click);
        // 
        // bnOK
        // 
        this.bnOK.AccessibleDescription = resources.GetString("bnOK.AccessibleDescription");
        this.bnOK.AccessibleName = resources.GetString("bnOK.AccessibleName");
        this.bnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnOK.Anchor")));
        this.bnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnOK.BackgroundImage")));
        this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.bnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnOK.Dock")));
        this.bnOK.Enabled = ((bool)(resources.GetObject("bnOK.Enabled")));
        this.bnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnOK.FlatStyle")));
        this.bnOK.Font = ((System.Drawing.Font)(resources.GetObject("bnOK.Font")));
        this.helpProvider.SetHelpKeyword(this.bnOK, resources.GetString("bnOK.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.bnOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bnOK.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.bnOK, resources.GetString("bnOK.HelpString"));
        this.bnOK.Image = ((System.Drawing.Image)(resources.GetObject("bnOK.Image")));
        this.bnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnOK.ImageAlign")));
        this.bnOK.ImageIndex = ((int)(resources.GetObject("bnOK.ImageIndex")));
        this.bnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnOK.ImeMode")));
        this.bnOK.Location = ((System.Drawing.Point)(resources.GetObject("bnOK.Location")));
        this.bnOK.Name = "bnOK";
        this.bnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnOK.RightToLeft")));
        this.helpProvider.SetShowHelp(this.bnOK, ((bool)(resources.GetObject("bnOK.ShowHelp"))));
        this.bnOK.Size = ((System.Drawing.Size)(resources.GetObject("bnOK.Size")));
        this.bnOK.TabIndex = ((int)(resources.GetObject("bnOK.TabIndex")));
        this.bnOK.Text = resources.GetString("bnOK.Text");
        this.bnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnOK.TextAlign")));
        this.toolTip.SetToolTip(this.bnOK, resources.GetString("bnOK.ToolTip"));
        this.bnOK.Visible = ((bool)(resources.GetObject("bnOK.Visible")));
        this.bnOK.Click += new System.EventHandler(delegate(Object sender, EventArgs args)
        {
        });
        // 
        // bnSaveInfo
        // 
        this.bnSaveInfo.AccessibleDescription = resources.GetString("bnSaveInfo.AccessibleDescription");
        this.bnSaveInfo.AccessibleName = resources.GetString("bnSaveInfo.AccessibleName");
        this.bnSaveInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnSaveInfo.Anchor")));
        this.bnSaveInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnSaveInfo.BackgroundImage")));
        this.bnSaveInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnSaveInfo.Dock")));
        this.bnSaveInfo.Enabled = ((bool)(resources.GetObject("bnSaveInfo.Enabled")));
        this.bnSaveInfo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnSaveInfo.FlatStyle")));
        this.bnSaveInfo.Font = ((System.Drawing.Font)(resources.GetObject("bnSaveInfo.Font")));
        this.helpProvider.SetHelpKeyword(this.bnSaveInfo, resources.GetString("bnSaveInfo.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.bnSaveInfo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bnSaveInfo.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.bnSaveInfo, resources.GetString("bnSaveInfo.HelpString"));
        this.bnSaveInfo.Image = ((System.Drawing.Image)(resources.GetObject("bnSaveInfo.Image")));
        this.bnSaveInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnSaveInfo.ImageAlign")));
        this.bnSaveInfo.ImageIndex = ((int)(resources.GetObject("bnSaveInfo.ImageIndex")));
        this.bnSaveInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnSaveInfo.ImeMode")));
        this.bnSaveInfo.Location = ((System.Drawing.Point)(resources.GetObject("bnSaveInfo.Location")));
        this.bnSaveInfo.Name = "bnSaveInfo";
        this.bnSaveInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnSaveInfo.RightToLeft")));
        this.helpProvider.SetShowHelp(this.bnSaveInfo, ((bool)(resources.GetObject("bnSaveInfo.ShowHelp"))));
        this.bnSaveInfo.Size = ((System.Drawing.Size)(resources.GetObject("bnSaveInfo.Size")));
        this.bnSaveInfo.TabIndex = ((int)(resources.GetObject("bnSaveInfo.TabIndex")));
        this.bnSaveInfo.Text = resources.GetString("bnSaveInfo.Text");
        this.bnSaveInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnSaveInfo.TextAlign")));
        this.toolTip.SetToolTip(this.bnSaveInfo, resources.GetString("bnSaveInfo.ToolTip"));
        this.bnSaveInfo.Visible = ((bool)(resources.GetObject("bnSaveInfo.Visible")));
        this.bnSaveInfo.Click += new System.EventHandler(bnSaveInfo_Click);
        // 
        // bnDetails
        // 
        this.bnDetails.AccessibleDescription = resources.GetString("bnDetails.AccessibleDescription");
        this.bnDetails.AccessibleName = resources.GetString("bnDetails.AccessibleName");
        this.bnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnDetails.Anchor")));
        this.bnDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnDetails.BackgroundImage")));
        this.bnDetails.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnDetails.Dock")));
        this.bnDetails.Enabled = ((bool)(resources.GetObject("bnDetails.Enabled")));
        this.bnDetails.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnDetails.FlatStyle")));
        this.bnDetails.Font = ((System.Drawing.Font)(resources.GetObject("bnDetails.Font")));
        this.helpProvider.SetHelpKeyword(this.bnDetails, resources.GetString("bnDetails.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.bnDetails, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bnDetails.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.bnDetails, resources.GetString("bnDetails.HelpString"));
        this.bnDetails.Image = ((System.Drawing.Image)(resources.GetObject("bnDetails.Image")));
        this.bnDetails.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnDetails.ImageAlign")));
        this.bnDetails.ImageIndex = ((int)(resources.GetObject("bnDetails.ImageIndex")));
        this.bnDetails.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnDetails.ImeMode")));
        this.bnDetails.Location = ((System.Drawing.Point)(resources.GetObject("bnDetails.Location")));
        this.bnDetails.Name = "bnDetails";
        this.bnDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnDetails.RightToLeft")));
        this.helpProvider.SetShowHelp(this.bnDetails, ((bool)(resources.GetObject("bnDetails.ShowHelp"))));
        this.bnDetails.Size = ((System.Drawing.Size)(resources.GetObject("bnDetails.Size")));
        this.bnDetails.TabIndex = ((int)(resources.GetObject("bnDetails.TabIndex")));
        this.bnDetails.Text = resources.GetString("bnDetails.Text");
        this.bnDetails.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnDetails.TextAlign")));
        this.toolTip.SetToolTip(this.bnDetails, resources.GetString("bnDetails.ToolTip"));
        this.bnDetails.Visible = ((bool)(resources.GetObject("bnDetails.Visible")));
        this.bnDetails.Click += new System.EventHandler(brnDetails_Click);
        // 
        // bnLogViewer
        // 
        this.bnLogViewer.AccessibleDescription = resources.GetString("bnLogViewer.AccessibleDescription");
        this.bnLogViewer.AccessibleName = resources.GetString("bnLogViewer.AccessibleName");
        this.bnLogViewer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnLogViewer.Anchor")));
        this.bnLogViewer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnLogViewer.BackgroundImage")));
        this.bnLogViewer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnLogViewer.Dock")));
        this.bnLogViewer.Enabled = ((bool)(resources.GetObject("bnLogViewer.Enabled")));
        this.bnLogViewer.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnLogViewer.FlatStyle")));
        this.bnLogViewer.Font = ((System.Drawing.Font)(resources.GetObject("bnLogViewer.Font")));
        this.helpProvider.SetHelpKeyword(this.bnLogViewer, resources.GetString("bnLogViewer.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.bnLogViewer, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bnLogViewer.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.bnLogViewer, resources.GetString("bnLogViewer.HelpString"));
        this.bnLogViewer.Image = ((System.Drawing.Image)(resources.GetObject("bnLogViewer.Image")));
        this.bnLogViewer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnLogViewer.ImageAlign")));
        this.bnLogViewer.ImageIndex = ((int)(resources.GetObject("bnLogViewer.ImageIndex")));
        this.bnLogViewer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnLogViewer.ImeMode")));
        this.bnLogViewer.Location = ((System.Drawing.Point)(resources.GetObject("bnLogViewer.Location")));
        this.bnLogViewer.Name = "bnLogViewer";
        this.bnLogViewer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnLogViewer.RightToLeft")));
        this.helpProvider.SetShowHelp(this.bnLogViewer, ((bool)(resources.GetObject("bnLogViewer.ShowHelp"))));
        this.bnLogViewer.Size = ((System.Drawing.Size)(resources.GetObject("bnLogViewer.Size")));
        this.bnLogViewer.TabIndex = ((int)(resources.GetObject("bnLogViewer.TabIndex")));
        this.bnLogViewer.Text = resources.GetString("bnLogViewer.Text");
        this.bnLogViewer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnLogViewer.TextAlign")));
        this.toolTip.SetToolTip(this.bnLogViewer, resources.GetString("bnLogViewer.ToolTip"));
        this.bnLogViewer.Visible = ((bool)(resources.GetObject("bnLogViewer.Visible")));
        this.bnLogViewer.Click += new System.EventHandler(bnLogViewer_Click);
        // 
        // openFileDialog
        // 
        this.openFileDialog.DefaultExt = "log";
        this.openFileDialog.Filter = resources.GetString("openFileDialog.Filter");
        this.openFileDialog.Title = resources.GetString("openFileDialog.Title");
        // 
        // helpProvider
        // 
        this.helpProvider.HelpNamespace = resources.GetString("helpProvider.HelpNamespace");
        // 
        // lblCopyright
        // 
        this.lblCopyright.AccessibleDescription = resources.GetString("lblCopyright.AccessibleDescription");
        this.lblCopyright.AccessibleName = resources.GetString("lblCopyright.AccessibleName");
        this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCopyright.Anchor")));
        this.lblCopyright.AutoSize = ((bool)(resources.GetObject("lblCopyright.AutoSize")));
        this.lblCopyright.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCopyright.Dock")));
        this.lblCopyright.Enabled = ((bool)(resources.GetObject("lblCopyright.Enabled")));
        this.lblCopyright.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblCopyright.Font = ((System.Drawing.Font)(resources.GetObject("lblCopyright.Font")));
        this.helpProvider.SetHelpKeyword(this.lblCopyright, resources.GetString("lblCopyright.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.lblCopyright, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblCopyright.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.lblCopyright, resources.GetString("lblCopyright.HelpString"));
        this.lblCopyright.Image = ((System.Drawing.Image)(resources.GetObject("lblCopyright.Image")));
        this.lblCopyright.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCopyright.ImageAlign")));
        this.lblCopyright.ImageIndex = ((int)(resources.GetObject("lblCopyright.ImageIndex")));
        this.lblCopyright.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCopyright.ImeMode")));
        this.lblCopyright.Location = ((System.Drawing.Point)(resources.GetObject("lblCopyright.Location")));
        this.lblCopyright.Name = "lblCopyright";
        this.lblCopyright.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCopyright.RightToLeft")));
        this.helpProvider.SetShowHelp(this.lblCopyright, ((bool)(resources.GetObject("lblCopyright.ShowHelp"))));
        this.lblCopyright.Size = ((System.Drawing.Size)(resources.GetObject("lblCopyright.Size")));
        this.lblCopyright.TabIndex = ((int)(resources.GetObject("lblCopyright.TabIndex")));
        this.lblCopyright.Text = resources.GetString("lblCopyright.Text");
        this.lblCopyright.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCopyright.TextAlign")));
        this.toolTip.SetToolTip(this.lblCopyright, resources.GetString("lblCopyright.ToolTip"));
        this.lblCopyright.Visible = ((bool)(resources.GetObject("lblCopyright.Visible")));
        // 
        // lblResult
        // 
        this.lblResult.AccessibleDescription = resources.GetString("lblResult.AccessibleDescription");
        this.lblResult.AccessibleName = resources.GetString("lblResult.AccessibleName");
        this.lblResult.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblResult.Anchor")));
        this.lblResult.AutoSize = ((bool)(resources.GetObject("lblResult.AutoSize")));
        this.lblResult.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblResult.Dock")));
        this.lblResult.Enabled = ((bool)(resources.GetObject("lblResult.Enabled")));
        this.lblResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblResult.Font = ((System.Drawing.Font)(resources.GetObject("lblResult.Font")));
        this.helpProvider.SetHelpKeyword(this.lblResult, resources.GetString("lblResult.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.lblResult, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblResult.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.lblResult, resources.GetString("lblResult.HelpString"));
        this.lblResult.Image = ((System.Drawing.Image)(resources.GetObject("lblResult.Image")));
        this.lblResult.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblResult.ImageAlign")));
        this.lblResult.ImageIndex = ((int)(resources.GetObject("lblResult.ImageIndex")));
        this.lblResult.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblResult.ImeMode")));
        this.lblResult.Location = ((System.Drawing.Point)(resources.GetObject("lblResult.Location")));
        this.lblResult.Name = "lblResult";
        this.lblResult.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblResult.RightToLeft")));
        this.helpProvider.SetShowHelp(this.lblResult, ((bool)(resources.GetObject("lblResult.ShowHelp"))));
        this.lblResult.Size = ((System.Drawing.Size)(resources.GetObject("lblResult.Size")));
        this.lblResult.TabIndex = ((int)(resources.GetObject("lblResult.TabIndex")));
        this.lblResult.Text = resources.GetString("lblResult.Text");
        this.lblResult.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblResult.TextAlign")));
        this.toolTip.SetToolTip(this.lblResult, resources.GetString("lblResult.ToolTip"));
        this.lblResult.Visible = ((bool)(resources.GetObject("lblResult.Visible")));
        // 
        // lblMessage
        // 
        this.lblMessage.AccessibleDescription = resources.GetString("lblMessage.AccessibleDescription");
        this.lblMessage.AccessibleName = resources.GetString("lblMessage.AccessibleName");
        this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMessage.Anchor")));
        this.lblMessage.AutoSize = ((bool)(resources.GetObject("lblMessage.AutoSize")));
        this.lblMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMessage.Dock")));
        this.lblMessage.Enabled = ((bool)(resources.GetObject("lblMessage.Enabled")));
        this.lblMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblMessage.Font = ((System.Drawing.Font)(resources.GetObject("lblMessage.Font")));
        this.helpProvider.SetHelpKeyword(this.lblMessage, resources.GetString("lblMessage.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.lblMessage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblMessage.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.lblMessage, resources.GetString("lblMessage.HelpString"));
        this.lblMessage.Image = ((System.Drawing.Image)(resources.GetObject("lblMessage.Image")));
        this.lblMessage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMessage.ImageAlign")));
        this.lblMessage.ImageIndex = ((int)(resources.GetObject("lblMessage.ImageIndex")));
        this.lblMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMessage.ImeMode")));
        this.lblMessage.Location = ((System.Drawing.Point)(resources.GetObject("lblMessage.Location")));
        this.lblMessage.Name = "lblMessage";
        this.lblMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMessage.RightToLeft")));
        this.helpProvider.SetShowHelp(this.lblMessage, ((bool)(resources.GetObject("lblMessage.ShowHelp"))));
        this.lblMessage.Size = ((System.Drawing.Size)(resources.GetObject("lblMessage.Size")));
        this.lblMessage.TabIndex = ((int)(resources.GetObject("lblMessage.TabIndex")));
        this.lblMessage.Text = resources.GetString("lblMessage.Text");
        this.lblMessage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMessage.TextAlign")));
        this.toolTip.SetToolTip(this.lblMessage, resources.GetString("lblMessage.ToolTip"));
        this.lblMessage.Visible = ((bool)(resources.GetObject("lblMessage.Visible")));
        // 
        // saveFileDialog
        // 
        this.saveFileDialog.DefaultExt = "zip";
        this.saveFileDialog.FileName = "SystemInformation";
        this.saveFileDialog.Filter = resources.GetString("saveFileDialog.Filter");
        this.saveFileDialog.Title = resources.GetString("saveFileDialog.Title");
        // 
        // MainForm3
        // 
        this.AcceptButton = this.bnOK;
        this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
        this.AccessibleName = resources.GetString("$this.AccessibleName");
        this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.CancelButton = this.bnCancel;
        this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
        this.Controls.Add(this.lblCopyright);
        this.Controls.Add(this.lblResult);
        this.Controls.Add(this.bnLogViewer);
        this.Controls.Add(this.bnDetails);
        this.Controls.Add(this.bnSaveInfo);
        this.Controls.Add(this.bnOK);
        this.Controls.Add(this.bnCancel);
        this.Controls.Add(this.bnPolicy);
        this.Controls.Add(this.lblVersion);
        this.Controls.Add(this.pbLogo);
        this.Controls.Add(this.lblMessage);
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
        this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.MaximizeBox = false;
        this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
        this.MinimizeBox = false;
        this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
        this.Name = "SplashForm";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
        this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
        this.Text = resources.GetString("$this.Text");
        this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
        this.Resize += new System.EventHandler(delegate(Object sender, EventArgs args)
        {
        });
        this.Closing += new System.ComponentModel.CancelEventHandler(delegate(Object sender, CancelEventArgs args)
        {
            try
            {
                this.SaveFormOnClose();
            }
            catch (System.Exception ex)
            {
                this.GetLog().WriteException(this, ex);
            }
        });
        this.Load += new System.EventHandler(delegate(Object sender, EventArgs args)
        {
            try
            {
                this.OnLoadSettings();
            }
            catch (System.Exception ex)
            {
                this.GetLog().WriteException(this, ex);
            }
        });
        this.Closed += new System.EventHandler(OnFormClosed);
        this.ResumeLayout(false);
    }
    
    /// <summary>
    /// Created on first use and then reused for the life of the form.
    /// </summary>
    internal ZenviNex.ICustomContext GetContext()
    {
        if (this._context == null)
        {
            this._context = new ZenviNex.CustomContext();
        }
        return this._context;
    }
    
    /// <summary>
    /// Each form type gets its own log, and it is fetched only once.
    /// </summary>
    protected ZenviNex.ILog GetLog()
    {
        if (this._log == null)
        {
            ZenviNex.ILoggingHandler loggingHandler = AppBootstrap.GetInstance().LoggingHandler;
            // The bootstrap singleton must already expose a logging handler. Every catch block in
            // the form goes through this log.
            this._log = loggingHandler.GetLog(this.GetType());
        }
        return this._log;
    }
    
    /// <summary>
    /// Both RestoreFormOnLoad and SaveFormOnClose call GetSettings2 through this cached store, and
    /// each call uses whatever object the store returns at that moment.
    /// </summary>
    private IAppSettingsStore GetSettingsStore()
    {
        if (this._settingsManager == null)
        {
            this._settingsManager = SettingsManager.GetInstance();
        }
        return this._settingsManager;
    }
    
    /// <summary>
    /// Only the Cancel handler uses this.
    /// </summary>
    private PasswordAppContext GetAppPathManager()
    {
        if (this._appPathManager == null)
        {
            this._appPathManager = PasswordAppContext.GetInstance();
        }
        return this._appPathManager;
    }
    
    /// <summary>
    /// The product name and version pair is the key under which SaveSystemInformation and
    /// ExportSystemInformationToFile address the session's settings collection.
    /// </summary>
    private StringPair GetProductInfo()
    {
        if (this._productInfo == null)
        {
            this._productInfo = new StringPair(ZenviNex.ApplicationUtilities.GetProductName(), ZenviNex.ApplicationUtilities.GetProductVersion());
        }
        return this._productInfo;
    }
    
    private IDeviceSession GetDeviceSession()
    {
        if (this._deviceSession == null)
        {
            // The factory is called once. OnLoadSettings is normally the first caller.
            this._deviceSession = ControllerFactory.CreateDeviceSession();
        }
        
        return this._deviceSession;
    }
    
    private void OnLoadSettings()
    {
        this.lblCopyright.Text = ZenviNex.ApplicationUtilities.GetProductCopyright();
        IDeviceSession deviceSession = this.GetDeviceSession();
        // The handler is added on every load, and the Closed handler is what removes it.
        deviceSession.AddViewListener(new ViewEventHandler(this.OnLogEventArgsLogged));
        this.ApplyVisualStyles();
        // This runs after visual styles are applied, so the styled size becomes the floor.
        // Restored bounds applied next cannot shrink the window below it.
        this.MinimumSize = this.Size;
        this.RestoreFormOnLoad();
    }
    
    /// <summary>
    /// This runs from Closed, after Closing has already saved the bounds. It only detaches the
    /// listener that was added on load.
    /// </summary>
    private void SaveFormSettingsOnClose()
    {
        
        // The session is created lazily, so nothing was attached if it never exists. Clearing the
        // field afterwards makes a repeat call do nothing.
        if (this._deviceSession != null)
        {
            IDeviceSession deviceSession = this._deviceSession;
            // A new delegate for the same target and method compares equal to the one added, so
            // this removes the original handler.
            deviceSession.RemoveViewListener(new ViewEventHandler(this.OnLogEventArgsLogged));
            this._deviceSession = null;
            
        }
    }
    
    /// <summary>
    /// This reads back the bounds that SaveFormOnClose stored. For example, Left 100, Top 50, Width
    /// 400 and Height 300 give a non-empty rectangle, so the form moves and resizes to it.
    /// </summary>
    private void RestoreFormOnLoad()
    {
        
        ZenviNex.SettingsDto settings = this.GetSettingsStore().GetSettings2();
        
        if (settings != null)
        {
            // The as cast treats a missing entry, or one of another type, the same as null, and
            // the designer bounds stay.
            ZenviNex.FormSettingsDto settingsDto = settings.SplashSettings as ZenviNex.FormSettingsDto;
            if (settingsDto != null)
            {
                System.Drawing.Rectangle splashBounds = new System.Drawing.Rectangle(settingsDto.Left, settingsDto.Top,
                    settingsDto.Width, settingsDto.Height);
                // A rectangle is empty only when all four values are zero. That is what a settings
                // object that never held a real position yields, so the designer bounds are kept.
                if (!splashBounds.IsEmpty)
                {
                    this.Bounds = splashBounds;
                }
            }
        }
    }
    
    /// <summary>
    /// This runs from the Closing handler, before Closed detaches the listener. It only assigns a
    /// new object to the settings that the store returns. It writes nothing anywhere itself.
    /// </summary>
    private void SaveFormOnClose()
    {
        
        ZenviNex.SettingsDto settings = this.GetSettingsStore().GetSettings2();
        
        ZenviNex.FormSettingsDto settingsDto = new ZenviNex.FormSettingsDto();
        
        // When the form is maximized or minimized, Left, Top, Width and Height describe that
        // state. The normal-state bounds come from RestoreBounds instead.
        if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
        {
            settingsDto.Left   = this.Left;
            settingsDto.Top    = this.Top;
            settingsDto.Width  = this.Width;
            settingsDto.Height = this.Height;
        }
        else
        {
            // RestoreBounds is read through the property helper, not directly. For example, a
            // maximized form whose restore bounds are 100, 100, 400, 300 stores those four values
            // instead of its maximized size.
            object restoreBounds = ZenviNex.PropertyUtilities.GetProperty(this, "RestoreBounds");
            // If the property cannot be read, the values stay at zero. On the next load this gives
            // an empty rectangle, which is ignored.
            if (restoreBounds != null)
            {
                System.Drawing.Rectangle rect = (System.Drawing.Rectangle) restoreBounds;
                settingsDto.Left   = rect.Left;
                settingsDto.Top    = rect.Top;
                settingsDto.Width  = rect.Width;
                settingsDto.Height = rect.Height;
            }
        }
        
        // The new object replaces any earlier stored bounds on every close.
        settings.SplashSettings = settingsDto;
    }
    
    /// <summary>
    /// The styler is looked up in the application context by the full name of its interface. If
    /// none is registered, the form keeps its designer look.
    /// </summary>
    protected void ApplyVisualStyles()
    {
        #region Visual Styles Implementation

        // This string is the key used to look up the handler.
        string typeName = typeof(ZenviNex.IVisualStylesHandler).FullName;

        ZenviNex.ICustomContext appContext = AppBootstrap.GetInstance().Context;
        ZenviNex.IVisualStylesHandler visualStyler = appContext[typeName] as ZenviNex.IVisualStylesHandler;
        if (visualStyler != null)
        {
            visualStyler.UpdateControls(this);
        }

        #endregion
    }
    
    /// <summary>
    /// OnLoadSettings attaches this listener. Catching here keeps a failure in the icon or label
    /// update from propagating back to the code that raised the event.
    /// </summary>
    private void OnLogEventArgsLogged(object sender, LicenseCancelArgs e)
    {
        try
        {
            LicenseCancelArgs logEvent = e;

            // Exclamation marks a None context. Any other value shows the Information icon.
            this.Icon = (logEvent.GetContext() == AnchorSide.None) ? System.Drawing.SystemIcons.Exclamation : System.Drawing.SystemIcons.Information;

            string resultText = logEvent.GetDetail();
            // A null detail leaves the previous message in place, so only events that carry text
            // replace it.
            if (resultText != null)
            {
                this.lblMessage.Text = resultText;
            }
        }
        catch (System.Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }
    
    /// <summary>
    /// This looks up any earlier metadata for this product, collects three values through
    /// SettingsForm5, stores them with the current time, and then offers an export.
    /// </summary>
    private void SaveSystemInformation()
    {
        
        StringPair productInfo = this.GetProductInfo();
        ISettingsCollection locator = this.GetDeviceSession().GetSettings();
        DocumentMetadata artifact = null;
        
        // A null result means nothing has been stored under this key yet.
        artifact = locator.GetItem(productInfo);
        // Disposing the prompt ends its lifetime. Its context is taken before ShowDialog and read
        // only after OK.
        using (SettingsForm5 prompt = new SettingsForm5())
        {
            ZenviNex.ICustomContext context = prompt.GetContext();
            if (prompt.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Each value is read from the prompt's context by a key from the string table.
                // Convert.ToString turns a missing entry into an empty string, not null.
                string purpose = Convert.ToString(context[StringTable.LookupString(-1936630717)]);
                string releaseTo = Convert.ToString(context[StringTable.LookupString(-1936630694)]);
                string details = Convert.ToString(context[StringTable.LookupString(-1936629838)]);
                // With no stored item for this product, a fresh one is filled in and stored.
                if (artifact == null)
                {
                    artifact = new DocumentMetadata();
                }
                artifact.SetTitle(purpose);
                artifact.SetSubject(releaseTo);
                artifact.SetComment(details);
                // DateTime.Now records local time, not UTC.
                artifact.SetTimestamp(DateTime.Now);
                // The item is stored before the save dialog opens, so it is kept even if the
                // export is cancelled.
                locator.SetItem(productInfo, artifact);
                
                // This dialog is shown without an owner, while the prompt above is given this
                // form.
                if (this.saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.ExportSystemInformationToFile(this.saveFileDialog.FileName);
                }
                
                // This reconnect runs whether or not a file was exported, but only after the
                // prompt returned OK.
                this.GetDeviceSession().TryConnect(true);
            }
        }
    }
    
    /// <summary>
    /// No file is written here. The chosen path is only passed to the settings collection.
    /// </summary>
    private void ExportSystemInformationToFile(string zipFilePath)
    {
        StringPair productInfo = this.GetProductInfo();
        ISettingsCollection locator = this.GetDeviceSession().GetSettings();
        // The archive path is handed over with the same product key that was used to store the
        // item.
        locator.SetName(productInfo, zipFilePath);
    }
    
    /// <summary>
    /// bnLogViewer_Click supplies the path. It is handed to SaveSettings on the session's property
    /// map, and then the session reconnects.
    /// </summary>
    private void OpenLogFile(string logFilePath)
    {
        // The caption is read before the try block so the catch block can use it.
        string errorText = ZenviNex.ApplicationUtilities.GetResourceString(ResourcePath, "cdm");
        
        try
        {
            LicenseManager licenseManager = this.GetDeviceSession().GetPropertyMap() as LicenseManager;
            licenseManager.SaveSettings(logFilePath);
            
            // The shared cache is cleared before reconnecting, so the reconnect does not reuse
            // state cached before the new file was saved.
            ValidatingLicenseProvider.ClearSharedCache();
            this.GetDeviceSession().TryConnect(true);
        }
        catch (System.Exception ex)
        {
            // Any failure is shown to the user, with the file path on the first line and the
            // exception text below it, rather than rethrown.
            using (System.IO.StringWriter errorWriter = new System.IO.StringWriter())
            {
                // The "cgw" resource string is formatted with the path to make the first line of
                // the message.
                errorWriter.WriteLine(ZenviNex.ApplicationUtilities.FormatResourceString(ResourcePath, "cgw", logFilePath));
                errorWriter.WriteLine(ex.Message);
                
                this.ShowStandardError(errorWriter.ToString(), errorText);
            }
        }
    }
    
    private void ShowStandardError(string errorText, string captionText)
    {
        // Every error box this form shows has a single OK button and the exclamation icon.
        this.PopupStandardMessageBox(errorText, captionText,
            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
    }
    
    private System.Windows.Forms.DialogResult PopupStandardMessageBox(string messageText, string captionText, System.Windows.Forms.MessageBoxButtons buttons,
        System.Windows.Forms.MessageBoxIcon icon)
    {
        // Passing the form as owner keeps the box modal to this window.
        return System.Windows.Forms.MessageBox.Show(this, messageText, captionText, buttons, icon);
    }
    
    /// <summary>
    /// Every click handler logs exceptions instead of letting them escape the UI event loop.
    /// </summary>
    private void bnPolicy_Click(object sender, System.EventArgs e)
    {
        try
        {
            // The session shows its own dialog, with this form passed as the owner.
            this.GetDeviceSession().ShowDialogFor(this);
        }
        catch (System.Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }
    
    private void bnSaveInfo_Click(object sender, System.EventArgs e)
    {
        try
        {
            this.SaveSystemInformation();
        }
        catch (System.Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }
    
    private void bnLogViewer_Click(object sender, System.EventArgs e)
    {
        try
        {
            // If the file dialog is cancelled, nothing happens.
            if (this.openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.OpenLogFile(this.openFileDialog.FileName);
            }
        }
        catch (System.Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }
    
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        try
        {
            // The thread ends only when every form agreed to close. Otherwise the window stays
            // open.
            if (this.GetAppPathManager().CloseAllForms())
            {
                // ExitThread ends the message loop of the current thread, not just this form.
                System.Windows.Forms.Application.ExitThread();
            }
        }
        catch (System.Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }
    
    private void brnDetails_Click(object sender, System.EventArgs e)
    {
        try
        {
            // HelpNamespace was set from the resources in InitializeComponent.
            string nmsp = this.helpProvider.HelpNamespace;
            System.Windows.Forms.HelpNavigator nav = this.helpProvider.GetHelpNavigator(this);
            string key = this.helpProvider.GetHelpKeyword(this);
            // Help opens with the form's own navigator and keyword, not those of the button that
            // was clicked.
            System.Windows.Forms.Help.ShowHelp(this, nmsp, nav, key);
        }
        catch (System.Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }
    
    private void OnFormClosed(object sender, System.EventArgs e)
    {
        try
        {
            // Closed follows Closing, so by this point the bounds are already saved and only the
            // listener remains to detach.
            this.SaveFormSettingsOnClose();
        }
        catch (System.Exception ex)
        {
            this.GetLog().WriteException(this, ex);
        }
    }
}

/*
 * Shows an about dialog that fills its labels with product, version, OS, runtime, memory and
 * license details, and keeps its window bounds and link-visited flags in the settings store.
 * InitializeComponent builds the whole layout from resources and wires Load to PopulateAboutInfo,
 * Closing to SaveSettings and Closed to ReleaseStatusService. PopulateAboutInfo reads the license
 * state once through SetApplicationInformation, then subscribes OnLicenseStatusChanged to the
 * device session, so both paths feed ReadLogEntry. The session, settings store and logger are
 * created lazily by their getters and cached in fields. Failures in event handlers are logged
 * rather than rethrown.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ZenviNex;

internal sealed class AboutForm : Form
{
    private ILog mobjLogger;
    private IAppSettingsStore mobjSettingsHandler;
    /// <summary>
    /// Holds the session that carries the license listener; it is set to null on close, so a later
    /// GetStatusService call would create a new one.
    /// </summary>
    private IDeviceSession mobjDeviceSession;
    private Label label2;
    private Label label1;
    private Button okButton;
    private Label label13;
    private Label label14;
    private Label label40;
    private Label label30;
    private Label label17;
    private LinkLabel linkLabel2;
    private Label label35;
    private Label lblRuntimeVersion;
    private Panel panel1;
    private PictureBox logoPictureBox;
    private Label label25;
    private Label productNameLabel;
    private Label label28;
    private Label label32;
    private Label label31;
    private LinkLabel webLinkLabel;
    private Label label38;
    private Label versionLabel;
    private Label label34;
    private TextBox textBox1;
    private Label label23;
    private Label label29;
    private Label label22;
    private IContainer components;

    public AboutForm()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Passed as the first argument to FormatResourceString when the license summary text is built.
    /// </summary>
    private static readonly string ClassName = ResourceHelper.GetResourceName("String.AboutBoxDialog.ClassName");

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

    /// <summary>
    /// Resource keys often differ from field names: label32 reads the "label1" entries, and label35
    /// and label22 read keys from the string table. To find a control's resources, follow its Name
    /// assignment rather than the field name. okButton's DialogResult of Cancel lets it close the
    /// dialog without a click handler.
    /// </summary>
    private void InitializeComponent()
    {
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));

        this.label32 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.okButton = new System.Windows.Forms.Button();
        this.label13 = new System.Windows.Forms.Label();
        this.label14 = new System.Windows.Forms.Label();
        this.label40 = new System.Windows.Forms.Label();
        this.label31 = new System.Windows.Forms.Label();
        this.label30 = new System.Windows.Forms.Label();
        this.label17 = new System.Windows.Forms.Label();
        this.linkLabel2 = new System.Windows.Forms.LinkLabel();
        this.label35 = new System.Windows.Forms.Label();
        this.lblRuntimeVersion = new System.Windows.Forms.Label();
        this.panel1 = new System.Windows.Forms.Panel();
        this.versionLabel = new System.Windows.Forms.Label();
        this.label34 = new System.Windows.Forms.Label();
        this.logoPictureBox = new System.Windows.Forms.PictureBox();
        this.label25 = new System.Windows.Forms.Label();
        this.productNameLabel = new System.Windows.Forms.Label();
        this.label28 = new System.Windows.Forms.Label();
        this.webLinkLabel = new System.Windows.Forms.LinkLabel();
        this.label38 = new System.Windows.Forms.Label();
        this.label23 = new System.Windows.Forms.Label();
        this.label29 = new System.Windows.Forms.Label();
        this.label22 = new System.Windows.Forms.Label();
        this.panel1.SuspendLayout();
        this.SuspendLayout();

        this.label32.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
        this.label32.AccessibleName = resources.GetString("label1.AccessibleName");
        this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
        this.label32.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
        this.label32.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
        this.label32.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
        this.label32.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label32.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
        this.label32.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
        this.label32.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
        this.label32.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
        this.label32.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
        this.label32.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
        this.label32.Name = "label1";
        this.label32.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
        this.label32.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
        this.label32.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
        this.label32.Text = resources.GetString("label1.Text");
        this.label32.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
        this.label32.Visible = ((bool)(resources.GetObject("label1.Visible")));
        this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
        this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
        this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
        this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
        this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
        this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
        this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
        this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
        this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
        this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
        this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
        this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
        this.label2.Name = "label2";
        this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
        this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
        this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
        this.label2.Text = resources.GetString("label2.Text");
        this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
        this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
        this.label1.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
        this.label1.AccessibleName = resources.GetString("label3.AccessibleName");
        this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
        this.label1.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
        this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
        this.label1.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
        this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
        this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
        this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
        this.label1.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
        this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
        this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
        this.label1.Name = "label3";
        this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
        this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
        this.label1.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
        this.label1.Text = resources.GetString("label3.Text");
        this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
        this.label1.Visible = ((bool)(resources.GetObject("label3.Visible")));
        this.textBox1.AccessibleDescription = resources.GetString("textBox1.AccessibleDescription");
        this.textBox1.AccessibleName = resources.GetString("textBox1.AccessibleName");
        this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBox1.Anchor")));
        this.textBox1.AutoSize = ((bool)(resources.GetObject("textBox1.AutoSize")));
        this.textBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBox1.BackgroundImage")));
        this.textBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBox1.Dock")));
        this.textBox1.Enabled = ((bool)(resources.GetObject("textBox1.Enabled")));
        this.textBox1.Font = ((System.Drawing.Font)(resources.GetObject("textBox1.Font")));
        this.textBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBox1.ImeMode")));
        this.textBox1.Location = ((System.Drawing.Point)(resources.GetObject("textBox1.Location")));
        this.textBox1.MaxLength = ((int)(resources.GetObject("textBox1.MaxLength")));
        this.textBox1.Multiline = ((bool)(resources.GetObject("textBox1.Multiline")));
        this.textBox1.Name = "textBox1";
        this.textBox1.PasswordChar = ((char)(resources.GetObject("textBox1.PasswordChar")));
        this.textBox1.ReadOnly = true;
        this.textBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBox1.RightToLeft")));
        this.textBox1.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBox1.ScrollBars")));
        this.textBox1.Size = ((System.Drawing.Size)(resources.GetObject("textBox1.Size")));
        this.textBox1.TabIndex = ((int)(resources.GetObject("textBox1.TabIndex")));
        this.textBox1.TabStop = false;
        this.textBox1.Text = resources.GetString("textBox1.Text");
        this.textBox1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBox1.TextAlign")));
        this.textBox1.Visible = ((bool)(resources.GetObject("textBox1.Visible")));
        this.textBox1.WordWrap = ((bool)(resources.GetObject("textBox1.WordWrap")));
        this.okButton.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
        this.okButton.AccessibleName = resources.GetString("label4.AccessibleName");
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
        this.okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("label4.BackgroundImage")));
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
        this.okButton.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
        this.okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject(StringTable.LookupString(-1936649185))));
        this.okButton.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936649166))));
        this.okButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936649012))));
        this.okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936648985))));
        this.okButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936648965))));
        this.okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
        this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
        this.okButton.Name = "label4";
        this.okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
        this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
        this.okButton.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
        this.okButton.Text = resources.GetString("label4.Text");
        this.okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
        this.okButton.Visible = ((bool)(resources.GetObject("label4.Visible")));
        this.label13.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
        this.label13.AccessibleName = resources.GetString("label5.AccessibleName");
        this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
        this.label13.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
        this.label13.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
        this.label13.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
        this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label13.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
        this.label13.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
        this.label13.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
        this.label13.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
        this.label13.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
        this.label13.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
        this.label13.Name = "label5";
        this.label13.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
        this.label13.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
        this.label13.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
        this.label13.Text = resources.GetString("label5.Text");
        this.label13.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
        this.label13.Visible = ((bool)(resources.GetObject("label5.Visible")));
        this.label14.AccessibleDescription = resources.GetString("label13.AccessibleDescription");
        this.label14.AccessibleName = resources.GetString("label13.AccessibleName");
        this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label13.Anchor")));
        this.label14.AutoSize = ((bool)(resources.GetObject("label13.AutoSize")));
        this.label14.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label13.Dock")));
        this.label14.Enabled = ((bool)(resources.GetObject("label13.Enabled")));
        this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label14.Font = ((System.Drawing.Font)(resources.GetObject("label13.Font")));
        this.label14.Image = ((System.Drawing.Image)(resources.GetObject("label13.Image")));
        this.label14.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label13.ImageAlign")));
        this.label14.ImageIndex = ((int)(resources.GetObject("label13.ImageIndex")));
        this.label14.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label13.ImeMode")));
        this.label14.Location = ((System.Drawing.Point)(resources.GetObject("label13.Location")));
        this.label14.Name = "label13";
        this.label14.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label13.RightToLeft")));
        this.label14.Size = ((System.Drawing.Size)(resources.GetObject("label13.Size")));
        this.label14.TabIndex = ((int)(resources.GetObject("label13.TabIndex")));
        this.label14.Text = resources.GetString("label13.Text");
        this.label14.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label13.TextAlign")));
        this.label14.Visible = ((bool)(resources.GetObject("label13.Visible")));
        this.label40.AccessibleDescription = resources.GetString("label14.AccessibleDescription");
        this.label40.AccessibleName = resources.GetString("label14.AccessibleName");
        this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label14.Anchor")));
        this.label40.AutoSize = ((bool)(resources.GetObject("label14.AutoSize")));
        this.label40.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label14.Dock")));
        this.label40.Enabled = ((bool)(resources.GetObject("label14.Enabled")));
        this.label40.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label40.Font = ((System.Drawing.Font)(resources.GetObject("label14.Font")));
        this.label40.Image = ((System.Drawing.Image)(resources.GetObject("label14.Image")));
        this.label40.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label14.ImageAlign")));
        this.label40.ImageIndex = ((int)(resources.GetObject("label14.ImageIndex")));
        this.label40.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label14.ImeMode")));
        this.label40.Location = ((System.Drawing.Point)(resources.GetObject("label14.Location")));
        this.label40.Name = "label14";
        this.label40.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label14.RightToLeft")));
        this.label40.Size = ((System.Drawing.Size)(resources.GetObject("label14.Size")));
        this.label40.TabIndex = ((int)(resources.GetObject("label14.TabIndex")));
        this.label40.Text = resources.GetString("label14.Text");
        this.label40.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label14.TextAlign")));
        this.label40.Visible = ((bool)(resources.GetObject("label14.Visible")));
        this.label31.AccessibleDescription = resources.GetString("label15.AccessibleDescription");
        this.label31.AccessibleName = resources.GetString("label15.AccessibleName");
        this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label15.Anchor")));
        this.label31.AutoSize = ((bool)(resources.GetObject("label15.AutoSize")));
        this.label31.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label15.Dock")));
        this.label31.Enabled = ((bool)(resources.GetObject("label15.Enabled")));
        this.label31.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label31.Font = ((System.Drawing.Font)(resources.GetObject("label15.Font")));
        this.label31.Image = ((System.Drawing.Image)(resources.GetObject("label15.Image")));
        this.label31.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label15.ImageAlign")));
        this.label31.ImageIndex = ((int)(resources.GetObject("label15.ImageIndex")));
        this.label31.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label15.ImeMode")));
        this.label31.Location = ((System.Drawing.Point)(resources.GetObject("label15.Location")));
        this.label31.Name = "label15";
        this.label31.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label15.RightToLeft")));
        this.label31.Size = ((System.Drawing.Size)(resources.GetObject("label15.Size")));
        this.label31.TabIndex = ((int)(resources.GetObject("label15.TabIndex")));
        this.label31.Text = resources.GetString("label15.Text");
        this.label31.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label15.TextAlign")));
        this.label31.Visible = ((bool)(resources.GetObject("label15.Visible")));
        this.label30.AccessibleDescription = resources.GetString("label16.AccessibleDescription");
        this.label30.AccessibleName = resources.GetString("label16.AccessibleName");
        this.label30.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label16.Anchor")));
        this.label30.AutoSize = ((bool)(resources.GetObject("label16.AutoSize")));
        this.label30.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label16.Dock")));
        this.label30.Enabled = ((bool)(resources.GetObject("label16.Enabled")));
        this.label30.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label30.Font = ((System.Drawing.Font)(resources.GetObject("label16.Font")));
        this.label30.Image = ((System.Drawing.Image)(resources.GetObject("label16.Image")));
        this.label30.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label16.ImageAlign")));
        this.label30.ImageIndex = ((int)(resources.GetObject("label16.ImageIndex")));
        this.label30.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label16.ImeMode")));
        this.label30.Location = ((System.Drawing.Point)(resources.GetObject("label16.Location")));
        this.label30.Name = "label16";
        this.label30.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label16.RightToLeft")));
        this.label30.Size = ((System.Drawing.Size)(resources.GetObject("label16.Size")));
        this.label30.TabIndex = ((int)(resources.GetObject("label16.TabIndex")));
        this.label30.Text = resources.GetString("label16.Text");
        this.label30.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label16.TextAlign")));
        this.label30.Visible = ((bool)(resources.GetObject("label16.Visible")));
        this.label17.AccessibleDescription = resources.GetString("label17.AccessibleDescription");
        this.label17.AccessibleName = resources.GetString("label17.AccessibleName");
        this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label17.Anchor")));
        this.label17.AutoSize = ((bool)(resources.GetObject("label17.AutoSize")));
        this.label17.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label17.Dock")));
        this.label17.Enabled = ((bool)(resources.GetObject("label17.Enabled")));
        this.label17.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label17.Font = ((System.Drawing.Font)(resources.GetObject("label17.Font")));
        this.label17.Image = ((System.Drawing.Image)(resources.GetObject("label17.Image")));
        this.label17.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label17.ImageAlign")));
        this.label17.ImageIndex = ((int)(resources.GetObject("label17.ImageIndex")));
        this.label17.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label17.ImeMode")));
        this.label17.Location = ((System.Drawing.Point)(resources.GetObject("label17.Location")));
        this.label17.Name = "label17";
        this.label17.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label17.RightToLeft")));
        this.label17.Size = ((System.Drawing.Size)(resources.GetObject("label17.Size")));
        this.label17.TabIndex = ((int)(resources.GetObject("label17.TabIndex")));
        this.label17.Text = resources.GetString("label17.Text");
        this.label17.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label17.TextAlign")));
        this.label17.Visible = ((bool)(resources.GetObject("label17.Visible")));
        this.linkLabel2.AccessibleDescription = resources.GetString("linkLabel1.AccessibleDescription");
        this.linkLabel2.AccessibleName = resources.GetString("linkLabel1.AccessibleName");
        this.linkLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabel1.Anchor")));
        this.linkLabel2.AutoSize = ((bool)(resources.GetObject("linkLabel1.AutoSize")));
        this.linkLabel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabel1.Dock")));
        this.linkLabel2.Enabled = ((bool)(resources.GetObject("linkLabel1.Enabled")));
        this.linkLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.linkLabel2.Font = ((System.Drawing.Font)(resources.GetObject("linkLabel1.Font")));
        this.linkLabel2.Image = ((System.Drawing.Image)(resources.GetObject("linkLabel1.Image")));
        this.linkLabel2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.ImageAlign")));
        this.linkLabel2.ImageIndex = ((int)(resources.GetObject("linkLabel1.ImageIndex")));
        this.linkLabel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabel1.ImeMode")));
        this.linkLabel2.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabel1.LinkArea")));
        this.linkLabel2.Location = ((System.Drawing.Point)(resources.GetObject("linkLabel1.Location")));
        this.linkLabel2.Name = "linkLabel1";
        this.linkLabel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabel1.RightToLeft")));
        this.linkLabel2.Size = ((System.Drawing.Size)(resources.GetObject("linkLabel1.Size")));
        this.linkLabel2.TabIndex = ((int)(resources.GetObject("linkLabel1.TabIndex")));
        ((System.Windows.Forms.Label)(this.linkLabel2)).TabStop = true;
        this.linkLabel2.Text = resources.GetString("linkLabel1.Text");
        this.linkLabel2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.TextAlign")));
        this.linkLabel2.Visible = ((bool)(resources.GetObject("linkLabel1.Visible")));
        this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnEmailLinkLabelClick);
        this.label35.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936653550));
        this.label35.AccessibleName = resources.GetString(StringTable.LookupString(-1936653369));
        this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936653343))));
        this.label35.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936653437))));
        this.label35.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936653405))));
        this.label35.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936654265))));
        this.label35.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label35.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936654234))));
        this.label35.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936654214))));
        this.label35.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936654305))));
        this.label35.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936654275))));
        this.label35.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936654117))));
        this.label35.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936654086))));
        this.label35.Name = StringTable.LookupString(-1936654182);
        this.label35.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936654155))));
        this.label35.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936654000))));
        this.label35.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936653964))));
        this.label35.Text = resources.GetString(StringTable.LookupString(-1936654060));
        this.label35.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936654040))));
        this.label35.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936653879))));
        this.lblRuntimeVersion.AccessibleDescription = resources.GetString("label19.AccessibleDescription");
        this.lblRuntimeVersion.AccessibleName = resources.GetString("label19.AccessibleName");
        this.lblRuntimeVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label19.Anchor")));
        this.lblRuntimeVersion.AutoSize = ((bool)(resources.GetObject("label19.AutoSize")));
        this.lblRuntimeVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label19.Dock")));
        this.lblRuntimeVersion.Enabled = ((bool)(resources.GetObject("label19.Enabled")));
        this.lblRuntimeVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblRuntimeVersion.Font = ((System.Drawing.Font)(resources.GetObject("label19.Font")));
        this.lblRuntimeVersion.Image = ((System.Drawing.Image)(resources.GetObject("label19.Image")));
        this.lblRuntimeVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label19.ImageAlign")));
        this.lblRuntimeVersion.ImageIndex = ((int)(resources.GetObject("label19.ImageIndex")));
        this.lblRuntimeVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label19.ImeMode")));
        this.lblRuntimeVersion.Location = ((System.Drawing.Point)(resources.GetObject("label19.Location")));
        this.lblRuntimeVersion.Name = "label19";
        this.lblRuntimeVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label19.RightToLeft")));
        this.lblRuntimeVersion.Size = ((System.Drawing.Size)(resources.GetObject("label19.Size")));
        this.lblRuntimeVersion.TabIndex = ((int)(resources.GetObject("label19.TabIndex")));
        this.lblRuntimeVersion.Text = resources.GetString("label19.Text");
        this.lblRuntimeVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label19.TextAlign")));
        this.lblRuntimeVersion.Visible = ((bool)(resources.GetObject("label19.Visible")));
        this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
        this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
        this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
        this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
        this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
        this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
        this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
        this.panel1.Controls.Add(this.versionLabel);
        this.panel1.Controls.Add(this.label34);
        this.panel1.Controls.Add(this.logoPictureBox);
        this.panel1.Controls.Add(this.label25);
        this.panel1.Controls.Add(this.productNameLabel);
        this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
        this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
        this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
        this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
        this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
        this.panel1.Name = "panel1";
        this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
        this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
        this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
        this.panel1.Text = resources.GetString("panel1.Text");
        this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
        this.versionLabel.AccessibleDescription = resources.GetString("label33.AccessibleDescription");
        this.versionLabel.AccessibleName = resources.GetString("label33.AccessibleName");
        this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label33.Anchor")));
        this.versionLabel.AutoSize = ((bool)(resources.GetObject("label33.AutoSize")));
        this.versionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label33.Dock")));
        this.versionLabel.Enabled = ((bool)(resources.GetObject("label33.Enabled")));
        this.versionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.versionLabel.Font = ((System.Drawing.Font)(resources.GetObject("label33.Font")));
        this.versionLabel.Image = ((System.Drawing.Image)(resources.GetObject("label33.Image")));
        this.versionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label33.ImageAlign")));
        this.versionLabel.ImageIndex = ((int)(resources.GetObject("label33.ImageIndex")));
        this.versionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label33.ImeMode")));
        this.versionLabel.Location = ((System.Drawing.Point)(resources.GetObject("label33.Location")));
        this.versionLabel.Name = "label33";
        this.versionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label33.RightToLeft")));
        this.versionLabel.Size = ((System.Drawing.Size)(resources.GetObject("label33.Size")));
        this.versionLabel.TabIndex = ((int)(resources.GetObject("label33.TabIndex")));
        this.versionLabel.Text = resources.GetString("label33.Text");
        this.versionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label33.TextAlign")));
        this.versionLabel.Visible = ((bool)(resources.GetObject("label33.Visible")));
        this.label34.AccessibleDescription = resources.GetString("label34.AccessibleDescription");
        this.label34.AccessibleName = resources.GetString("label34.AccessibleName");
        this.label34.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label34.Anchor")));
        this.label34.AutoSize = ((bool)(resources.GetObject("label34.AutoSize")));
        this.label34.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label34.Dock")));
        this.label34.Enabled = ((bool)(resources.GetObject("label34.Enabled")));
        this.label34.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label34.Font = ((System.Drawing.Font)(resources.GetObject("label34.Font")));
        this.label34.Image = ((System.Drawing.Image)(resources.GetObject("label34.Image")));
        this.label34.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label34.ImageAlign")));
        this.label34.ImageIndex = ((int)(resources.GetObject("label34.ImageIndex")));
        this.label34.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label34.ImeMode")));
        this.label34.Location = ((System.Drawing.Point)(resources.GetObject("label34.Location")));
        this.label34.Name = "label34";
        this.label34.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label34.RightToLeft")));
        this.label34.Size = ((System.Drawing.Size)(resources.GetObject("label34.Size")));
        this.label34.TabIndex = ((int)(resources.GetObject("label34.TabIndex")));
        this.label34.Text = resources.GetString("label34.Text");
        this.label34.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label34.TextAlign")));
        this.label34.Visible = ((bool)(resources.GetObject("label34.Visible")));
        this.logoPictureBox.AccessibleDescription = resources.GetString("logoPictureBox1.AccessibleDescription");
        this.logoPictureBox.AccessibleName = resources.GetString("logoPictureBox1.AccessibleName");
        this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("logoPictureBox1.Anchor")));
        this.logoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("logoPictureBox1.BackgroundImage")));
        this.logoPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("logoPictureBox1.Dock")));
        this.logoPictureBox.Enabled = ((bool)(resources.GetObject("logoPictureBox1.Enabled")));
        this.logoPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("logoPictureBox1.Font")));
        this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox1.Image")));
        this.logoPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("logoPictureBox1.ImeMode")));
        this.logoPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("logoPictureBox1.Location")));
        this.logoPictureBox.Name = "logoPictureBox1";
        this.logoPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("logoPictureBox1.RightToLeft")));
        this.logoPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("logoPictureBox1.Size")));
        this.logoPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("logoPictureBox1.SizeMode")));
        this.logoPictureBox.TabIndex = ((int)(resources.GetObject("logoPictureBox1.TabIndex")));
        this.logoPictureBox.TabStop = false;
        this.logoPictureBox.Text = resources.GetString("logoPictureBox1.Text");
        this.logoPictureBox.Visible = ((bool)(resources.GetObject("logoPictureBox1.Visible")));
        this.label25.AccessibleDescription = resources.GetString("label25.AccessibleDescription");
        this.label25.AccessibleName = resources.GetString("label25.AccessibleName");
        this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label25.Anchor")));
        this.label25.AutoSize = ((bool)(resources.GetObject("label25.AutoSize")));
        this.label25.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label25.Dock")));
        this.label25.Enabled = ((bool)(resources.GetObject("label25.Enabled")));
        this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label25.Font = ((System.Drawing.Font)(resources.GetObject("label25.Font")));
        this.label25.Image = ((System.Drawing.Image)(resources.GetObject("label25.Image")));
        this.label25.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label25.ImageAlign")));
        this.label25.ImageIndex = ((int)(resources.GetObject("label25.ImageIndex")));
        this.label25.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label25.ImeMode")));
        this.label25.Location = ((System.Drawing.Point)(resources.GetObject("label25.Location")));
        this.label25.Name = "label25";
        this.label25.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label25.RightToLeft")));
        this.label25.Size = ((System.Drawing.Size)(resources.GetObject("label25.Size")));
        this.label25.TabIndex = ((int)(resources.GetObject("label25.TabIndex")));
        this.label25.Text = resources.GetString("label25.Text");
        this.label25.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label25.TextAlign")));
        this.label25.Visible = ((bool)(resources.GetObject("label25.Visible")));
        this.productNameLabel.AccessibleDescription = resources.GetString("label27.AccessibleDescription");
        this.productNameLabel.AccessibleName = resources.GetString("label27.AccessibleName");
        this.productNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label27.Anchor")));
        this.productNameLabel.AutoSize = ((bool)(resources.GetObject("label27.AutoSize")));
        this.productNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label27.Dock")));
        this.productNameLabel.Enabled = ((bool)(resources.GetObject("label27.Enabled")));
        this.productNameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.productNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("label27.Font")));
        this.productNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("label27.Image")));
        this.productNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label27.ImageAlign")));
        this.productNameLabel.ImageIndex = ((int)(resources.GetObject("label27.ImageIndex")));
        this.productNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label27.ImeMode")));
        this.productNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("label27.Location")));
        this.productNameLabel.Name = "label27";
        this.productNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label27.RightToLeft")));
        this.productNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("label27.Size")));
        this.productNameLabel.TabIndex = ((int)(resources.GetObject("label27.TabIndex")));
        this.productNameLabel.Text = resources.GetString("label27.Text");
        this.productNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label27.TextAlign")));
        this.productNameLabel.Visible = ((bool)(resources.GetObject("label27.Visible")));
        this.label28.AccessibleDescription = resources.GetString("label28.AccessibleDescription");
        this.label28.AccessibleName = resources.GetString("label28.AccessibleName");
        this.label28.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label28.Anchor")));
        this.label28.AutoSize = ((bool)(resources.GetObject("label28.AutoSize")));
        this.label28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.label28.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label28.Dock")));
        this.label28.Enabled = ((bool)(resources.GetObject("label28.Enabled")));
        this.label28.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label28.Font = ((System.Drawing.Font)(resources.GetObject("label28.Font")));
        this.label28.Image = ((System.Drawing.Image)(resources.GetObject("label28.Image")));
        this.label28.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label28.ImageAlign")));
        this.label28.ImageIndex = ((int)(resources.GetObject("label28.ImageIndex")));
        this.label28.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label28.ImeMode")));
        this.label28.Location = ((System.Drawing.Point)(resources.GetObject("label28.Location")));
        this.label28.Name = "label28";
        this.label28.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label28.RightToLeft")));
        this.label28.Size = ((System.Drawing.Size)(resources.GetObject("label28.Size")));
        this.label28.TabIndex = ((int)(resources.GetObject("label28.TabIndex")));
        this.label28.Text = resources.GetString("label28.Text");
        this.label28.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label28.TextAlign")));
        this.label28.Visible = ((bool)(resources.GetObject("label28.Visible")));
        this.webLinkLabel.AccessibleDescription = resources.GetString("linkLabel4.AccessibleDescription");
        this.webLinkLabel.AccessibleName = resources.GetString("linkLabel4.AccessibleName");
        this.webLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabel4.Anchor")));
        this.webLinkLabel.AutoSize = ((bool)(resources.GetObject("linkLabel4.AutoSize")));
        this.webLinkLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabel4.Dock")));
        this.webLinkLabel.Enabled = ((bool)(resources.GetObject("linkLabel4.Enabled")));
        this.webLinkLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.webLinkLabel.Font = ((System.Drawing.Font)(resources.GetObject("linkLabel4.Font")));
        this.webLinkLabel.Image = ((System.Drawing.Image)(resources.GetObject("linkLabel4.Image")));
        this.webLinkLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel4.ImageAlign")));
        this.webLinkLabel.ImageIndex = ((int)(resources.GetObject("linkLabel4.ImageIndex")));
        this.webLinkLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabel4.ImeMode")));
        this.webLinkLabel.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabel4.LinkArea")));
        this.webLinkLabel.Location = ((System.Drawing.Point)(resources.GetObject("linkLabel4.Location")));
        this.webLinkLabel.Name = "webLinkLabel";
        this.webLinkLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabel4.RightToLeft")));
        this.webLinkLabel.Size = ((System.Drawing.Size)(resources.GetObject("linkLabel4.Size")));
        this.webLinkLabel.TabIndex = ((int)(resources.GetObject("linkLabel4.TabIndex")));
        ((System.Windows.Forms.Label)(this.webLinkLabel)).TabStop = true;
        this.webLinkLabel.Text = resources.GetString("linkLabel4.Text");
        this.webLinkLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel4.TextAlign")));
        this.webLinkLabel.Visible = ((bool)(resources.GetObject("linkLabel4.Visible")));
        this.webLinkLabel.LinkClicked += delegate (object sender, LinkLabelLinkClickedEventArgs e)
            {
                try
                {
                    OpenBrowserLink(this.webLinkLabel.Text);
                    e.Link.Visited = true;
                }
                catch (Exception ex)
                {
                    this.GetLogger().WriteException(this, ex);
                }
            };

        this.label38.AccessibleDescription = resources.GetString("label38.AccessibleDescription");
        this.label38.AccessibleName = resources.GetString("label38.AccessibleName");
        this.label38.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label38.Anchor")));
        this.label38.AutoSize = ((bool)(resources.GetObject("label38.AutoSize")));
        this.label38.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label38.Dock")));
        this.label38.Enabled = ((bool)(resources.GetObject("label38.Enabled")));
        this.label38.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label38.Font = ((System.Drawing.Font)(resources.GetObject("label38.Font")));
        this.label38.Image = ((System.Drawing.Image)(resources.GetObject("label38.Image")));
        this.label38.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label38.ImageAlign")));
        this.label38.ImageIndex = ((int)(resources.GetObject("label38.ImageIndex")));
        this.label38.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label38.ImeMode")));
        this.label38.Location = ((System.Drawing.Point)(resources.GetObject("label38.Location")));
        this.label38.Name = "label38";
        this.label38.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label38.RightToLeft")));
        this.label38.Size = ((System.Drawing.Size)(resources.GetObject("label38.Size")));
        this.label38.TabIndex = ((int)(resources.GetObject("label38.TabIndex")));
        this.label38.Text = resources.GetString("label38.Text");
        this.label38.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label38.TextAlign")));
        this.label38.Visible = ((bool)(resources.GetObject("label38.Visible")));
        this.label23.AccessibleDescription = resources.GetString("label35.AccessibleDescription");
        this.label23.AccessibleName = resources.GetString("label35.AccessibleName");
        this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label35.Anchor")));
        this.label23.AutoSize = ((bool)(resources.GetObject("label35.AutoSize")));
        this.label23.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label35.Dock")));
        this.label23.Enabled = ((bool)(resources.GetObject("label35.Enabled")));
        this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label23.Font = ((System.Drawing.Font)(resources.GetObject("label35.Font")));
        this.label23.Image = ((System.Drawing.Image)(resources.GetObject("label35.Image")));
        this.label23.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label35.ImageAlign")));
        this.label23.ImageIndex = ((int)(resources.GetObject("label35.ImageIndex")));
        this.label23.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label35.ImeMode")));
        this.label23.Location = ((System.Drawing.Point)(resources.GetObject("label35.Location")));
        this.label23.Name = "label35";
        this.label23.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label35.RightToLeft")));
        this.label23.Size = ((System.Drawing.Size)(resources.GetObject("label35.Size")));
        this.label23.TabIndex = ((int)(resources.GetObject("label35.TabIndex")));
        this.label23.Text = resources.GetString("label35.Text");
        this.label23.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label35.TextAlign")));
        this.label23.Visible = ((bool)(resources.GetObject("label35.Visible")));
        this.label29.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936644955));
        this.label29.AccessibleName = resources.GetString(StringTable.LookupString(-1936644779));
        this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936644742))));
        this.label29.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936644837))));
        this.label29.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936644666))));
        this.label29.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936644647))));
        this.label29.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label29.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936644729))));
        this.label29.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936644698))));
        this.label29.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936645562))));
        this.label29.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936645533))));
        this.label29.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936645620))));
        this.label29.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936645590))));
        this.label29.Name = StringTable.LookupString(-1936645431);
        this.label29.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936645393))));
        this.label29.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936645495))));
        this.label29.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936645464))));
        this.label29.Text = resources.GetString(StringTable.LookupString(-1936645289));
        this.label29.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936645258))));
        this.label29.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936645358))));
        this.label22.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936645328));
        this.label22.AccessibleName = resources.GetString(StringTable.LookupString(-1936645152));
        this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936645239))));
        this.label22.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936645194))));
        this.label22.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936646059))));
        this.label22.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936646028))));
        this.label22.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.label22.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936646126))));
        this.label22.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936646091))));
        this.label22.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936645931))));
        this.label22.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936645890))));
        this.label22.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936645989))));
        this.label22.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936645959))));
        this.label22.Name = StringTable.LookupString(-1936645788);
        this.label22.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936645766))));
        this.label22.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936645852))));
        this.label22.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936645689))));
        this.label22.Text = resources.GetString(StringTable.LookupString(-1936645662));
        this.label22.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject(StringTable.LookupString(-1936645755))));
        this.label22.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936645727))));
        this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
        this.AccessibleName = resources.GetString("$this.AccessibleName");
        this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
        this.Controls.Add(this.label22);
        this.Controls.Add(this.label23);
        this.Controls.Add(this.label29);
        this.Controls.Add(this.webLinkLabel);
        this.Controls.Add(this.label38);
        this.Controls.Add(this.lblRuntimeVersion);
        this.Controls.Add(this.label35);
        this.Controls.Add(this.linkLabel2);
        this.Controls.Add(this.label40);
        this.Controls.Add(this.label31);
        this.Controls.Add(this.label30);
        this.Controls.Add(this.label17);
        this.Controls.Add(this.label14);
        this.Controls.Add(this.label13);
        this.Controls.Add(this.textBox1);
        this.Controls.Add(this.label32);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.label28);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.okButton);
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.MaximizeBox = false;
        this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
        this.MinimizeBox = false;
        this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
        this.Name = "AboutBoxDialog";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.ShowInTaskbar = false;
        this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
        this.Text = resources.GetString("$this.Text");

        this.Closing += delegate (object sender, CancelEventArgs x)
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
        this.Load += delegate (object sender, EventArgs x)
            {
                try
                {
                    this.PopulateAboutInfo();
                }
                catch (Exception ex)
                {
                    this.GetLogger().WriteException(this, ex);
                }
            };
        this.Closed += new System.EventHandler(this.AboutForm_Closed);

        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    protected void PopulateAboutInfo()
    {
        // Appends to the title that InitializeComponent loaded from resources, so each call adds
        // the product title again.
        this.Text += string.Format(" {0}", ApplicationUtilities.GetProductTitle());
        this.productNameLabel.Text = ApplicationUtilities.GetProductName();
        this.versionLabel.Text = ApplicationUtilities.GetAssemblyVersion();
        this.label35.Text = Environment.OSVersion.ToString();
        // Control.ProductName describes the assembly that defines the Label type, not this
        // application; the CLR version follows it.
        this.lblRuntimeVersion.Text = string.Format("{0} {1}", this.lblRuntimeVersion.ProductName, Environment.Version);

        long workingSet = Environment.WorkingSet;
        // A working set of zero hides both memory labels. Otherwise the number is put in front of
        // the label's resource text; for example, 52428800 and "bytes" give "52428800 bytes".
        if (workingSet == 0)
        {
            this.label32.Visible = false;
            this.label31.Visible = false;
        }
        else
        {
            this.label31.Text = string.Format("{0} {1}", workingSet, this.label31.Text);
        }
        this.label30.Text = ApplicationUtilities.GetProductCopyright();
        this.linkLabel2.Text = ApplicationUtilities.GetEmail();
        this.SetApplicationInformation();
        this.GetStatusService().AddViewListener(new ViewEventHandler(this.OnLicenseStatusChanged));
        this.ApplyVisualStyles();
        // Taken after ApplyVisualStyles and before LoadSettings, so the form can't shrink below
        // its styled size, including when restored bounds are smaller.
        this.MinimumSize = Size;
        this.LoadSettings();
    }

    private void ReleaseStatusService()
    {
        // Returning early avoids creating a session only to release it.
        if (this.mobjDeviceSession == null)
        {
            return;
        }
        IDeviceSession session = this.mobjDeviceSession;
        // A new delegate for the same instance method compares equal, so this removes the listener
        // added in PopulateAboutInfo.
        session.RemoveViewListener(new ViewEventHandler(this.OnLicenseStatusChanged));
        this.mobjDeviceSession = null;
    }

    private void ReadLogEntry(ExecutionContext context, AnchorSide side, string message)
    {
        // A null message leaves label40 unchanged. The license labels are updated only when a
        // side, a context and the marker property are all present; otherwise they keep their old
        // text.
        if (message != null)
        {
            this.label40.Text = message;
        }
        if (side == AnchorSide.None || context == null)
        {
            return;
        }
        IDictionary dictionary = context.GetProperties();
        if (dictionary == null || !dictionary.Contains(StringTable.LookupString(-1936629838)))
        {
            return;
        }
        if (dictionary.Contains(StringTable.LookupString(-1936630717)))
        {
            string text = Convert.ToString(dictionary[StringTable.LookupString(-1936630717)]);
            this.label23.Text = text;
        }
        else
        {
            // Cleared rather than left as is, so text from an earlier license does not stay after
            // a status change.
            this.label23.Text = string.Empty;
        }
        if (dictionary.Contains(StringTable.LookupString(-1936630694)))
        {
            string text2 = Convert.ToString(dictionary[StringTable.LookupString(-1936630694)]);
            this.label22.Text = text2;
            return;
        }
        this.label22.Text = string.Empty;
    }

    private void SetApplicationInformation()
    {
        string text = null;
        ExecutionContext context = null;
        // Called outside the try, so a failure here goes to the Load handler's catch and is logged
        // instead of being shown in label40.
        AnchorSide side = this.GetStatusService().GetDeviceInfo();
        try
        {
            context = this.GetStatusService().GetLicense() as ExecutionContext;
            if (side != AnchorSide.None && context != null)
            {
                LicenseInfo license = context as LicenseInfo;
                IDictionary dictionary = context.GetProperties();
                if (dictionary != null)
                {
                    if (license != null)
                    {
                        DateTime dateTime = license.GetExpirationDate();
                        // Days truncates toward zero. With 36 hours left it shows 1 + 1 = 2; with
                        // 10 hours left, or 10 hours past expiry, it shows 0 + 1 = 1.
                        TimeSpan timeSpan = dateTime.Subtract(DateTime.Now);
                        string fmt = ClassName;
                        string text2 = StringTable.LookupString(-1936630679);
                        object[] arg = new object[]
                        {
                            dictionary[StringTable.LookupString(-1936630664)],
                            dictionary[StringTable.LookupString(-1936630762)],
                            dictionary[StringTable.LookupString(-1936630749)],
                            timeSpan.Days + 1
                        };
                        text = ApplicationUtilities.FormatResourceString(fmt, text2, arg);
                    }
                    else
                    {
                        string fmt = ClassName;
                        string text3 = StringTable.LookupString(-1936630743);
                        object[] arg = new object[]
                        {
                            dictionary[StringTable.LookupString(-1936630664)],
                            dictionary[StringTable.LookupString(-1936630762)],
                            dictionary[StringTable.LookupString(-1936630749)]
                        };
                        text = ApplicationUtilities.FormatResourceString(fmt, text3, arg);
                    }
                }
            }
        }
        catch (LicenseValidationException ex)
        {
            // Each error value becomes one line, in the dictionary's enumeration order. If
            // GetErrors returns null, the text stays null and label40 keeps its text.
            if (ex.GetErrors() != null)
            {
                int count = 0;
                string[] array = new string[ex.GetErrors().Count];
                foreach (DictionaryEntry dictionaryEntry in ex.GetErrors())
                {
                    array[count++] = Convert.ToString(dictionaryEntry.Value);
                }
                text = string.Join(Environment.NewLine, array);
            }
        }
        catch (Exception ex)
        {
            text = ex.Message;
        }
        // The context may still be null if GetLicense threw, in which case only the message is
        // applied.
        this.ReadLogEntry(context, side, text);
    }

    private void OnLicenseStatusChanged(object sender, LicenseCancelArgs e)
    {
        try
        {
            ExecutionContext context = e.GetLicense() as ExecutionContext;
            this.ReadLogEntry(context, e.GetContext(), e.GetDetail());
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }

    private void AboutForm_Closed(object sender, EventArgs e)
    {
        try
        {
            this.ReleaseStatusService();
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }

    private void OnEmailLinkLabelClick(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            // The email text gets a prefix from the string table. The link is marked visited only
            // if starting the process doesn't throw.
            string fileName = StringTable.LookupString(-1936630724) + this.linkLabel2.Text;
            OpenBrowserLink(fileName);
            e.Link.Visited = true;
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }

    private static void OpenBrowserLink(string fileName)
    {
        Process.Start(fileName);
    }

    private void LoadSettings()
    {
        SettingsDto applicationSettings = this.GetSettingsProvider().GetSettings2();
        if (applicationSettings == null)
        {
            return;
        }
        AboutSettingsDto aboutSettings = applicationSettings.AboutSettings;
        if (aboutSettings != null)
        {
            Rectangle rectangle = new Rectangle(aboutSettings.Left, aboutSettings.Top, aboutSettings.Width, aboutSettings.Height);
            // Rectangle.IsEmpty is true only when left, top, width and height are all zero, so
            // only that case keeps the designer bounds.
            if (!rectangle.IsEmpty)
            {
                this.Bounds = rectangle;
            }
            this.linkLabel2.LinkVisited = aboutSettings.EmailLinkVisited;
            this.webLinkLabel.LinkVisited = aboutSettings.AddressLinkVisited;
        }
    }

    private void SaveSettings()
    {
        SettingsDto applicationSettings = this.GetSettingsProvider().GetSettings2();
        AboutSettingsDto aboutSettings = new AboutSettingsDto();
        // Left, Top, Width and Height describe the minimized or maximized window. The restore
        // bounds are instead read from a property named in the string table; if that read returns
        // null, the new DTO keeps its default bounds.
        if (this.WindowState == FormWindowState.Normal)
        {
            aboutSettings.Left = this.Left;
            aboutSettings.Top = this.Top;
            aboutSettings.Width = this.Width;
            aboutSettings.Height = this.Height;
        }
        else
        {
            object property = PropertyUtilities.GetProperty(this, StringTable.LookupString(-1936630578));
            if (property != null)
            {
                Rectangle rectangle = (Rectangle)property;
                aboutSettings.Left = rectangle.Left;
                aboutSettings.Top = rectangle.Top;
                aboutSettings.Width = rectangle.Width;
                aboutSettings.Height = rectangle.Height;
            }
        }
        aboutSettings.EmailLinkVisited = this.linkLabel2.LinkVisited;
        aboutSettings.AddressLinkVisited = this.webLinkLabel.LinkVisited;
        // Replaces the previous about settings as a whole; the object is assigned here but not
        // written out.
        applicationSettings.AboutSettings = aboutSettings;
    }

    protected void ApplyVisualStyles()
    {
        string fullName = typeof(IVisualStylesHandler).FullName;
        ICustomContext context = AppBootstrap.GetInstance().Context;
        // The handler is found in the bootstrap context under the interface's full name; if none
        // is registered, the form keeps its resource look.
        IVisualStylesHandler visualStylesHandler = ((IDictionary)context)[fullName] as IVisualStylesHandler;
        if (visualStylesHandler != null)
        {
            visualStylesHandler.UpdateControls(this);
        }
    }

    protected IAppSettingsStore GetSettingsProvider()
    {
        if (this.mobjSettingsHandler == null)
        {
            this.mobjSettingsHandler = SettingsManager.GetInstance();
        }
        return this.mobjSettingsHandler;
    }

    protected IDeviceSession GetStatusService()
    {
        if (this.mobjDeviceSession == null)
        {
            this.mobjDeviceSession = ControllerFactory.CreateDeviceSession();
        }
        return this.mobjDeviceSession;
    }

    protected ILog GetLogger()
    {
        if (this.mobjLogger == null)
        {
            ILoggingHandler loggingHandler = AppBootstrap.GetInstance().LoggingHandler;
            // Each form caches a log created for its runtime type; the catch blocks in this class
            // call this getter.
            this.mobjLogger = loggingHandler.GetLog(this.GetType());
        }
        return this.mobjLogger;
    }
}

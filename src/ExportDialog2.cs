/*
 * Builds a Windows Forms options panel that sits beside a save file dialog and edits preview and
 * compression settings held in a key/value context. LoadFromContext copies stored preview values
 * and the default checkbox from the context into the controls, then applies any registered visual
 * styles. When the dialog's FileOk fires, OnSaveProperties writes the controls back into that same
 * context. If the PSD checkbox is ticked, it also stores a DisplayOptions object built from the
 * options group, then calls the registered saved handlers. The PSD checkbox also switches the
 * options group on and off, so what the user can edit matches what gets saved.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;

using ZenviNex;

/// <summary>
/// Control layout and text come from the resource manager for this type, so most visible values
/// live in the resource file, not in this code.
/// </summary>
internal sealed class ExportDialog2 : DialogBase
{
	/// <summary>
	/// Created lazily by GetContext and then kept, so LoadFromContext, OnSaveProperties and the
	/// saved handlers all work on one dictionary.
	/// </summary>
	private ICustomContext	_objContext;
	/// <summary>
	/// Multicast delegate changed only through the synchronized add and remove methods, and invoked
	/// once per save. It is null while no handler is registered.
	/// </summary>
	private	ContextEventHandler	_objCloseDelegate;
	private ToolTip			toolTip1;
	private ErrorProvider	errorProvider;
	private GroupBox grpPreview;
	private Label lblPreviewWith;
	private Label lblPreviewHeight;
	private Label lblPreviewFormat;
	private TextBox txtPreviewWidth;
	private TextBox txtPreviewHeight;
	private TextBox txtPreviewFormat;
	private TextBox txtPreviewFilter;
	private Label lblImageSize;
	private CheckBox chkSaveOptionsAsDefault;
	private System.Windows.Forms.GroupBox grpOptions;
	private System.Windows.Forms.CheckBox chkPreserveTransparency;
	private System.Windows.Forms.CheckBox chkPreservePaths;
	private System.Windows.Forms.CheckBox chkQuickMask;
	private System.Windows.Forms.CheckBox chkOldStyle;
	private System.Windows.Forms.CheckBox chkUsePSDFormat;
	private System.Windows.Forms.CheckBox chkUseLargeModels;
	private System.Windows.Forms.CheckBox chkCreateProgressiveImage;
	private System.Windows.Forms.TextBox txtBlockChainingDist;
	private System.Windows.Forms.Label lblBlockChainingDist;
	private System.Windows.Forms.Label lblBlockSize;
	private System.Windows.Forms.ComboBox cmbBlockSize;
	/// <summary>
	/// Owns the tooltip component; disposing it in Dispose releases the tooltip with the panel.
	/// </summary>
	private System.ComponentModel.IContainer components;

	#region Construction and Destruction

    /// <summary>
    /// Constructor
    /// </summary>
    public ExportDialog2()
        : base()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="objDialog">The <see cref="SaveFileDialog"/>
    /// instance that represents this options dialog.</param>
    public ExportDialog2(SaveFileDialog objDialog)
        : base(objDialog)
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only on an explicit dispose, not when called from a
        // finalizer.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
	#endregion

    #region Resource Management Layer

    #region Custom Resource Methods

    /// <summary>
    /// Computed once when the type is first initialized and shared by every instance.
    /// </summary>
    private static readonly string s_resourceString = ResourceHelper.GetResourceName(ResourceHelper.StringResource.FileDialog);

    #endregion Custom Resource Methods
    #endregion

    #region Properties and Events

    /// <summary>
    /// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
    /// handler. Delegate.Combine and Delegate.Remove accept null on either side.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddContextSaved(ContextEventHandler value)
    {
        _objCloseDelegate = (ContextEventHandler)Delegate.Combine(_objCloseDelegate, value);
    }

    /// <summary>
    /// Removing a handler that was never added leaves the delegate as it was. Removing the last one
    /// sets the field back to null, which OnSaveProperties checks before invoking.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveContextSaved(ContextEventHandler value)
    {
        _objCloseDelegate = (ContextEventHandler)Delegate.Remove(_objCloseDelegate, value);
    }

    /// <summary>
    /// The context is created on first use and then reused, so every read and write in this panel
    /// shares one instance.
    /// </summary>
    internal ICustomContext GetContext()
    {
        if (_objContext == null)
        {
            _objContext = new CustomContext();
        }
        return _objContext;
    }

    #endregion

    #region Windows Forms Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExportDialog2));
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.grpPreview = new System.Windows.Forms.GroupBox();
        this.lblBlockChainingDist = new System.Windows.Forms.Label();
        this.lblPreviewWith = new System.Windows.Forms.Label();
        this.lblPreviewHeight = new System.Windows.Forms.Label();
        this.lblPreviewFormat = new System.Windows.Forms.Label();
        this.txtPreviewWidth = new System.Windows.Forms.TextBox();
        this.txtPreviewHeight = new System.Windows.Forms.TextBox();
        this.txtPreviewFormat = new System.Windows.Forms.TextBox();
        this.lblImageSize = new System.Windows.Forms.Label();
        this.txtPreviewFilter = new System.Windows.Forms.TextBox();
        this.txtBlockChainingDist = new System.Windows.Forms.TextBox();
        this.lblBlockSize = new System.Windows.Forms.Label();
        this.chkSaveOptionsAsDefault = new System.Windows.Forms.CheckBox();
        this.grpOptions = new System.Windows.Forms.GroupBox();
        this.cmbBlockSize = new System.Windows.Forms.ComboBox();
        this.chkUsePSDFormat = new System.Windows.Forms.CheckBox();
        this.chkUseLargeModels = new System.Windows.Forms.CheckBox();
        this.chkCreateProgressiveImage = new System.Windows.Forms.CheckBox();
        this.chkPreserveTransparency = new System.Windows.Forms.CheckBox();
        this.chkPreservePaths = new System.Windows.Forms.CheckBox();
        this.chkQuickMask = new System.Windows.Forms.CheckBox();
        this.chkOldStyle = new System.Windows.Forms.CheckBox();
        this.errorProvider = new System.Windows.Forms.ErrorProvider();
        this.grpPreview.SuspendLayout();
        this.grpOptions.SuspendLayout();
        this.SuspendLayout();
        // 
        // dlgDefination
        // 
        fileDialog.FileOk += new System.ComponentModel.CancelEventHandler(dlgDefination_FileOk);
        // 
        // grpPreview
        // 
        this.grpPreview.AccessibleDescription = resources.GetString("grpPreview.AccessibleDescription");
        this.grpPreview.AccessibleName = resources.GetString("grpPreview.AccessibleName");
        this.grpPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpPreview.Anchor")));
        this.grpPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpPreview.BackgroundImage")));
        this.grpPreview.Controls.Add(this.lblPreviewHeight);
        this.grpPreview.Controls.Add(this.txtPreviewWidth);
        this.grpPreview.Controls.Add(this.lblPreviewWith);
        this.grpPreview.Controls.Add(this.txtPreviewHeight);
        this.grpPreview.Controls.Add(this.lblPreviewFormat);
        this.grpPreview.Controls.Add(this.txtPreviewFormat);
        this.grpPreview.Controls.Add(this.lblImageSize);
        this.grpPreview.Controls.Add(this.txtPreviewFilter);
        this.grpPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpPreview.Dock")));
        this.grpPreview.Enabled = ((bool)(resources.GetObject("grpPreview.Enabled")));
        this.errorProvider.SetError(this.grpPreview, resources.GetString("grpPreview.Error"));
        this.grpPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.grpPreview.Font = ((System.Drawing.Font)(resources.GetObject("grpPreview.Font")));
        this.errorProvider.SetIconAlignment(this.grpPreview, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpPreview.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.grpPreview, ((int)(resources.GetObject("grpPreview.IconPadding"))));
        this.grpPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpPreview.ImeMode")));
        this.grpPreview.Location = ((System.Drawing.Point)(resources.GetObject("grpPreview.Location")));
        this.grpPreview.Name = "grpPreview";
        this.grpPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpPreview.RightToLeft")));
        this.grpPreview.Size = ((System.Drawing.Size)(resources.GetObject("grpPreview.Size")));
        this.grpPreview.TabIndex = ((int)(resources.GetObject("grpPreview.TabIndex")));
        this.grpPreview.TabStop = false;
        this.grpPreview.Text = resources.GetString("grpPreview.Text");
        this.toolTip1.SetToolTip(this.grpPreview, resources.GetString("grpPreview.ToolTip"));
        this.grpPreview.Visible = ((bool)(resources.GetObject("grpPreview.Visible")));
        // 
        // lblBlockChainingDist
        // 
        this.lblBlockChainingDist.AccessibleDescription = resources.GetString("lblBlockChainingDist.AccessibleDescription");
        this.lblBlockChainingDist.AccessibleName = resources.GetString("lblBlockChainingDist.AccessibleName");
        this.lblBlockChainingDist.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBlockChainingDist.Anchor")));
        this.lblBlockChainingDist.AutoSize = ((bool)(resources.GetObject("lblBlockChainingDist.AutoSize")));
        this.lblBlockChainingDist.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBlockChainingDist.Dock")));
        this.lblBlockChainingDist.Enabled = ((bool)(resources.GetObject("lblBlockChainingDist.Enabled")));
        this.errorProvider.SetError(this.lblBlockChainingDist, resources.GetString("lblBlockChainingDist.Error"));
        this.lblBlockChainingDist.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblBlockChainingDist.Font = ((System.Drawing.Font)(resources.GetObject("lblBlockChainingDist.Font")));
        this.errorProvider.SetIconAlignment(this.lblBlockChainingDist, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblBlockChainingDist.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.lblBlockChainingDist, ((int)(resources.GetObject("lblBlockChainingDist.IconPadding"))));
        this.lblBlockChainingDist.Image = ((System.Drawing.Image)(resources.GetObject("lblBlockChainingDist.Image")));
        this.lblBlockChainingDist.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlockChainingDist.ImageAlign")));
        this.lblBlockChainingDist.ImageIndex = ((int)(resources.GetObject("lblBlockChainingDist.ImageIndex")));
        this.lblBlockChainingDist.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBlockChainingDist.ImeMode")));
        this.lblBlockChainingDist.Location = ((System.Drawing.Point)(resources.GetObject("lblBlockChainingDist.Location")));
        this.lblBlockChainingDist.Name = "lblBlockChainingDist";
        this.lblBlockChainingDist.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBlockChainingDist.RightToLeft")));
        this.lblBlockChainingDist.Size = ((System.Drawing.Size)(resources.GetObject("lblBlockChainingDist.Size")));
        this.lblBlockChainingDist.TabIndex = ((int)(resources.GetObject("lblBlockChainingDist.TabIndex")));
        this.lblBlockChainingDist.Text = resources.GetString("lblBlockChainingDist.Text");
        this.lblBlockChainingDist.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlockChainingDist.TextAlign")));
        this.toolTip1.SetToolTip(this.lblBlockChainingDist, resources.GetString("lblBlockChainingDist.ToolTip"));
        this.lblBlockChainingDist.Visible = ((bool)(resources.GetObject("lblBlockChainingDist.Visible")));
        // 
        // lblPreviewWith
        // 
        this.lblPreviewWith.AccessibleDescription = resources.GetString("lblPreviewWith.AccessibleDescription");
        this.lblPreviewWith.AccessibleName = resources.GetString("lblPreviewWith.AccessibleName");
        this.lblPreviewWith.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPreviewWith.Anchor")));
        this.lblPreviewWith.AutoSize = ((bool)(resources.GetObject("lblPreviewWith.AutoSize")));
        this.lblPreviewWith.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPreviewWith.Dock")));
        this.lblPreviewWith.Enabled = ((bool)(resources.GetObject("lblPreviewWith.Enabled")));
        this.errorProvider.SetError(this.lblPreviewWith, resources.GetString("lblPreviewWith.Error"));
        this.lblPreviewWith.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblPreviewWith.Font = ((System.Drawing.Font)(resources.GetObject("lblPreviewWith.Font")));
        this.errorProvider.SetIconAlignment(this.lblPreviewWith, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPreviewWith.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.lblPreviewWith, ((int)(resources.GetObject("lblPreviewWith.IconPadding"))));
        this.lblPreviewWith.Image = ((System.Drawing.Image)(resources.GetObject("lblPreviewWith.Image")));
        this.lblPreviewWith.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPreviewWith.ImageAlign")));
        this.lblPreviewWith.ImageIndex = ((int)(resources.GetObject("lblPreviewWith.ImageIndex")));
        this.lblPreviewWith.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPreviewWith.ImeMode")));
        this.lblPreviewWith.Location = ((System.Drawing.Point)(resources.GetObject("lblPreviewWith.Location")));
        this.lblPreviewWith.Name = "lblPreviewWith";
        this.lblPreviewWith.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPreviewWith.RightToLeft")));
        this.lblPreviewWith.Size = ((System.Drawing.Size)(resources.GetObject("lblPreviewWith.Size")));
        this.lblPreviewWith.TabIndex = ((int)(resources.GetObject("lblPreviewWith.TabIndex")));
        this.lblPreviewWith.Text = resources.GetString("lblPreviewWith.Text");
        this.lblPreviewWith.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPreviewWith.TextAlign")));
        this.toolTip1.SetToolTip(this.lblPreviewWith, resources.GetString("lblPreviewWith.ToolTip"));
        this.lblPreviewWith.Visible = ((bool)(resources.GetObject("lblPreviewWith.Visible")));
        // 
        // lblPreviewHeight
        // 
        this.lblPreviewHeight.AccessibleDescription = resources.GetString("lblPreviewHeight.AccessibleDescription");
        this.lblPreviewHeight.AccessibleName = resources.GetString("lblPreviewHeight.AccessibleName");
        this.lblPreviewHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPreviewHeight.Anchor")));
        this.lblPreviewHeight.AutoSize = ((bool)(resources.GetObject("lblPreviewHeight.AutoSize")));
        this.lblPreviewHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPreviewHeight.Dock")));
        this.lblPreviewHeight.Enabled = ((bool)(resources.GetObject("lblPreviewHeight.Enabled")));
        this.errorProvider.SetError(this.lblPreviewHeight, resources.GetString("lblPreviewHeight.Error"));
        this.lblPreviewHeight.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblPreviewHeight.Font = ((System.Drawing.Font)(resources.GetObject("lblPreviewHeight.Font")));
        this.errorProvider.SetIconAlignment(this.lblPreviewHeight, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPreviewHeight.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.lblPreviewHeight, ((int)(resources.GetObject("lblPreviewHeight.IconPadding"))));
        this.lblPreviewHeight.Image = ((System.Drawing.Image)(resources.GetObject("lblPreviewHeight.Image")));
        this.lblPreviewHeight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPreviewHeight.ImageAlign")));
        this.lblPreviewHeight.ImageIndex = ((int)(resources.GetObject("lblPreviewHeight.ImageIndex")));
        this.lblPreviewHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPreviewHeight.ImeMode")));
        this.lblPreviewHeight.Location = ((System.Drawing.Point)(resources.GetObject("lblPreviewHeight.Location")));
        this.lblPreviewHeight.Name = "lblPreviewHeight";
        this.lblPreviewHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPreviewHeight.RightToLeft")));
        this.lblPreviewHeight.Size = ((System.Drawing.Size)(resources.GetObject("lblPreviewHeight.Size")));
        this.lblPreviewHeight.TabIndex = ((int)(resources.GetObject("lblPreviewHeight.TabIndex")));
        this.lblPreviewHeight.Text = resources.GetString("lblPreviewHeight.Text");
        this.lblPreviewHeight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPreviewHeight.TextAlign")));
        this.toolTip1.SetToolTip(this.lblPreviewHeight, resources.GetString("lblPreviewHeight.ToolTip"));
        this.lblPreviewHeight.Visible = ((bool)(resources.GetObject("lblPreviewHeight.Visible")));
        // 
        // lblPreviewFormat
        // 
        this.lblPreviewFormat.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
        this.lblPreviewFormat.AccessibleName = resources.GetString("label3.AccessibleName");
        this.lblPreviewFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
        this.lblPreviewFormat.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
        this.lblPreviewFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
        this.lblPreviewFormat.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
        this.errorProvider.SetError(this.lblPreviewFormat, resources.GetString("label3.Error"));
        this.lblPreviewFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblPreviewFormat.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
        this.errorProvider.SetIconAlignment(this.lblPreviewFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.lblPreviewFormat, ((int)(resources.GetObject("label3.IconPadding"))));
        this.lblPreviewFormat.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
        this.lblPreviewFormat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
        this.lblPreviewFormat.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
        this.lblPreviewFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
        this.lblPreviewFormat.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
        this.lblPreviewFormat.Name = "lblPreviewFormat";
        this.lblPreviewFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
        this.lblPreviewFormat.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
        this.lblPreviewFormat.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
        this.lblPreviewFormat.Text = resources.GetString("label3.Text");
        this.lblPreviewFormat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
        this.toolTip1.SetToolTip(this.lblPreviewFormat, resources.GetString("label3.ToolTip"));
        this.lblPreviewFormat.Visible = ((bool)(resources.GetObject("label3.Visible")));
        // 
        // txtPreviewWidth
        // 
        this.txtPreviewWidth.AccessibleDescription = resources.GetString("txtPreviewWidth.AccessibleDescription");
        this.txtPreviewWidth.AccessibleName = resources.GetString("txtPreviewWidth.AccessibleName");
        this.txtPreviewWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPreviewWidth.Anchor")));
        this.txtPreviewWidth.AutoSize = ((bool)(resources.GetObject("txtPreviewWidth.AutoSize")));
        this.txtPreviewWidth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPreviewWidth.BackgroundImage")));
        this.txtPreviewWidth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPreviewWidth.Dock")));
        this.txtPreviewWidth.Enabled = ((bool)(resources.GetObject("txtPreviewWidth.Enabled")));
        this.errorProvider.SetError(this.txtPreviewWidth, resources.GetString("txtPreviewWidth.Error"));
        this.txtPreviewWidth.Font = ((System.Drawing.Font)(resources.GetObject("txtPreviewWidth.Font")));
        this.errorProvider.SetIconAlignment(this.txtPreviewWidth, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPreviewWidth.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.txtPreviewWidth, ((int)(resources.GetObject("txtPreviewWidth.IconPadding"))));
        this.txtPreviewWidth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPreviewWidth.ImeMode")));
        this.txtPreviewWidth.Location = ((System.Drawing.Point)(resources.GetObject("txtPreviewWidth.Location")));
        this.txtPreviewWidth.MaxLength = ((int)(resources.GetObject("txtPreviewWidth.MaxLength")));
        this.txtPreviewWidth.Multiline = ((bool)(resources.GetObject("txtPreviewWidth.Multiline")));
        this.txtPreviewWidth.Name = "txtPreviewWidth";
        this.txtPreviewWidth.PasswordChar = ((char)(resources.GetObject("txtPreviewWidth.PasswordChar")));
        this.txtPreviewWidth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPreviewWidth.RightToLeft")));
        this.txtPreviewWidth.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPreviewWidth.ScrollBars")));
        this.txtPreviewWidth.Size = ((System.Drawing.Size)(resources.GetObject("txtPreviewWidth.Size")));
        this.txtPreviewWidth.TabIndex = ((int)(resources.GetObject("txtPreviewWidth.TabIndex")));
        this.txtPreviewWidth.Text = resources.GetString("txtPreviewWidth.Text");
        this.txtPreviewWidth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPreviewWidth.TextAlign")));
        this.toolTip1.SetToolTip(this.txtPreviewWidth, resources.GetString("txtPreviewWidth.ToolTip"));
        this.txtPreviewWidth.Visible = ((bool)(resources.GetObject("txtPreviewWidth.Visible")));
        this.txtPreviewWidth.WordWrap = ((bool)(resources.GetObject("txtPreviewWidth.WordWrap")));
        // 
        // txtPreviewHeight
        // 
        this.txtPreviewHeight.AccessibleDescription = resources.GetString("txtPreviewHeight.AccessibleDescription");
        this.txtPreviewHeight.AccessibleName = resources.GetString("txtPreviewHeight.AccessibleName");
        this.txtPreviewHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPreviewHeight.Anchor")));
        this.txtPreviewHeight.AutoSize = ((bool)(resources.GetObject("txtPreviewHeight.AutoSize")));
        this.txtPreviewHeight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPreviewHeight.BackgroundImage")));
        this.txtPreviewHeight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPreviewHeight.Dock")));
        this.txtPreviewHeight.Enabled = ((bool)(resources.GetObject("txtPreviewHeight.Enabled")));
        this.errorProvider.SetError(this.txtPreviewHeight, resources.GetString("txtPreviewHeight.Error"));
        this.txtPreviewHeight.Font = ((System.Drawing.Font)(resources.GetObject("txtPreviewHeight.Font")));
        this.errorProvider.SetIconAlignment(this.txtPreviewHeight, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPreviewHeight.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.txtPreviewHeight, ((int)(resources.GetObject("txtPreviewHeight.IconPadding"))));
        this.txtPreviewHeight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPreviewHeight.ImeMode")));
        this.txtPreviewHeight.Location = ((System.Drawing.Point)(resources.GetObject("txtPreviewHeight.Location")));
        this.txtPreviewHeight.MaxLength = ((int)(resources.GetObject("txtPreviewHeight.MaxLength")));
        this.txtPreviewHeight.Multiline = ((bool)(resources.GetObject("txtPreviewHeight.Multiline")));
        this.txtPreviewHeight.Name = "txtPreviewHeight";
        this.txtPreviewHeight.PasswordChar = ((char)(resources.GetObject("txtPreviewHeight.PasswordChar")));
        this.txtPreviewHeight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPreviewHeight.RightToLeft")));
        this.txtPreviewHeight.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPreviewHeight.ScrollBars")));
        this.txtPreviewHeight.Size = ((System.Drawing.Size)(resources.GetObject("txtPreviewHeight.Size")));
        this.txtPreviewHeight.TabIndex = ((int)(resources.GetObject("txtPreviewHeight.TabIndex")));
        this.txtPreviewHeight.Text = resources.GetString("txtPreviewHeight.Text");
        this.txtPreviewHeight.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPreviewHeight.TextAlign")));
        this.toolTip1.SetToolTip(this.txtPreviewHeight, resources.GetString("txtPreviewHeight.ToolTip"));
        this.txtPreviewHeight.Visible = ((bool)(resources.GetObject("txtPreviewHeight.Visible")));
        this.txtPreviewHeight.WordWrap = ((bool)(resources.GetObject("txtPreviewHeight.WordWrap")));
        // 
        // txtPreviewFormat
        // 
        this.txtPreviewFormat.AccessibleDescription = resources.GetString("textBox2.AccessibleDescription");
        this.txtPreviewFormat.AccessibleName = resources.GetString("textBox2.AccessibleName");
        this.txtPreviewFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBox2.Anchor")));
        this.txtPreviewFormat.AutoSize = ((bool)(resources.GetObject("textBox2.AutoSize")));
        this.txtPreviewFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBox2.BackgroundImage")));
        this.txtPreviewFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBox2.Dock")));
        this.txtPreviewFormat.Enabled = ((bool)(resources.GetObject("textBox2.Enabled")));
        this.errorProvider.SetError(this.txtPreviewFormat, resources.GetString("textBox2.Error"));
        this.txtPreviewFormat.Font = ((System.Drawing.Font)(resources.GetObject("textBox2.Font")));
        this.errorProvider.SetIconAlignment(this.txtPreviewFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox2.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.txtPreviewFormat, ((int)(resources.GetObject("textBox2.IconPadding"))));
        this.txtPreviewFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBox2.ImeMode")));
        this.txtPreviewFormat.Location = ((System.Drawing.Point)(resources.GetObject("textBox2.Location")));
        this.txtPreviewFormat.MaxLength = ((int)(resources.GetObject("textBox2.MaxLength")));
        this.txtPreviewFormat.Multiline = ((bool)(resources.GetObject("textBox2.Multiline")));
        this.txtPreviewFormat.Name = "txtPreviewFormat";
        this.txtPreviewFormat.PasswordChar = ((char)(resources.GetObject("textBox2.PasswordChar")));
        this.txtPreviewFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBox2.RightToLeft")));
        this.txtPreviewFormat.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBox2.ScrollBars")));
        this.txtPreviewFormat.Size = ((System.Drawing.Size)(resources.GetObject("textBox2.Size")));
        this.txtPreviewFormat.TabIndex = ((int)(resources.GetObject("textBox2.TabIndex")));
        this.txtPreviewFormat.Text = resources.GetString("textBox2.Text");
        this.txtPreviewFormat.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBox2.TextAlign")));
        this.toolTip1.SetToolTip(this.txtPreviewFormat, resources.GetString("textBox2.ToolTip"));
        this.txtPreviewFormat.Visible = ((bool)(resources.GetObject("textBox2.Visible")));
        this.txtPreviewFormat.WordWrap = ((bool)(resources.GetObject("textBox2.WordWrap")));
        // 
        // lblImageSize
        // 
        this.lblImageSize.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
        this.lblImageSize.AccessibleName = resources.GetString("label1.AccessibleName");
        this.lblImageSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
        this.lblImageSize.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
        this.lblImageSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
        this.lblImageSize.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
        this.errorProvider.SetError(this.lblImageSize, resources.GetString("label1.Error"));
        this.lblImageSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblImageSize.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
        this.errorProvider.SetIconAlignment(this.lblImageSize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.lblImageSize, ((int)(resources.GetObject("label1.IconPadding"))));
        this.lblImageSize.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
        this.lblImageSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
        this.lblImageSize.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
        this.lblImageSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
        this.lblImageSize.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
        this.lblImageSize.Name = "lblImageSize";
        this.lblImageSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
        this.lblImageSize.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
        this.lblImageSize.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
        this.lblImageSize.Text = resources.GetString("label1.Text");
        this.lblImageSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
        this.toolTip1.SetToolTip(this.lblImageSize, resources.GetString("label1.ToolTip"));
        this.lblImageSize.Visible = ((bool)(resources.GetObject("label1.Visible")));
        // 
        // txtPreviewFilter
        // 
        this.txtPreviewFilter.AccessibleDescription = resources.GetString("txtPreviewFilter.AccessibleDescription");
        this.txtPreviewFilter.AccessibleName = resources.GetString("txtPreviewFilter.AccessibleName");
        this.txtPreviewFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPreviewFilter.Anchor")));
        this.txtPreviewFilter.AutoSize = ((bool)(resources.GetObject("txtPreviewFilter.AutoSize")));
        this.txtPreviewFilter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPreviewFilter.BackgroundImage")));
        this.txtPreviewFilter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPreviewFilter.Dock")));
        this.txtPreviewFilter.Enabled = ((bool)(resources.GetObject("txtPreviewFilter.Enabled")));
        this.errorProvider.SetError(this.txtPreviewFilter, resources.GetString("txtPreviewFilter.Error"));
        this.txtPreviewFilter.Font = ((System.Drawing.Font)(resources.GetObject("txtPreviewFilter.Font")));
        this.errorProvider.SetIconAlignment(this.txtPreviewFilter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPreviewFilter.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.txtPreviewFilter, ((int)(resources.GetObject("txtPreviewFilter.IconPadding"))));
        this.txtPreviewFilter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPreviewFilter.ImeMode")));
        this.txtPreviewFilter.Location = ((System.Drawing.Point)(resources.GetObject("txtPreviewFilter.Location")));
        this.txtPreviewFilter.MaxLength = ((int)(resources.GetObject("txtPreviewFilter.MaxLength")));
        this.txtPreviewFilter.Multiline = ((bool)(resources.GetObject("txtPreviewFilter.Multiline")));
        this.txtPreviewFilter.Name = "txtPreviewFilter";
        this.txtPreviewFilter.PasswordChar = ((char)(resources.GetObject("txtPreviewFilter.PasswordChar")));
        this.txtPreviewFilter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPreviewFilter.RightToLeft")));
        this.txtPreviewFilter.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPreviewFilter.ScrollBars")));
        this.txtPreviewFilter.Size = ((System.Drawing.Size)(resources.GetObject("txtPreviewFilter.Size")));
        this.txtPreviewFilter.TabIndex = ((int)(resources.GetObject("txtPreviewFilter.TabIndex")));
        this.txtPreviewFilter.Text = resources.GetString("txtPreviewFilter.Text");
        this.txtPreviewFilter.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPreviewFilter.TextAlign")));
        this.toolTip1.SetToolTip(this.txtPreviewFilter, resources.GetString("txtPreviewFilter.ToolTip"));
        this.txtPreviewFilter.Visible = ((bool)(resources.GetObject("txtPreviewFilter.Visible")));
        this.txtPreviewFilter.WordWrap = ((bool)(resources.GetObject("txtPreviewFilter.WordWrap")));
        // 
        // txtBlockChainingDist
        // 
        this.txtBlockChainingDist.AccessibleDescription = resources.GetString("txtBlockChainingDist.AccessibleDescription");
        this.txtBlockChainingDist.AccessibleName = resources.GetString("txtBlockChainingDist.AccessibleName");
        this.txtBlockChainingDist.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtBlockChainingDist.Anchor")));
        this.txtBlockChainingDist.AutoSize = ((bool)(resources.GetObject("txtBlockChainingDist.AutoSize")));
        this.txtBlockChainingDist.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtBlockChainingDist.BackgroundImage")));
        this.txtBlockChainingDist.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtBlockChainingDist.Dock")));
        this.txtBlockChainingDist.Enabled = ((bool)(resources.GetObject("txtBlockChainingDist.Enabled")));
        this.errorProvider.SetError(this.txtBlockChainingDist, resources.GetString("txtBlockChainingDist.Error"));
        this.txtBlockChainingDist.Font = ((System.Drawing.Font)(resources.GetObject("txtBlockChainingDist.Font")));
        this.errorProvider.SetIconAlignment(this.txtBlockChainingDist, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtBlockChainingDist.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.txtBlockChainingDist, ((int)(resources.GetObject("txtBlockChainingDist.IconPadding"))));
        this.txtBlockChainingDist.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtBlockChainingDist.ImeMode")));
        this.txtBlockChainingDist.Location = ((System.Drawing.Point)(resources.GetObject("txtBlockChainingDist.Location")));
        this.txtBlockChainingDist.MaxLength = ((int)(resources.GetObject("txtBlockChainingDist.MaxLength")));
        this.txtBlockChainingDist.Multiline = ((bool)(resources.GetObject("txtBlockChainingDist.Multiline")));
        this.txtBlockChainingDist.Name = "txtBlockChainingDist";
        this.txtBlockChainingDist.PasswordChar = ((char)(resources.GetObject("txtBlockChainingDist.PasswordChar")));
        this.txtBlockChainingDist.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtBlockChainingDist.RightToLeft")));
        this.txtBlockChainingDist.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtBlockChainingDist.ScrollBars")));
        this.txtBlockChainingDist.Size = ((System.Drawing.Size)(resources.GetObject("txtBlockChainingDist.Size")));
        this.txtBlockChainingDist.TabIndex = ((int)(resources.GetObject("txtBlockChainingDist.TabIndex")));
        this.txtBlockChainingDist.Text = resources.GetString("txtBlockChainingDist.Text");
        this.txtBlockChainingDist.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtBlockChainingDist.TextAlign")));
        this.toolTip1.SetToolTip(this.txtBlockChainingDist, resources.GetString("txtBlockChainingDist.ToolTip"));
        this.txtBlockChainingDist.Visible = ((bool)(resources.GetObject("txtBlockChainingDist.Visible")));
        this.txtBlockChainingDist.WordWrap = ((bool)(resources.GetObject("txtBlockChainingDist.WordWrap")));
        // 
        // lblBlockSize
        // 
        this.lblBlockSize.AccessibleDescription = resources.GetString("lblBlockSize.AccessibleDescription");
        this.lblBlockSize.AccessibleName = resources.GetString("lblBlockSize.AccessibleName");
        this.lblBlockSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBlockSize.Anchor")));
        this.lblBlockSize.AutoSize = ((bool)(resources.GetObject("lblBlockSize.AutoSize")));
        this.lblBlockSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBlockSize.Dock")));
        this.lblBlockSize.Enabled = ((bool)(resources.GetObject("lblBlockSize.Enabled")));
        this.errorProvider.SetError(this.lblBlockSize, resources.GetString("lblBlockSize.Error"));
        this.lblBlockSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.lblBlockSize.Font = ((System.Drawing.Font)(resources.GetObject("lblBlockSize.Font")));
        this.errorProvider.SetIconAlignment(this.lblBlockSize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblBlockSize.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.lblBlockSize, ((int)(resources.GetObject("lblBlockSize.IconPadding"))));
        this.lblBlockSize.Image = ((System.Drawing.Image)(resources.GetObject("lblBlockSize.Image")));
        this.lblBlockSize.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlockSize.ImageAlign")));
        this.lblBlockSize.ImageIndex = ((int)(resources.GetObject("lblBlockSize.ImageIndex")));
        this.lblBlockSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBlockSize.ImeMode")));
        this.lblBlockSize.Location = ((System.Drawing.Point)(resources.GetObject("lblBlockSize.Location")));
        this.lblBlockSize.Name = "lblBlockSize";
        this.lblBlockSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBlockSize.RightToLeft")));
        this.lblBlockSize.Size = ((System.Drawing.Size)(resources.GetObject("lblBlockSize.Size")));
        this.lblBlockSize.TabIndex = ((int)(resources.GetObject("lblBlockSize.TabIndex")));
        this.lblBlockSize.Text = resources.GetString("lblBlockSize.Text");
        this.lblBlockSize.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBlockSize.TextAlign")));
        this.toolTip1.SetToolTip(this.lblBlockSize, resources.GetString("lblBlockSize.ToolTip"));
        this.lblBlockSize.Visible = ((bool)(resources.GetObject("lblBlockSize.Visible")));
        // 
        // chkSaveOptionsAsDefault
        // 
        this.chkSaveOptionsAsDefault.AccessibleDescription = resources.GetString("chkSaveOptionsAsDefault.AccessibleDescription");
        this.chkSaveOptionsAsDefault.AccessibleName = resources.GetString("chkSaveOptionsAsDefault.AccessibleName");
        this.chkSaveOptionsAsDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSaveOptionsAsDefault.Anchor")));
        this.chkSaveOptionsAsDefault.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSaveOptionsAsDefault.Appearance")));
        this.chkSaveOptionsAsDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSaveOptionsAsDefault.BackgroundImage")));
        this.chkSaveOptionsAsDefault.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSaveOptionsAsDefault.CheckAlign")));
        this.chkSaveOptionsAsDefault.Checked = false;
        this.chkSaveOptionsAsDefault.CheckState = System.Windows.Forms.CheckState.Unchecked;
        this.chkSaveOptionsAsDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSaveOptionsAsDefault.Dock")));
        this.chkSaveOptionsAsDefault.Enabled = ((bool)(resources.GetObject("chkSaveOptionsAsDefault.Enabled")));
        this.errorProvider.SetError(this.chkSaveOptionsAsDefault, resources.GetString("chkSaveOptionsAsDefault.Error"));
        this.chkSaveOptionsAsDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSaveOptionsAsDefault.FlatStyle")));
        this.chkSaveOptionsAsDefault.Font = ((System.Drawing.Font)(resources.GetObject("chkSaveOptionsAsDefault.Font")));
        this.errorProvider.SetIconAlignment(this.chkSaveOptionsAsDefault, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkSaveOptionsAsDefault.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.chkSaveOptionsAsDefault, ((int)(resources.GetObject("chkSaveOptionsAsDefault.IconPadding"))));
        this.chkSaveOptionsAsDefault.Image = ((System.Drawing.Image)(resources.GetObject("chkSaveOptionsAsDefault.Image")));
        this.chkSaveOptionsAsDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSaveOptionsAsDefault.ImageAlign")));
        this.chkSaveOptionsAsDefault.ImageIndex = ((int)(resources.GetObject("chkSaveOptionsAsDefault.ImageIndex")));
        this.chkSaveOptionsAsDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSaveOptionsAsDefault.ImeMode")));
        this.chkSaveOptionsAsDefault.Location = ((System.Drawing.Point)(resources.GetObject("chkSaveOptionsAsDefault.Location")));
        this.chkSaveOptionsAsDefault.Name = "chkSaveOptionsAsDefault";
        this.chkSaveOptionsAsDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSaveOptionsAsDefault.RightToLeft")));
        this.chkSaveOptionsAsDefault.Size = ((System.Drawing.Size)(resources.GetObject("chkSaveOptionsAsDefault.Size")));
        this.chkSaveOptionsAsDefault.TabIndex = ((int)(resources.GetObject("chkSaveOptionsAsDefault.TabIndex")));
        this.chkSaveOptionsAsDefault.Text = resources.GetString("chkSaveOptionsAsDefault.Text");
        this.chkSaveOptionsAsDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSaveOptionsAsDefault.TextAlign")));
        this.toolTip1.SetToolTip(this.chkSaveOptionsAsDefault, resources.GetString("chkSaveOptionsAsDefault.ToolTip"));
        this.chkSaveOptionsAsDefault.Visible = ((bool)(resources.GetObject("chkSaveOptionsAsDefault.Visible")));
        // 
        // grpOptions
        // 
        this.grpOptions.AccessibleDescription = resources.GetString("grpOptions.AccessibleDescription");
        this.grpOptions.AccessibleName = resources.GetString("grpOptions.AccessibleName");
        this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpOptions.Anchor")));
        this.grpOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpOptions.BackgroundImage")));
        this.grpOptions.Controls.Add(this.lblBlockChainingDist);
        this.grpOptions.Controls.Add(this.txtBlockChainingDist);
        this.grpOptions.Controls.Add(this.lblBlockSize);
        this.grpOptions.Controls.Add(this.cmbBlockSize);
        this.grpOptions.Controls.Add(this.chkQuickMask);
        this.grpOptions.Controls.Add(this.chkPreservePaths);
        this.grpOptions.Controls.Add(this.chkOldStyle);
        this.grpOptions.Controls.Add(this.chkPreserveTransparency);
        this.grpOptions.Controls.Add(this.chkUseLargeModels);
        this.grpOptions.Controls.Add(this.chkCreateProgressiveImage);
        this.grpOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpOptions.Dock")));
        this.grpOptions.Enabled = ((bool)(resources.GetObject("grpOptions.Enabled")));
        this.errorProvider.SetError(this.grpOptions, resources.GetString("grpOptions.Error"));
        this.grpOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.grpOptions.Font = ((System.Drawing.Font)(resources.GetObject("grpOptions.Font")));
        this.errorProvider.SetIconAlignment(this.grpOptions, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpOptions.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.grpOptions, ((int)(resources.GetObject("grpOptions.IconPadding"))));
        this.grpOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpOptions.ImeMode")));
        this.grpOptions.Location = ((System.Drawing.Point)(resources.GetObject("grpOptions.Location")));
        this.grpOptions.Name = "grpOptions";
        this.grpOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpOptions.RightToLeft")));
        this.grpOptions.Size = ((System.Drawing.Size)(resources.GetObject("grpOptions.Size")));
        this.grpOptions.TabIndex = ((int)(resources.GetObject("grpOptions.TabIndex")));
        this.grpOptions.TabStop = false;
        this.grpOptions.Text = resources.GetString("grpOptions.Text");
        this.toolTip1.SetToolTip(this.grpOptions, resources.GetString("grpOptions.ToolTip"));
        this.grpOptions.Visible = ((bool)(resources.GetObject("grpOptions.Visible")));
        // 
        // cmbBlockSize
        // 
        this.cmbBlockSize.AccessibleDescription = resources.GetString("cmbBlockSize.AccessibleDescription");
        this.cmbBlockSize.AccessibleName = resources.GetString("cmbBlockSize.AccessibleName");
        this.cmbBlockSize.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbBlockSize.Anchor")));
        this.cmbBlockSize.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbBlockSize.BackgroundImage")));
        this.cmbBlockSize.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbBlockSize.Dock")));
        this.cmbBlockSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbBlockSize.Enabled = ((bool)(resources.GetObject("cmbBlockSize.Enabled")));
        this.errorProvider.SetError(this.cmbBlockSize, resources.GetString("cmbBlockSize.Error"));
        this.cmbBlockSize.Font = ((System.Drawing.Font)(resources.GetObject("cmbBlockSize.Font")));
        this.errorProvider.SetIconAlignment(this.cmbBlockSize, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbBlockSize.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.cmbBlockSize, ((int)(resources.GetObject("cmbBlockSize.IconPadding"))));
        this.cmbBlockSize.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbBlockSize.ImeMode")));
        this.cmbBlockSize.IntegralHeight = ((bool)(resources.GetObject("cmbBlockSize.IntegralHeight")));
        this.cmbBlockSize.ItemHeight = ((int)(resources.GetObject("cmbBlockSize.ItemHeight")));
        this.cmbBlockSize.Items.AddRange(new object[] {
        resources.GetString("cmbBlockSize.Items"),
        resources.GetString("cmbBlockSize.Items1"),
        resources.GetString("cmbBlockSize.Items2")});
        this.cmbBlockSize.Location = ((System.Drawing.Point)(resources.GetObject("cmbBlockSize.Location")));
        this.cmbBlockSize.MaxDropDownItems = ((int)(resources.GetObject("cmbBlockSize.MaxDropDownItems")));
        this.cmbBlockSize.MaxLength = ((int)(resources.GetObject("cmbBlockSize.MaxLength")));
        this.cmbBlockSize.Name = "cmbBlockSize";
        this.cmbBlockSize.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbBlockSize.RightToLeft")));
        this.cmbBlockSize.Size = ((System.Drawing.Size)(resources.GetObject("cmbBlockSize.Size")));
        this.cmbBlockSize.TabIndex = ((int)(resources.GetObject("cmbBlockSize.TabIndex")));
        this.cmbBlockSize.Text = resources.GetString("cmbBlockSize.Text");
        this.toolTip1.SetToolTip(this.cmbBlockSize, resources.GetString("cmbBlockSize.ToolTip"));
        this.cmbBlockSize.Visible = ((bool)(resources.GetObject("cmbBlockSize.Visible")));
        // 
        // chkUsePSDFormat
        // 
        this.chkUsePSDFormat.AccessibleDescription = resources.GetString("chkUsePSDFormat.AccessibleDescription");
        this.chkUsePSDFormat.AccessibleName = resources.GetString("chkUsePSDFormat.AccessibleName");
        this.chkUsePSDFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkUsePSDFormat.Anchor")));
        this.chkUsePSDFormat.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkUsePSDFormat.Appearance")));
        this.chkUsePSDFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkUsePSDFormat.BackgroundImage")));
        this.chkUsePSDFormat.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUsePSDFormat.CheckAlign")));
        this.chkUsePSDFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkUsePSDFormat.Dock")));
        this.chkUsePSDFormat.Enabled = ((bool)(resources.GetObject("chkUsePSDFormat.Enabled")));
        this.errorProvider.SetError(this.chkUsePSDFormat, resources.GetString("chkUsePSDFormat.Error"));
        this.chkUsePSDFormat.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkUsePSDFormat.FlatStyle")));
        this.chkUsePSDFormat.Font = ((System.Drawing.Font)(resources.GetObject("chkUsePSDFormat.Font")));
        this.errorProvider.SetIconAlignment(this.chkUsePSDFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkUsePSDFormat.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.chkUsePSDFormat, ((int)(resources.GetObject("chkUsePSDFormat.IconPadding"))));
        this.chkUsePSDFormat.Image = ((System.Drawing.Image)(resources.GetObject("chkUsePSDFormat.Image")));
        this.chkUsePSDFormat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUsePSDFormat.ImageAlign")));
        this.chkUsePSDFormat.ImageIndex = ((int)(resources.GetObject("chkUsePSDFormat.ImageIndex")));
        this.chkUsePSDFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkUsePSDFormat.ImeMode")));
        this.chkUsePSDFormat.Location = ((System.Drawing.Point)(resources.GetObject("chkUsePSDFormat.Location")));
        this.chkUsePSDFormat.Name = "chkUsePSDFormat";
        this.chkUsePSDFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkUsePSDFormat.RightToLeft")));
        this.chkUsePSDFormat.Size = ((System.Drawing.Size)(resources.GetObject("chkUsePSDFormat.Size")));
        this.chkUsePSDFormat.TabIndex = ((int)(resources.GetObject("chkUsePSDFormat.TabIndex")));
        this.chkUsePSDFormat.Text = resources.GetString("chkUsePSDFormat.Text");
        this.chkUsePSDFormat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUsePSDFormat.TextAlign")));
        this.toolTip1.SetToolTip(this.chkUsePSDFormat, resources.GetString("chkUsePSDFormat.ToolTip"));
        this.chkUsePSDFormat.Visible = ((bool)(resources.GetObject("chkUsePSDFormat.Visible")));
        this.chkUsePSDFormat.CheckedChanged += new System.EventHandler(this.chkUsePSDFormat_CheckedChanged);
        // 
        // chkUseLargeModels
        // 
        this.chkUseLargeModels.AccessibleDescription = resources.GetString("chkUseLargeModels.AccessibleDescription");
        this.chkUseLargeModels.AccessibleName = resources.GetString("chkUseLargeModels.AccessibleName");
        this.chkUseLargeModels.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkUseLargeModels.Anchor")));
        this.chkUseLargeModels.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkUseLargeModels.Appearance")));
        this.chkUseLargeModels.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkUseLargeModels.BackgroundImage")));
        this.chkUseLargeModels.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUseLargeModels.CheckAlign")));
        this.chkUseLargeModels.Checked = true;
        this.chkUseLargeModels.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkUseLargeModels.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkUseLargeModels.Dock")));
        this.chkUseLargeModels.Enabled = ((bool)(resources.GetObject("chkUseLargeModels.Enabled")));
        this.errorProvider.SetError(this.chkUseLargeModels, resources.GetString("chkUseLargeModels.Error"));
        this.chkUseLargeModels.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkUseLargeModels.FlatStyle")));
        this.chkUseLargeModels.Font = ((System.Drawing.Font)(resources.GetObject("chkUseLargeModels.Font")));
        this.errorProvider.SetIconAlignment(this.chkUseLargeModels, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkUseLargeModels.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.chkUseLargeModels, ((int)(resources.GetObject("chkUseLargeModels.IconPadding"))));
        this.chkUseLargeModels.Image = ((System.Drawing.Image)(resources.GetObject("chkUseLargeModels.Image")));
        this.chkUseLargeModels.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUseLargeModels.ImageAlign")));
        this.chkUseLargeModels.ImageIndex = ((int)(resources.GetObject("chkUseLargeModels.ImageIndex")));
        this.chkUseLargeModels.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkUseLargeModels.ImeMode")));
        this.chkUseLargeModels.Location = ((System.Drawing.Point)(resources.GetObject("chkUseLargeModels.Location")));
        this.chkUseLargeModels.Name = "chkUseLargeModels";
        this.chkUseLargeModels.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkUseLargeModels.RightToLeft")));
        this.chkUseLargeModels.Size = ((System.Drawing.Size)(resources.GetObject("chkUseLargeModels.Size")));
        this.chkUseLargeModels.TabIndex = ((int)(resources.GetObject("chkUseLargeModels.TabIndex")));
        this.chkUseLargeModels.Text = resources.GetString("chkUseLargeModels.Text");
        this.chkUseLargeModels.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUseLargeModels.TextAlign")));
        this.toolTip1.SetToolTip(this.chkUseLargeModels, resources.GetString("chkUseLargeModels.ToolTip"));
        this.chkUseLargeModels.Visible = ((bool)(resources.GetObject("chkUseLargeModels.Visible")));
        // 
        // chkCreateProgressiveImage
        // 
        this.chkCreateProgressiveImage.AccessibleDescription = resources.GetString("chkCreateProgressiveImage.AccessibleDescription");
        this.chkCreateProgressiveImage.AccessibleName = resources.GetString("chkCreateProgressiveImage.AccessibleName");
        this.chkCreateProgressiveImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkCreateProgressiveImage.Anchor")));
        this.chkCreateProgressiveImage.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkCreateProgressiveImage.Appearance")));
        this.chkCreateProgressiveImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkCreateProgressiveImage.BackgroundImage")));
        this.chkCreateProgressiveImage.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCreateProgressiveImage.CheckAlign")));
        this.chkCreateProgressiveImage.Checked = true;
        this.chkCreateProgressiveImage.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkCreateProgressiveImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkCreateProgressiveImage.Dock")));
        this.chkCreateProgressiveImage.Enabled = ((bool)(resources.GetObject("chkCreateProgressiveImage.Enabled")));
        this.errorProvider.SetError(this.chkCreateProgressiveImage, resources.GetString("chkCreateProgressiveImage.Error"));
        this.chkCreateProgressiveImage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkCreateProgressiveImage.FlatStyle")));
        this.chkCreateProgressiveImage.Font = ((System.Drawing.Font)(resources.GetObject("chkCreateProgressiveImage.Font")));
        this.errorProvider.SetIconAlignment(this.chkCreateProgressiveImage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCreateProgressiveImage.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.chkCreateProgressiveImage, ((int)(resources.GetObject("chkCreateProgressiveImage.IconPadding"))));
        this.chkCreateProgressiveImage.Image = ((System.Drawing.Image)(resources.GetObject("chkCreateProgressiveImage.Image")));
        this.chkCreateProgressiveImage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCreateProgressiveImage.ImageAlign")));
        this.chkCreateProgressiveImage.ImageIndex = ((int)(resources.GetObject("chkCreateProgressiveImage.ImageIndex")));
        this.chkCreateProgressiveImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkCreateProgressiveImage.ImeMode")));
        this.chkCreateProgressiveImage.Location = ((System.Drawing.Point)(resources.GetObject("chkCreateProgressiveImage.Location")));
        this.chkCreateProgressiveImage.Name = "chkCreateProgressiveImage";
        this.chkCreateProgressiveImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkCreateProgressiveImage.RightToLeft")));
        this.chkCreateProgressiveImage.Size = ((System.Drawing.Size)(resources.GetObject("chkCreateProgressiveImage.Size")));
        this.chkCreateProgressiveImage.TabIndex = ((int)(resources.GetObject("chkCreateProgressiveImage.TabIndex")));
        this.chkCreateProgressiveImage.Text = resources.GetString("chkCreateProgressiveImage.Text");
        this.chkCreateProgressiveImage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkCreateProgressiveImage.TextAlign")));
        this.toolTip1.SetToolTip(this.chkCreateProgressiveImage, resources.GetString("chkCreateProgressiveImage.ToolTip"));
        this.chkCreateProgressiveImage.Visible = ((bool)(resources.GetObject("chkCreateProgressiveImage.Visible")));
        // 
        // chkPreserveTransparency
        // 
        this.chkPreserveTransparency.AccessibleDescription = resources.GetString("chkPreserveTransparency.AccessibleDescription");
        this.chkPreserveTransparency.AccessibleName = resources.GetString("chkPreserveTransparency.AccessibleName");
        this.chkPreserveTransparency.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkPreserveTransparency.Anchor")));
        this.chkPreserveTransparency.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkPreserveTransparency.Appearance")));
        this.chkPreserveTransparency.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPreserveTransparency.BackgroundImage")));
        this.chkPreserveTransparency.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPreserveTransparency.CheckAlign")));
        this.chkPreserveTransparency.Checked = true;
        this.chkPreserveTransparency.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkPreserveTransparency.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkPreserveTransparency.Dock")));
        this.chkPreserveTransparency.Enabled = ((bool)(resources.GetObject("chkPreserveTransparency.Enabled")));
        this.errorProvider.SetError(this.chkPreserveTransparency, resources.GetString("chkPreserveTransparency.Error"));
        this.chkPreserveTransparency.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkPreserveTransparency.FlatStyle")));
        this.chkPreserveTransparency.Font = ((System.Drawing.Font)(resources.GetObject("chkPreserveTransparency.Font")));
        this.errorProvider.SetIconAlignment(this.chkPreserveTransparency, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkPreserveTransparency.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.chkPreserveTransparency, ((int)(resources.GetObject("chkPreserveTransparency.IconPadding"))));
        this.chkPreserveTransparency.Image = ((System.Drawing.Image)(resources.GetObject("chkPreserveTransparency.Image")));
        this.chkPreserveTransparency.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPreserveTransparency.ImageAlign")));
        this.chkPreserveTransparency.ImageIndex = ((int)(resources.GetObject("chkPreserveTransparency.ImageIndex")));
        this.chkPreserveTransparency.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkPreserveTransparency.ImeMode")));
        this.chkPreserveTransparency.Location = ((System.Drawing.Point)(resources.GetObject("chkPreserveTransparency.Location")));
        this.chkPreserveTransparency.Name = "chkPreserveTransparency";
        this.chkPreserveTransparency.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkPreserveTransparency.RightToLeft")));
        this.chkPreserveTransparency.Size = ((System.Drawing.Size)(resources.GetObject("chkPreserveTransparency.Size")));
        this.chkPreserveTransparency.TabIndex = ((int)(resources.GetObject("chkPreserveTransparency.TabIndex")));
        this.chkPreserveTransparency.Text = resources.GetString("chkPreserveTransparency.Text");
        this.chkPreserveTransparency.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPreserveTransparency.TextAlign")));
        this.toolTip1.SetToolTip(this.chkPreserveTransparency, resources.GetString("chkPreserveTransparency.ToolTip"));
        this.chkPreserveTransparency.Visible = ((bool)(resources.GetObject("chkPreserveTransparency.Visible")));
        // 
        // chkPreservePaths
        // 
        this.chkPreservePaths.AccessibleDescription = resources.GetString("chkPreservePaths.AccessibleDescription");
        this.chkPreservePaths.AccessibleName = resources.GetString("chkPreservePaths.AccessibleName");
        this.chkPreservePaths.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkPreservePaths.Anchor")));
        this.chkPreservePaths.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkPreservePaths.Appearance")));
        this.chkPreservePaths.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkPreservePaths.BackgroundImage")));
        this.chkPreservePaths.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPreservePaths.CheckAlign")));
        this.chkPreservePaths.Checked = true;
        this.chkPreservePaths.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkPreservePaths.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkPreservePaths.Dock")));
        this.chkPreservePaths.Enabled = ((bool)(resources.GetObject("chkPreservePaths.Enabled")));
        this.errorProvider.SetError(this.chkPreservePaths, resources.GetString("chkPreservePaths.Error"));
        this.chkPreservePaths.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkPreservePaths.FlatStyle")));
        this.chkPreservePaths.Font = ((System.Drawing.Font)(resources.GetObject("chkPreservePaths.Font")));
        this.errorProvider.SetIconAlignment(this.chkPreservePaths, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkPreservePaths.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.chkPreservePaths, ((int)(resources.GetObject("chkPreservePaths.IconPadding"))));
        this.chkPreservePaths.Image = ((System.Drawing.Image)(resources.GetObject("chkPreservePaths.Image")));
        this.chkPreservePaths.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPreservePaths.ImageAlign")));
        this.chkPreservePaths.ImageIndex = ((int)(resources.GetObject("chkPreservePaths.ImageIndex")));
        this.chkPreservePaths.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkPreservePaths.ImeMode")));
        this.chkPreservePaths.Location = ((System.Drawing.Point)(resources.GetObject("chkPreservePaths.Location")));
        this.chkPreservePaths.Name = "chkPreservePaths";
        this.chkPreservePaths.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkPreservePaths.RightToLeft")));
        this.chkPreservePaths.Size = ((System.Drawing.Size)(resources.GetObject("chkPreservePaths.Size")));
        this.chkPreservePaths.TabIndex = ((int)(resources.GetObject("chkPreservePaths.TabIndex")));
        this.chkPreservePaths.Text = resources.GetString("chkPreservePaths.Text");
        this.chkPreservePaths.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkPreservePaths.TextAlign")));
        this.toolTip1.SetToolTip(this.chkPreservePaths, resources.GetString("chkPreservePaths.ToolTip"));
        this.chkPreservePaths.Visible = ((bool)(resources.GetObject("chkPreservePaths.Visible")));
        // 
        // chkQuickMask
        // 
        this.chkQuickMask.AccessibleDescription = resources.GetString("chkQuickMask.AccessibleDescription");
        this.chkQuickMask.AccessibleName = resources.GetString("chkQuickMask.AccessibleName");
        this.chkQuickMask.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkQuickMask.Anchor")));
        this.chkQuickMask.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkQuickMask.Appearance")));
        this.chkQuickMask.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkQuickMask.BackgroundImage")));
        this.chkQuickMask.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkQuickMask.CheckAlign")));
        this.chkQuickMask.Checked = true;
        this.chkQuickMask.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkQuickMask.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkQuickMask.Dock")));
        this.chkQuickMask.Enabled = ((bool)(resources.GetObject("chkQuickMask.Enabled")));
        this.errorProvider.SetError(this.chkQuickMask, resources.GetString("chkQuickMask.Error"));
        this.chkQuickMask.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkQuickMask.FlatStyle")));
        this.chkQuickMask.Font = ((System.Drawing.Font)(resources.GetObject("chkQuickMask.Font")));
        this.errorProvider.SetIconAlignment(this.chkQuickMask, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkQuickMask.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.chkQuickMask, ((int)(resources.GetObject("chkQuickMask.IconPadding"))));
        this.chkQuickMask.Image = ((System.Drawing.Image)(resources.GetObject("chkQuickMask.Image")));
        this.chkQuickMask.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkQuickMask.ImageAlign")));
        this.chkQuickMask.ImageIndex = ((int)(resources.GetObject("chkQuickMask.ImageIndex")));
        this.chkQuickMask.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkQuickMask.ImeMode")));
        this.chkQuickMask.Location = ((System.Drawing.Point)(resources.GetObject("chkQuickMask.Location")));
        this.chkQuickMask.Name = "chkQuickMask";
        this.chkQuickMask.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkQuickMask.RightToLeft")));
        this.chkQuickMask.Size = ((System.Drawing.Size)(resources.GetObject("chkQuickMask.Size")));
        this.chkQuickMask.TabIndex = ((int)(resources.GetObject("chkQuickMask.TabIndex")));
        this.chkQuickMask.Text = resources.GetString("chkQuickMask.Text");
        this.chkQuickMask.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkQuickMask.TextAlign")));
        this.toolTip1.SetToolTip(this.chkQuickMask, resources.GetString("chkQuickMask.ToolTip"));
        this.chkQuickMask.Visible = ((bool)(resources.GetObject("chkQuickMask.Visible")));
        // 
        // chkOldStyle
        // 
        this.chkOldStyle.AccessibleDescription = resources.GetString("chkOldStyle.AccessibleDescription");
        this.chkOldStyle.AccessibleName = resources.GetString("chkOldStyle.AccessibleName");
        this.chkOldStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkOldStyle.Anchor")));
        this.chkOldStyle.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkOldStyle.Appearance")));
        this.chkOldStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkOldStyle.BackgroundImage")));
        this.chkOldStyle.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOldStyle.CheckAlign")));
        this.chkOldStyle.Checked = true;
        this.chkOldStyle.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkOldStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkOldStyle.Dock")));
        this.chkOldStyle.Enabled = ((bool)(resources.GetObject("chkOldStyle.Enabled")));
        this.errorProvider.SetError(this.chkOldStyle, resources.GetString("chkOldStyle.Error"));
        this.chkOldStyle.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkOldStyle.FlatStyle")));
        this.chkOldStyle.Font = ((System.Drawing.Font)(resources.GetObject("chkOldStyle.Font")));
        this.errorProvider.SetIconAlignment(this.chkOldStyle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkOldStyle.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.chkOldStyle, ((int)(resources.GetObject("chkOldStyle.IconPadding"))));
        this.chkOldStyle.Image = ((System.Drawing.Image)(resources.GetObject("chkOldStyle.Image")));
        this.chkOldStyle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOldStyle.ImageAlign")));
        this.chkOldStyle.ImageIndex = ((int)(resources.GetObject("chkOldStyle.ImageIndex")));
        this.chkOldStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkOldStyle.ImeMode")));
        this.chkOldStyle.Location = ((System.Drawing.Point)(resources.GetObject("chkOldStyle.Location")));
        this.chkOldStyle.Name = "chkOldStyle";
        this.chkOldStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkOldStyle.RightToLeft")));
        this.chkOldStyle.Size = ((System.Drawing.Size)(resources.GetObject("chkOldStyle.Size")));
        this.chkOldStyle.TabIndex = ((int)(resources.GetObject("chkOldStyle.TabIndex")));
        this.chkOldStyle.Text = resources.GetString("chkOldStyle.Text");
        this.chkOldStyle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkOldStyle.TextAlign")));
        this.toolTip1.SetToolTip(this.chkOldStyle, resources.GetString("chkOldStyle.ToolTip"));
        this.chkOldStyle.Visible = ((bool)(resources.GetObject("chkOldStyle.Visible")));
        // 
        // errorProvider
        // 
        this.errorProvider.ContainerControl = this;
        this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));

        // 
        // ExportDialog2
        // 
        this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
        this.AccessibleName = resources.GetString("$this.AccessibleName");
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.Controls.Add(this.grpPreview);
        this.Controls.Add(this.chkUsePSDFormat);
        this.Controls.Add(this.grpOptions);
        this.Controls.Add(this.chkSaveOptionsAsDefault);
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.errorProvider.SetError(this, resources.GetString("$this.Error"));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.errorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
        this.errorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.Name = "XZOptionsFileDialog";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
        this.grpPreview.ResumeLayout(false);
        this.grpOptions.ResumeLayout(false);
        this.ResumeLayout(false);

    }
	#endregion

	#region Custom Implementation

    protected override void LoadFromContext()
    {
        // A missing entry, or one that is not a string, makes "as string" return null. Assigning
        // null to Text clears the box, so a missing preference shows as empty.
        this.txtPreviewWidth.Text = ((IDictionary)GetContext())[StringTable.LookupString(-1936712087)] as string;
        this.txtPreviewHeight.Text = ((IDictionary)GetContext())[StringTable.LookupString(-1936521053)] as string;
        this.txtPreviewFormat.Text = ((IDictionary)GetContext())[StringTable.LookupString(-1936712067)] as string;
        this.txtPreviewFilter.Text = ((IDictionary)GetContext())[StringTable.LookupString(-1936712177)] as string;
        // The checkbox keeps its designer default (unchecked) when no preference is stored.
        // Convert.ToBoolean throws on a string that is not "True" or "False".
        if (((IDictionary)GetContext())[StringTable.LookupString(-1936496728)] != null)
        {
            // OnSaveProperties stores a boxed bool here, which Convert.ToBoolean returns
            // unchanged, so a save followed by a load restores the tick exactly.
            this.chkSaveOptionsAsDefault.Checked = Convert.ToBoolean(((IDictionary)GetContext())[StringTable.LookupString(-1936496728)]);
        }
        // Runs after the values are loaded, so the style handler sees the controls in their final
        // state.
        ApplyVisualStyles();
    }

    /// <summary>
    /// Lets the visual styles handler registered in the application context,
    /// if there is one, update the controls of this panel.
    /// </summary>
    protected void ApplyVisualStyles()
    {
        // The key is the namespace-qualified interface name, so the handler must be registered
        // under that exact string.
        string strDescription = typeof(IVisualStylesHandler).FullName;
        ICustomContext objContext = AppBootstrap.GetInstance().Context;
        // The handler is looked up by the interface's full type name in the application-wide
        // context, not in this panel's own context. If nothing is registered there, the panel is
        // left unstyled.
        IVisualStylesHandler objStyleHandler = ((IDictionary)objContext)[strDescription] as IVisualStylesHandler;
        if (objStyleHandler != null)
        {
            objStyleHandler.UpdateControls(this);
        }
    }

    /// <summary>
    /// Writes the panel values into the shared context, then notifies the saved listeners with that
    /// same context. The return value is always true. Any exception is caught and logged by the
    /// FileOk handler instead of reaching the dialog.
    /// </summary>
    private bool	OnSaveProperties()
	{
        ((IDictionary)GetContext())[StringTable.LookupString(-1936712087)] = this.txtPreviewWidth.Text;
        ((IDictionary)GetContext())[StringTable.LookupString(-1936521053)] = this.txtPreviewHeight.Text;
        ((IDictionary)GetContext())[StringTable.LookupString(-1936712067)] = this.txtPreviewFormat.Text;
        ((IDictionary)GetContext())[StringTable.LookupString(-1936712177)] = this.txtPreviewFilter.Text;
        ((IDictionary)GetContext())[StringTable.LookupString(-1936496728)] = this.chkSaveOptionsAsDefault.Checked;

        // The compression options entry is written only while the PSD checkbox is ticked. When it
        // is unticked, any value stored earlier stays in the context unchanged.
        if (chkUsePSDFormat.Checked)
        {
            // The object is new on each save, so flags not set below keep their defaults and
            // nothing carries over from an earlier stored entry.
            DisplayOptions objJpgOptions = new DisplayOptions();
            // Each checkbox feeds a flag whose name differs from its own. Swapping a pairing here
            // silently changes what is stored under the options key.
            objJpgOptions.IsSelected = chkOldStyle.Checked;
            objJpgOptions.IsReadOnly = chkUseLargeModels.Checked;
            objJpgOptions.IsEditable = chkQuickMask.Checked;
            objJpgOptions.IsHidden = chkPreservePaths.Checked;
            objJpgOptions.IsDefault = chkCreateProgressiveImage.Checked;
            objJpgOptions.IsLocked = chkPreserveTransparency.Checked;
            // The block size index maps onto two flags. Index 0, no selection (-1), or any other
            // index gives false/false. Index 1 gives true/false and index 2 gives true/true. The
            // list has exactly three items, so reordering them changes the stored flags.
            switch (cmbBlockSize.SelectedIndex)
            {
                case 1:
                    objJpgOptions.IsVisible = true;
                    objJpgOptions.IsSystem = false;
                    break;
                case 2:
                    objJpgOptions.IsVisible = true;
                    objJpgOptions.IsSystem = true;
                    break;
                default:
                    objJpgOptions.IsVisible = false;
                    objJpgOptions.IsSystem = false;
                    break;
            }
            // The raw text is stored without parsing, so an empty or non-numeric box is saved as
            // it stands.
            objJpgOptions.Title = txtBlockChainingDist.Text;
            ((IDictionary)GetContext())[StringTable.LookupString(-1936496705)] = objJpgOptions;
        }

        // The listeners run after every context write above, so they always see the full set of
        // values from this save.
        if (_objCloseDelegate != null)
        {
            // The event args are built from the same instance GetContext returns, so handlers see
            // the entries just written rather than a snapshot.
            _objCloseDelegate(this, new ContextEventArgs(GetContext()));
        }

        return true;
	}

	#endregion

    #region Context Menu and Other Events

    /// <summary>
    /// Never sets e.Cancel, so the file dialog closes even if saving throws. The failure is only
    /// logged.
    /// </summary>
    private void dlgDefination_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            // The return value is not used; only an exception leads to the logging path.
            bool result = OnSaveProperties();
        }
        catch (Exception ex)
        {
            // The panel itself is passed as the source, so the log names the panel that failed to
            // save.
            GetLogger().WriteException(this, ex);
            return;
        }
    }

    /// <summary>
    /// Wired to CheckedChanged in InitializeComponent, so it runs only when the tick changes. Until
    /// then the group's Enabled state is the value read from resources.
    /// </summary>
    private void	chkUsePSDFormat_CheckedChanged(object sender, System.EventArgs e)
    {
        try
        {
            // Keeps the options group enabled only while the PSD checkbox is ticked, matching when
            // OnSaveProperties reads those options.
            this.grpOptions.Enabled = this.chkUsePSDFormat.Checked;
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
            return;
        }
    }
    #endregion

    /// <summary>
    /// Signature of the saved handlers; the args carry the context that was just written.
    /// </summary>
    internal delegate void ContextEventHandler(object sender, ContextEventArgs e);

}

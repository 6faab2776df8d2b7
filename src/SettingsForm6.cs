/*
 * A Windows Forms dialog that collects an output folder, an optional page range and an
 * image-format choice. It writes them into a dictionary-style custom context and notifies
 * registered handlers. On Load, InitializeFormFromContext fills the controls from that context,
 * reading the page count from the "JPEGQuality" key, then restores window bounds and a
 * recent-folder list from the settings store. The Validating handlers record problems on the
 * ErrorProvider, and the Save click reads those errors back rather than validating again. On
 * Closing, the bounds and the recent-folder list are written back to the settings object.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using ZenviNex;

/// <summary>
/// Lets the user choose the output folder, the pages and the format of the images to save.
/// </summary>
internal sealed class SettingsForm6 : Form
{
    /// <summary>
    /// Used only for the folder browser's description; the validation messages look up the same
    /// resource name again on each call.
    /// </summary>
    private static readonly string ResourceNameOfDialogTitle =
        ResourceHelper.GetResourceName("SaveImageForm.Text");
    #region Fields

    /// <summary>
    /// Upper bound for both page boxes. It stays 0 when the context has no "JPEGQuality" entry, and
    /// then every page number fails validation, because 1 is greater than a maximum of 0.
    /// </summary>
    private int numberOfPages;
    private string outputFileName;
    /// <summary>
    /// Set by every TextChanged of the folder combo and the two page boxes; OnSaveButton_Click
    /// writes the context only while it is true.
    /// </summary>
    private bool isModified;
    private ILog log;
    private ICustomContext customContext;
    private IAppSettingsStore settingsStore;
    private IOptionsSettingsStore optionsStore;
    /// <summary>
    /// Created on first use by BrowseMRU; shared by LoadFormSettings, SaveImage and
    /// SaveFormSettingsToSettings.
    /// </summary>
    private EntryInfo browseMRU;
    /// <summary>
    /// Multicast delegate invoked by SaveImage; it is null while no handler is registered.
    /// </summary>
    private ContextChangedHandler contextChangedHandler;
    private System.Windows.Forms.Panel centerPanel;
    private System.Windows.Forms.PictureBox pictureBoxAsteriskFileName;
    private System.Windows.Forms.Label labelImageFile;
    private System.Windows.Forms.Label labelInformation;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.HelpProvider helpProvider;
    private System.Windows.Forms.ErrorProvider errorProvider;
    private System.Windows.Forms.Panel bottomPanel;
    private System.Windows.Forms.Label labelSeparatorTop;
    private System.Windows.Forms.Label labelSeparatorBottom;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonSave;
    private System.Windows.Forms.GroupBox groupBoxPages;
    private System.Windows.Forms.RadioButton radioButtonAllPages;
    private System.Windows.Forms.RadioButton radioButtonPages;
    private System.Windows.Forms.TextBox textBoxPageFrom;
    private System.Windows.Forms.TextBox textBoxPageTo;
    private System.Windows.Forms.Label labelPageFrom;
    private System.Windows.Forms.Label labelPageTo;
    private System.Windows.Forms.Label labelOutputFolder;
    private System.Windows.Forms.Button buttonBrowse;
    private System.Windows.Forms.ComboBox comboBoxImageFile;
    private System.Windows.Forms.ComboBox comboBoxImageFormat;
    private System.Windows.Forms.Label labelImageFormat;
    private System.ComponentModel.IContainer components;
    #endregion
    #region Events

    internal delegate void ContextChangedHandler(object sender, ContextEventArgs e);

    /// <summary>
    /// Adds a handler that is notified when the save settings are confirmed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void AddContextChangedHandler(ContextChangedHandler handler)
    {
        // Synchronized locks on this instance, so concurrent add and remove calls cannot overwrite
        // each other's combined delegate.
        contextChangedHandler = (ContextChangedHandler)Delegate.Combine(contextChangedHandler, handler);
    }

    /// <summary>
    /// Removes a handler that is notified when the save settings are confirmed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    internal void RemoveContextChangedHandler(ContextChangedHandler handler)
    {
        // Delegate.Remove yields null once the last handler is gone, which is why SaveImage checks
        // for null before invoking.
        contextChangedHandler = (ContextChangedHandler)Delegate.Remove(contextChangedHandler, handler);
    }
    #endregion
    #region Constructors

    public SettingsForm6()
    {
        // Only builds the controls and wires events; values from the context are applied later, in
        // the Load handler.
        InitializeComponent();
    }
    #endregion
    #region Protected Methods

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // components owns the ToolTip, which was created with it in InitializeComponent.
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Gets the log of this form.
    /// </summary>
    protected ILog GetLog()
    {
        // Created on first use and cached, keyed by the runtime type of the form.
        if (log == null)
        {
            ILoggingHandler loggingHandler = AppBootstrap.GetInstance().LoggingHandler;
            log = loggingHandler.GetLog(this.GetType());
        }
        return log;
    }
    #endregion
    #region Internal Methods

    /// <summary>
    /// Gets the context that holds the settings of this form.
    /// </summary>
    internal ICustomContext GetCustomContext()
    {
        // Created empty on first use. Whatever is in this object when Load fires is what
        // InitializeFormFromContext reads, and SaveImage writes its results back into the same
        // object.
        if (customContext == null)
        {
            customContext = new CustomContext();
        }
        return customContext;
    }
    #endregion
    #region Private methods

    #region General

    private IAppSettingsStore GetSettingsStore()
    {
        if (settingsStore == null)
        {
            // Fetched once and cached for the lifetime of the form.
            settingsStore = SettingsManager.GetInstance();
        }
        return settingsStore;
    }

    private IOptionsSettingsStore GetOptionsStore()
    {
        if (optionsStore == null)
        {
            optionsStore = ConfigurationFactory.GetInstance();
        }
        return optionsStore;
    }

    private EntryInfo BrowseMRU
    {
        get
        {
            if (browseMRU == null)
            {
                // The capacity comes from the options' RecentFolderCount, read only when the list
                // is first built.
                browseMRU = new EntryInfo(GetOptionsStore().GetOptions().RecentFolderCount);
            }
            return browseMRU;
        }
    }

    /// <summary>
    /// Initializes the controls of this form.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SettingsForm6));
        this.centerPanel = new System.Windows.Forms.Panel();
        this.pictureBoxAsteriskFileName = new System.Windows.Forms.PictureBox();
        this.labelImageFile = new System.Windows.Forms.Label();
        this.labelInformation = new System.Windows.Forms.Label();
        this.labelSeparatorTop = new System.Windows.Forms.Label();
        this.labelSeparatorBottom = new System.Windows.Forms.Label();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.bottomPanel = new System.Windows.Forms.Panel();
        this.comboBoxImageFile = new System.Windows.Forms.ComboBox();
        this.buttonBrowse = new System.Windows.Forms.Button();
        this.groupBoxPages = new System.Windows.Forms.GroupBox();
        this.labelPageTo = new System.Windows.Forms.Label();
        this.labelPageFrom = new System.Windows.Forms.Label();
        this.textBoxPageTo = new System.Windows.Forms.TextBox();
        this.textBoxPageFrom = new System.Windows.Forms.TextBox();
        this.radioButtonPages = new System.Windows.Forms.RadioButton();
        this.radioButtonAllPages = new System.Windows.Forms.RadioButton();
        this.labelOutputFolder = new System.Windows.Forms.Label();
        this.buttonHelp = new System.Windows.Forms.Button();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.buttonSave = new System.Windows.Forms.Button();
        this.helpProvider = new System.Windows.Forms.HelpProvider();
        this.errorProvider = new System.Windows.Forms.ErrorProvider();
        this.comboBoxImageFormat = new System.Windows.Forms.ComboBox();
        this.labelImageFormat = new System.Windows.Forms.Label();
        this.centerPanel.SuspendLayout();
        this.bottomPanel.SuspendLayout();
        this.groupBoxPages.SuspendLayout();
        this.SuspendLayout();
        // 
        // centerPanel
        // 
        this.centerPanel.AccessibleDescription = resources.GetString("centerPanel.AccessibleDescription");
        this.centerPanel.AccessibleName = resources.GetString("centerPanel.AccessibleName");
        this.centerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("centerPanel.Anchor")));
        this.centerPanel.AutoScroll = ((bool)(resources.GetObject("centerPanel.AutoScroll")));
        this.centerPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("centerPanel.AutoScrollMargin")));
        this.centerPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("centerPanel.AutoScrollMinSize")));
        this.centerPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.centerPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("centerPanel.BackgroundImage")));
        this.centerPanel.Controls.Add(this.pictureBoxAsteriskFileName);
        this.centerPanel.Controls.Add(this.labelImageFile);
        this.centerPanel.Controls.Add(this.labelInformation);
        this.centerPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("centerPanel.Dock")));
        this.centerPanel.Enabled = ((bool)(resources.GetObject("centerPanel.Enabled")));
        this.errorProvider.SetError(this.centerPanel, resources.GetString("centerPanel.Error"));
        this.centerPanel.Font = ((System.Drawing.Font)(resources.GetObject("centerPanel.Font")));
        this.helpProvider.SetHelpKeyword(this.centerPanel, resources.GetString("centerPanel.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.centerPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("centerPanel.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.centerPanel, resources.GetString("centerPanel.HelpString"));
        this.errorProvider.SetIconAlignment(this.centerPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("centerPanel.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.centerPanel, ((int)(resources.GetObject("centerPanel.IconPadding"))));
        this.centerPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("centerPanel.ImeMode")));
        this.centerPanel.Location = ((System.Drawing.Point)(resources.GetObject("centerPanel.Location")));
        this.centerPanel.Name = "centerPanel";
        this.centerPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("centerPanel.RightToLeft")));
        this.helpProvider.SetShowHelp(this.centerPanel, ((bool)(resources.GetObject("centerPanel.ShowHelp"))));
        this.centerPanel.Size = ((System.Drawing.Size)(resources.GetObject("centerPanel.Size")));
        this.centerPanel.TabIndex = ((int)(resources.GetObject("centerPanel.TabIndex")));
        this.centerPanel.Text = resources.GetString("centerPanel.Text");
        this.toolTip.SetToolTip(this.centerPanel, resources.GetString("centerPanel.ToolTip"));
        this.centerPanel.Visible = ((bool)(resources.GetObject("centerPanel.Visible")));
        // 
        // pictureBoxAsteriskFileName
        // 
        this.pictureBoxAsteriskFileName.AccessibleDescription = resources.GetString("pictureBoxAsteriskFileName.AccessibleDescription");
        this.pictureBoxAsteriskFileName.AccessibleName = resources.GetString("pictureBoxAsteriskFileName.AccessibleName");
        this.pictureBoxAsteriskFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxAsteriskFileName.Anchor")));
        this.pictureBoxAsteriskFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxAsteriskFileName.BackgroundImage")));
        this.pictureBoxAsteriskFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxAsteriskFileName.Dock")));
        this.pictureBoxAsteriskFileName.Enabled = ((bool)(resources.GetObject("pictureBoxAsteriskFileName.Enabled")));
        this.errorProvider.SetError(this.pictureBoxAsteriskFileName, resources.GetString("pictureBoxAsteriskFileName.Error"));
        this.pictureBoxAsteriskFileName.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxAsteriskFileName.Font")));
        this.helpProvider.SetHelpKeyword(this.pictureBoxAsteriskFileName, resources.GetString("pictureBoxAsteriskFileName.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.pictureBoxAsteriskFileName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("pictureBoxAsteriskFileName.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.pictureBoxAsteriskFileName, resources.GetString("pictureBoxAsteriskFileName.HelpString"));
        this.errorProvider.SetIconAlignment(this.pictureBoxAsteriskFileName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBoxAsteriskFileName.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.pictureBoxAsteriskFileName, ((int)(resources.GetObject("pictureBoxAsteriskFileName.IconPadding"))));
        this.pictureBoxAsteriskFileName.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAsteriskFileName.Image")));
        this.pictureBoxAsteriskFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxAsteriskFileName.ImeMode")));
        this.pictureBoxAsteriskFileName.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxAsteriskFileName.Location")));
        this.pictureBoxAsteriskFileName.Name = "pictureBoxAsteriskFileName";
        this.pictureBoxAsteriskFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxAsteriskFileName.RightToLeft")));
        this.helpProvider.SetShowHelp(this.pictureBoxAsteriskFileName, ((bool)(resources.GetObject("pictureBoxAsteriskFileName.ShowHelp"))));
        this.pictureBoxAsteriskFileName.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxAsteriskFileName.Size")));
        this.pictureBoxAsteriskFileName.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxAsteriskFileName.SizeMode")));
        this.pictureBoxAsteriskFileName.TabIndex = ((int)(resources.GetObject("pictureBoxAsteriskFileName.TabIndex")));
        this.pictureBoxAsteriskFileName.TabStop = false;
        this.pictureBoxAsteriskFileName.Text = resources.GetString("pictureBoxAsteriskFileName.Text");
        this.toolTip.SetToolTip(this.pictureBoxAsteriskFileName, resources.GetString("pictureBoxAsteriskFileName.ToolTip"));
        this.pictureBoxAsteriskFileName.Visible = ((bool)(resources.GetObject("pictureBoxAsteriskFileName.Visible")));
        // 
        // labelImageFile
        // 
        this.labelImageFile.AccessibleDescription = resources.GetString("labelImageFile.AccessibleDescription");
        this.labelImageFile.AccessibleName = resources.GetString("labelImageFile.AccessibleName");
        this.labelImageFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelImageFile.Anchor")));
        this.labelImageFile.AutoSize = ((bool)(resources.GetObject("labelImageFile.AutoSize")));
        this.labelImageFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelImageFile.Dock")));
        this.labelImageFile.Enabled = ((bool)(resources.GetObject("labelImageFile.Enabled")));
        this.errorProvider.SetError(this.labelImageFile, resources.GetString("labelImageFile.Error"));
        this.labelImageFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelImageFile.Font = ((System.Drawing.Font)(resources.GetObject("labelImageFile.Font")));
        this.helpProvider.SetHelpKeyword(this.labelImageFile, resources.GetString("labelImageFile.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.labelImageFile, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelImageFile.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.labelImageFile, resources.GetString("labelImageFile.HelpString"));
        this.errorProvider.SetIconAlignment(this.labelImageFile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelImageFile.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.labelImageFile, ((int)(resources.GetObject("labelImageFile.IconPadding"))));
        this.labelImageFile.Image = ((System.Drawing.Image)(resources.GetObject("labelImageFile.Image")));
        this.labelImageFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelImageFile.ImageAlign")));
        this.labelImageFile.ImageIndex = ((int)(resources.GetObject("labelImageFile.ImageIndex")));
        this.labelImageFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelImageFile.ImeMode")));
        this.labelImageFile.Location = ((System.Drawing.Point)(resources.GetObject("labelImageFile.Location")));
        this.labelImageFile.Name = "labelImageFile";
        this.labelImageFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelImageFile.RightToLeft")));
        this.helpProvider.SetShowHelp(this.labelImageFile, ((bool)(resources.GetObject("labelImageFile.ShowHelp"))));
        this.labelImageFile.Size = ((System.Drawing.Size)(resources.GetObject("labelImageFile.Size")));
        this.labelImageFile.TabIndex = ((int)(resources.GetObject("labelImageFile.TabIndex")));
        this.labelImageFile.Text = resources.GetString("labelImageFile.Text");
        this.labelImageFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelImageFile.TextAlign")));
        this.toolTip.SetToolTip(this.labelImageFile, resources.GetString("labelImageFile.ToolTip"));
        this.labelImageFile.Visible = ((bool)(resources.GetObject("labelImageFile.Visible")));
        // 
        // labelInformation
        // 
        this.labelInformation.AccessibleDescription = resources.GetString("labelInformation.AccessibleDescription");
        this.labelInformation.AccessibleName = resources.GetString("labelInformation.AccessibleName");
        this.labelInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelInformation.Anchor")));
        this.labelInformation.AutoSize = ((bool)(resources.GetObject("labelInformation.AutoSize")));
        this.labelInformation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelInformation.Dock")));
        this.labelInformation.Enabled = ((bool)(resources.GetObject("labelInformation.Enabled")));
        this.errorProvider.SetError(this.labelInformation, resources.GetString("labelInformation.Error"));
        this.labelInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelInformation.Font = ((System.Drawing.Font)(resources.GetObject("labelInformation.Font")));
        this.helpProvider.SetHelpKeyword(this.labelInformation, resources.GetString("labelInformation.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.labelInformation, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelInformation.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.labelInformation, resources.GetString("labelInformation.HelpString"));
        this.errorProvider.SetIconAlignment(this.labelInformation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelInformation.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.labelInformation, ((int)(resources.GetObject("labelInformation.IconPadding"))));
        this.labelInformation.Image = ((System.Drawing.Image)(resources.GetObject("labelInformation.Image")));
        this.labelInformation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInformation.ImageAlign")));
        this.labelInformation.ImageIndex = ((int)(resources.GetObject("labelInformation.ImageIndex")));
        this.labelInformation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelInformation.ImeMode")));
        this.labelInformation.Location = ((System.Drawing.Point)(resources.GetObject("labelInformation.Location")));
        this.labelInformation.Name = "labelInformation";
        this.labelInformation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelInformation.RightToLeft")));
        this.helpProvider.SetShowHelp(this.labelInformation, ((bool)(resources.GetObject("labelInformation.ShowHelp"))));
        this.labelInformation.Size = ((System.Drawing.Size)(resources.GetObject("labelInformation.Size")));
        this.labelInformation.TabIndex = ((int)(resources.GetObject("labelInformation.TabIndex")));
        this.labelInformation.Text = resources.GetString("labelInformation.Text");
        this.labelInformation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelInformation.TextAlign")));
        this.toolTip.SetToolTip(this.labelInformation, resources.GetString("labelInformation.ToolTip"));
        this.labelInformation.Visible = ((bool)(resources.GetObject("labelInformation.Visible")));
        // 
        // labelSeparatorTop
        // 
        this.labelSeparatorTop.AccessibleDescription = resources.GetString("labelSeparatorTop.AccessibleDescription");
        this.labelSeparatorTop.AccessibleName = resources.GetString("labelSeparatorTop.AccessibleName");
        this.labelSeparatorTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSeparatorTop.Anchor")));
        this.labelSeparatorTop.AutoSize = ((bool)(resources.GetObject("labelSeparatorTop.AutoSize")));
        this.labelSeparatorTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelSeparatorTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSeparatorTop.Dock")));
        this.labelSeparatorTop.Enabled = ((bool)(resources.GetObject("labelSeparatorTop.Enabled")));
        this.errorProvider.SetError(this.labelSeparatorTop, resources.GetString("labelSeparatorTop.Error"));
        this.labelSeparatorTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelSeparatorTop.Font = ((System.Drawing.Font)(resources.GetObject("labelSeparatorTop.Font")));
        this.helpProvider.SetHelpKeyword(this.labelSeparatorTop, resources.GetString("labelSeparatorTop.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.labelSeparatorTop, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelSeparatorTop.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.labelSeparatorTop, resources.GetString("labelSeparatorTop.HelpString"));
        this.errorProvider.SetIconAlignment(this.labelSeparatorTop, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelSeparatorTop.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.labelSeparatorTop, ((int)(resources.GetObject("labelSeparatorTop.IconPadding"))));
        this.labelSeparatorTop.Image = ((System.Drawing.Image)(resources.GetObject("labelSeparatorTop.Image")));
        this.labelSeparatorTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSeparatorTop.ImageAlign")));
        this.labelSeparatorTop.ImageIndex = ((int)(resources.GetObject("labelSeparatorTop.ImageIndex")));
        this.labelSeparatorTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSeparatorTop.ImeMode")));
        this.labelSeparatorTop.Location = ((System.Drawing.Point)(resources.GetObject("labelSeparatorTop.Location")));
        this.labelSeparatorTop.Name = "labelSeparatorTop";
        this.labelSeparatorTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSeparatorTop.RightToLeft")));
        this.helpProvider.SetShowHelp(this.labelSeparatorTop, ((bool)(resources.GetObject("labelSeparatorTop.ShowHelp"))));
        this.labelSeparatorTop.Size = ((System.Drawing.Size)(resources.GetObject("labelSeparatorTop.Size")));
        this.labelSeparatorTop.TabIndex = ((int)(resources.GetObject("labelSeparatorTop.TabIndex")));
        this.labelSeparatorTop.Text = resources.GetString("labelSeparatorTop.Text");
        this.labelSeparatorTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSeparatorTop.TextAlign")));
        this.toolTip.SetToolTip(this.labelSeparatorTop, resources.GetString("labelSeparatorTop.ToolTip"));
        this.labelSeparatorTop.Visible = ((bool)(resources.GetObject("labelSeparatorTop.Visible")));
        // 
        // labelSeparatorBottom
        // 
        this.labelSeparatorBottom.AccessibleDescription = resources.GetString("labelSeparatorBottom.AccessibleDescription");
        this.labelSeparatorBottom.AccessibleName = resources.GetString("labelSeparatorBottom.AccessibleName");
        this.labelSeparatorBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSeparatorBottom.Anchor")));
        this.labelSeparatorBottom.AutoSize = ((bool)(resources.GetObject("labelSeparatorBottom.AutoSize")));
        this.labelSeparatorBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.labelSeparatorBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSeparatorBottom.Dock")));
        this.labelSeparatorBottom.Enabled = ((bool)(resources.GetObject("labelSeparatorBottom.Enabled")));
        this.errorProvider.SetError(this.labelSeparatorBottom, resources.GetString("labelSeparatorBottom.Error"));
        this.labelSeparatorBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelSeparatorBottom.Font = ((System.Drawing.Font)(resources.GetObject("labelSeparatorBottom.Font")));
        this.helpProvider.SetHelpKeyword(this.labelSeparatorBottom, resources.GetString("labelSeparatorBottom.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.labelSeparatorBottom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelSeparatorBottom.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.labelSeparatorBottom, resources.GetString("labelSeparatorBottom.HelpString"));
        this.errorProvider.SetIconAlignment(this.labelSeparatorBottom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelSeparatorBottom.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.labelSeparatorBottom, ((int)(resources.GetObject("labelSeparatorBottom.IconPadding"))));
        this.labelSeparatorBottom.Image = ((System.Drawing.Image)(resources.GetObject("labelSeparatorBottom.Image")));
        this.labelSeparatorBottom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSeparatorBottom.ImageAlign")));
        this.labelSeparatorBottom.ImageIndex = ((int)(resources.GetObject("labelSeparatorBottom.ImageIndex")));
        this.labelSeparatorBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSeparatorBottom.ImeMode")));
        this.labelSeparatorBottom.Location = ((System.Drawing.Point)(resources.GetObject("labelSeparatorBottom.Location")));
        this.labelSeparatorBottom.Name = "labelSeparatorBottom";
        this.labelSeparatorBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSeparatorBottom.RightToLeft")));
        this.helpProvider.SetShowHelp(this.labelSeparatorBottom, ((bool)(resources.GetObject("labelSeparatorBottom.ShowHelp"))));
        this.labelSeparatorBottom.Size = ((System.Drawing.Size)(resources.GetObject("labelSeparatorBottom.Size")));
        this.labelSeparatorBottom.TabIndex = ((int)(resources.GetObject("labelSeparatorBottom.TabIndex")));
        this.labelSeparatorBottom.Text = resources.GetString("labelSeparatorBottom.Text");
        this.labelSeparatorBottom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSeparatorBottom.TextAlign")));
        this.toolTip.SetToolTip(this.labelSeparatorBottom, resources.GetString("labelSeparatorBottom.ToolTip"));
        this.labelSeparatorBottom.Visible = ((bool)(resources.GetObject("labelSeparatorBottom.Visible")));
        // 
        // bottomPanel
        // 
        this.bottomPanel.AccessibleDescription = resources.GetString("bottomPanel.AccessibleDescription");
        this.bottomPanel.AccessibleName = resources.GetString("bottomPanel.AccessibleName");
        this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bottomPanel.Anchor")));
        this.bottomPanel.AutoScroll = ((bool)(resources.GetObject("bottomPanel.AutoScroll")));
        this.bottomPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("bottomPanel.AutoScrollMargin")));
        this.bottomPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("bottomPanel.AutoScrollMinSize")));
        this.bottomPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bottomPanel.BackgroundImage")));
        this.bottomPanel.Controls.Add(this.comboBoxImageFormat);
        this.bottomPanel.Controls.Add(this.labelImageFormat);
        this.bottomPanel.Controls.Add(this.comboBoxImageFile);
        this.bottomPanel.Controls.Add(this.buttonBrowse);
        this.bottomPanel.Controls.Add(this.groupBoxPages);
        this.bottomPanel.Controls.Add(this.labelOutputFolder);
        this.bottomPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bottomPanel.Dock")));
        this.bottomPanel.DockPadding.All = 8;
        this.bottomPanel.Enabled = ((bool)(resources.GetObject("bottomPanel.Enabled")));
        this.errorProvider.SetError(this.bottomPanel, resources.GetString("bottomPanel.Error"));
        this.bottomPanel.Font = ((System.Drawing.Font)(resources.GetObject("bottomPanel.Font")));
        this.helpProvider.SetHelpKeyword(this.bottomPanel, resources.GetString("bottomPanel.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.bottomPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bottomPanel.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.bottomPanel, resources.GetString("bottomPanel.HelpString"));
        this.errorProvider.SetIconAlignment(this.bottomPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bottomPanel.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.bottomPanel, ((int)(resources.GetObject("bottomPanel.IconPadding"))));
        this.bottomPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bottomPanel.ImeMode")));
        this.bottomPanel.Location = ((System.Drawing.Point)(resources.GetObject("bottomPanel.Location")));
        this.bottomPanel.Name = "bottomPanel";
        this.bottomPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bottomPanel.RightToLeft")));
        this.helpProvider.SetShowHelp(this.bottomPanel, ((bool)(resources.GetObject("bottomPanel.ShowHelp"))));
        this.bottomPanel.Size = ((System.Drawing.Size)(resources.GetObject("bottomPanel.Size")));
        this.bottomPanel.TabIndex = ((int)(resources.GetObject("bottomPanel.TabIndex")));
        this.bottomPanel.Text = resources.GetString("bottomPanel.Text");
        this.toolTip.SetToolTip(this.bottomPanel, resources.GetString("bottomPanel.ToolTip"));
        this.bottomPanel.Visible = ((bool)(resources.GetObject("bottomPanel.Visible")));
        // 
        // comboBoxImageFile
        // 
        this.comboBoxImageFile.AccessibleDescription = resources.GetString("comboBoxImageFile.AccessibleDescription");
        this.comboBoxImageFile.AccessibleName = resources.GetString("comboBoxImageFile.AccessibleName");
        this.comboBoxImageFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxImageFile.Anchor")));
        this.comboBoxImageFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxImageFile.BackgroundImage")));
        this.comboBoxImageFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxImageFile.Dock")));
        this.comboBoxImageFile.Enabled = ((bool)(resources.GetObject("comboBoxImageFile.Enabled")));
        this.errorProvider.SetError(this.comboBoxImageFile, resources.GetString("comboBoxImageFile.Error"));
        this.comboBoxImageFile.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxImageFile.Font")));
        this.helpProvider.SetHelpKeyword(this.comboBoxImageFile, resources.GetString("comboBoxImageFile.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.comboBoxImageFile, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBoxImageFile.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.comboBoxImageFile, resources.GetString("comboBoxImageFile.HelpString"));
        this.errorProvider.SetIconAlignment(this.comboBoxImageFile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxImageFile.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.comboBoxImageFile, ((int)(resources.GetObject("comboBoxImageFile.IconPadding"))));
        this.comboBoxImageFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxImageFile.ImeMode")));
        this.comboBoxImageFile.IntegralHeight = ((bool)(resources.GetObject("comboBoxImageFile.IntegralHeight")));
        this.comboBoxImageFile.ItemHeight = ((int)(resources.GetObject("comboBoxImageFile.ItemHeight")));
        this.comboBoxImageFile.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxImageFile.Location")));
        this.comboBoxImageFile.MaxDropDownItems = ((int)(resources.GetObject("comboBoxImageFile.MaxDropDownItems")));
        this.comboBoxImageFile.MaxLength = ((int)(resources.GetObject("comboBoxImageFile.MaxLength")));
        this.comboBoxImageFile.Name = "comboBoxImageFile";
        this.comboBoxImageFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxImageFile.RightToLeft")));
        this.helpProvider.SetShowHelp(this.comboBoxImageFile, ((bool)(resources.GetObject("comboBoxImageFile.ShowHelp"))));
        this.comboBoxImageFile.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxImageFile.Size")));
        this.comboBoxImageFile.TabIndex = ((int)(resources.GetObject("comboBoxImageFile.TabIndex")));
        this.comboBoxImageFile.Text = resources.GetString("comboBoxImageFile.Text");
        this.toolTip.SetToolTip(this.comboBoxImageFile, resources.GetString("comboBoxImageFile.ToolTip"));
        this.comboBoxImageFile.Visible = ((bool)(resources.GetObject("comboBoxImageFile.Visible")));
        this.comboBoxImageFile.Validating += new CancelEventHandler(OnComboBoxImageFile_Validating);
        this.comboBoxImageFile.TextChanged += new EventHandler(OnControlTextChanged);
        // 
        // buttonBrowse
        // 
        this.buttonBrowse.AccessibleDescription = resources.GetString("buttonBrowse.AccessibleDescription");
        this.buttonBrowse.AccessibleName = resources.GetString("buttonBrowse.AccessibleName");
        this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBrowse.Anchor")));
        this.buttonBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBrowse.BackgroundImage")));
        this.buttonBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonBrowse.Dock")));
        this.buttonBrowse.Enabled = ((bool)(resources.GetObject("buttonBrowse.Enabled")));
        this.errorProvider.SetError(this.buttonBrowse, resources.GetString("buttonBrowse.Error"));
        this.buttonBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBrowse.FlatStyle")));
        this.buttonBrowse.Font = ((System.Drawing.Font)(resources.GetObject("buttonBrowse.Font")));
        this.helpProvider.SetHelpKeyword(this.buttonBrowse, resources.GetString("buttonBrowse.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.buttonBrowse, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonBrowse.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.buttonBrowse, resources.GetString("buttonBrowse.HelpString"));
        this.errorProvider.SetIconAlignment(this.buttonBrowse, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBrowse.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.buttonBrowse, ((int)(resources.GetObject("buttonBrowse.IconPadding"))));
        this.buttonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("buttonBrowse.Image")));
        this.buttonBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowse.ImageAlign")));
        this.buttonBrowse.ImageIndex = ((int)(resources.GetObject("buttonBrowse.ImageIndex")));
        this.buttonBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonBrowse.ImeMode")));
        this.buttonBrowse.Location = ((System.Drawing.Point)(resources.GetObject("buttonBrowse.Location")));
        this.buttonBrowse.Name = "buttonBrowse";
        this.buttonBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBrowse.RightToLeft")));
        this.helpProvider.SetShowHelp(this.buttonBrowse, ((bool)(resources.GetObject("buttonBrowse.ShowHelp"))));
        this.buttonBrowse.Size = ((System.Drawing.Size)(resources.GetObject("buttonBrowse.Size")));
        this.buttonBrowse.TabIndex = ((int)(resources.GetObject("buttonBrowse.TabIndex")));
        this.buttonBrowse.Text = resources.GetString("buttonBrowse.Text");
        this.buttonBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowse.TextAlign")));
        this.toolTip.SetToolTip(this.buttonBrowse, resources.GetString("buttonBrowse.ToolTip"));
        this.buttonBrowse.Visible = ((bool)(resources.GetObject("buttonBrowse.Visible")));
        this.buttonBrowse.Click += new EventHandler(OnBrowseButton_Click);
        // 
        // groupBoxPages
        // 
        this.groupBoxPages.AccessibleDescription = resources.GetString("groupBoxPages.AccessibleDescription");
        this.groupBoxPages.AccessibleName = resources.GetString("groupBoxPages.AccessibleName");
        this.groupBoxPages.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxPages.Anchor")));
        this.groupBoxPages.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxPages.BackgroundImage")));
        this.groupBoxPages.Controls.Add(this.labelPageTo);
        this.groupBoxPages.Controls.Add(this.labelPageFrom);
        this.groupBoxPages.Controls.Add(this.textBoxPageTo);
        this.groupBoxPages.Controls.Add(this.textBoxPageFrom);
        this.groupBoxPages.Controls.Add(this.radioButtonPages);
        this.groupBoxPages.Controls.Add(this.radioButtonAllPages);
        this.groupBoxPages.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxPages.Dock")));
        this.groupBoxPages.Enabled = ((bool)(resources.GetObject("groupBoxPages.Enabled")));
        this.errorProvider.SetError(this.groupBoxPages, resources.GetString("groupBoxPages.Error"));
        this.groupBoxPages.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxPages.Font")));
        this.helpProvider.SetHelpKeyword(this.groupBoxPages, resources.GetString("groupBoxPages.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.groupBoxPages, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBoxPages.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.groupBoxPages, resources.GetString("groupBoxPages.HelpString"));
        this.errorProvider.SetIconAlignment(this.groupBoxPages, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBoxPages.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.groupBoxPages, ((int)(resources.GetObject("groupBoxPages.IconPadding"))));
        this.groupBoxPages.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxPages.ImeMode")));
        this.groupBoxPages.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxPages.Location")));
        this.groupBoxPages.Name = "groupBoxPages";
        this.groupBoxPages.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxPages.RightToLeft")));
        this.helpProvider.SetShowHelp(this.groupBoxPages, ((bool)(resources.GetObject("groupBoxPages.ShowHelp"))));
        this.groupBoxPages.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxPages.Size")));
        this.groupBoxPages.TabIndex = ((int)(resources.GetObject("groupBoxPages.TabIndex")));
        this.groupBoxPages.TabStop = false;
        this.groupBoxPages.Text = resources.GetString("groupBoxPages.Text");
        this.toolTip.SetToolTip(this.groupBoxPages, resources.GetString("groupBoxPages.ToolTip"));
        this.groupBoxPages.Visible = ((bool)(resources.GetObject("groupBoxPages.Visible")));
        // 
        // labelPageTo
        // 
        this.labelPageTo.AccessibleDescription = resources.GetString("labelPageTo.AccessibleDescription");
        this.labelPageTo.AccessibleName = resources.GetString("labelPageTo.AccessibleName");
        this.labelPageTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPageTo.Anchor")));
        this.labelPageTo.AutoSize = ((bool)(resources.GetObject("labelPageTo.AutoSize")));
        this.labelPageTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPageTo.Dock")));
        this.labelPageTo.Enabled = ((bool)(resources.GetObject("labelPageTo.Enabled")));
        this.errorProvider.SetError(this.labelPageTo, resources.GetString("labelPageTo.Error"));
        this.labelPageTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelPageTo.Font = ((System.Drawing.Font)(resources.GetObject("labelPageTo.Font")));
        this.helpProvider.SetHelpKeyword(this.labelPageTo, resources.GetString("labelPageTo.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.labelPageTo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelPageTo.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.labelPageTo, resources.GetString("labelPageTo.HelpString"));
        this.errorProvider.SetIconAlignment(this.labelPageTo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPageTo.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.labelPageTo, ((int)(resources.GetObject("labelPageTo.IconPadding"))));
        this.labelPageTo.Image = ((System.Drawing.Image)(resources.GetObject("labelPageTo.Image")));
        this.labelPageTo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageTo.ImageAlign")));
        this.labelPageTo.ImageIndex = ((int)(resources.GetObject("labelPageTo.ImageIndex")));
        this.labelPageTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPageTo.ImeMode")));
        this.labelPageTo.Location = ((System.Drawing.Point)(resources.GetObject("labelPageTo.Location")));
        this.labelPageTo.Name = "labelPageTo";
        this.labelPageTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPageTo.RightToLeft")));
        this.helpProvider.SetShowHelp(this.labelPageTo, ((bool)(resources.GetObject("labelPageTo.ShowHelp"))));
        this.labelPageTo.Size = ((System.Drawing.Size)(resources.GetObject("labelPageTo.Size")));
        this.labelPageTo.TabIndex = ((int)(resources.GetObject("labelPageTo.TabIndex")));
        this.labelPageTo.Text = resources.GetString("labelPageTo.Text");
        this.labelPageTo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageTo.TextAlign")));
        this.toolTip.SetToolTip(this.labelPageTo, resources.GetString("labelPageTo.ToolTip"));
        this.labelPageTo.Visible = ((bool)(resources.GetObject("labelPageTo.Visible")));
        // 
        // labelPageFrom
        // 
        this.labelPageFrom.AccessibleDescription = resources.GetString("labelPageFrom.AccessibleDescription");
        this.labelPageFrom.AccessibleName = resources.GetString("labelPageFrom.AccessibleName");
        this.labelPageFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelPageFrom.Anchor")));
        this.labelPageFrom.AutoSize = ((bool)(resources.GetObject("labelPageFrom.AutoSize")));
        this.labelPageFrom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelPageFrom.Dock")));
        this.labelPageFrom.Enabled = ((bool)(resources.GetObject("labelPageFrom.Enabled")));
        this.errorProvider.SetError(this.labelPageFrom, resources.GetString("labelPageFrom.Error"));
        this.labelPageFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelPageFrom.Font = ((System.Drawing.Font)(resources.GetObject("labelPageFrom.Font")));
        this.helpProvider.SetHelpKeyword(this.labelPageFrom, resources.GetString("labelPageFrom.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.labelPageFrom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelPageFrom.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.labelPageFrom, resources.GetString("labelPageFrom.HelpString"));
        this.errorProvider.SetIconAlignment(this.labelPageFrom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelPageFrom.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.labelPageFrom, ((int)(resources.GetObject("labelPageFrom.IconPadding"))));
        this.labelPageFrom.Image = ((System.Drawing.Image)(resources.GetObject("labelPageFrom.Image")));
        this.labelPageFrom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageFrom.ImageAlign")));
        this.labelPageFrom.ImageIndex = ((int)(resources.GetObject("labelPageFrom.ImageIndex")));
        this.labelPageFrom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelPageFrom.ImeMode")));
        this.labelPageFrom.Location = ((System.Drawing.Point)(resources.GetObject("labelPageFrom.Location")));
        this.labelPageFrom.Name = "labelPageFrom";
        this.labelPageFrom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelPageFrom.RightToLeft")));
        this.helpProvider.SetShowHelp(this.labelPageFrom, ((bool)(resources.GetObject("labelPageFrom.ShowHelp"))));
        this.labelPageFrom.Size = ((System.Drawing.Size)(resources.GetObject("labelPageFrom.Size")));
        this.labelPageFrom.TabIndex = ((int)(resources.GetObject("labelPageFrom.TabIndex")));
        this.labelPageFrom.Text = resources.GetString("labelPageFrom.Text");
        this.labelPageFrom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelPageFrom.TextAlign")));
        this.toolTip.SetToolTip(this.labelPageFrom, resources.GetString("labelPageFrom.ToolTip"));
        this.labelPageFrom.Visible = ((bool)(resources.GetObject("labelPageFrom.Visible")));
        // 
        // textBoxPageTo
        // 
        this.textBoxPageTo.AccessibleDescription = resources.GetString("textBoxPageTo.AccessibleDescription");
        this.textBoxPageTo.AccessibleName = resources.GetString("textBoxPageTo.AccessibleName");
        this.textBoxPageTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxPageTo.Anchor")));
        this.textBoxPageTo.AutoSize = ((bool)(resources.GetObject("textBoxPageTo.AutoSize")));
        this.textBoxPageTo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxPageTo.BackgroundImage")));
        this.textBoxPageTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxPageTo.Dock")));
        this.textBoxPageTo.Enabled = ((bool)(resources.GetObject("textBoxPageTo.Enabled")));
        this.errorProvider.SetError(this.textBoxPageTo, resources.GetString("textBoxPageTo.Error"));
        this.textBoxPageTo.Font = ((System.Drawing.Font)(resources.GetObject("textBoxPageTo.Font")));
        this.helpProvider.SetHelpKeyword(this.textBoxPageTo, resources.GetString("textBoxPageTo.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.textBoxPageTo, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxPageTo.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.textBoxPageTo, resources.GetString("textBoxPageTo.HelpString"));
        this.errorProvider.SetIconAlignment(this.textBoxPageTo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxPageTo.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.textBoxPageTo, ((int)(resources.GetObject("textBoxPageTo.IconPadding"))));
        this.textBoxPageTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxPageTo.ImeMode")));
        this.textBoxPageTo.Location = ((System.Drawing.Point)(resources.GetObject("textBoxPageTo.Location")));
        this.textBoxPageTo.MaxLength = ((int)(resources.GetObject("textBoxPageTo.MaxLength")));
        this.textBoxPageTo.Multiline = ((bool)(resources.GetObject("textBoxPageTo.Multiline")));
        this.textBoxPageTo.Name = "textBoxPageTo";
        this.textBoxPageTo.PasswordChar = ((char)(resources.GetObject("textBoxPageTo.PasswordChar")));
        this.textBoxPageTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxPageTo.RightToLeft")));
        this.textBoxPageTo.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxPageTo.ScrollBars")));
        this.helpProvider.SetShowHelp(this.textBoxPageTo, ((bool)(resources.GetObject("textBoxPageTo.ShowHelp"))));
        this.textBoxPageTo.Size = ((System.Drawing.Size)(resources.GetObject("textBoxPageTo.Size")));
        this.textBoxPageTo.TabIndex = ((int)(resources.GetObject("textBoxPageTo.TabIndex")));
        this.textBoxPageTo.Text = resources.GetString("textBoxPageTo.Text");
        this.textBoxPageTo.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxPageTo.TextAlign")));
        this.toolTip.SetToolTip(this.textBoxPageTo, resources.GetString("textBoxPageTo.ToolTip"));
        this.textBoxPageTo.Visible = ((bool)(resources.GetObject("textBoxPageTo.Visible")));
        this.textBoxPageTo.WordWrap = ((bool)(resources.GetObject("textBoxPageTo.WordWrap")));
        this.textBoxPageTo.Validating += new CancelEventHandler(OnTextBoxPageTo_Validating);
        this.textBoxPageTo.TextChanged += new EventHandler(OnControlTextChanged);
        // 
        // textBoxPageFrom
        // 
        this.textBoxPageFrom.AccessibleDescription = resources.GetString("textBoxPageFrom.AccessibleDescription");
        this.textBoxPageFrom.AccessibleName = resources.GetString("textBoxPageFrom.AccessibleName");
        this.textBoxPageFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxPageFrom.Anchor")));
        this.textBoxPageFrom.AutoSize = ((bool)(resources.GetObject("textBoxPageFrom.AutoSize")));
        this.textBoxPageFrom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxPageFrom.BackgroundImage")));
        this.textBoxPageFrom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxPageFrom.Dock")));
        this.textBoxPageFrom.Enabled = ((bool)(resources.GetObject("textBoxPageFrom.Enabled")));
        this.errorProvider.SetError(this.textBoxPageFrom, resources.GetString("textBoxPageFrom.Error"));
        this.textBoxPageFrom.Font = ((System.Drawing.Font)(resources.GetObject("textBoxPageFrom.Font")));
        this.helpProvider.SetHelpKeyword(this.textBoxPageFrom, resources.GetString("textBoxPageFrom.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.textBoxPageFrom, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("textBoxPageFrom.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.textBoxPageFrom, resources.GetString("textBoxPageFrom.HelpString"));
        this.errorProvider.SetIconAlignment(this.textBoxPageFrom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxPageFrom.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.textBoxPageFrom, ((int)(resources.GetObject("textBoxPageFrom.IconPadding"))));
        this.textBoxPageFrom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxPageFrom.ImeMode")));
        this.textBoxPageFrom.Location = ((System.Drawing.Point)(resources.GetObject("textBoxPageFrom.Location")));
        this.textBoxPageFrom.MaxLength = ((int)(resources.GetObject("textBoxPageFrom.MaxLength")));
        this.textBoxPageFrom.Multiline = ((bool)(resources.GetObject("textBoxPageFrom.Multiline")));
        this.textBoxPageFrom.Name = "textBoxPageFrom";
        this.textBoxPageFrom.PasswordChar = ((char)(resources.GetObject("textBoxPageFrom.PasswordChar")));
        this.textBoxPageFrom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxPageFrom.RightToLeft")));
        this.textBoxPageFrom.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxPageFrom.ScrollBars")));
        this.helpProvider.SetShowHelp(this.textBoxPageFrom, ((bool)(resources.GetObject("textBoxPageFrom.ShowHelp"))));
        this.textBoxPageFrom.Size = ((System.Drawing.Size)(resources.GetObject("textBoxPageFrom.Size")));
        this.textBoxPageFrom.TabIndex = ((int)(resources.GetObject("textBoxPageFrom.TabIndex")));
        this.textBoxPageFrom.Text = resources.GetString("textBoxPageFrom.Text");
        this.textBoxPageFrom.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxPageFrom.TextAlign")));
        this.toolTip.SetToolTip(this.textBoxPageFrom, resources.GetString("textBoxPageFrom.ToolTip"));
        this.textBoxPageFrom.Visible = ((bool)(resources.GetObject("textBoxPageFrom.Visible")));
        this.textBoxPageFrom.WordWrap = ((bool)(resources.GetObject("textBoxPageFrom.WordWrap")));
        this.textBoxPageFrom.Validating += new CancelEventHandler(OnTextBoxPageFrom_Validating);
        this.textBoxPageFrom.TextChanged += new EventHandler(OnControlTextChanged);
        // 
        // radioButtonPages
        // 
        this.radioButtonPages.AccessibleDescription = resources.GetString("radioButtonPages.AccessibleDescription");
        this.radioButtonPages.AccessibleName = resources.GetString("radioButtonPages.AccessibleName");
        this.radioButtonPages.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonPages.Anchor")));
        this.radioButtonPages.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonPages.Appearance")));
        this.radioButtonPages.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonPages.BackgroundImage")));
        this.radioButtonPages.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPages.CheckAlign")));
        this.radioButtonPages.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonPages.Dock")));
        this.radioButtonPages.Enabled = ((bool)(resources.GetObject("radioButtonPages.Enabled")));
        this.errorProvider.SetError(this.radioButtonPages, resources.GetString("radioButtonPages.Error"));
        this.radioButtonPages.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonPages.FlatStyle")));
        this.radioButtonPages.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonPages.Font")));
        this.helpProvider.SetHelpKeyword(this.radioButtonPages, resources.GetString("radioButtonPages.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.radioButtonPages, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButtonPages.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.radioButtonPages, resources.GetString("radioButtonPages.HelpString"));
        this.errorProvider.SetIconAlignment(this.radioButtonPages, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButtonPages.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.radioButtonPages, ((int)(resources.GetObject("radioButtonPages.IconPadding"))));
        this.radioButtonPages.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonPages.Image")));
        this.radioButtonPages.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPages.ImageAlign")));
        this.radioButtonPages.ImageIndex = ((int)(resources.GetObject("radioButtonPages.ImageIndex")));
        this.radioButtonPages.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonPages.ImeMode")));
        this.radioButtonPages.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonPages.Location")));
        this.radioButtonPages.Name = "radioButtonPages";
        this.radioButtonPages.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonPages.RightToLeft")));
        this.helpProvider.SetShowHelp(this.radioButtonPages, ((bool)(resources.GetObject("radioButtonPages.ShowHelp"))));
        this.radioButtonPages.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonPages.Size")));
        this.radioButtonPages.TabIndex = ((int)(resources.GetObject("radioButtonPages.TabIndex")));
        this.radioButtonPages.Text = resources.GetString("radioButtonPages.Text");
        this.radioButtonPages.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPages.TextAlign")));
        this.toolTip.SetToolTip(this.radioButtonPages, resources.GetString("radioButtonPages.ToolTip"));
        this.radioButtonPages.Visible = ((bool)(resources.GetObject("radioButtonPages.Visible")));
        // 
        // radioButtonAllPages
        // 
        this.radioButtonAllPages.AccessibleDescription = resources.GetString("radioButtonAllPages.AccessibleDescription");
        this.radioButtonAllPages.AccessibleName = resources.GetString("radioButtonAllPages.AccessibleName");
        this.radioButtonAllPages.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonAllPages.Anchor")));
        this.radioButtonAllPages.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonAllPages.Appearance")));
        this.radioButtonAllPages.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonAllPages.BackgroundImage")));
        this.radioButtonAllPages.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAllPages.CheckAlign")));
        this.radioButtonAllPages.Checked = true;
        this.radioButtonAllPages.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonAllPages.Dock")));
        this.radioButtonAllPages.Enabled = ((bool)(resources.GetObject("radioButtonAllPages.Enabled")));
        this.errorProvider.SetError(this.radioButtonAllPages, resources.GetString("radioButtonAllPages.Error"));
        this.radioButtonAllPages.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonAllPages.FlatStyle")));
        this.radioButtonAllPages.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonAllPages.Font")));
        this.helpProvider.SetHelpKeyword(this.radioButtonAllPages, resources.GetString("radioButtonAllPages.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.radioButtonAllPages, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("radioButtonAllPages.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.radioButtonAllPages, resources.GetString("radioButtonAllPages.HelpString"));
        this.errorProvider.SetIconAlignment(this.radioButtonAllPages, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButtonAllPages.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.radioButtonAllPages, ((int)(resources.GetObject("radioButtonAllPages.IconPadding"))));
        this.radioButtonAllPages.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonAllPages.Image")));
        this.radioButtonAllPages.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAllPages.ImageAlign")));
        this.radioButtonAllPages.ImageIndex = ((int)(resources.GetObject("radioButtonAllPages.ImageIndex")));
        this.radioButtonAllPages.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonAllPages.ImeMode")));
        this.radioButtonAllPages.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonAllPages.Location")));
        this.radioButtonAllPages.Name = "radioButtonAllPages";
        this.radioButtonAllPages.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonAllPages.RightToLeft")));
        this.helpProvider.SetShowHelp(this.radioButtonAllPages, ((bool)(resources.GetObject("radioButtonAllPages.ShowHelp"))));
        this.radioButtonAllPages.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonAllPages.Size")));
        this.radioButtonAllPages.TabIndex = ((int)(resources.GetObject("radioButtonAllPages.TabIndex")));
        this.radioButtonAllPages.TabStop = true;
        this.radioButtonAllPages.Text = resources.GetString("radioButtonAllPages.Text");
        this.radioButtonAllPages.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonAllPages.TextAlign")));
        this.toolTip.SetToolTip(this.radioButtonAllPages, resources.GetString("radioButtonAllPages.ToolTip"));
        this.radioButtonAllPages.Visible = ((bool)(resources.GetObject("radioButtonAllPages.Visible")));
        this.radioButtonAllPages.CheckedChanged += new EventHandler(OnPageRadioButtonCheckedChanged);
        // 
        // labelOutputFolder
        // 
        this.labelOutputFolder.AccessibleDescription = resources.GetString("labelOutputFolder.AccessibleDescription");
        this.labelOutputFolder.AccessibleName = resources.GetString("labelOutputFolder.AccessibleName");
        this.labelOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelOutputFolder.Anchor")));
        this.labelOutputFolder.AutoSize = ((bool)(resources.GetObject("labelOutputFolder.AutoSize")));
        this.labelOutputFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelOutputFolder.Dock")));
        this.labelOutputFolder.Enabled = ((bool)(resources.GetObject("labelOutputFolder.Enabled")));
        this.errorProvider.SetError(this.labelOutputFolder, resources.GetString("labelOutputFolder.Error"));
        this.labelOutputFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelOutputFolder.Font = ((System.Drawing.Font)(resources.GetObject("labelOutputFolder.Font")));
        this.helpProvider.SetHelpKeyword(this.labelOutputFolder, resources.GetString("labelOutputFolder.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.labelOutputFolder, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelOutputFolder.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.labelOutputFolder, resources.GetString("labelOutputFolder.HelpString"));
        this.errorProvider.SetIconAlignment(this.labelOutputFolder, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelOutputFolder.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.labelOutputFolder, ((int)(resources.GetObject("labelOutputFolder.IconPadding"))));
        this.labelOutputFolder.Image = ((System.Drawing.Image)(resources.GetObject("labelOutputFolder.Image")));
        this.labelOutputFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelOutputFolder.ImageAlign")));
        this.labelOutputFolder.ImageIndex = ((int)(resources.GetObject("labelOutputFolder.ImageIndex")));
        this.labelOutputFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelOutputFolder.ImeMode")));
        this.labelOutputFolder.Location = ((System.Drawing.Point)(resources.GetObject("labelOutputFolder.Location")));
        this.labelOutputFolder.Name = "labelOutputFolder";
        this.labelOutputFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelOutputFolder.RightToLeft")));
        this.helpProvider.SetShowHelp(this.labelOutputFolder, ((bool)(resources.GetObject("labelOutputFolder.ShowHelp"))));
        this.labelOutputFolder.Size = ((System.Drawing.Size)(resources.GetObject("labelOutputFolder.Size")));
        this.labelOutputFolder.TabIndex = ((int)(resources.GetObject("labelOutputFolder.TabIndex")));
        this.labelOutputFolder.Text = resources.GetString("labelOutputFolder.Text");
        this.labelOutputFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelOutputFolder.TextAlign")));
        this.toolTip.SetToolTip(this.labelOutputFolder, resources.GetString("labelOutputFolder.ToolTip"));
        this.labelOutputFolder.Visible = ((bool)(resources.GetObject("labelOutputFolder.Visible")));
        // 
        // buttonHelp
        // 
        this.buttonHelp.AccessibleDescription = resources.GetString("buttonHelp.AccessibleDescription");
        this.buttonHelp.AccessibleName = resources.GetString("buttonHelp.AccessibleName");
        this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonHelp.Anchor")));
        this.buttonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHelp.BackgroundImage")));
        this.buttonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonHelp.Dock")));
        this.buttonHelp.Enabled = ((bool)(resources.GetObject("buttonHelp.Enabled")));
        this.errorProvider.SetError(this.buttonHelp, resources.GetString("buttonHelp.Error"));
        this.buttonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonHelp.FlatStyle")));
        this.buttonHelp.Font = ((System.Drawing.Font)(resources.GetObject("buttonHelp.Font")));
        this.helpProvider.SetHelpKeyword(this.buttonHelp, resources.GetString("buttonHelp.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.buttonHelp, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonHelp.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.buttonHelp, resources.GetString("buttonHelp.HelpString"));
        this.errorProvider.SetIconAlignment(this.buttonHelp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonHelp.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.buttonHelp, ((int)(resources.GetObject("buttonHelp.IconPadding"))));
        this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
        this.buttonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.ImageAlign")));
        this.buttonHelp.ImageIndex = ((int)(resources.GetObject("buttonHelp.ImageIndex")));
        this.buttonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonHelp.ImeMode")));
        this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
        this.buttonHelp.Name = "buttonHelp";
        this.buttonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonHelp.RightToLeft")));
        this.helpProvider.SetShowHelp(this.buttonHelp, ((bool)(resources.GetObject("buttonHelp.ShowHelp"))));
        this.buttonHelp.Size = ((System.Drawing.Size)(resources.GetObject("buttonHelp.Size")));
        this.buttonHelp.TabIndex = ((int)(resources.GetObject("buttonHelp.TabIndex")));
        this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
        this.buttonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.TextAlign")));
        this.toolTip.SetToolTip(this.buttonHelp, resources.GetString("buttonHelp.ToolTip"));
        this.buttonHelp.Visible = ((bool)(resources.GetObject("buttonHelp.Visible")));
        this.buttonHelp.Click += new EventHandler(OnToolHelp_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
        this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
        this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
        this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
        this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
        this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
        this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
        this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
        this.helpProvider.SetHelpKeyword(this.buttonCancel, resources.GetString("buttonCancel.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.buttonCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonCancel.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.buttonCancel, resources.GetString("buttonCancel.HelpString"));
        this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
        this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
        this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
        this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
        this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
        this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
        this.helpProvider.SetShowHelp(this.buttonCancel, ((bool)(resources.GetObject("buttonCancel.ShowHelp"))));
        this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
        this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
        this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
        this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
        this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
        this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
        // 
        // buttonSave
        // 
        this.buttonSave.AccessibleDescription = resources.GetString("buttonSave.AccessibleDescription");
        this.buttonSave.AccessibleName = resources.GetString("buttonSave.AccessibleName");
        this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSave.Anchor")));
        this.buttonSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSave.BackgroundImage")));
        this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonSave.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSave.Dock")));
        this.buttonSave.Enabled = ((bool)(resources.GetObject("buttonSave.Enabled")));
        this.errorProvider.SetError(this.buttonSave, resources.GetString("buttonSave.Error"));
        this.buttonSave.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSave.FlatStyle")));
        this.buttonSave.Font = ((System.Drawing.Font)(resources.GetObject("buttonSave.Font")));
        this.helpProvider.SetHelpKeyword(this.buttonSave, resources.GetString("buttonSave.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.buttonSave, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("buttonSave.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.buttonSave, resources.GetString("buttonSave.HelpString"));
        this.errorProvider.SetIconAlignment(this.buttonSave, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonSave.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.buttonSave, ((int)(resources.GetObject("buttonSave.IconPadding"))));
        this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
        this.buttonSave.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSave.ImageAlign")));
        this.buttonSave.ImageIndex = ((int)(resources.GetObject("buttonSave.ImageIndex")));
        this.buttonSave.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSave.ImeMode")));
        this.buttonSave.Location = ((System.Drawing.Point)(resources.GetObject("buttonSave.Location")));
        this.buttonSave.Name = "buttonSave";
        this.buttonSave.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSave.RightToLeft")));
        this.helpProvider.SetShowHelp(this.buttonSave, ((bool)(resources.GetObject("buttonSave.ShowHelp"))));
        this.buttonSave.Size = ((System.Drawing.Size)(resources.GetObject("buttonSave.Size")));
        this.buttonSave.TabIndex = ((int)(resources.GetObject("buttonSave.TabIndex")));
        this.buttonSave.Text = resources.GetString("buttonSave.Text");
        this.buttonSave.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSave.TextAlign")));
        this.toolTip.SetToolTip(this.buttonSave, resources.GetString("buttonSave.ToolTip"));
        this.buttonSave.Visible = ((bool)(resources.GetObject("buttonSave.Visible")));
        this.buttonSave.Click += new EventHandler(OnSaveButton_Click);
        // 
        // helpProvider
        // 
        this.helpProvider.HelpNamespace = resources.GetString("helpProvider.HelpNamespace");
        // 
        // errorProvider
        // 
        this.errorProvider.ContainerControl = this;
        this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
        // 
        // comboBoxImageFormat
        // 
        this.comboBoxImageFormat.AccessibleDescription = resources.GetString("comboBoxImageFormat.AccessibleDescription");
        this.comboBoxImageFormat.AccessibleName = resources.GetString("comboBoxImageFormat.AccessibleName");
        this.comboBoxImageFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxImageFormat.Anchor")));
        this.comboBoxImageFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxImageFormat.BackgroundImage")));
        this.comboBoxImageFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxImageFormat.Dock")));
        this.comboBoxImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxImageFormat.Enabled = ((bool)(resources.GetObject("comboBoxImageFormat.Enabled")));
        this.errorProvider.SetError(this.comboBoxImageFormat, resources.GetString("comboBoxImageFormat.Error"));
        this.comboBoxImageFormat.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxImageFormat.Font")));
        this.helpProvider.SetHelpKeyword(this.comboBoxImageFormat, resources.GetString("comboBoxImageFormat.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.comboBoxImageFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("comboBoxImageFormat.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.comboBoxImageFormat, resources.GetString("comboBoxImageFormat.HelpString"));
        this.errorProvider.SetIconAlignment(this.comboBoxImageFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBoxImageFormat.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.comboBoxImageFormat, ((int)(resources.GetObject("comboBoxImageFormat.IconPadding"))));
        this.comboBoxImageFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxImageFormat.ImeMode")));
        this.comboBoxImageFormat.IntegralHeight = ((bool)(resources.GetObject("comboBoxImageFormat.IntegralHeight")));
        this.comboBoxImageFormat.ItemHeight = ((int)(resources.GetObject("comboBoxImageFormat.ItemHeight")));
        this.comboBoxImageFormat.Items.AddRange(new object[] {
            resources.GetString("comboBoxImageFormat.Items"),
            resources.GetString("comboBoxImageFormat.Items1"),
            resources.GetString("comboBoxImageFormat.Items2"),
            resources.GetString("comboBoxImageFormat.Items3"),
            resources.GetString("comboBoxImageFormat.Items4"),
            resources.GetString("comboBoxImageFormat.Items5"),
            resources.GetString("comboBoxImageFormat.Items6"),
            resources.GetString("comboBoxImageFormat.Items7"),
            resources.GetString("comboBoxImageFormat.Items8"),
            resources.GetString("comboBoxImageFormat.Items9"),
            resources.GetString("comboBoxImageFormat.Items10"),
            resources.GetString("comboBoxImageFormat.Items11"),
            resources.GetString("comboBoxImageFormat.Items12"),
            resources.GetString("comboBoxImageFormat.Items13"),
            resources.GetString("comboBoxImageFormat.Items14"),
            resources.GetString("comboBoxImageFormat.Items15"),
            resources.GetString("comboBoxImageFormat.Items16"),
            resources.GetString("comboBoxImageFormat.Items17"),
            resources.GetString("comboBoxImageFormat.Items18"),
            resources.GetString("comboBoxImageFormat.Items19"),
            resources.GetString("comboBoxImageFormat.Items20"),
            resources.GetString("comboBoxImageFormat.Items21"),
            resources.GetString("comboBoxImageFormat.Items22"),
            resources.GetString("comboBoxImageFormat.Items23"),
            resources.GetString("comboBoxImageFormat.Items24")});
        this.comboBoxImageFormat.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxImageFormat.Location")));
        this.comboBoxImageFormat.MaxDropDownItems = ((int)(resources.GetObject("comboBoxImageFormat.MaxDropDownItems")));
        this.comboBoxImageFormat.MaxLength = ((int)(resources.GetObject("comboBoxImageFormat.MaxLength")));
        this.comboBoxImageFormat.Name = "comboBoxImageFormat";
        this.comboBoxImageFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxImageFormat.RightToLeft")));
        this.helpProvider.SetShowHelp(this.comboBoxImageFormat, ((bool)(resources.GetObject("comboBoxImageFormat.ShowHelp"))));
        this.comboBoxImageFormat.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxImageFormat.Size")));
        this.comboBoxImageFormat.TabIndex = ((int)(resources.GetObject("comboBoxImageFormat.TabIndex")));
        this.comboBoxImageFormat.Text = resources.GetString("comboBoxImageFormat.Text");
        this.toolTip.SetToolTip(this.comboBoxImageFormat, resources.GetString("comboBoxImageFormat.ToolTip"));
        this.comboBoxImageFormat.Visible = ((bool)(resources.GetObject("comboBoxImageFormat.Visible")));
        // 
        // labelImageFormat
        // 
        this.labelImageFormat.AccessibleDescription = resources.GetString("labelImageFormat.AccessibleDescription");
        this.labelImageFormat.AccessibleName = resources.GetString("labelImageFormat.AccessibleName");
        this.labelImageFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelImageFormat.Anchor")));
        this.labelImageFormat.AutoSize = ((bool)(resources.GetObject("labelImageFormat.AutoSize")));
        this.labelImageFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelImageFormat.Dock")));
        this.labelImageFormat.Enabled = ((bool)(resources.GetObject("labelImageFormat.Enabled")));
        this.errorProvider.SetError(this.labelImageFormat, resources.GetString("labelImageFormat.Error"));
        this.labelImageFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.labelImageFormat.Font = ((System.Drawing.Font)(resources.GetObject("labelImageFormat.Font")));
        this.helpProvider.SetHelpKeyword(this.labelImageFormat, resources.GetString("labelImageFormat.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this.labelImageFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("labelImageFormat.HelpNavigator"))));
        this.helpProvider.SetHelpString(this.labelImageFormat, resources.GetString("labelImageFormat.HelpString"));
        this.errorProvider.SetIconAlignment(this.labelImageFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelImageFormat.IconAlignment"))));
        this.errorProvider.SetIconPadding(this.labelImageFormat, ((int)(resources.GetObject("labelImageFormat.IconPadding"))));
        this.labelImageFormat.Image = ((System.Drawing.Image)(resources.GetObject("labelImageFormat.Image")));
        this.labelImageFormat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelImageFormat.ImageAlign")));
        this.labelImageFormat.ImageIndex = ((int)(resources.GetObject("labelImageFormat.ImageIndex")));
        this.labelImageFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelImageFormat.ImeMode")));
        this.labelImageFormat.Location = ((System.Drawing.Point)(resources.GetObject("labelImageFormat.Location")));
        this.labelImageFormat.Name = "labelImageFormat";
        this.labelImageFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelImageFormat.RightToLeft")));
        this.helpProvider.SetShowHelp(this.labelImageFormat, ((bool)(resources.GetObject("labelImageFormat.ShowHelp"))));
        this.labelImageFormat.Size = ((System.Drawing.Size)(resources.GetObject("labelImageFormat.Size")));
        this.labelImageFormat.TabIndex = ((int)(resources.GetObject("labelImageFormat.TabIndex")));
        this.labelImageFormat.Text = resources.GetString("labelImageFormat.Text");
        this.labelImageFormat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelImageFormat.TextAlign")));
        this.toolTip.SetToolTip(this.labelImageFormat, resources.GetString("labelImageFormat.ToolTip"));
        this.labelImageFormat.Visible = ((bool)(resources.GetObject("labelImageFormat.Visible")));
        // 
        // SettingsForm6
        // 
        this.AcceptButton = this.buttonSave;
        this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
        this.AccessibleName = resources.GetString("$this.AccessibleName");
        this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.CancelButton = this.buttonCancel;
        this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
        this.Controls.Add(this.buttonHelp);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.buttonSave);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.labelSeparatorBottom);
        this.Controls.Add(this.labelSeparatorTop);
        this.Controls.Add(this.centerPanel);
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
        this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
        this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
        this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
        this.Name = "SaveImageForm";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
        this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
        this.Text = resources.GetString("$this.Text");
        this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
        this.Closing += new CancelEventHandler(OnSaveImageForm_Closing);
        this.Load += new EventHandler(OnSaveImageForm_Load);
        this.centerPanel.ResumeLayout(false);
        this.bottomPanel.ResumeLayout(false);
        this.groupBoxPages.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Indicates whether the specified control has an error 
    /// </summary>
    /// <param name="control">The specified control.</param>
    /// <returns><c>true</c> if the specified control has an error; 
    /// otherwise, <c>false</c>.</returns>
    private bool HasError(Control control)
    {
        // SetError with null clears a control's entry, so an empty or null string means the
        // control has no error.
        return !String.IsNullOrEmpty(errorProvider.GetError(control));
    }
    /// <summary>
    /// Initializes the settings of this form.
    /// </summary>
    private void InitializeFormFromContext()
    {
        // The cast throws if the context object is not an IDictionary; the Load handler catches
        // and logs that.
        IDictionary context = (IDictionary)GetCustomContext();
        // The same value becomes the page count and fills the To box. Each of these Text
        // assignments raises TextChanged, so the modified flag is already set when the context
        // supplied values.
        if (context["JPEGQuality"] != null)
        {
            numberOfPages = Convert.ToInt32(context["JPEGQuality"]);
            textBoxPageTo.Text = Convert.ToString(numberOfPages);
        }

        if (context["FromPageNumber"] != null)
        {
            int pageNumber = Convert.ToInt32(context["FromPageNumber"]);
            // Numbers above the page count are ignored. For example, with 10 pages a
            // FromPageNumber of 12 leaves the all-pages option selected. Checking radioButtonPages
            // unchecks radioButtonAllPages, whose CheckedChanged handler enables the page boxes
            // before their text is set.
            if (pageNumber <= numberOfPages)
            {
                radioButtonPages.Checked = true;
                textBoxPageFrom.Text = Convert.ToString(pageNumber);
            }
        }
        if (context["ToPageNumber"] != null)
        {
            int pageNumber = Convert.ToInt32(context["ToPageNumber"]);
            if (pageNumber <= numberOfPages)
            {
                radioButtonPages.Checked = true;
                textBoxPageTo.Text = Convert.ToString(pageNumber);
            }
        }
        if (context["OutputImagenName"] != null)
        {
            outputFileName = Convert.ToString(context["OutputImagenName"]);
            comboBoxImageFile.Text = outputFileName;
        }
        if (context["OutputFormatIndex"] != null)
        {
            int outputFormatIndex = Convert.ToInt32(context["OutputFormatIndex"]);
            // The stored index is one-based: a stored 3 selects item 2. A value of 0, or one above
            // the 25 items, falls back to the first item.
            if (outputFormatIndex > 0 && outputFormatIndex <= comboBoxImageFormat.Items.Count)
            {
                comboBoxImageFormat.SelectedIndex = outputFormatIndex - 1;
            }
            else
            {
                comboBoxImageFormat.SelectedIndex = 0;
            }
        }

        // Runs after all texts are filled, so the Save button reflects the loaded values.
        UpdateSaveButtonState();
        UpdateVisualStyles();

        // Resize the minimun size due to the length of text.
        MinimumSize = Size;

        // Saved bounds are applied after MinimumSize is fixed, so a smaller saved size cannot
        // shrink the form below it.
        LoadFormSettings();
    }

    /// <summary>
    /// Restores the bounds and the recent folders of this form from the settings.
    /// </summary>
    private void LoadFormSettings()
    {
        SettingsDto settingsDto = GetSettingsStore().GetSettings2();
        if (settingsDto == null) return;

        SaveSettingsDto settings = settingsDto.SaveFramesSettings;
        if (settings != null) {
            // Rectangle.IsEmpty is true only when all four values are zero, for example a record
            // written when RestoreBounds could not be read; the designer bounds are kept then.
            Rectangle r = new Rectangle(settings.Left, settings.Top, settings.Width, settings.Height);
            if (!r.IsEmpty) {
            	Bounds = r;
            }
                
            // The recent-folder list is restored only when a SaveFramesSettings record exists.
            InitializeMRUList(settings.MRUList);
        }
    }
    private void InitializeMRUList(StringCollection paths) {
        if (paths == null) return;

        string[] pathArray = new string[paths.Count];
        paths.CopyTo(pathArray, 0);

        EntryInfo list = BrowseMRU;
        list.AddRange(pathArray);

        if (list.Count <= 0) return;

        ComboBox.ObjectCollection items = comboBoxImageFile.Items;
        if (items == null) return;

        // Only entries that pass ValidateFileName reach the drop-down. These are existing folders,
        // plus empty entries, which that method also accepts.
        foreach (string item in list)
        {
            if (ValidateFileName(item) == null)
            {
                items.Add(item);
            }
        }
    }

    /// <summary>
    /// Saves the settings of this form to the settings.
    /// </summary>
    private void SaveFormSettingsToSettings()
    {
        SettingsDto settingsDto = GetSettingsStore().GetSettings2();
        // A fresh record replaces any earlier one on the object returned by GetSettings2.
        SaveSettingsDto saveSettings = new SaveSettingsDto();
        // In the Normal state the live bounds are stored. Otherwise RestoreBounds is read through
        // PropertyUtilities, so a minimized or maximized form stores its normal-size bounds. If
        // that returns null, all four fields stay zero.
        if (WindowState == FormWindowState.Normal)
        {
            saveSettings.Left = Left;
            saveSettings.Top = Top;
            saveSettings.Width = Width;
            saveSettings.Height = Height;
        }
        else
        {
            Object restore = PropertyUtilities.GetProperty(this, "RestoreBounds");
            if (restore != null)
            {
                Rectangle bounds = (Rectangle)restore;
                saveSettings.Left = bounds.Left;
                saveSettings.Top = bounds.Top;
                saveSettings.Width = bounds.Width;
                saveSettings.Height = bounds.Height;
            }
        }

        // Includes any folder that SaveImage put at the front of the list during this session.
        EntryInfo mruList = BrowseMRU;
        string[] mruLines = new string[mruList.Count];
        mruList.CopyTo(mruLines, 0);

        StringCollection stringList = new StringCollection();
        stringList.AddRange(mruLines);

        saveSettings.MRUList = stringList;

        settingsDto.SaveFramesSettings = saveSettings;
    }

    /// <summary>
    /// Notifies the visual styles handler manager to update the controls.
    /// </summary>
    protected void UpdateVisualStyles()
    {
        // The handler is found in the application context under the interface's full type name; if
        // no entry is found, nothing is updated.
        string visualStyleesHandler = typeof(IVisualStylesHandler).FullName;
        ICustomContext applicationContext = AppBootstrap.GetInstance().Context;
        IVisualStylesHandler visualManager = ((IDictionary)applicationContext)[visualStyleesHandler] as IVisualStylesHandler;
        if (visualManager != null)
        {
            visualManager.UpdateControls(this);
        }
    }

    /// <summary>
    /// Stores the entries in the context and notifies the listeners.
    /// </summary>
    /// <returns>Always false.</returns>
    private bool SaveImage()
    {
        // Page numbers are written only in range mode; otherwise any earlier values under those
        // keys stay as they were. A conversion failure propagates to OnSaveButton_Click, which
        // logs it.
        if (radioButtonPages.Checked)
        {
            ((IDictionary)GetCustomContext())["FromPageNumber"] = Convert.ToInt32(textBoxPageFrom.Text);
            ((IDictionary)GetCustomContext())["ToPageNumber"] = Convert.ToInt32(textBoxPageTo.Text);
        }
        ((IDictionary)GetCustomContext())["OutputImagenName"] = comboBoxImageFile.Text;
        ((IDictionary)GetCustomContext())["OutputFormatIndex"] = comboBoxImageFormat.SelectedIndex + 1;

        // An index of -1 means the text was typed or came from the browse dialog rather than from
        // the list, so it goes to the front of the recent-folder list.
        if (comboBoxImageFile.SelectedIndex == -1)
        {
            BrowseMRU.Insert(0, comboBoxImageFile.Text);
        }

        // Every handler receives the same context object this form holds.
        if (contextChangedHandler != null)
        {
            contextChangedHandler(this, new ContextEventArgs(GetCustomContext()));
        }
        // OnSaveButton_Click clears the modified flag only on true, so the flag stays set after
        // this call.
        return false;
    }

    /// <summary>
    /// Shows the help of this form.
    /// </summary>
    private void OnToolHelp_Click(Object sender, EventArgs e)
    {
        try
        {
            HelpProvider provider = helpProvider;
            // Uses the form's own navigator and keyword from the HelpProvider; failures, such as a
            // missing help file, are logged and not rethrown.
            Help.ShowHelp(this, provider.HelpNamespace, 
                provider.GetHelpNavigator(this), 
                helpProvider.GetHelpKeyword(this));
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Processes the Closing event of this form.
    /// </summary>
    private void OnSaveImageForm_Closing(Object sender, CancelEventArgs e)
    {
        try
        {
            // Exceptions are logged here rather than propagated out of the Closing event.
            SaveFormSettingsToSettings();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Processes the Load event of this form.
    /// </summary>
    private void OnSaveImageForm_Load(Object sender, EventArgs e)
    {
        try
        {
            // Any failure while reading the context leaves the remaining controls at their
            // designer values.
            InitializeFormFromContext();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }
    #endregion

    #region Input changes

    /// <summary>
    /// Checks whether all entries are valid.
    /// </summary>
    /// <returns>true if all entries are valid; otherwise, false.</returns>
    private bool CheckValidationSuccessful()
    {
        // Reads only the errors already recorded by the Validating handlers; a control that never
        // lost focus has no error recorded.
        if (HasError(textBoxPageFrom))
        {
            return false;
        }
        if (HasError(textBoxPageTo))
        {
            return false;
        }
        if (HasError(comboBoxImageFile))
        {
            return false;
        }
        return true;
    }

    private bool IsModified()
    {
        return isModified;
    }

    private void SetModified(bool value)
    {
        isModified = value;
    }

    /// <summary>
    /// Enables the save button when the required entries are filled in.
    /// </summary>
    private void UpdateSaveButtonState()
    {
        // Range mode needs both page boxes and the folder; all-pages mode needs only the folder
        // text.
        if (radioButtonPages.Checked)
        {
            buttonSave.Enabled = textBoxPageFrom.TextLength > 0 && textBoxPageTo.TextLength > 0 && comboBoxImageFile.Text.Length > 0;
            return;
        }
        buttonSave.Enabled = comboBoxImageFile.Text.Length > 0;
    }

    private bool ValidateFileName(Control control) {
        // A non-null result is the message to show beside the control.
        string errorString = ValidateFileName(control.Text);
        if (errorString != null) {
            errorProvider.SetError(control, errorString);
            return false;
        }
        errorProvider.SetError(control, null);
        return true;
    }

    private static string ValidateFileName(string fileName) {
        // Null and empty text are accepted here; an empty folder is kept out by
        // UpdateSaveButtonState instead.
        if (fileName == null) return null;
        if (fileName.Length == 0) return null;
        try
        {
            // Only an existing directory passes. Exceptions from the check are turned into their
            // message text instead of being thrown.
            if (!Directory.Exists(fileName))
            {
                return ApplicationUtilities.FormatResourceString(
                    ZenviNex.ResourceHelper.GetResourceName("SaveImageForm.Text"), 
                    "ValidateFileNameIsValidFolder", fileName);
            }
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
        return null;
    }

    private bool ValidateNumber(TextBox control, int minimum, int maximum)
    {
        // An empty box is reset to "1" before the check, which raises TextChanged and sets the
        // modified flag.
        if (control.TextLength == 0)
        {
            control.Text = "1";
        }
        string errorString = ValidateNumber(control.Text, minimum, maximum);
        if (errorString == null)
        {
            errorProvider.SetError(control, null);
            return true;
        }
        errorProvider.SetError(control, errorString);
        return false;
    }

    /// <summary>
    /// The bounds are inclusive. With minimum 3 and maximum 10: "2" gives the lower-bound message,
    /// "11" the upper-bound one, and "abc" or an overflowing number gives the conversion
    /// exception's message.
    /// </summary>
    private static string ValidateNumber(string originalText, int minimum, int maximum)
    {
        if (originalText == null) return null;
        if (originalText.Length == 0) return null;
        try
        {
            int temp = Convert.ToInt32(originalText);
            if (temp < minimum)
            {
                return ApplicationUtilities.FormatResourceString(
                    ZenviNex.ResourceHelper.GetResourceName("SaveImageForm.Text"), 
                    "ValidateNumberIsEqualToOrGreaterThan", minimum);
            }
            if (temp > maximum)
            {
                return ApplicationUtilities.FormatResourceString(
                    ZenviNex.ResourceHelper.GetResourceName("SaveImageForm.Text"), 
                    "ValidateNumberIsEqualToOrLessThan", maximum);
            }
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
        return null;
    }

    private void OnSaveButton_Click(Object sender, EventArgs e)
    {
        try
        {
            // Setting DialogResult to None keeps the dialog open, although the button's designer
            // DialogResult is OK.
            if (!CheckValidationSuccessful())
            {
                MessageBox.Show(
                    ApplicationUtilities.GetResourceString(ZenviNex.ResourceHelper.GetResourceName("SaveImageForm.Text"), "OnSaveButton_Click"),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                DialogResult = DialogResult.None;
                return;
            }
            if (IsModified())
            {
                if (SaveImage())
                {
                    SetModified(false);
                }
            }
            DialogResult = DialogResult.OK;
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void OnBrowseButton_Click(Object sender, EventArgs e)
    {
        try
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                // Starts from the process's current directory when the box is empty; otherwise
                // from the typed text, whether or not it exists.
                string initialDirectory = null;
                if (comboBoxImageFile.Text.Length == 0)
                {
                    initialDirectory = Environment.CurrentDirectory;
                }
                else
                {
                    initialDirectory = comboBoxImageFile.Text;
                }
                folderBrowserDialog.SelectedPath = initialDirectory;
                folderBrowserDialog.Description = ApplicationUtilities.GetResourceString(ResourceNameOfDialogTitle, "OnBrowseButton_Click");
                DialogResult result = folderBrowserDialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // Clearing the selection first makes SelectedIndex -1, so SaveImage adds the
                    // browsed folder to the recent list.
                    comboBoxImageFile.SelectedIndex = -1;
                    comboBoxImageFile.Text = folderBrowserDialog.SelectedPath;
                    UpdateSaveButtonState();
                }
            }
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Wired only to radioButtonAllPages; selecting either option changes that button's Checked
    /// state, so this runs both ways.
    /// </summary>
    private void OnPageRadioButtonCheckedChanged(Object sender, EventArgs e)
    {
        try
        {
            if (radioButtonAllPages.Checked)
            {
                textBoxPageFrom.Enabled = false;
                textBoxPageTo.Enabled = false;
                // All-pages mode resets the range to 1 through numberOfPages, for example 1 to 10.
                textBoxPageFrom.Text = "1";
                textBoxPageTo.Text = Convert.ToString(numberOfPages);
            }
            else
            {
                textBoxPageFrom.Enabled = true;
                textBoxPageTo.Enabled = true;
            }
            UpdateSaveButtonState();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void OnComboBoxImageFile_Validating(Object sender, CancelEventArgs e)
    {
        try
        {
            // Cancelling keeps focus in the combo until the folder exists or the box is emptied.
            if (!ValidateFileName(comboBoxImageFile))
            {
                e.Cancel = true;
            }
            UpdateSaveButtonState();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void OnTextBoxPageFrom_Validating(Object sender, CancelEventArgs e)
    {
        try
        {
            // The From box is checked against 1 through the page count. A From value above To
            // raises To to match: From 7 with To 4 sets To to 7.
            if (ValidateNumber(textBoxPageFrom, 1, numberOfPages))
            {
                int pageFrom = Convert.ToInt32(textBoxPageFrom.Text);
                int pageTo = Convert.ToInt32(textBoxPageTo.Text);
                if (pageFrom > pageTo)
                {
                    textBoxPageTo.Text = textBoxPageFrom.Text;
                }
            }
            else
            {
                e.Cancel = true;
            }
            UpdateSaveButtonState();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void OnTextBoxPageTo_Validating(Object sender, CancelEventArgs e)
    {
        try
        {
            // The To box's lower bound is the current From value: with From 5, a To of 3 fails
            // with the "equal to or greater than" message for 5.
            int pageFrom = Convert.ToInt32(textBoxPageFrom.Text);
            if (!ValidateNumber(textBoxPageTo, pageFrom, numberOfPages))
            {
                e.Cancel = true;
            }
            UpdateSaveButtonState();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void OnControlTextChanged(Object sender, EventArgs e)
    {
        try
        {
            // Any edit marks the form modified; nothing here clears the flag.
            SetModified(true);
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }
    #endregion
    #endregion
}

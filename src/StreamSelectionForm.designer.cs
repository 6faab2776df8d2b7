using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZenviNex;

/// <summary>
/// A dialog for allowing the user to select a supported image stream
/// if there are multiple supported streams available in the image.
/// </summary>
internal sealed partial class StreamSelectionForm : Form
{
  #region Constructors and Destructor

  public StreamSelectionForm()
  {
    InitializeComponent();
  }

  #endregion Constructors and Destructor

  #region Private Fields

  private static readonly string defaultRegistryKey = 
     ZenviNex.ResourceHelper.GetResourceName("DefaultRegistryKey");
     
  private bool isSelectionChanged;

  private ICustomContext context;
  private ILog log;
  private IAppSettingsStore appSettingsStore;

  private ContextChangedHandler contextChanged;

  #endregion Private Fields
      
  #region Private Properties

  protected ILog GetLogger()
  {
    if(log == null)
    {
      var loggingHandler = AppBootstrap.GetInstance().LoggingHandler;
      log = loggingHandler.GetLog(this.GetType());
    }

    return log;
  }
  

  private IAppSettingsStore AppSettingsStore
  {
    get
    {
      if(appSettingsStore == null)
      {
        appSettingsStore = SettingsManager.GetInstance();
      }
      return appSettingsStore;
    }
  }


  #endregion Private Properties

  #region Private and Protected Methods
      
  private void Init()
  {
    int metaStreamIndex = -1;
    if(GetContext()[StringTable.LookupString(-1936508864)] != null)
    {
      metaStreamIndex = Convert.ToInt32(GetContext()[StringTable.LookupString(-1936508864)]);                       
    }

    int imageStreamIndex = -1;
    if(GetContext()[StringTable.LookupString(-1936508847)] != null)
    {
      imageStreamIndex = Convert.ToInt32(GetContext()[StringTable.LookupString(-1936508847)]);                       
    }        

    if(GetContext()[StringTable.LookupString(-1936508818)] is IList list)      
    {             
      foreach(object value in list)
      {
        if(value is StreamInfo imageStreamInfo)
        {
          int index = cbFormat.Items.Add(imageStreamInfo);  
          if(imageStreamInfo.Index == imageStreamIndex)
          {
            cbFormat.SelectedIndex = index;
          }
        }
        if(value is FrameInfo metaStreamInfo)
        {
          int index = cbMetadata.Items.Add(metaStreamInfo);  
          if(metaStreamInfo.Sequence == metaStreamIndex)
          {
            cbMetadata.SelectedIndex = index;
          }
        }
      }
    }
    if(cbFormat.Items.Count > 0)
    {
      cbFormat.Enabled = true;
      if(cbFormat.SelectedIndex < 0)
      {
        cbFormat.SelectedIndex = 0;
      }
    }
    if(cbMetadata.Items.Count > 0)
    {
      cbMetadata.Enabled = true;
      if(cbMetadata.SelectedIndex < 0)
      {
        cbMetadata.SelectedIndex = 0;
      }
    }

    UpdateOKButton();
    ApplyVisualStyles();

    this.MinimumSize = this.Size;
    ReadSettings();
  }    

  private void ReadSettings()
  {            
    ZenviNex.SettingsDto settings = AppSettingsStore.GetSettings2();

    if(settings != null)
    {
      ZenviNex.FormSettingsDto formSettings = settings.SelectStreamsSettings;
      if(formSettings != null)
      {
        Rectangle bounds = new Rectangle(formSettings.Left, formSettings.Top, 
          formSettings.Width, formSettings.Height);
        if(!bounds.IsEmpty)
        {
          this.Bounds  = bounds;
        }                                                        
      }     
    }  
  }

  private void UpdateSettings()
  {
    ZenviNex.SettingsDto settings = AppSettingsStore.GetSettings2();

    ZenviNex.FormSettingsDto formSettings = new ZenviNex.FormSettingsDto();
    if(WindowState == FormWindowState.Normal) 
    {                      
      formSettings.Left   = this.Left;
      formSettings.Top    = this.Top;
      formSettings.Width  = this.Width;
      formSettings.Height = this.Height;
    }
    else 
    {
      // need to use reflection to retrieve this property from this object
      object boundsValue = PropertyUtilities.GetProperty(this, "RestoreBounds");
      if(boundsValue != null) 
      {
        Rectangle bounds = (Rectangle) boundsValue;
        formSettings.Left   = bounds.Left;
        formSettings.Top    = bounds.Top;
        formSettings.Width  = bounds.Width;
        formSettings.Height = bounds.Height;
      }
    }        
    settings.SelectStreamsSettings = formSettings;        
  }


  protected void ApplyVisualStyles() 
  {
    // Update any visual styles handler, if any
    string visualStylesHandlerName = typeof(ZenviNex.IVisualStylesHandler).FullName;
    ICustomContext visualStylesKeys = AppBootstrap.GetInstance().Context;
    ZenviNex.IVisualStylesHandler visualStylesHandler = visualStylesKeys[visualStylesHandlerName] 
      as ZenviNex.IVisualStylesHandler;
    if(visualStylesHandler != null) 
    {
      visualStylesHandler.UpdateControls(this);
    }
  }

  private bool SetValue()
  {            
    if(cbFormat.SelectedItem is StreamInfo imageStreamInfo)
    {
      GetContext()[StringTable.LookupString(-1936508847)] = imageStreamInfo.Index;        
    } 

    if(cbMetadata.SelectedItem is FrameInfo metaStreamInfo)
    {
      GetContext()[StringTable.LookupString(-1936508864)] = metaStreamInfo.Sequence;        
    }        

    if(contextChanged != null)
    {
      contextChanged(this, new ContextEventArgs(GetContext()));
    }

    return false;    
  }

  private void okCommand_Click(object sender, EventArgs e)
  {
    try
    {
      if(IsSelectionChanged && SetValue())
      {
        IsSelectionChanged = false;
      }
      DialogResult = DialogResult.OK;
    }
    catch(Exception ex)
    {
      GetLogger().WriteException(this, ex);
    }
  }

  private void helpCommand_Click(object sender, EventArgs e)
  {
    try
    {                
      Help.ShowHelp(this, 
        helpProvider.HelpNamespace, 
        helpProvider.GetHelpNavigator(this), 
        helpProvider.GetHelpKeyword(this));
    }
    catch(Exception ex)
    {
      GetLogger().WriteException(this, ex);
    }
  } 

  private void UpdateOKButton()
  {
    okCommand.Enabled = cbMetadata.Enabled;      
  }

  private void frmSelectSupportedStream_Closing(object sender, CancelEventArgs e)
  {
    try
    {
      UpdateSettings();
    }
    catch(Exception ex)
    {
      GetLogger().WriteException(this, ex);
    }
  }

  private void frmSelectSupportedStream_Load(object sender, EventArgs e)
  {
    try
    {
      Init();
    }
    catch(Exception ex)
    {                                
      GetLogger().WriteException(this, ex);                                       
    }
  }

  private void cbFormat_SelectedIndexChanged(object sender, EventArgs e)
  {
    try
    {
      IsSelectionChanged = true;
    }
    catch(Exception ex)
    {
      GetLogger().WriteException(this, ex);
    }
  }

  private void cbMetadata_SelectedIndexChanged(object sender, EventArgs e)
  {
    try
    {
      IsSelectionChanged = true;
    }
    catch(Exception ex)
    {
      GetLogger().WriteException(this, ex);
    }
  }

  internal ICustomContext GetContext()
  {      
    if(context == null) 
    {
      context = new CustomContext();
    }
    return context; 
  }               

  internal delegate void ContextChangedHandler(object sender, ContextEventArgs e);

  [MethodImpl(MethodImplOptions.Synchronized)]
  internal void AddContextChanged(ContextChangedHandler handler)
  {
    contextChanged = (ContextChangedHandler)Delegate.Combine(contextChanged, handler);
  }

  [MethodImpl(MethodImplOptions.Synchronized)]
  internal void RemoveContextChanged(ContextChangedHandler handler)
  {
    contextChanged = (ContextChangedHandler)Delegate.Remove(contextChanged, handler);
  }

  private bool IsSelectionChanged
  {
    get
    {
      return isSelectionChanged;
    }
    set
    {
      isSelectionChanged = value;
    }          
  }

  #endregion Private and Protected Methods

  #region IDisposable Members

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

  #endregion
     
  #region Windows Form Designer generated code
      
  /// <summary>
  /// Initializes the component.
  /// </summary>
  private void InitializeComponent () {
    this.components = new System.ComponentModel.Container();
    System.Resources.ResourceManager resources = 
      new System.Resources.ResourceManager(typeof(StreamSelectionForm));

    this.panelImage = new System.Windows.Forms.Panel();
    this.bannerPictureBox = new System.Windows.Forms.PictureBox();
    this.bannerCaptionLabel = new System.Windows.Forms.Label();
    this.bannerIconLabel = new System.Windows.Forms.Label();
    this.subTitleLabel = new System.Windows.Forms.Label();
    this.titleLabel = new System.Windows.Forms.Label();
    this.toolTip = new System.Windows.Forms.ToolTip(this.components);
    this.panelOKCancel = new System.Windows.Forms.Panel();
    this.cbFormat = new System.Windows.Forms.ComboBox();
    this.lblImageFormat = new System.Windows.Forms.Label();
    this.cbMetadata = new System.Windows.Forms.ComboBox();
    this.lblMetadataFormat = new System.Windows.Forms.Label();
    this.helpCommand = new System.Windows.Forms.Button();
    this.cancelCommand = new System.Windows.Forms.Button();
    this.okCommand = new System.Windows.Forms.Button();
    this.helpProvider = new System.Windows.Forms.HelpProvider();
    this.errorProvider = new System.Windows.Forms.ErrorProvider();
    this.panelImage.SuspendLayout();
    this.panelOKCancel.SuspendLayout();
    this.SuspendLayout();
    // 
    // panelImage
    // 
    this.panelImage.AccessibleDescription = resources.GetString("panelImage.AccessibleDescription");
    this.panelImage.AccessibleName = resources.GetString("panelImage.AccessibleName");
    this.panelImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelImage.Anchor")));
    this.panelImage.AutoScroll = ((bool)(resources.GetObject("panelImage.AutoScroll")));
    this.panelImage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelImage.AutoScrollMargin")));
    this.panelImage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelImage.AutoScrollMinSize")));
    this.panelImage.BackColor = System.Drawing.SystemColors.ControlLightLight;
    this.panelImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelImage.BackgroundImage")));
    this.panelImage.Controls.Add(this.bannerPictureBox);
    this.panelImage.Controls.Add(this.bannerCaptionLabel);
    this.panelImage.Controls.Add(this.bannerIconLabel);
    this.panelImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelImage.Dock")));
    this.panelImage.Enabled = ((bool)(resources.GetObject("panelImage.Enabled")));
    this.errorProvider.SetError(this.panelImage, resources.GetString("panelImage.Error"));
    this.panelImage.Font = ((System.Drawing.Font)(resources.GetObject("panelImage.Font")));
    this.helpProvider.SetHelpKeyword(this.panelImage, resources.GetString("panelImage.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.panelImage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelImage.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.panelImage, resources.GetString("panelImage.HelpString"));
    this.errorProvider.SetIconAlignment(this.panelImage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelImage.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.panelImage, ((int)(resources.GetObject("panelImage.IconPadding"))));
    this.panelImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelImage.ImeMode")));
    this.panelImage.Location = ((System.Drawing.Point)(resources.GetObject("panelImage.Location")));
    this.panelImage.Name = "panelImage";
    this.panelImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelImage.RightToLeft")));
    this.helpProvider.SetShowHelp(this.panelImage, ((bool)(resources.GetObject("panelImage.ShowHelp"))));
    this.panelImage.Size = ((System.Drawing.Size)(resources.GetObject("panelImage.Size")));
    this.panelImage.TabIndex = ((int)(resources.GetObject("panelImage.TabIndex")));
    this.panelImage.Text = resources.GetString("panelImage.Text");
    this.toolTip.SetToolTip(this.panelImage, resources.GetString("panelImage.ToolTip"));
    this.panelImage.Visible = ((bool)(resources.GetObject("panelImage.Visible")));
    // 
    // bannerPictureBox
    // 
    this.bannerPictureBox.AccessibleDescription = resources.GetString("bannerPictureBox.AccessibleDescription");
    this.bannerPictureBox.AccessibleName = resources.GetString("bannerPictureBox.AccessibleName");
    this.bannerPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bannerPictureBox.Anchor")));
    this.bannerPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bannerPictureBox.BackgroundImage")));
    this.bannerPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bannerPictureBox.Dock")));
    this.bannerPictureBox.Enabled = ((bool)(resources.GetObject("bannerPictureBox.Enabled")));
    this.errorProvider.SetError(this.bannerPictureBox, resources.GetString("bannerPictureBox.Error"));
    this.bannerPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("bannerPictureBox.Font")));
    this.helpProvider.SetHelpKeyword(this.bannerPictureBox, resources.GetString("bannerPictureBox.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.bannerPictureBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bannerPictureBox.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.bannerPictureBox, resources.GetString("bannerPictureBox.HelpString"));
    this.errorProvider.SetIconAlignment(this.bannerPictureBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bannerPictureBox.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.bannerPictureBox, ((int)(resources.GetObject("bannerPictureBox.IconPadding"))));
    this.bannerPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("bannerPictureBox.Image")));
    this.bannerPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bannerPictureBox.ImeMode")));
    this.bannerPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("bannerPictureBox.Location")));
    this.bannerPictureBox.Name = "bannerPictureBox";
    this.bannerPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bannerPictureBox.RightToLeft")));
    this.helpProvider.SetShowHelp(this.bannerPictureBox, ((bool)(resources.GetObject("bannerPictureBox.ShowHelp"))));
    this.bannerPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("bannerPictureBox.Size")));
    this.bannerPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("bannerPictureBox.SizeMode")));
    this.bannerPictureBox.TabIndex = ((int)(resources.GetObject("bannerPictureBox.TabIndex")));
    this.bannerPictureBox.TabStop = false;
    this.bannerPictureBox.Text = resources.GetString("bannerPictureBox.Text");
    this.toolTip.SetToolTip(this.bannerPictureBox, resources.GetString("bannerPictureBox.ToolTip"));
    this.bannerPictureBox.Visible = ((bool)(resources.GetObject("bannerPictureBox.Visible")));
    // 
    // bannerCaptionLabel
    // 
    this.bannerCaptionLabel.AccessibleDescription = resources.GetString("bannerCaptionLabel.AccessibleDescription");
    this.bannerCaptionLabel.AccessibleName = resources.GetString("bannerCaptionLabel.AccessibleName");
    this.bannerCaptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bannerCaptionLabel.Anchor")));
    this.bannerCaptionLabel.AutoSize = ((bool)(resources.GetObject("bannerCaptionLabel.AutoSize")));
    this.bannerCaptionLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bannerCaptionLabel.Dock")));
    this.bannerCaptionLabel.Enabled = ((bool)(resources.GetObject("bannerCaptionLabel.Enabled")));
    this.errorProvider.SetError(this.bannerCaptionLabel, resources.GetString("bannerCaptionLabel.Error"));
    this.bannerCaptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.bannerCaptionLabel.Font = ((System.Drawing.Font)(resources.GetObject("bannerCaptionLabel.Font")));
    this.helpProvider.SetHelpKeyword(this.bannerCaptionLabel, resources.GetString("bannerCaptionLabel.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.bannerCaptionLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bannerCaptionLabel.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.bannerCaptionLabel, resources.GetString("bannerCaptionLabel.HelpString"));
    this.errorProvider.SetIconAlignment(this.bannerCaptionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bannerCaptionLabel.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.bannerCaptionLabel, ((int)(resources.GetObject("bannerCaptionLabel.IconPadding"))));
    this.bannerCaptionLabel.Image = ((System.Drawing.Image)(resources.GetObject("bannerCaptionLabel.Image")));
    this.bannerCaptionLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bannerCaptionLabel.ImageAlign")));
    this.bannerCaptionLabel.ImageIndex = ((int)(resources.GetObject("bannerCaptionLabel.ImageIndex")));
    this.bannerCaptionLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bannerCaptionLabel.ImeMode")));
    this.bannerCaptionLabel.Location = ((System.Drawing.Point)(resources.GetObject("bannerCaptionLabel.Location")));
    this.bannerCaptionLabel.Name = "bannerCaptionLabel";
    this.bannerCaptionLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bannerCaptionLabel.RightToLeft")));
    this.helpProvider.SetShowHelp(this.bannerCaptionLabel, ((bool)(resources.GetObject("bannerCaptionLabel.ShowHelp"))));
    this.bannerCaptionLabel.Size = ((System.Drawing.Size)(resources.GetObject("bannerCaptionLabel.Size")));
    this.bannerCaptionLabel.TabIndex = ((int)(resources.GetObject("bannerCaptionLabel.TabIndex")));
    this.bannerCaptionLabel.Text = resources.GetString("bannerCaptionLabel.Text");
    this.bannerCaptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bannerCaptionLabel.TextAlign")));
    this.toolTip.SetToolTip(this.bannerCaptionLabel, resources.GetString("bannerCaptionLabel.ToolTip"));
    this.bannerCaptionLabel.Visible = ((bool)(resources.GetObject("bannerCaptionLabel.Visible")));
    // 
    // bannerIconLabel
    // 
    this.bannerIconLabel.AccessibleDescription = resources.GetString("bannerIconLabel.AccessibleDescription");
    this.bannerIconLabel.AccessibleName = resources.GetString("bannerIconLabel.AccessibleName");
    this.bannerIconLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bannerIconLabel.Anchor")));
    this.bannerIconLabel.AutoSize = ((bool)(resources.GetObject("bannerIconLabel.AutoSize")));
    this.bannerIconLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bannerIconLabel.Dock")));
    this.bannerIconLabel.Enabled = ((bool)(resources.GetObject("bannerIconLabel.Enabled")));
    this.errorProvider.SetError(this.bannerIconLabel, resources.GetString("bannerIconLabel.Error"));
    this.bannerIconLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.bannerIconLabel.Font = ((System.Drawing.Font)(resources.GetObject("bannerIconLabel.Font")));
    this.helpProvider.SetHelpKeyword(this.bannerIconLabel, resources.GetString("bannerIconLabel.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.bannerIconLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("bannerIconLabel.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.bannerIconLabel, resources.GetString("bannerIconLabel.HelpString"));
    this.errorProvider.SetIconAlignment(this.bannerIconLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("bannerIconLabel.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.bannerIconLabel, ((int)(resources.GetObject("bannerIconLabel.IconPadding"))));
    this.bannerIconLabel.Image = ((System.Drawing.Image)(resources.GetObject("bannerIconLabel.Image")));
    this.bannerIconLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bannerIconLabel.ImageAlign")));
    this.bannerIconLabel.ImageIndex = ((int)(resources.GetObject("bannerIconLabel.ImageIndex")));
    this.bannerIconLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bannerIconLabel.ImeMode")));
    this.bannerIconLabel.Location = ((System.Drawing.Point)(resources.GetObject("bannerIconLabel.Location")));
    this.bannerIconLabel.Name = "bannerIconLabel";
    this.bannerIconLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bannerIconLabel.RightToLeft")));
    this.helpProvider.SetShowHelp(this.bannerIconLabel, ((bool)(resources.GetObject("bannerIconLabel.ShowHelp"))));
    this.bannerIconLabel.Size = ((System.Drawing.Size)(resources.GetObject("bannerIconLabel.Size")));
    this.bannerIconLabel.TabIndex = ((int)(resources.GetObject("bannerIconLabel.TabIndex")));
    this.bannerIconLabel.Text = resources.GetString("bannerIconLabel.Text");
    this.bannerIconLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bannerIconLabel.TextAlign")));
    this.toolTip.SetToolTip(this.bannerIconLabel, resources.GetString("bannerIconLabel.ToolTip"));
    this.bannerIconLabel.Visible = ((bool)(resources.GetObject("bannerIconLabel.Visible")));
    // 
    // subTitleLabel
    // 
    this.subTitleLabel.AccessibleDescription = resources.GetString("subTitleLabel.AccessibleDescription");
    this.subTitleLabel.AccessibleName = resources.GetString("subTitleLabel.AccessibleName");
    this.subTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("subTitleLabel.Anchor")));
    this.subTitleLabel.AutoSize = ((bool)(resources.GetObject("subTitleLabel.AutoSize")));
    this.subTitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.subTitleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("subTitleLabel.Dock")));
    this.subTitleLabel.Enabled = ((bool)(resources.GetObject("subTitleLabel.Enabled")));
    this.errorProvider.SetError(this.subTitleLabel, resources.GetString("subTitleLabel.Error"));
    this.subTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.subTitleLabel.Font = ((System.Drawing.Font)(resources.GetObject("subTitleLabel.Font")));
    this.helpProvider.SetHelpKeyword(this.subTitleLabel, resources.GetString("subTitleLabel.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.subTitleLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("subTitleLabel.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.subTitleLabel, resources.GetString("subTitleLabel.HelpString"));
    this.errorProvider.SetIconAlignment(this.subTitleLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("subTitleLabel.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.subTitleLabel, ((int)(resources.GetObject("subTitleLabel.IconPadding"))));
    this.subTitleLabel.Image = ((System.Drawing.Image)(resources.GetObject("subTitleLabel.Image")));
    this.subTitleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("subTitleLabel.ImageAlign")));
    this.subTitleLabel.ImageIndex = ((int)(resources.GetObject("subTitleLabel.ImageIndex")));
    this.subTitleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("subTitleLabel.ImeMode")));
    this.subTitleLabel.Location = ((System.Drawing.Point)(resources.GetObject("subTitleLabel.Location")));
    this.subTitleLabel.Name = "subTitleLabel";
    this.subTitleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("subTitleLabel.RightToLeft")));
    this.helpProvider.SetShowHelp(this.subTitleLabel, ((bool)(resources.GetObject("subTitleLabel.ShowHelp"))));
    this.subTitleLabel.Size = ((System.Drawing.Size)(resources.GetObject("subTitleLabel.Size")));
    this.subTitleLabel.TabIndex = ((int)(resources.GetObject("subTitleLabel.TabIndex")));
    this.subTitleLabel.Text = resources.GetString("subTitleLabel.Text");
    this.subTitleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("subTitleLabel.TextAlign")));
    this.toolTip.SetToolTip(this.subTitleLabel, resources.GetString("subTitleLabel.ToolTip"));
    this.subTitleLabel.Visible = ((bool)(resources.GetObject("subTitleLabel.Visible")));
    // 
    // titleLabel
    // 
    this.titleLabel.AccessibleDescription = resources.GetString("titleLabel.AccessibleDescription");
    this.titleLabel.AccessibleName = resources.GetString("titleLabel.AccessibleName");
    this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("titleLabel.Anchor")));
    this.titleLabel.AutoSize = ((bool)(resources.GetObject("titleLabel.AutoSize")));
    this.titleLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.titleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("titleLabel.Dock")));
    this.titleLabel.Enabled = ((bool)(resources.GetObject("titleLabel.Enabled")));
    this.errorProvider.SetError(this.titleLabel, resources.GetString("titleLabel.Error"));
    this.titleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.titleLabel.Font = ((System.Drawing.Font)(resources.GetObject("titleLabel.Font")));
    this.helpProvider.SetHelpKeyword(this.titleLabel, resources.GetString("titleLabel.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.titleLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("titleLabel.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.titleLabel, resources.GetString("titleLabel.HelpString"));
    this.errorProvider.SetIconAlignment(this.titleLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("titleLabel.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.titleLabel, ((int)(resources.GetObject("titleLabel.IconPadding"))));
    this.titleLabel.Image = ((System.Drawing.Image)(resources.GetObject("titleLabel.Image")));
    this.titleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("titleLabel.ImageAlign")));
    this.titleLabel.ImageIndex = ((int)(resources.GetObject("titleLabel.ImageIndex")));
    this.titleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("titleLabel.ImeMode")));
    this.titleLabel.Location = ((System.Drawing.Point)(resources.GetObject("titleLabel.Location")));
    this.titleLabel.Name = "titleLabel";
    this.titleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("titleLabel.RightToLeft")));
    this.helpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
    this.titleLabel.Size = ((System.Drawing.Size)(resources.GetObject("titleLabel.Size")));
    this.titleLabel.TabIndex = ((int)(resources.GetObject("titleLabel.TabIndex")));
    this.titleLabel.Text = resources.GetString("titleLabel.Text");
    this.titleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("titleLabel.TextAlign")));
    this.toolTip.SetToolTip(this.titleLabel, resources.GetString("titleLabel.ToolTip"));
    this.titleLabel.Visible = ((bool)(resources.GetObject("titleLabel.Visible")));
    // 
    // panelOKCancel
    // 
    this.panelOKCancel.AccessibleDescription = resources.GetString("panelOKCancel.AccessibleDescription");
    this.panelOKCancel.AccessibleName = resources.GetString("panelOKCancel.AccessibleName");
    this.panelOKCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelOKCancel.Anchor")));
    this.panelOKCancel.AutoScroll = ((bool)(resources.GetObject("panelOKCancel.AutoScroll")));
    this.panelOKCancel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelOKCancel.AutoScrollMargin")));
    this.panelOKCancel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelOKCancel.AutoScrollMinSize")));
    this.panelOKCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelOKCancel.BackgroundImage")));
    this.panelOKCancel.Controls.Add(this.cbFormat);
    this.panelOKCancel.Controls.Add(this.lblImageFormat);
    this.panelOKCancel.Controls.Add(this.cbMetadata);
    this.panelOKCancel.Controls.Add(this.lblMetadataFormat);
    this.panelOKCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelOKCancel.Dock")));
    this.panelOKCancel.DockPadding.All = 8;
    this.panelOKCancel.Enabled = ((bool)(resources.GetObject("panelOKCancel.Enabled")));
    this.errorProvider.SetError(this.panelOKCancel, resources.GetString("panelOKCancel.Error"));
    this.panelOKCancel.Font = ((System.Drawing.Font)(resources.GetObject("panelOKCancel.Font")));
    this.helpProvider.SetHelpKeyword(this.panelOKCancel, resources.GetString("panelOKCancel.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.panelOKCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("panelOKCancel.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.panelOKCancel, resources.GetString("panelOKCancel.HelpString"));
    this.errorProvider.SetIconAlignment(this.panelOKCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelOKCancel.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.panelOKCancel, ((int)(resources.GetObject("panelOKCancel.IconPadding"))));
    this.panelOKCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelOKCancel.ImeMode")));
    this.panelOKCancel.Location = ((System.Drawing.Point)(resources.GetObject("panelOKCancel.Location")));
    this.panelOKCancel.Name = "panelOKCancel";
    this.panelOKCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelOKCancel.RightToLeft")));
    this.helpProvider.SetShowHelp(this.panelOKCancel, ((bool)(resources.GetObject("panelOKCancel.ShowHelp"))));
    this.panelOKCancel.Size = ((System.Drawing.Size)(resources.GetObject("panelOKCancel.Size")));
    this.panelOKCancel.TabIndex = ((int)(resources.GetObject("panelOKCancel.TabIndex")));
    this.panelOKCancel.Text = resources.GetString("panelOKCancel.Text");
    this.toolTip.SetToolTip(this.panelOKCancel, resources.GetString("panelOKCancel.ToolTip"));
    this.panelOKCancel.Visible = ((bool)(resources.GetObject("panelOKCancel.Visible")));
    // 
    // cbFormat
    // 
    this.cbFormat.AccessibleDescription = resources.GetString("cbFormat.AccessibleDescription");
    this.cbFormat.AccessibleName = resources.GetString("cbFormat.AccessibleName");
    this.cbFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbFormat.Anchor")));
    this.cbFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbFormat.BackgroundImage")));
    this.cbFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbFormat.Dock")));
    this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cbFormat.Enabled = ((bool)(resources.GetObject("cbFormat.Enabled")));
    this.errorProvider.SetError(this.cbFormat, resources.GetString("cbFormat.Error"));
    this.cbFormat.Font = ((System.Drawing.Font)(resources.GetObject("cbFormat.Font")));
    this.helpProvider.SetHelpKeyword(this.cbFormat, resources.GetString("cbFormat.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.cbFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbFormat.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.cbFormat, resources.GetString("cbFormat.HelpString"));
    this.errorProvider.SetIconAlignment(this.cbFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbFormat.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.cbFormat, ((int)(resources.GetObject("cbFormat.IconPadding"))));
    this.cbFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbFormat.ImeMode")));
    this.cbFormat.IntegralHeight = ((bool)(resources.GetObject("cbFormat.IntegralHeight")));
    this.cbFormat.ItemHeight = ((int)(resources.GetObject("cbFormat.ItemHeight")));
    this.cbFormat.Location = ((System.Drawing.Point)(resources.GetObject("cbFormat.Location")));
    this.cbFormat.MaxDropDownItems = ((int)(resources.GetObject("cbFormat.MaxDropDownItems")));
    this.cbFormat.MaxLength = ((int)(resources.GetObject("cbFormat.MaxLength")));
    this.cbFormat.Name = "cbFormat";
    this.cbFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbFormat.RightToLeft")));
    this.helpProvider.SetShowHelp(this.cbFormat, ((bool)(resources.GetObject("cbFormat.ShowHelp"))));
    this.cbFormat.Size = ((System.Drawing.Size)(resources.GetObject("cbFormat.Size")));
    this.cbFormat.TabIndex = ((int)(resources.GetObject("cbFormat.TabIndex")));
    this.cbFormat.Text = resources.GetString("cbFormat.Text");
    this.toolTip.SetToolTip(this.cbFormat, resources.GetString("cbFormat.ToolTip"));
    this.cbFormat.Visible = ((bool)(resources.GetObject("cbFormat.Visible")));
    this.cbFormat.SelectedIndexChanged += new System.EventHandler(this.cbFormat_SelectedIndexChanged);
    // 
    // lblImageFormat
    // 
    this.lblImageFormat.AccessibleDescription = resources.GetString("lblImageFormat.AccessibleDescription");
    this.lblImageFormat.AccessibleName = resources.GetString("lblImageFormat.AccessibleName");
    this.lblImageFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblImageFormat.Anchor")));
    this.lblImageFormat.AutoSize = ((bool)(resources.GetObject("lblImageFormat.AutoSize")));
    this.lblImageFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblImageFormat.Dock")));
    this.lblImageFormat.Enabled = ((bool)(resources.GetObject("lblImageFormat.Enabled")));
    this.errorProvider.SetError(this.lblImageFormat, resources.GetString("lblImageFormat.Error"));
    this.lblImageFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.lblImageFormat.Font = ((System.Drawing.Font)(resources.GetObject("lblImageFormat.Font")));
    this.helpProvider.SetHelpKeyword(this.lblImageFormat, resources.GetString("lblImageFormat.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.lblImageFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblImageFormat.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.lblImageFormat, resources.GetString("lblImageFormat.HelpString"));
    this.errorProvider.SetIconAlignment(this.lblImageFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblImageFormat.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.lblImageFormat, ((int)(resources.GetObject("lblImageFormat.IconPadding"))));
    this.lblImageFormat.Image = ((System.Drawing.Image)(resources.GetObject("lblImageFormat.Image")));
    this.lblImageFormat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageFormat.ImageAlign")));
    this.lblImageFormat.ImageIndex = ((int)(resources.GetObject("lblImageFormat.ImageIndex")));
    this.lblImageFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblImageFormat.ImeMode")));
    this.lblImageFormat.Location = ((System.Drawing.Point)(resources.GetObject("lblImageFormat.Location")));
    this.lblImageFormat.Name = "lblImageFormat";
    this.lblImageFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblImageFormat.RightToLeft")));
    this.helpProvider.SetShowHelp(this.lblImageFormat, ((bool)(resources.GetObject("lblImageFormat.ShowHelp"))));
    this.lblImageFormat.Size = ((System.Drawing.Size)(resources.GetObject("lblImageFormat.Size")));
    this.lblImageFormat.TabIndex = ((int)(resources.GetObject("lblImageFormat.TabIndex")));
    this.lblImageFormat.Text = resources.GetString("lblImageFormat.Text");
    this.lblImageFormat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblImageFormat.TextAlign")));
    this.toolTip.SetToolTip(this.lblImageFormat, resources.GetString("lblImageFormat.ToolTip"));
    this.lblImageFormat.Visible = ((bool)(resources.GetObject("lblImageFormat.Visible")));
    // 
    // cbMetadata
    // 
    this.cbMetadata.AccessibleDescription = resources.GetString("cbMetadata.AccessibleDescription");
    this.cbMetadata.AccessibleName = resources.GetString("cbMetadata.AccessibleName");
    this.cbMetadata.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbMetadata.Anchor")));
    this.cbMetadata.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbMetadata.BackgroundImage")));
    this.cbMetadata.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbMetadata.Dock")));
    this.cbMetadata.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cbMetadata.Enabled = ((bool)(resources.GetObject("cbMetadata.Enabled")));
    this.errorProvider.SetError(this.cbMetadata, resources.GetString("cbMetadata.Error"));
    this.cbMetadata.Font = ((System.Drawing.Font)(resources.GetObject("cbMetadata.Font")));
    this.helpProvider.SetHelpKeyword(this.cbMetadata, resources.GetString("cbMetadata.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.cbMetadata, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cbMetadata.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.cbMetadata, resources.GetString("cbMetadata.HelpString"));
    this.errorProvider.SetIconAlignment(this.cbMetadata, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbMetadata.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.cbMetadata, ((int)(resources.GetObject("cbMetadata.IconPadding"))));
    this.cbMetadata.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbMetadata.ImeMode")));
    this.cbMetadata.IntegralHeight = ((bool)(resources.GetObject("cbMetadata.IntegralHeight")));
    this.cbMetadata.ItemHeight = ((int)(resources.GetObject("cbMetadata.ItemHeight")));
    this.cbMetadata.Location = ((System.Drawing.Point)(resources.GetObject("cbMetadata.Location")));
    this.cbMetadata.MaxDropDownItems = ((int)(resources.GetObject("cbMetadata.MaxDropDownItems")));
    this.cbMetadata.MaxLength = ((int)(resources.GetObject("cbMetadata.MaxLength")));
    this.cbMetadata.Name = "cbMetadata";
    this.cbMetadata.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbMetadata.RightToLeft")));
    this.helpProvider.SetShowHelp(this.cbMetadata, ((bool)(resources.GetObject("cbMetadata.ShowHelp"))));
    this.cbMetadata.Size = ((System.Drawing.Size)(resources.GetObject("cbMetadata.Size")));
    this.cbMetadata.TabIndex = ((int)(resources.GetObject("cbMetadata.TabIndex")));
    this.cbMetadata.Text = resources.GetString("cbMetadata.Text");
    this.toolTip.SetToolTip(this.cbMetadata, resources.GetString("cbMetadata.ToolTip"));
    this.cbMetadata.Visible = ((bool)(resources.GetObject("cbMetadata.Visible")));
    this.cbMetadata.SelectedIndexChanged += new System.EventHandler(this.cbMetadata_SelectedIndexChanged);
    // 
    // lblMetadataFormat
    // 
    this.lblMetadataFormat.AccessibleDescription = resources.GetString("lblMetadataFormat.AccessibleDescription");
    this.lblMetadataFormat.AccessibleName = resources.GetString("lblMetadataFormat.AccessibleName");
    this.lblMetadataFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMetadataFormat.Anchor")));
    this.lblMetadataFormat.AutoSize = ((bool)(resources.GetObject("lblMetadataFormat.AutoSize")));
    this.lblMetadataFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMetadataFormat.Dock")));
    this.lblMetadataFormat.Enabled = ((bool)(resources.GetObject("lblMetadataFormat.Enabled")));
    this.errorProvider.SetError(this.lblMetadataFormat, resources.GetString("lblMetadataFormat.Error"));
    this.lblMetadataFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
    this.lblMetadataFormat.Font = ((System.Drawing.Font)(resources.GetObject("lblMetadataFormat.Font")));
    this.helpProvider.SetHelpKeyword(this.lblMetadataFormat, resources.GetString("lblMetadataFormat.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.lblMetadataFormat, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblMetadataFormat.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.lblMetadataFormat, resources.GetString("lblMetadataFormat.HelpString"));
    this.errorProvider.SetIconAlignment(this.lblMetadataFormat, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblMetadataFormat.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.lblMetadataFormat, ((int)(resources.GetObject("lblMetadataFormat.IconPadding"))));
    this.lblMetadataFormat.Image = ((System.Drawing.Image)(resources.GetObject("lblMetadataFormat.Image")));
    this.lblMetadataFormat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMetadataFormat.ImageAlign")));
    this.lblMetadataFormat.ImageIndex = ((int)(resources.GetObject("lblMetadataFormat.ImageIndex")));
    this.lblMetadataFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMetadataFormat.ImeMode")));
    this.lblMetadataFormat.Location = ((System.Drawing.Point)(resources.GetObject("lblMetadataFormat.Location")));
    this.lblMetadataFormat.Name = "lblMetadataFormat";
    this.lblMetadataFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMetadataFormat.RightToLeft")));
    this.helpProvider.SetShowHelp(this.lblMetadataFormat, ((bool)(resources.GetObject("lblMetadataFormat.ShowHelp"))));
    this.lblMetadataFormat.Size = ((System.Drawing.Size)(resources.GetObject("lblMetadataFormat.Size")));
    this.lblMetadataFormat.TabIndex = ((int)(resources.GetObject("lblMetadataFormat.TabIndex")));
    this.lblMetadataFormat.Text = resources.GetString("lblMetadataFormat.Text");
    this.lblMetadataFormat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMetadataFormat.TextAlign")));
    this.toolTip.SetToolTip(this.lblMetadataFormat, resources.GetString("lblMetadataFormat.ToolTip"));
    this.lblMetadataFormat.Visible = ((bool)(resources.GetObject("lblMetadataFormat.Visible")));
    // 
    // helpCommand
    // 
    this.helpCommand.AccessibleDescription = resources.GetString("helpCommand.AccessibleDescription");
    this.helpCommand.AccessibleName = resources.GetString("helpCommand.AccessibleName");
    this.helpCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("helpCommand.Anchor")));
    this.helpCommand.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("helpCommand.BackgroundImage")));
    this.helpCommand.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("helpCommand.Dock")));
    this.helpCommand.Enabled = ((bool)(resources.GetObject("helpCommand.Enabled")));
    this.errorProvider.SetError(this.helpCommand, resources.GetString("helpCommand.Error"));
    this.helpCommand.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("helpCommand.FlatStyle")));
    this.helpCommand.Font = ((System.Drawing.Font)(resources.GetObject("helpCommand.Font")));
    this.helpProvider.SetHelpKeyword(this.helpCommand, resources.GetString("helpCommand.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.helpCommand, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpCommand.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.helpCommand, resources.GetString("helpCommand.HelpString"));
    this.errorProvider.SetIconAlignment(this.helpCommand, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpCommand.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.helpCommand, ((int)(resources.GetObject("helpCommand.IconPadding"))));
    this.helpCommand.Image = ((System.Drawing.Image)(resources.GetObject("helpCommand.Image")));
    this.helpCommand.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("helpCommand.ImageAlign")));
    this.helpCommand.ImageIndex = ((int)(resources.GetObject("helpCommand.ImageIndex")));
    this.helpCommand.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("helpCommand.ImeMode")));
    this.helpCommand.Location = ((System.Drawing.Point)(resources.GetObject("helpCommand.Location")));
    this.helpCommand.Name = "helpCommand";
    this.helpCommand.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("helpCommand.RightToLeft")));
    this.helpProvider.SetShowHelp(this.helpCommand, ((bool)(resources.GetObject("helpCommand.ShowHelp"))));
    this.helpCommand.Size = ((System.Drawing.Size)(resources.GetObject("helpCommand.Size")));
    this.helpCommand.TabIndex = ((int)(resources.GetObject("helpCommand.TabIndex")));
    this.helpCommand.Text = resources.GetString("helpCommand.Text");
    this.helpCommand.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("helpCommand.TextAlign")));
    this.toolTip.SetToolTip(this.helpCommand, resources.GetString("helpCommand.ToolTip"));
    this.helpCommand.Visible = ((bool)(resources.GetObject("helpCommand.Visible")));
    this.helpCommand.Click += new System.EventHandler(this.helpCommand_Click);
    // 
    // cancelCommand
    // 
    this.cancelCommand.AccessibleDescription = resources.GetString("cancelCommand.AccessibleDescription");
    this.cancelCommand.AccessibleName = resources.GetString("cancelCommand.AccessibleName");
    this.cancelCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelCommand.Anchor")));
    this.cancelCommand.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelCommand.BackgroundImage")));
    this.cancelCommand.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    this.cancelCommand.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelCommand.Dock")));
    this.cancelCommand.Enabled = ((bool)(resources.GetObject("cancelCommand.Enabled")));
    this.errorProvider.SetError(this.cancelCommand, resources.GetString("cancelCommand.Error"));
    this.cancelCommand.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancelCommand.FlatStyle")));
    this.cancelCommand.Font = ((System.Drawing.Font)(resources.GetObject("cancelCommand.Font")));
    this.helpProvider.SetHelpKeyword(this.cancelCommand, resources.GetString("cancelCommand.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.cancelCommand, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("cancelCommand.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.cancelCommand, resources.GetString("cancelCommand.HelpString"));
    this.errorProvider.SetIconAlignment(this.cancelCommand, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cancelCommand.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.cancelCommand, ((int)(resources.GetObject("cancelCommand.IconPadding"))));
    this.cancelCommand.Image = ((System.Drawing.Image)(resources.GetObject("cancelCommand.Image")));
    this.cancelCommand.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelCommand.ImageAlign")));
    this.cancelCommand.ImageIndex = ((int)(resources.GetObject("cancelCommand.ImageIndex")));
    this.cancelCommand.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelCommand.ImeMode")));
    this.cancelCommand.Location = ((System.Drawing.Point)(resources.GetObject("cancelCommand.Location")));
    this.cancelCommand.Name = "cancelCommand";
    this.cancelCommand.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelCommand.RightToLeft")));
    this.helpProvider.SetShowHelp(this.cancelCommand, ((bool)(resources.GetObject("cancelCommand.ShowHelp"))));
    this.cancelCommand.Size = ((System.Drawing.Size)(resources.GetObject("cancelCommand.Size")));
    this.cancelCommand.TabIndex = ((int)(resources.GetObject("cancelCommand.TabIndex")));
    this.cancelCommand.Text = resources.GetString("cancelCommand.Text");
    this.cancelCommand.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelCommand.TextAlign")));
    this.toolTip.SetToolTip(this.cancelCommand, resources.GetString("cancelCommand.ToolTip"));
    this.cancelCommand.Visible = ((bool)(resources.GetObject("cancelCommand.Visible")));
    // 
    // okCommand
    // 
    this.okCommand.AccessibleDescription = resources.GetString("okCommand.AccessibleDescription");
    this.okCommand.AccessibleName = resources.GetString("okCommand.AccessibleName");
    this.okCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okCommand.Anchor")));
    this.okCommand.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okCommand.BackgroundImage")));
    this.okCommand.DialogResult = System.Windows.Forms.DialogResult.OK;
    this.okCommand.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("okCommand.Dock")));
    this.okCommand.Enabled = ((bool)(resources.GetObject("okCommand.Enabled")));
    this.errorProvider.SetError(this.okCommand, resources.GetString("okCommand.Error"));
    this.okCommand.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("okCommand.FlatStyle")));
    this.okCommand.Font = ((System.Drawing.Font)(resources.GetObject("okCommand.Font")));
    this.helpProvider.SetHelpKeyword(this.okCommand, resources.GetString("okCommand.HelpKeyword"));
    this.helpProvider.SetHelpNavigator(this.okCommand, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("okCommand.HelpNavigator"))));
    this.helpProvider.SetHelpString(this.okCommand, resources.GetString("okCommand.HelpString"));
    this.errorProvider.SetIconAlignment(this.okCommand, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okCommand.IconAlignment"))));
    this.errorProvider.SetIconPadding(this.okCommand, ((int)(resources.GetObject("okCommand.IconPadding"))));
    this.okCommand.Image = ((System.Drawing.Image)(resources.GetObject("okCommand.Image")));
    this.okCommand.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okCommand.ImageAlign")));
    this.okCommand.ImageIndex = ((int)(resources.GetObject("okCommand.ImageIndex")));
    this.okCommand.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("okCommand.ImeMode")));
    this.okCommand.Location = ((System.Drawing.Point)(resources.GetObject("okCommand.Location")));
    this.okCommand.Name = "okCommand";
    this.okCommand.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("okCommand.RightToLeft")));
    this.helpProvider.SetShowHelp(this.okCommand, ((bool)(resources.GetObject("okCommand.ShowHelp"))));
    this.okCommand.Size = ((System.Drawing.Size)(resources.GetObject("okCommand.Size")));
    this.okCommand.TabIndex = ((int)(resources.GetObject("okCommand.TabIndex")));
    this.okCommand.Text = resources.GetString("okCommand.Text");
    this.okCommand.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okCommand.TextAlign")));
    this.toolTip.SetToolTip(this.okCommand, resources.GetString("okCommand.ToolTip"));
    this.okCommand.Visible = ((bool)(resources.GetObject("okCommand.Visible")));
    this.okCommand.Click += new System.EventHandler(this.okCommand_Click);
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
    // StreamSelectionForm
    // 
    this.AcceptButton = this.okCommand;
    this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
    this.AccessibleName = resources.GetString("$this.AccessibleName");
    this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
    this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
    this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
    this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
    this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
    this.CancelButton = this.cancelCommand;
    this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
    this.Controls.Add(this.helpCommand);
    this.Controls.Add(this.cancelCommand);
    this.Controls.Add(this.okCommand);
    this.Controls.Add(this.panelOKCancel);
    this.Controls.Add(this.titleLabel);
    this.Controls.Add(this.subTitleLabel);
    this.Controls.Add(this.panelImage);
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
    this.Name = "frmSelectSupportedStream";
    this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
    this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
    this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
    this.Text = resources.GetString("$this.Text");
    this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
    this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSelectSupportedStream_Closing);
    this.Load += new System.EventHandler(this.frmSelectSupportedStream_Load);
    this.panelImage.ResumeLayout(false);
    this.panelOKCancel.ResumeLayout(false);
    this.ResumeLayout(false);

  } 
  #endregion

  private System.Windows.Forms.Panel panelImage;
  private System.Windows.Forms.PictureBox bannerPictureBox;
  private System.Windows.Forms.Label bannerCaptionLabel;
  private System.Windows.Forms.Label bannerIconLabel;
  private System.Windows.Forms.Label subTitleLabel;
  private System.Windows.Forms.Label titleLabel;
  private System.Windows.Forms.ToolTip toolTip;
  private System.Windows.Forms.Panel panelOKCancel;
  private System.Windows.Forms.ComboBox cbFormat;
  private System.Windows.Forms.Label lblImageFormat;
  private System.Windows.Forms.ComboBox cbMetadata;
  private System.Windows.Forms.Label lblMetadataFormat;
  private System.Windows.Forms.Button helpCommand;
  private System.Windows.Forms.Button cancelCommand;
  private System.Windows.Forms.Button okCommand;
  private System.Windows.Forms.HelpProvider helpProvider;
  private System.Windows.Forms.ErrorProvider errorProvider;
  private System.ComponentModel.IContainer components;
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using ZenviNex;

internal sealed partial class FilePreviewControl
{
  private static readonly string _resourceName = ResourceHelper.GetResourceName(@"ImageInfo");

  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      if (components != null)
      {
        components.Dispose();
      }

      DisposeCheckedImage();

      if (_checkedBrush != null)
      {
        _checkedBrush.Dispose();
        _checkedBrush = null;
      }
    }

    base.Dispose(disposing);
  }

  #region Component Designer generated code

  private void InitializeComponent()
  {
    this.components   = new Container();

    this._previewPanel       = new Panel();
    this._previewBox         = new PictureBox();
    this._fileCaptionLabel   = new Label();
    this._typeCaptionLabel   = new Label();
    this._formatCaptionLabel = new Label();
    this._sizeLabel          = new Label();
    this._typeLabel          = new Label();
    this._descLabel          = new Label();
    this._showPreviewBox     = new CheckBox();

    this._toolTip        = new ToolTip(components);
    this._errorProvider  = new ErrorProvider();

    this._previewPanel.SuspendLayout();

    this.SuspendLayout();
    // 
    // _previewPanel
    // 
    this._previewPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | 
      System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    this._previewPanel.Controls.Add(this._previewBox);
    this._previewPanel.Location = new System.Drawing.Point(2, 32);
    this._previewPanel.Name = "_previewPanel";
    this._previewPanel.Size = new System.Drawing.Size(227, 220);
    this._previewPanel.TabIndex = 1;
    this._previewPanel.Visible = false;

    this._previewPanel.Resize += delegate(object sender, EventArgs e)
    {
      try
      {
        if (_imageFrame != null)
        {
          Size size = _imageFrame.GetSize();

          SetImageAutoFitWindow(_previewBox, GetImageZoomPercents(size));
        }
      }
      catch (Exception ex)
      {
        GetLogger().WriteException(this, ex);
      }          
    };
    // 
    // _previewBox
    // 
    this._previewBox.BorderStyle = BorderStyle.Fixed3D;
    this._previewBox.Location    = new System.Drawing.Point(2, 4);
    this._previewBox.Name        = "_previewBox";
    this._previewBox.Size        = new System.Drawing.Size(220, 213);
    this._previewBox.SizeMode    = PictureBoxSizeMode.StretchImage;
    this._previewBox.TabIndex    = 0;
    this._previewBox.TabStop     = false;
    this._previewBox.Resize     += DoNothing;
    // 
    // _fileCaptionLabel
    // 
    this._fileCaptionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this._fileCaptionLabel.AutoSize = true;
    this._fileCaptionLabel.Location = new System.Drawing.Point(2, 296);
    this._fileCaptionLabel.Name = "_detailsLabel";
    this._fileCaptionLabel.Size = new System.Drawing.Size(26, 16);
    this._fileCaptionLabel.TabIndex = 4;
    this._fileCaptionLabel.Text = "文件:";
    // 
    // _typeCaptionLabel
    // 
    this._typeCaptionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this._typeCaptionLabel.AutoSize = true;
    this._typeCaptionLabel.Location = new System.Drawing.Point(2, 260);
    this._typeCaptionLabel.Name = "_formatLabel";
    this._typeCaptionLabel.Size = new System.Drawing.Size(43, 16);
    this._typeCaptionLabel.TabIndex = 2;
    this._typeCaptionLabel.Text = "类型:";
    // 
    // _formatCaptionLabel
    // 
    this._formatCaptionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this._formatCaptionLabel.AutoSize = true;
    this._formatCaptionLabel.Location = new System.Drawing.Point(2, 278);
    this._formatCaptionLabel.Name = "_mimeLabel";
    this._formatCaptionLabel.Size = new System.Drawing.Size(51, 16);
    this._formatCaptionLabel.TabIndex = 3;
    this._formatCaptionLabel.Text = "格式:";
    // 
    // _sizeLabel
    // 
    this._sizeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this._sizeLabel.AutoSize = true;
    this._sizeLabel.Location = new System.Drawing.Point(50, 278);
    this._sizeLabel.Name = "_descLabel";
    this._sizeLabel.Size = new System.Drawing.Size(0, 16);
    this._sizeLabel.TabIndex = 6;
    // 
    // _typeLabel
    // 
    this._typeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this._typeLabel.AutoSize = true;
    this._typeLabel.Location = new System.Drawing.Point(50, 260);
    this._typeLabel.Name = "_sizeLabel";
    this._typeLabel.Size = new System.Drawing.Size(0, 16);
    this._typeLabel.TabIndex = 5;
    // 
    // _descLabel
    // 
    this._descLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this._descLabel.AutoSize = true;
    this._descLabel.Location = new System.Drawing.Point(50, 296);
    this._descLabel.Name = "_detailsLabel";
    this._descLabel.Size = new System.Drawing.Size(0, 16);
    this._descLabel.TabIndex = 7;
    // 
    // _showPreviewBox
    // 
    this._showPreviewBox.Checked = true;
    this._showPreviewBox.CheckState = CheckState.Checked;
    this._showPreviewBox.Location = new System.Drawing.Point(5, 9);
    this._showPreviewBox.Name = "_showPreviewBox";
    this._showPreviewBox.Size = new System.Drawing.Size(90, 17);
    this._showPreviewBox.TabIndex = 0;
    this._showPreviewBox.Text = "显示图片";
    this._toolTip.SetToolTip(this._showPreviewBox, "检测文件预览图片");
    this._showPreviewBox.CheckedChanged += delegate(object sender, EventArgs e)
    {
      try
      {
        LoadFiles(_userPaths);
      }
      catch (Exception ex)
      {
        GetLogger().WriteException(this, ex);
      }
    };
    // 
    // ErrorProvider
    // 
    this._errorProvider.ContainerControl = this;
    // 
    // FilePreviewControl
    // 
    this.Controls.Add(this._showPreviewBox);
    this.Controls.Add(this._sizeLabel);
    this.Controls.Add(this._typeLabel);
    this.Controls.Add(this._descLabel);
    this.Controls.Add(this._formatCaptionLabel);
    this.Controls.Add(this._typeCaptionLabel);
    this.Controls.Add(this._fileCaptionLabel);
    this.Controls.Add(this._previewPanel);
    this.Name = "ImageInfoControl";
    this.Size = new System.Drawing.Size(236, 320);
    
    this._previewPanel.ResumeLayout(false);
    this.ResumeLayout(false);
  }
  #endregion

  private Label      _fileCaptionLabel;
  private Label      _typeCaptionLabel;
  private Label      _formatCaptionLabel;
  private Label      _sizeLabel;
  private Label      _typeLabel;
  private Label      _descLabel;

  private Panel      _previewPanel;
  private PictureBox _previewBox;
  private CheckBox   _showPreviewBox;

  private ToolTip   _toolTip;
  private ErrorProvider _errorProvider;

  private IContainer components;
}

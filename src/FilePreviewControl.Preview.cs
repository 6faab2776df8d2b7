/*
 * Shows details for the current selection in the hosting open-file dialog: total size and count
 * for several files, file and folder counts for one folder, or size, type and an optional scaled
 * thumbnail for one file. Images are loaded through a loader, file set and callback that
 * LoadServices fetches from a context. The control owns the previewed frame and disposes it before
 * every reload, and it builds the checkerboard brush and tile on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using ZenviNex;

internal sealed partial class FilePreviewControl : DialogBase
{
  /// <summary>
  /// These services are resolved in LoadServices, and any of them may be null if the context lacks
  /// the entry.
  /// </summary>
  private IFileSet       _fileSet;
  private IImageLoader   _imageLoader;
  private ItemCallback   _itemCallback;
  private ICustomContext _customContext;
  /// <summary>
  /// Frame currently previewed; it is owned here and released by DisposePreview.
  /// </summary>
  private IImageFrame    _imageFrame;
  private Brush          _checkedBrush;
  private Image          _checkedImage;
  /// <summary>
  /// Last selection from the dialog, kept so that toggling the preview checkbox can reload it.
  /// </summary>
  private string[]       _userPaths;

  public FilePreviewControl()
  {
    InitializeComponent();
  }

  public FilePreviewControl(OpenFileDialog previewDialog)
    : base(previewDialog)
  {
    InitializeComponent();
  }

  public override void OnFilesChanged(string[] paths)
  {
    _userPaths = paths;

    LoadFiles(paths);
  }

  /// <summary>
  /// Fills the labels from the given paths. Each call first drops the old preview, then writes
  /// exactly one of four layouts: counts, folder, file, or cleared.
  /// </summary>
  private void LoadFiles(string[] paths)
  {
    object imageObj = null;
    long totalSize = 0;
    int fileCounter = 0;

    DisposePreview();

    // Handles zero paths as well as two or more; paths that do not exist are skipped, so an empty
    // array clears size and description.
    if (paths != null && paths.Length != 1)
    {
      for (int index = 0; index < paths.Length; index++)
      {
        string path = paths[index];

        FileInfo fileInfo = new FileInfo(path);

        if (fileInfo.Exists)
        {
          totalSize = totalSize + fileInfo.Length;

          fileCounter++;
        }
      }

      if (fileCounter > 0)
      {
        // Above 65535 bytes the total is shifted right by 10, which divides by 1024 and truncates,
        // so 70000 bytes shows as 68.
        if (totalSize > ushort.MaxValue)
        {
          _sizeLabel.Text = string.Format(StringTable.LookupString(-1936498152), totalSize >> 10);
        }
        else
        {
          _sizeLabel.Text = string.Format(StringTable.LookupString(-1936518749), totalSize);
        }

        _descLabel.Text = string.Format(StringTable.LookupString(-1936498136), fileCounter);
      }
      else
      {
        _descLabel.Text = string.Empty;
        _sizeLabel.Text = string.Empty;
      }

      _typeLabel.Text = string.Empty;
      _previewPanel.Visible = false;

      return;
    }

    if (paths != null && paths.Length == 1)
    {
      string path = paths[0];

      if (path.Length > 0)
      {
        try
        {
          DirectoryInfo dirInfo = new DirectoryInfo(path);
          if (dirInfo.Exists)
          {
            // Only the folder's immediate files add to the size; subfolders are counted, but their
            // contents are not summed.
            FileInfo[]      fileInfos = dirInfo.GetFiles();

            foreach (FileInfo fileInfo in fileInfos)
            {
              totalSize += fileInfo.Length;
            }

            DirectoryInfo[] dirInfos  = dirInfo.GetDirectories();

            if (totalSize > ushort.MaxValue)
            {
              _sizeLabel.Text = string.Format(StringTable.LookupString(-1936498152), totalSize >> 10);
            }
            else
            {
              _sizeLabel.Text = string.Format(StringTable.LookupString(-1936518749), totalSize);
            }

            _descLabel.Text = string.Format(StringTable.LookupString(-1936497977), 
              fileInfos.Length, dirInfos.Length);
          }
          else
          {
            // For a missing file, Length throws here, which lands in the catch that blanks size
            // and description.
            FileInfo info = new FileInfo(path);

            totalSize = info.Length;

            if (totalSize > ushort.MaxValue)
            {
              _sizeLabel.Text = string.Format(StringTable.LookupString(-1936498152), totalSize >> 10);
            }
            else
            {
              _sizeLabel.Text = string.Format(StringTable.LookupString(-1936518749), totalSize);
            }

            _descLabel.Text = FileUtilities.GetShellTypeName(path, false);

            // With the checkbox off or no matching extension, the shell type name stays as the
            // description and control continues after the try.
            if (_showPreviewBox.Checked)
            {
              string[] extensions = null;
              if (_imageLoader != null)
                extensions = _imageLoader.GetSupportedExtensions();

              if (FileUtilities.ContainsPatternMatch(path, extensions))
              {
                _previewPanel.Visible = false;

                // Any failure while loading is swallowed, which leaves imageObj null, so the file
                // is shown without a preview.
                try
                {
                  imageObj = _fileSet.Query(path, 0, _imageLoader, _itemCallback, null);
                }
                catch
                {

                }

                if (imageObj != null)
                {
                  IImageFrame imageFrame = imageObj as IImageFrame;
                  if (imageFrame != null)
                  {
                    Size thumbSize = Size.Empty;

                    // The frame is stored before layout so that the panel's resize handler can
                    // refit it and DisposePreview can release it.
                    _imageFrame       = imageFrame;
                    // The thumbnail's size is used when there is one; otherwise the frame's full
                    // size drives both the zoom and the description.
                    _previewBox.Image = imageFrame.GetThumbnail();
                    if (_previewBox.Image != null)
                      thumbSize = _previewBox.Image.Size;
                    else
                      thumbSize = imageFrame.GetSize();

                    SetImageAutoFitWindow(_previewBox, GetImageZoomPercents(thumbSize));

                    this.UpdatePreviewBackground(_previewBox);

                    if (imageFrame.GetFrameCount() > 1)
                    {
                      _descLabel.Text = string.Format(StringTable.LookupString(-1936373865),
                        thumbSize.Width, thumbSize.Height,
                        imageFrame.GetBitsPerPixel(),
                        imageFrame.GetFrameCount());
                    }
                    else
                    {
                      _descLabel.Text = string.Format(StringTable.LookupString(-1936538061),
                       thumbSize.Width, thumbSize.Height,
                       imageFrame.GetBitsPerPixel());
                    }

                    _typeLabel.Text = imageFrame.GetCreator();

                    _previewPanel.Visible = true;

                    // Returning here keeps the creator text and the visible panel instead of the
                    // generic description set below.
                    return;
                  }
                }
              }
            }
          }
        }
        catch
        {
          _descLabel.Text = string.Empty;
          _sizeLabel.Text = string.Empty;
        }

        // Reached for folders, for non-image files and for failed loads.
        _typeLabel.Text = GetFileDescription(path);
        _previewPanel.Visible = false;

        return;
      }
    }

    _descLabel.Text = string.Empty;
    _sizeLabel.Text = string.Empty;
    _typeLabel.Text = string.Empty;
    _previewPanel.Visible = false;
  }

  #region Private Static Functions
  /// <summary>
  /// When there is binary type text, it is used as a format wrapped around the shell display name;
  /// otherwise the display name is returned alone.
  /// </summary>
  private static string GetFileDescription(string path)
  {
    string format = ResourceParser.GetBinaryTypeDescription(path);

    string name = FileUtilities.GetShellDisplayName(path, false);

    if (format == null)
      return name;

    return string.Format(format, name);
  }
  #endregion

  /// <summary>
  /// Releases the current frame and blanks the three value labels; caption labels and the panel's
  /// visibility are left as they are.
  /// </summary>
  public override void ClearInfo(string[] paths)
  {
    DisposePreview();
    _sizeLabel.Text = string.Empty;
    _descLabel.Text = string.Empty;
    _typeLabel.Text = string.Empty;
  }

  public override void ClearPreviewBackground()
  {
    DisposePreview();
    _previewBox.BackgroundImage = null;
  }

  internal bool IsChecked()
  {
    return _showPreviewBox.Checked;
  }

  /// <summary>
  /// Changing the state raises CheckedChanged, which reloads the last selection.
  /// </summary>
  internal void SetChecked(bool value)
  {
    _showPreviewBox.Checked = value;
  }

  #region Control Service
  protected Brush GetHatchBrush()
  {
    if (_checkedBrush == null)
    {
      _checkedBrush =
        new System.Drawing.Drawing2D.HatchBrush(
        System.Drawing.Drawing2D.HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White);
    }

    return _checkedBrush;
  }

  /// <summary>
  /// Returns an 8x8 tile filled from the hatch brush, created once and freed by
  /// DisposeCheckedImage.
  /// </summary>
  protected Image GetBackgroundImage()
  {
    if (_checkedImage == null)
    {
      _checkedImage = ImageUtilities.CreateFilledImage(this.GetHatchBrush(), 8, 8);
    }

    return _checkedImage;
  }

  internal ICustomContext CustomContext()
  {
    if (_customContext == null)
    { 
      _customContext = new ZenviNex.CustomContext();
    }

    return _customContext;
  }

  /// <summary>
  /// Entries are cast with 'as', so a missing or wrongly typed entry leaves the field null instead
  /// of throwing.
  /// </summary>
  protected override void LoadServices()
  {
    _imageLoader  = ((IDictionary)CustomContext())[StringTable.LookupString(-1936696825)] as IImageLoader;
    _fileSet      = ((IDictionary)CustomContext())[StringTable.LookupString(-1936696718)] as IFileSet;
    _itemCallback = ((IDictionary)CustomContext())[StringTable.LookupString(-1936696811)] as ItemCallback;

    LoadResources();
    ApplyVisualStyles();
  }

  protected void ApplyVisualStyles()
  {
    string name   = typeof(IVisualStylesHandler).FullName;
    ICustomContext context = AppBootstrap.GetInstance().Context;
    // Looked up by the interface's full name in the application-wide context, not in this
    // control's own context.
    IVisualStylesHandler vsHandler = ((IDictionary)context)[name] as IVisualStylesHandler;
    if (vsHandler != null)
      vsHandler.UpdateControls(this);
  }

  /// <summary>
  /// Replaces the designer's caption texts with localized strings, then releases the resource set.
  /// </summary>
  private void LoadResources()
  {
    ResourceManager rm = ApplicationUtilities.GetResourceManager(_resourceName);

    _fileCaptionLabel.Text   = rm.GetString(@"文件");
    _typeCaptionLabel.Text   = rm.GetString(@"特色");
    _formatCaptionLabel.Text = rm.GetString(@"多媒体");
    _showPreviewBox.Text = rm.GetString(@"显示图片");
    this._toolTip.SetToolTip(this._showPreviewBox, rm.GetString(@"检测文件预览图"));
    rm.ReleaseAllResources();
  }
  #endregion

  /// <summary>
  /// Returns the largest whole percentage that fits both dimensions into the panel space right of
  /// and below the picture box. With a 227x220 client area, the box at (2,4) and a 450x300 image: X
  /// = 225*100/450 = 50, Y = 216*100/300 = 72, so the result is 50.
  /// </summary>
  private int GetImageZoomPercents(Size imageSize)
  {
    int zoomPercX, zoomPercY;

    // calculate the image autofit percentage

    if (imageSize.Width != 0)
      zoomPercX  = ((_previewPanel.ClientSize.Width - _previewBox.Left)* 100) / imageSize.Width;
    else
      zoomPercX = 0;

    // A zero dimension yields 0, which makes the minimum 0 and so skips the refit.
    if (imageSize.Height != 0)
      zoomPercY  = ((_previewPanel.ClientSize.Height - _previewBox.Top) * 100) / imageSize.Height;
    else
      zoomPercY = 0;

    return Math.Min(zoomPercX, zoomPercY);
  }

  private static void SetImageAutoFitWindow(PictureBox imageBox, int autoFitPercentage)
  {
    if (autoFitPercentage <= 0)
      return;

    // Scales the box from the image's own size with integer truncation, so 450x300 at 50 percent
    // becomes 225x150.
    if (imageBox.Image != null)
      imageBox.Size = new Size((imageBox.Image.Width * autoFitPercentage) / 100,
        (imageBox.Image.Height * autoFitPercentage) / 100);
  }

  private void UpdatePreviewBackground(PictureBox pictureBox)
  {
    if (pictureBox.Image != null)
    {
      pictureBox.BackgroundImage = null;
    }
    else
    {
      pictureBox.BackgroundImage = this.GetBackgroundImage();
    }
  }

  private void DisposeCheckedImage()
  {
    if (_checkedImage != null)
    {
      _checkedImage.Dispose();
      _checkedImage = null;
    }
  }

  /// <summary>
  /// Clears the picture box first and then disposes the frame; with nothing loaded, only the box is
  /// cleared.
  /// </summary>
  private void DisposePreview()
  {
    _previewBox.Image = null;
    if (_imageFrame != null)
    {
      _imageFrame.Dispose();
      _imageFrame = null;
    }
  }

  private void DoNothing(object sender, EventArgs e)
  {
  }

  #region Static Private Functions
  /// <summary>
  /// Maps a pixel format to display text; any format not listed gives an empty string.
  /// </summary>
  private static string GetPixelFormatString(Image image)
  {
    System.Drawing.Imaging.PixelFormat imageVectors = image.PixelFormat;

    switch (imageVectors)
    {
      case System.Drawing.Imaging.PixelFormat.Format1bppIndexed: return "1 位/像素";
      case System.Drawing.Imaging.PixelFormat.Format4bppIndexed: return "4 位/像素";
      case System.Drawing.Imaging.PixelFormat.Format8bppIndexed: return "8 位/像素";
      case System.Drawing.Imaging.PixelFormat.Format16bppArgb1555:
      case System.Drawing.Imaging.PixelFormat.Format16bppRgb555:
      case System.Drawing.Imaging.PixelFormat.Format16bppGrayScale:
      case System.Drawing.Imaging.PixelFormat.Format16bppRgb565: return "16 位/像素 (RGB 各 5 位)";
      case System.Drawing.Imaging.PixelFormat.Format24bppRgb: return "24 位/像素 (RGB 各 8 位)";
      case System.Drawing.Imaging.PixelFormat.Format32bppPArgb:
      case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
      case System.Drawing.Imaging.PixelFormat.Format32bppRgb: return "32 位/像素 (ARGB 各 8 位)";
      default: return string.Empty;
    }
  }
  #endregion
}

using System;
using System.Globalization;

/// <summary>
/// The model behind a document tab: the loaded frame, the page shown, the zoom and the file the
/// frame came from. Listeners hear of a new title (LabelChanged), a new picture (ImageChanged and
/// ThumbnailChanged), a new zoom and the document becoming ready (Activated).
/// </summary>
internal sealed class ImageDocument : IDisposable
{
    private IImageFrame frame;
    private IImageFrame pageFrame;
    private IImageFrame thumbnailFrame;
    private int pageIndex;
    private int zoom = 100;
    private bool locked;
    private bool modified;
    private bool processing;
    private string filePath;
    private string displayName;
    private IFileSet fileSet;
    private IImageLoader loader;
    private object item;

    private EventHandler labelChanged;
    private EventHandler imageChanged;
    private EventHandler thumbnailChanged;
    private EventHandler activated;
    private EventHandler zoomChanged;

    public ImageDocument()
    {
    }

    /// <summary>
    /// A document of a frame that no file holds yet, such as the result of a command.
    /// </summary>
    public ImageDocument(IImageFrame frame)
    {
        this.frame = frame;
    }

    /// <summary>
    /// A document of a picture drawn in memory.
    /// </summary>
    public ImageDocument(System.Drawing.Image image)
        : this(new ImageWrapper(image))
    {
    }

    /// <summary>
    /// A document of the file a command wrote.
    /// </summary>
    public ImageDocument(string filePath)
    {
        this.filePath = filePath;
    }

    /// <param name="item">The item of the file set the document was loaded from.</param>
    public ImageDocument(IImageLoader loader, IFileSet fileSet, string filePath, object item, string displayName)
    {
        this.loader = loader;
        this.fileSet = fileSet;
        this.filePath = filePath;
        this.item = item;
        this.displayName = displayName;
    }

    #region Frame and pages

    /// <summary>
    /// The loaded frame, all pages of it.
    /// </summary>
    public IImageFrame GetFrame()
    {
        return frame;
    }

    /// <summary>
    /// Takes a new frame, disposing the one before, and shows its first page.
    /// </summary>
    public void SetFrame(IImageFrame value)
    {
        if (frame == value)
        {
            return;
        }
        ReleasePages();
        if (frame != null)
        {
            frame.Dispose();
        }
        frame = value;
        pageIndex = 0;
        Invalidate(true);
    }

    public int GetPageCount()
    {
        return frame == null ? 0 : frame.GetFrameCount();
    }

    public int GetPageIndex()
    {
        return pageIndex;
    }

    /// <summary>
    /// The frame of the page shown; the loaded frame itself when it has one page.
    /// </summary>
    public IImageFrame GetPageFrame()
    {
        if (frame == null || GetPageCount() <= 1)
        {
            return frame;
        }
        if (pageFrame == null)
        {
            pageFrame = frame.GetFrame(pageIndex);
        }
        return pageFrame;
    }

    /// <summary>
    /// What the tab shows: the page chosen once the document is locked to a page, otherwise the
    /// loaded frame as it stands (an animation runs).
    /// </summary>
    public IImageFrame GetCurrentFrame()
    {
        return locked ? GetPageFrame() : frame;
    }

    /// <summary>
    /// The thumbnail stored with the picture, or null.
    /// </summary>
    public IImageFrame GetThumbnailFrame()
    {
        if (thumbnailFrame == null && frame != null)
        {
            thumbnailFrame = frame.GetCopy();
        }
        return thumbnailFrame;
    }

    public bool GetShowThumbnail()
    {
        return GetThumbnailFrame() != null;
    }

    /// <summary>
    /// Shows the page at the index, kept within the pages there are.
    /// </summary>
    public void GoToPage(int index)
    {
        int last = Math.Max(GetPageCount() - 1, 0);
        index = Math.Max(0, Math.Min(index, last));
        if (index == pageIndex)
        {
            return;
        }
        if (pageFrame != null)
        {
            pageFrame.Dispose();
            pageFrame = null;
        }
        pageIndex = index;
        OnImageChanged();
    }

    public void FirstPage()
    {
        GoToPage(0);
    }

    public void PreviousPage()
    {
        GoToPage(pageIndex - 1);
    }

    public void NextPage()
    {
        GoToPage(pageIndex + 1);
    }

    public void LastPage()
    {
        GoToPage(GetPageCount() - 1);
    }

    /// <summary>
    /// The loaded frame when GDI+ holds its picture, whose file's properties (EXIF) it keeps; else
    /// null.
    /// </summary>
    public ImageFrameBase GetImageFile()
    {
        return frame as ImageFrameBase;
    }

    /// <summary>
    /// The picture of the loaded frame, as GDI+ holds it.
    /// </summary>
    public System.Drawing.Image GetSourceFile()
    {
        return frame == null ? null : frame.GetThumbnail();
    }

    public bool HasFrames()
    {
        return GetPageCount() > 1;
    }

    /// <summary>
    /// The EXIF orientation of the loaded frame (1 upright), 0 when there is none.
    /// </summary>
    public int GetMetadata()
    {
        return frame == null ? 0 : frame.GetOrientation();
    }

    /// <summary>
    /// The picture type of the shown frame; no frame in this source reports one.
    /// </summary>
    public FramePictureType GetFramePictureType()
    {
        return FramePictureType.Unknown;
    }

    public bool IsLocked()
    {
        return locked;
    }

    public void SetLocked(bool value)
    {
        if (locked == value)
        {
            return;
        }
        locked = value;
        OnImageChanged();
    }

    #endregion

    #region File

    public string GetFilePath()
    {
        return filePath;
    }

    public void SetFilePath(string value)
    {
        filePath = value;
    }

    public string GetDisplayName()
    {
        return displayName;
    }

    public void SetDisplayName(string value)
    {
        displayName = value;
        RaiseLabelChanged();
    }

    /// <summary>
    /// The item of the file set the document was loaded from.
    /// </summary>
    public object GetCurrentFile()
    {
        return item;
    }

    public IFileSet GetFileSet()
    {
        return fileSet;
    }

    public void SetFileSet(IFileSet value)
    {
        fileSet = value;
    }

    public IImageLoader GetLoader()
    {
        return loader;
    }

    public void SetLoader(IImageLoader value)
    {
        loader = value;
    }

    /// <summary>
    /// The tab text: the display name, or the file's name.
    /// </summary>
    public string GetTitle()
    {
        if (displayName != null)
        {
            return displayName;
        }
        return filePath == null ? null : System.IO.Path.GetFileName(filePath);
    }

    /// <summary>
    /// The tab's tool tip: the file's path, or the title when there is none.
    /// </summary>
    public string GetDescription()
    {
        return filePath ?? GetTitle();
    }

    public string GetFormattedFileSize()
    {
        return frame == null ? string.Empty : frame.GetFileSize().ToString("N0", CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Loads the frame from the file set when there is none yet.
    /// </summary>
    public void EnsureLoaded()
    {
        if (frame == null && fileSet != null && filePath != null)
        {
            SetFrame(fileSet.Query(filePath, 0, loader, null, null) as IImageFrame);
        }
    }

    /// <summary>
    /// Shows the first page and tells the listeners the document is ready.
    /// </summary>
    public void Initialize()
    {
        GoToPage(0);
        activated?.Invoke(this, EventArgs.Empty);
    }

    public void SetModified(bool value)
    {
        modified = value;
    }

    /// <summary>
    /// Marks the document while it is being saved or exported.
    /// </summary>
    public void SetProcessing(bool value)
    {
        processing = value;
    }

    #endregion

    #region Listeners

    public void AddLabelChanged(EventHandler handler) { labelChanged += handler; }
    public void RemoveLabelChanged(EventHandler handler) { labelChanged -= handler; }
    public void AddImageChanged(EventHandler handler) { imageChanged += handler; }
    public void RemoveImageChanged(EventHandler handler) { imageChanged -= handler; }
    public void AddThumbnailChanged(EventHandler handler) { thumbnailChanged += handler; }
    public void RemoveThumbnailChanged(EventHandler handler) { thumbnailChanged -= handler; }
    public void AddActivated(EventHandler handler) { activated += handler; }
    public void RemoveActivated(EventHandler handler) { activated -= handler; }
    public void AddZoomChanged(EventHandler handler) { zoomChanged += handler; }
    public void RemoveZoomChanged(EventHandler handler) { zoomChanged -= handler; }

    /// <summary>
    /// Zoom in percent; 0 or less leaves the pictures at their size.
    /// </summary>
    public int GetZoom()
    {
        return zoom;
    }

    public void SetZoom(int value)
    {
        if (zoom == value)
        {
            return;
        }
        zoom = value;
        zoomChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Tells the listeners the picture changed, and with true the title too.
    /// </summary>
    public void Invalidate(bool labelToo)
    {
        if (thumbnailFrame != null)
        {
            thumbnailFrame.Dispose();
            thumbnailFrame = null;
        }
        OnImageChanged();
        thumbnailChanged?.Invoke(this, EventArgs.Empty);
        if (labelToo)
        {
            RaiseLabelChanged();
        }
    }

    #endregion

    public void Dispose()
    {
        ReleasePages();
        if (frame != null)
        {
            frame.Dispose();
            frame = null;
        }
        if (fileSet != null)
        {
            fileSet.Dispose();
            fileSet = null;
        }
    }

    private void OnImageChanged()
    {
        imageChanged?.Invoke(this, EventArgs.Empty);
    }

    private void RaiseLabelChanged()
    {
        labelChanged?.Invoke(this, EventArgs.Empty);
    }

    private void ReleasePages()
    {
        if (pageFrame != null)
        {
            pageFrame.Dispose();
            pageFrame = null;
        }
        if (thumbnailFrame != null)
        {
            thumbnailFrame.Dispose();
            thumbnailFrame = null;
        }
    }
}

/*
 * Shows details for the paths selected in a file dialog: a size, a count or type line, and a type
 * for a single file, a single folder or several files, plus an optional media preview in a
 * read-only rich-text box. SetFiles stores the paths and UpdateFileData fills the labels, and
 * toggling the check box reruns UpdateFileData on the stored paths. LoadServices fetches the image
 * loader and the media-info service from a lazily created context, then applies resource texts and
 * visual styles. Without that service no preview appears. The rich-edit OLE object, the hatch
 * brush and the checker image are each created on first use and then reused.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using ZenviNex;
using IRichEditOle = ZenviNex.OleHelper.IRichEditOle;

internal sealed class PreviewPanel : DialogBase
{
    /// <summary>
    /// Resolved once for the type and read by InitLanguageItems.
    /// </summary>
    private static readonly string Mp3InfoResourceName = ResourceHelper.GetResourceName(@"ZenviNex.Viewer.Resources.Mp3InfoResource");

    private IFileSet m_mediaInfoHandler = null;
    private IImageLoader m_imageLoader = null;
    private ICustomContext m_Context = null;
    private IRichEditCallback m_mpdInfo = null;
    /// <summary>
    /// Created by the first GetRichEditOle call and released in Dispose.
    /// </summary>
    private IRichEditOle m_RichEditOleObj = null ;
    private Brush m_HatchBrush = null;
    private System.Drawing.Image m_ImageBackground = null;
    /// <summary>
    /// Keeps the last paths given to SetFiles so that the check box handler can redisplay them.
    /// </summary>
    string[] m_Paths = null;
    private Label m_lblName;
    private Label m_lblFilesTitle;
    private Label m_lblSizeTitle;
    private Label m_lblSize;
    private Label m_lblType;
    private Label m_lblFiles;
    private CheckBox m_mp3Check;
    private ToolTip m_groupToolTip;
    private ErrorProvider m_errorProvider;
    private RichTextBox m_rtf_m_Box;
    private IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }

            if (m_RichEditOleObj != null)
            {
                // The field is cleared after release so that a second Dispose call skips it.
                OleHelper.ReleaseComObject(m_RichEditOleObj, false);
                m_RichEditOleObj = null;
            }
        }
        base.Dispose(disposing);
    }

    public PreviewPanel()
    {
        InitializeComponent();
    }

    public PreviewPanel(OpenFileDialog fileDialog)
      : base(fileDialog)
    {
        InitializeComponent();
    }

    /// <summary>
    /// Builds the layout. InitLanguageItems later replaces the name, files-title, size-title and
    /// check-box texts and the tooltip. Exceptions from the check box handler are logged rather
    /// than thrown.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this.m_lblName = new Label();
        this.m_lblFilesTitle = new Label();
        this.m_lblSizeTitle = new Label();
        this.m_lblSize = new Label();
        this.m_lblType = new Label();
        this.m_lblFiles = new Label();
        this.m_mp3Check = new CheckBox();
        this.m_groupToolTip = new ToolTip(this.components);
        this.m_errorProvider = new ErrorProvider();
        this.m_rtf_m_Box = new RichTextBox();
        this.SuspendLayout();
        // 
        // m_lblName
        // 
        this.m_lblName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.m_lblName.AutoSize = true;
        this.m_lblName.Location = new Point(2, 296);
        this.m_lblName.Name = StringTable.LookupString(-1936497374);
        this.m_lblName.Size = new Size(26, 16);
        this.m_lblName.TabIndex = 4;
        this.m_lblName.Text = StringTable.LookupString(-1936497360);
        // 
        // m_lblFilesTitle
        // 
        this.m_lblFilesTitle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.m_lblFilesTitle.AutoSize = true;
        this.m_lblFilesTitle.Location = new Point(2, 260);
        this.m_lblFilesTitle.Name = StringTable.LookupString(-1936497212);
        this.m_lblFilesTitle.Size = new Size(43, 16);
        this.m_lblFilesTitle.TabIndex = 2;
        this.m_lblFilesTitle.Text = StringTable.LookupString(-1936497200);
        // 
        // m_lblSizeTitle
        // 
        this.m_lblSizeTitle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.m_lblSizeTitle.AutoSize = true;
        this.m_lblSizeTitle.Location = new Point(2, 278);
        this.m_lblSizeTitle.Name = StringTable.LookupString(-1936497182);
        this.m_lblSizeTitle.Size = new Size(51, 16);
        this.m_lblSizeTitle.TabIndex = 3;
        this.m_lblSizeTitle.Text = StringTable.LookupString(-1936497168);
        // 
        // m_lblSize
        // 
        this.m_lblSize.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.m_lblSize.AutoSize = true;
        this.m_lblSize.Location = new Point(50, 278);
        this.m_lblSize.Name = StringTable.LookupString(-1936497279);
        this.m_lblSize.Size = new Size(0, 16);
        this.m_lblSize.TabIndex = 6;
        // 
        // m_lblType
        // 
        this.m_lblType.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.m_lblType.AutoSize = true;
        this.m_lblType.Location = new Point(50, 260);
        this.m_lblType.Name = StringTable.LookupString(-1936497256);
        this.m_lblType.Size = new Size(0, 16);
        this.m_lblType.TabIndex = 5;
        // 
        // m_lblFiles
        // 
        this.m_lblFiles.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.m_lblFiles.AutoSize = true;
        this.m_lblFiles.Location = new Point(50, 296);
        this.m_lblFiles.Name = StringTable.LookupString(-1936497231);
        this.m_lblFiles.Size = new Size(0, 16);
        this.m_lblFiles.TabIndex = 7;
        // 
        // m_mp3Check
        // 
        this.m_mp3Check.Checked = true;
        this.m_mp3Check.CheckState = CheckState.Checked;
        this.m_mp3Check.Location = new Point(5, 9);
        this.m_mp3Check.Name = StringTable.LookupString(-1936519099);
        this.m_mp3Check.Size = new Size(90, 17);
        this.m_mp3Check.TabIndex = 0;
        this.m_mp3Check.Text = StringTable.LookupString(-1936518767);
        this.m_groupToolTip.SetToolTip(this.m_mp3Check, StringTable.LookupString(-1936498104));
        this.m_mp3Check.CheckedChanged += (sender, args) =>
        {
            try
            {
                UpdateFileData(m_Paths);
            }
            catch (Exception ex)
            {
                GetLogger().WriteException(this, ex);
            }
        };
        // 
        // m_errorProvider
        // 
        this.m_errorProvider.ContainerControl = this;
        // 
        // m_rtf_m_Box
        // 
        this.m_rtf_m_Box.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.m_rtf_m_Box.Location = new Point(2, 32);
        this.m_rtf_m_Box.Name = StringTable.LookupString(-1936498067);
        this.m_rtf_m_Box.ReadOnly = true;
        this.m_rtf_m_Box.Size = new Size(227, 220);
        this.m_rtf_m_Box.TabIndex = 1;
        this.m_rtf_m_Box.Text = string.Empty;
        this.m_rtf_m_Box.Visible = false;
        // 
        // PreviewPanel
        // 
        this.Controls.Add(this.m_rtf_m_Box);
        this.Controls.Add(this.m_mp3Check);
        this.Controls.Add(this.m_lblSize);
        this.Controls.Add(this.m_lblType);
        this.Controls.Add(this.m_lblFiles);
        this.Controls.Add(this.m_lblSizeTitle);
        this.Controls.Add(this.m_lblFilesTitle);
        this.Controls.Add(this.m_lblName);
        this.Name = StringTable.LookupString(-1936498174);
        this.Size = new Size(236, 320);
        this.ResumeLayout(false);
    }

    public override void SetFiles(string[] paths)
    {
        m_Paths = paths;
        this.UpdateFileData(paths);
    }

    private void UpdateFileData(string[] filePaths)
    {
        // The previous preview and callback are cleared first so that stale media info never
        // carries into a new selection.
        this.ClearFileData();

        // A null selection empties all three labels and hides the preview.
        if (filePaths == null)
        {
            m_lblFiles.Text = string.Empty;
            m_lblSize.Text = string.Empty;
            m_lblType.Text = string.Empty;

            m_rtf_m_Box.Visible = false;
            return;
        }

        long length = 0;
        int num = 0;

        if (filePaths.Length == 1)
        {
            string fileName = filePaths[0];
            // An empty single path is handled the same way as null.
            if (fileName.Length <= 0)
            {
                m_lblFiles.Text = string.Empty;
                m_lblSize.Text = string.Empty;
                m_lblType.Text = string.Empty;

                m_rtf_m_Box.Visible = false;
                return;
            }
            try
            {
                // A folder is tried first. Only the sizes of its top-level files are summed, and
                // the files line counts its files and subfolders.
                DirectoryInfo dirInfo = new DirectoryInfo(fileName);
                if (dirInfo.Exists)
                {
                    FileInfo[] fileInfos = dirInfo.GetFiles();
                    foreach (FileInfo info in fileInfos)
                    {
                        length += info.Length;
                    }

                    DirectoryInfo[] dirInfos = dirInfo.GetDirectories();
                    // Sizes above 65535 bytes are shown in KiB by shifting right 10 bits, so
                    // 100000 bytes becomes 97 with the remainder truncated. Sizes up to 65535 are
                    // shown in bytes.
                    if (length > 65535L)
                        m_lblSize.Text = string.Format(StringTable.LookupString(-1936498152), length >> 10);
                    else
                        m_lblSize.Text = string.Format(StringTable.LookupString(-1936518749), length);

                    m_lblFiles.Text = string.Format(StringTable.LookupString(-1936497977), fileInfos.Length, dirInfos.Length);
                }
                else
                {
                    // This branch handles a path that is not a folder. If the file is missing,
                    // Length throws, and the catch below clears the files and size labels.
                    FileInfo info1 = new FileInfo(fileName);
                    length = info1.Length;

                    if (length > 65535L)
                        m_lblSize.Text = string.Format(StringTable.LookupString(-1936498152), length >> 10);
                    else
                        m_lblSize.Text = string.Format(StringTable.LookupString(-1936518749), length);

                    // A preview is attempted only when the check box is checked and the name
                    // matches a supported extension pattern.
                    if (m_mp3Check.Checked)
                    {
                        string[] extensions = SwfExtractorBase.SupportedExtensions;
                        if (FileUtilities.ContainsPatternMatch(fileName, extensions))
                        {
                            object infoData = null;
                            try
                            {
                                // Query failures, including a service that was never loaded, are
                                // swallowed and leave infoData null, so display falls back to the
                                // shell type name.
                                infoData = m_mediaInfoHandler.Query(fileName, 0, null, null, null);
                            }
                            catch { }

                            if (infoData != null)
                            {
                                IRichEditCallback mediaInfo = infoData as IRichEditCallback;
                                if (mediaInfo != null)
                                {
                                    m_mpdInfo = mediaInfo;

                                    IRichEditOle richEditOleObj = GetRichEditOle();
                                    if (richEditOleObj != null)
                                    {
                                        m_rtf_m_Box.Rtf = string.Empty;
                                        // The client size minus the 3D border is passed by ref to
                                        // TryResize, and the box is shown only when TryResize
                                        // returns true.
                                        Size clientSize = m_rtf_m_Box.ClientSize - SystemInformation.Border3DSize;

                                        richEditOleObj.SetHostNames(this.ProductName, m_mediaInfoHandler.GetPathOf(fileName));

                                        if (m_mpdInfo.TryResize(richEditOleObj, ref clientSize))
                                        {
                                            m_rtf_m_Box.Visible = true;
                                        }
                                    }

                                    m_lblType.Text = SizeInfoType(fileName);
                                    m_lblFiles.Text = mediaInfo.ToString();
                                    // Returning here skips the later lines that would hide the box
                                    // and overwrite the files label.
                                    return;
                                }
                            }
                        }
                    }
                    m_lblFiles.Text = FileUtilities.GetShellTypeName(fileName, false);
                }
            }
            catch
            {
                // The type label is still filled at the next step even after a failure here.
                m_lblFiles.Text = string.Empty;
                m_lblSize.Text = string.Empty;
            }

            m_lblType.Text = SizeInfoType(fileName);
            m_rtf_m_Box.Visible = false;
            return;
        }

        // With several paths, only existing files are counted and summed. FileInfo.Exists is false
        // for folders and missing paths, so those are skipped.
        foreach (string path in filePaths)
        {
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                length += fileInfo.Length;
                num++;
            }
        }
        // If no listed file exists, the size and files labels are emptied.
        if (num > 0)
        {
            if (length > 65535L)
            {
                m_lblSize.Text = string.Format(StringTable.LookupString(-1936498152), length >> 10);
            }
            else
            {
                m_lblSize.Text = string.Format(StringTable.LookupString(-1936518749), length );
            }
            m_lblFiles.Text = string.Format(StringTable.LookupString(-1936498136), num);
        }
        else
        {
            m_lblFiles.Text = string.Empty;
            m_lblSize.Text = string.Empty;
        }
        // The type stays empty and the preview stays hidden for a multiple selection.
        m_lblType.Text = string.Empty;
        m_rtf_m_Box.Visible = false;
    }

    /// <summary>
    /// When the resource parser returns a format string, the shell display name is inserted into
    /// it; otherwise the display name is returned alone.
    /// </summary>
    private static string SizeInfoType(string path)
    {
        string format = ResourceParser.GetBinaryTypeDescription(path);
        string typeName = FileUtilities.GetShellDisplayName(path, false);
        if (format == null)
        {
            return typeName;
        }
        return String.Format(format, typeName);
    }

    /// <summary>
    /// The paths argument is not used; this clears the preview and all three labels.
    /// </summary>
    public override void ResetDetails(string[] paths)
    {
        ClearFileData();
        m_lblSize.Text = string.Empty;
        m_lblFiles.Text = string.Empty;
        m_lblType.Text = string.Empty;
    }

    public override void Unload()
    {
        ClearFileData();
    }

    private void ClearFileData()
    {
        m_rtf_m_Box.Rtf = string.Empty;
        m_mpdInfo = null;
    }

    internal bool IsPreviewEnabled()
    {
        return m_mp3Check.Checked;
    }

    internal void SetPreviewEnabled(bool value)
    {
        m_mp3Check.Checked = value;
    }

    protected Brush CreateBackgroundBrush()
    {
        // The brush is created once, cached, and reused by GetCheckerImage.
        if (m_HatchBrush == null)
        {
            m_HatchBrush = new HatchBrush(
                HatchStyle.LargeCheckerBoard,
                Color.LightGray,
                Color.White);
        }
        return m_HatchBrush;
    }

    protected IRichEditOle GetRichEditOle()
    {
        if (m_RichEditOleObj == null)
        {
            m_RichEditOleObj = ControlHelpers.GetRichEditOle(m_rtf_m_Box);
        }
        return m_RichEditOleObj;
    }

    protected System.Drawing.Image GetCheckerImage()
    {
        if (m_ImageBackground == null)
        {
            // This is an 8x8 image filled with the cached hatch brush, made once and then reused.
            m_ImageBackground = ImageUtilities.CreateFilledImage(CreateBackgroundBrush(), 8, 8);
        }
        return m_ImageBackground;
    }

    internal ZenviNex.ICustomContext GetCustomContext()
    {
        // This context is separate from the bootstrap context that ApplyVisualStyles reads.
        if (m_Context == null)
        {
            m_Context = new ZenviNex.CustomContext();
        }
        return m_Context;
    }

    protected override void LoadServices()
    {
        // The services are fetched with as, so a missing or wrongly typed service leaves the field
        // null.
        m_imageLoader = GetCustomContext()[StringTable.LookupString(-1936696825)] as IImageLoader;
        m_mediaInfoHandler = GetCustomContext()[StringTable.LookupString(-1936696718)] as IFileSet;

        InitLanguageItems();
        ApplyVisualStyles();
    }

    protected void ApplyVisualStyles()
    {
        string serviceId = typeof(IVisualStylesHandler).FullName;

        ICustomContext context = AppBootstrap.GetInstance().Context;

        IVisualStylesHandler visHandler =
          context[serviceId] as IVisualStylesHandler;

        // When no visual-styles handler is registered, styling is skipped.
        if (visHandler != null)
        {
            visHandler.UpdateControls(this);
        }
    }

    private void InitLanguageItems()
    {
        System.Resources.ResourceManager resManager =
            ZenviNex.ApplicationUtilities.GetResourceManager(Mp3InfoResourceName);

        m_lblName.Text = resManager.GetString(@"PathName");
        m_lblFilesTitle.Text = resManager.GetString(@"Files");
        m_lblSizeTitle.Text = resManager.GetString(@"Size");
        m_mp3Check.Text = resManager.GetString(@"Mp3Info");
        m_groupToolTip.SetToolTip(m_mp3Check, resManager.GetString(@"Mp3InfoTip"));
        // Resources are released only after every string has been read.
        resManager.ReleaseAllResources();
    }
}

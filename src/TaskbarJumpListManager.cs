/*
 * Connects the main window to the Windows taskbar: a jump list with a single user task, the
 * progress bar, an overlay icon, and one thumbnail preview with four toolbar buttons for each
 * image page. The constructor reads titles, tooltips and icon image lists from form resources. It
 * also subscribes to culture changes, so later changes re-read the strings and push them into
 * every live preview. Each page's preview is a TabPreview stored in a table keyed by the page's
 * window handle; the page's events and the taskbar's events both go through that helper. Dispose
 * tears down the listener, jump list tasks, link and image lists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using Microsoft.WindowsAPICodePack.Taskbar;

using ZenviNex;

using EventHandler = System.EventHandler;

internal sealed class TaskbarJumpListManager
{
    /// <summary>
    /// Computed once per process and shared by every instance; it names the jump list created for
    /// the main window.
    /// </summary>
    private static readonly string _AppId = ApplicationUtilities.GetApplicationId(null);

    /// <summary>
    /// The finalizer path passes false, so it only marks the object disposed and releases nothing
    /// managed.
    /// </summary>
    ~TaskbarJumpListManager()
    {
        Dispose(false);
    }

    private bool _disposed;

    private MainForm _mainForm;
    private ILog _log;
    private TaskbarManager _taskbarManager;

    private JumpList _jumpList;
    private JumpListLink _newWindowLink;

    private IStatusStore _settings;

    /// <summary>
    /// Maps a page window handle (the key AddTab stores) to its TabPreview; RemoveTab,
    /// CloseMainFormTab and OnCultureChanged all look entries up here.
    /// </summary>
    private IDictionary _tabbedThumbnails;

    /// <summary>
    /// Plain command icons, indexed by GetIconFromCommand to pick a window icon for each preview.
    /// </summary>
    private ImageList _commandImages;
    /// <summary>
    /// Colored icons used for the four thumbnail toolbar buttons; the four indices below select
    /// from this list.
    /// </summary>
    private ImageList _commandColoredImages;
   
    private int _prevImgIdx;
    private int _playImgIdx;
    private int _pauseImgIdx;
    private int _nextImgIdx;

    private string _prevToolTip;
    private string _playToolTip;
    private string _pauseToolTip;
    private string _nextToolTip;
    
    /// <summary>
    /// Value and maximum are only stored by their setters; they reach the taskbar the next time
    /// SetProgressState2 runs with a state that shows a value.
    /// </summary>
    private int _progressValue;
    private int _progressMaximum;

    private TaskbarProgressBarState _progressState;

    public TaskbarJumpListManager(MainForm mainForm)
    {
        _mainForm         = mainForm;
        _tabbedThumbnails = new Hashtable();

        // The jump list is bound to the main window handle, so the handle is created here if it
        // does not exist yet.
        _jumpList         = JumpList.CreateJumpListForIndividualWindow(_AppId, mainForm.Handle);
        _jumpList.KnownCategoryToDisplay = JumpListKnownCategoryType.Recent;

        // Title, application file name and the plain command images come from the BrowserForm
        // resources; the colored images, button icon indices and tooltips come from MainForm
        // below.
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(
            typeof(BrowserForm));

        string exeDir  = Application.StartupPath;
        string appPath = resources.GetString("$this.ApplicationFile");

        string title   = resources.GetString("$this.Title");

        _commandImages = new ImageList();
        _commandImages.ColorDepth = ColorDepth.Depth32Bit;
        _commandImages.ImageSize  = (Size)(resources.GetObject("imageListCommands.ImageSize"));
        _commandImages.ImageStream = resources.GetObject("imageListCommands.ImageStream") as ImageListStreamer;
        _commandImages.TransparentColor = Color.Transparent;            
        resources.ReleaseAllResources();

        resources = new System.Resources.ResourceManager(typeof(MainForm));

        _commandColoredImages = new ImageList();
        _commandColoredImages.ColorDepth = ColorDepth.Depth32Bit;
        _commandColoredImages.ImageSize  = (Size)(resources.GetObject("imageListColoredCommands.ImageSize"));
        _commandColoredImages.ImageStream = resources.GetObject("imageListColoredCommands.ImageStream") as ImageListStreamer;
        _commandColoredImages.TransparentColor = Color.Transparent;

        _prevImgIdx  = (int)resources.GetObject("toolStripPrev.Image");
        _prevToolTip = resources.GetString("toolStripPrev.ToolTipText");

        _playImgIdx  = (int)resources.GetObject("toolStripPlay.Image");
        _playToolTip = resources.GetString("toolStripPlay.ToolTipText");

        _pauseImgIdx  = (int)resources.GetObject("toolStripPause.Image");
        _pauseToolTip = resources.GetString("toolStripPause.ToolTipText");

        _nextImgIdx   = (int)resources.GetObject("toolStripNext.Image");
        _nextToolTip  = resources.GetString("toolStripNext.ToolTipText");
        resources.ReleaseAllResources();

        // The single user task starts the executable named in the resources from the startup
        // directory, with the localized title as its label.
        _newWindowLink                 = new JumpListLink(Path.Combine(exeDir, appPath), title);
        _newWindowLink.WorkingDirectory = exeDir;
        _newWindowLink.IconReference    = new Microsoft.WindowsAPICodePack.Shell.IconReference(
            @"shell32.dll", 0);

        _jumpList.AddUserTasks(_newWindowLink);
        _jumpList.Refresh();

        // Reading ApplicationSettings creates and caches the settings store, so _settings is
        // always set after construction and Dispose will unregister this listener.
        this.ApplicationSettings.AddFileListener(new FileEventHandler(OnCultureChanged));
    }

    public int GetProgressValue()
    {
        return _progressValue;
    }

    /// <summary>
    /// Stores the value only; call SetProgressState2 afterwards to show it.
    /// </summary>
    public void SetProgressValue2(int value)
    {
        _progressValue = value;
    }

    public int GetProgressMaximum()
    {
        return _progressMaximum;
    }

    public void SetProgressMaximum(int value)
    {
        _progressMaximum = value;
    }

    public MainForm GetWindow()
    {
        return _mainForm;
    }

    /// <summary>
    /// Lazily caches the library's singleton taskbar manager on first use.
    /// </summary>
    private TaskbarManager TaskbarManager
    {
        get
        {
            if (_taskbarManager == null)
            {
                _taskbarManager = TaskbarManager.Instance;
            }
            return _taskbarManager;
        }
    }

    /// <summary>
    /// Resolves the logger on first use and caches it for later exception reports.
    /// </summary>
    protected ILog GetLog()
    {
        if (_log == null)
        {
            ILoggingHandler logger = AppBootstrap.GetInstance().LoggingHandler;
            _log = logger.GetLog(this.GetType());
        }
        return _log;
    }

    private IStatusStore ApplicationSettings
    {
        get
        {
            if (_settings == null) {
                _settings = CultureSettings.Instance();
            }
            return _settings;
        }
    }
    
    /// <summary>
    /// Static check callers can use before constructing this class on platforms without taskbar
    /// support.
    /// </summary>
    public static bool IsTaskbarSupported()
    {
        return TaskbarManager.IsPlatformSupported;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Runs once; later calls skip the cleanup but still set the flag. The new delegate passed to
    /// RemoveFileListener compares equal to the one added in the constructor, because delegate
    /// equality is by target and method.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!_disposed) {
            if (disposing) {
                if (_settings != null) {
                    _settings.RemoveFileListener(new FileEventHandler(OnCultureChanged));
                    _settings = null;
                }

                if (_jumpList != null)
                {
                    // Clearing the user tasks removes the new-window link from the jump list
                    // before the link itself is disposed.
                    _jumpList.ClearAllUserTasks();
                    _jumpList = null;
                }

                if (_newWindowLink != null)
                {
                    _newWindowLink.Dispose();
                    _newWindowLink = null;
                }

                if (_commandImages != null)
                {
                    _commandImages.Dispose();
                    _commandImages = null;
                }

                if (_commandColoredImages != null)
                {
                    _commandColoredImages.Dispose();
                    _commandColoredImages = null;
                }
            }
        }
        _disposed = true;
    }

    /// <summary>
    /// The four button factories each convert one colored image to an icon and pair it with the
    /// tooltip cached for that button; OnCultureChanged can replace the tooltips later.
    /// </summary>
    private ThumbnailToolBarButton CreatePreviewButton()
    {
        System.Drawing.Icon button1Icon = null;
        ImageList.ImageCollection icons = _commandColoredImages.Images;
        button1Icon = ImageUtilities.ToIcon(icons[_prevImgIdx]);

        ThumbnailToolBarButton toolButton1      = new ThumbnailToolBarButton(button1Icon, _prevToolTip);
        return toolButton1;
    }

    private ThumbnailToolBarButton CreatePlayButton()
    {
        System.Drawing.Icon button2Icon = null;
        ImageList.ImageCollection icons = _commandColoredImages.Images;
        button2Icon = ImageUtilities.ToIcon(icons[_playImgIdx]);
        ThumbnailToolBarButton toolButton2      = new ThumbnailToolBarButton(button2Icon, _playToolTip);
        return toolButton2;
    }

    private ThumbnailToolBarButton CreatePauseButton()
    {
        System.Drawing.Icon button3Icon = null;
        ImageList.ImageCollection icons = _commandColoredImages.Images;
        button3Icon = ImageUtilities.ToIcon(icons[_pauseImgIdx]);
        ThumbnailToolBarButton toolButton3      = new ThumbnailToolBarButton(button3Icon, _pauseToolTip);
        return toolButton3;
    }

    private ThumbnailToolBarButton CreateNextButton()
    {
        System.Drawing.Icon button4Icon = null;
        ImageList.ImageCollection icons = _commandColoredImages.Images;
        button4Icon = ImageUtilities.ToIcon(icons[_nextImgIdx]);
        ThumbnailToolBarButton toolButton4      = new ThumbnailToolBarButton(button4Icon, _nextToolTip);
        return toolButton4;
    }

    /// <summary>
    /// Returns null for an index at or past the end of the plain command list, and TabPreview then
    /// leaves the window icon unset. For example, with 10 images, index 12 yields null.
    /// </summary>
    private System.Drawing.Icon GetIconFromCommand(int index)
    {
        if (index >= _commandImages.Images.Count)
        {
            return null;
        }
        return ImageUtilities.ToIcon(_commandImages.Images[index]);
    }

    /// <summary>
    /// Re-reads the localized link title and the four button tooltips, hands the tooltips to every
    /// preview, then refreshes the jump list so the renamed task shows. Any failure is logged, not
    /// rethrown.
    /// </summary>
    private void OnCultureChanged(object sender, CultureEventArgs e)
    {
        try {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(
                typeof(BrowserForm));

            string title   = resources.GetString("$this.Title");

            _newWindowLink.Title = title;
            resources.ReleaseAllResources();

            resources = new System.Resources.ResourceManager(typeof(MainForm));

            _prevToolTip = resources.GetString("toolStripPrev.ToolTipText");
            _playToolTip = resources.GetString("toolStripPlay.ToolTipText");
            _pauseToolTip = resources.GetString("toolStripPause.ToolTipText");
            _nextToolTip  = resources.GetString("toolStripNext.ToolTipText");
            resources.ReleaseAllResources();

            foreach (TabPreview thumbHelper in _tabbedThumbnails.Values) {
                thumbHelper.UpdateTooltips();
            }

            _jumpList.Refresh();                
        } catch (Exception ex) {
            this.GetLog().WriteException(this, ex);
        }
    }

    public void SetOverlayIcon(System.Drawing.Icon icon, string text)
    {
        TaskbarManager.SetOverlayIcon(_mainForm.Handle, icon, text);
    }

    /// <summary>
    /// The int is cast straight to the library's state enum. The state is sent to the taskbar only
    /// when it differs from the cached one. The stored value and maximum are sent on every call
    /// unless the state is NoProgress or Indeterminate. For example, calling twice with the same
    /// state and a new value sends the state once and the value on both calls.
    /// </summary>
    public void SetProgressState2(int state)
    {
        TaskbarProgressBarState pgState = (TaskbarProgressBarState)state;

        if (_progressState != pgState)
        {
            _progressState = pgState;
            TaskbarManager.SetProgressState(_progressState, _mainForm.Handle);
        }            

        if ((_progressState != TaskbarProgressBarState.NoProgress) &&
            (_progressState != TaskbarProgressBarState.Indeterminate))
        {
            TaskbarManager.SetProgressValue(_progressValue, _progressMaximum, _mainForm.Handle);
        }
    }

    private void BringWindowToMinimizedState()
    {
        _mainForm.WindowState = FormWindowState.Minimized;
    }

    private void BringWindowToMaximizedState()
    {
        _mainForm.WindowState = FormWindowState.Maximized;
    }

    /// <summary>
    /// Only a minimized window is restored; a maximized window keeps its state when a preview is
    /// activated.
    /// </summary>
    private void RestoreWindowFromMinimizedState()
    {
        if (_mainForm.WindowState == FormWindowState.Minimized)
        {
            _mainForm.WindowState = FormWindowState.Normal;
        }
    }

    public void AddToRecentItems(string filePath)
    {
        JumpList.AddToRecent(filePath);
    }

    /// <summary>
    /// Registers the preview and the page's toolbar buttons with the taskbar, then stores the
    /// helper under the page handle. A second call for the same handle replaces the stored entry.
    /// </summary>
    public void AddTab(ImagePreviewPage appView)
    {
        TabPreview thumbHelper = new TabPreview(this, appView);
        thumbHelper.AddToTaskbar(this.TaskbarManager);
        _tabbedThumbnails[appView.Handle] = thumbHelper;
    }
    
    /// <summary>
    /// Unregisters the preview, drops the table entry and disposes the helper; pages with no entry
    /// are ignored.
    /// </summary>
    public void RemoveTab(ImagePreviewPage appView)
    {
        TabPreview thumbHelper = _tabbedThumbnails[appView.Handle] as TabPreview;
        if (thumbHelper != null)
        {
            thumbHelper.RemoveFromTaskbar(this.TaskbarManager);
            _tabbedThumbnails.Remove(appView.Handle);
            thumbHelper.Dispose();
        }
    }

    private void SelectMainFormTab(ImagePreviewPage appView)
    {
        _mainForm.SelectTab(appView);
    }

    /// <summary>
    /// Called from the taskbar close button. The page's own close runs first, and only if it
    /// reports success are the helper and the page disposed. A false result lets the caller cancel
    /// the taskbar close.
    /// </summary>
    private bool CloseMainFormTab(ImagePreviewPage appView)
    {
        IntPtr handle = appView.Handle;
        if (_mainForm.CloseTab(appView, true, false))
        {
            TabPreview thumbHelper = _tabbedThumbnails[handle] as TabPreview;
            if (thumbHelper != null)
            {
                _tabbedThumbnails.Remove(handle);
                thumbHelper.Dispose();
            }
            appView.Dispose();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only pages whose preview was added through AddTab are marked active.
    /// </summary>
    public void SetActiveTab(ImagePreviewPage appView)
    {
        TabbedThumbnailManager manager = this.TaskbarManager.TabbedThumbnail;
        if (manager.IsThumbnailPreviewAdded(appView))
        {
            manager.SetActiveTab(appView);
        }
    }

    #region Private Helper class

    /// <summary>
    /// Owns one page's tabbed thumbnail and four toolbar buttons. It routes taskbar clicks to page
    /// navigation and page events to button states and preview refreshes.
    /// </summary>
    private sealed class TabPreview
    {
        private bool _disposed;

        ~TabPreview()
        {
            Dispose(false);
        }

        private ILog     _log;

        private TaskbarJumpListManager _manager;

        private ImagePreviewPage    _appView;

        private ThumbnailToolBarButton _btnPrev;
        private ThumbnailToolBarButton _btnPlay;
        private ThumbnailToolBarButton _btnPause;
        private ThumbnailToolBarButton _btnNext;

        private TabbedThumbnail _thumbnail;
        
        public TabPreview(TaskbarJumpListManager manager, ImagePreviewPage appView)
        {
            _manager = manager;

            _appView = appView;

            // Create the TabbedThumbnail object using 
            // 1. The main application window handle as the parent
            // 2. The tab window handle

            _thumbnail = new TabbedThumbnail(manager.GetWindow().Handle, appView);

            _thumbnail.Title    = appView.Text;
            _thumbnail.Tooltip  = appView.ToolTipText;

            _thumbnail.DisplayFrameAroundBitmap = true;

            // Chooses the window icon index: 2 by default; the current file's index in the
            // document's file set when there is a set and a current path; otherwise 14 or 12 when
            // the frame's Y resolution is 2 or 3. For example, no file set and a resolution of 3
            // gives index 12.
            ImageDocument document = appView.Model();

            int result = 2;
            IFileSet fileSet = document.GetFileSet();

            if (fileSet != null) {
                object currentFile = document.GetFilePath();
                if (currentFile != null) {
                    result = fileSet.GetIndexOf(currentFile);
                }
            } else {
                IImageFrame frame = document.GetFrame();
                if (frame != null) {
                    switch (frame.GetYResolution()) {
                        case 2:
                            result = 14;
                            break;
                        case 3:
                            result = 12;
                            break;
                    }
                }
            }

            System.Drawing.Icon icon = manager.GetIconFromCommand(result);
            if (icon != null)
            {
                _thumbnail.SetWindowIcon(icon);
            }

            // Attach the required event handlers
            _thumbnail.TabbedThumbnailActivated += TabbedThumbnail_Activate;
            _thumbnail.TabbedThumbnailClosed    += TabbedThumbnail_Close;
            _thumbnail.TabbedThumbnailMaximized += TabbedThumbnail_Maximize;
            _thumbnail.TabbedThumbnailMinimized += TabbedThumbnail_Minimize;
            _thumbnail.TabbedThumbnailBitmapRequested += TabbedThumbnail_PreviewRequest;

            // Create the thumbnail buttons and attach the handlers for each of them
            _btnPrev  = manager.CreatePreviewButton();
            // Click handlers are wired so Button1 through Button4 call FirstPage, PreviousPage,
            // NextPage and LastPage on the page.
            _btnPrev.Click += new EventHandler<ThumbnailButtonClickedEventArgs>(Button1_Click);

            _btnPlay  = manager.CreatePlayButton();
            _btnPlay.Click += new EventHandler<ThumbnailButtonClickedEventArgs>(Button2_Click);

            _btnPause = manager.CreatePauseButton();
            _btnPause.Click += new EventHandler<ThumbnailButtonClickedEventArgs>(Button3_Click);

            _btnNext  = manager.CreateNextButton();
            _btnNext.Click += new EventHandler<ThumbnailButtonClickedEventArgs>(Button4_Click);

            // Subscribes to the page events before the first state update, so later loads and
            // label changes keep the buttons in step.
            AddMainViewEventHandler(_appView);
            UpdateButtonStates();
        }

        protected ILog GetLog()
        {
            if (_log == null)
            {
                ILoggingHandler logger = AppBootstrap.GetInstance().LoggingHandler;
                _log = logger.GetLog(this.GetType());
            }
            return _log;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unsubscribes from the page and from every button and thumbnail event before disposing
        /// them, so no handler runs on a disposed helper. The finalizer path only sets the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed) {
                if (disposing) {
                    RemoveMainViewEventHandler(_appView);
                    if (_btnPrev != null) {
                        _btnPrev.Click -= new EventHandler<ThumbnailButtonClickedEventArgs>(Button1_Click);
                        _btnPrev.Dispose();
                        _btnPrev = null;
                    }

                    if (_btnPlay != null) {
                        _btnPlay.Click -= new EventHandler<ThumbnailButtonClickedEventArgs>(Button2_Click);
                        _btnPlay.Dispose();
                        _btnPlay = null;
                    }

                    if (_btnPause != null) {
                        _btnPause.Click -= new EventHandler<ThumbnailButtonClickedEventArgs>(Button3_Click);
                        _btnPause.Dispose();
                        _btnPause = null;
                    }

                    if (_btnNext != null) {
                        _btnNext.Click -= new EventHandler<ThumbnailButtonClickedEventArgs>(Button4_Click);
                        _btnNext.Dispose();
                        _btnNext = null;
                    }

                    if (_thumbnail != null) {
                        _thumbnail.TabbedThumbnailActivated -= TabbedThumbnail_Activate;
                        _thumbnail.TabbedThumbnailClosed    -= TabbedThumbnail_Close;
                        _thumbnail.TabbedThumbnailMaximized -= TabbedThumbnail_Maximize;
                        _thumbnail.TabbedThumbnailMinimized -= TabbedThumbnail_Minimize;

                        _thumbnail.TabbedThumbnailBitmapRequested -= TabbedThumbnail_PreviewRequest;

                        _thumbnail.Dispose();
                        _thumbnail = null;
                    }
                }
            }
            _disposed = true;
        }

        /// <summary>
        /// Reads the owner's private tooltip fields directly; called after OnCultureChanged has
        /// re-read them.
        /// </summary>
        public void UpdateTooltips()
        {
            this._btnPrev.Tooltip = _manager._prevToolTip;
            this._btnPlay.Tooltip = _manager._playToolTip;
            this._btnNext.Tooltip = _manager._nextToolTip;
            this._btnPause.Tooltip = _manager._pauseToolTip;
        }

        /// <summary>
        /// Without a document every button is disabled. Otherwise the second button is enabled past
        /// the first page and the third before the last page (or when there are zero pages); the
        /// first and fourth are enabled unless there is exactly one page. For example, 5 pages at
        /// index 0 enables all but the second button; 1 page disables all four.
        /// </summary>
        public void UpdateButtonStates()
        {
            ImageDocument document = null;
            if (_appView != null)
            {
                document = _appView.Model();
            }

            if (document == null)
            {
                _btnPrev.Enabled = false;
                _btnPlay.Enabled = false;
                _btnNext.Enabled = false;
                _btnPause.Enabled = false;

                return;
            }

            this._btnPlay.Enabled  = document.GetPageIndex() > 0;
            this._btnPause.Enabled = (document.GetPageCount() == 0) ||
                (document.GetPageIndex() < document.GetPageCount() - 1);

            if (document.GetPageCount() != 1) {
                this._btnPrev.Enabled = true;
                this._btnNext.Enabled = true;
            } else {
                this._btnPrev.Enabled = false;
                this._btnNext.Enabled = false;
            }
        }

        /// <summary>
        /// The buttons attach to the page's window handle, so each preview shows its own toolbar.
        /// </summary>
        public void AddToTaskbar(TaskbarManager taskbarManager)
        {
            taskbarManager.TabbedThumbnail.AddThumbnailPreview(_thumbnail);
            taskbarManager.ThumbnailToolBars.AddButtons(_appView.Handle,
                _btnPrev, _btnPlay, _btnPause, _btnNext);
        }

        /// <summary>
        /// Only the preview is removed here; the buttons are disposed later in Dispose.
        /// </summary>
        public void RemoveFromTaskbar(TaskbarManager taskbarManager)
        {
            taskbarManager.TabbedThumbnail.RemoveThumbnailPreview(_thumbnail);
        }

        /// <summary>
        /// Marks the preview stale so the taskbar asks for a new bitmap through
        /// TabbedThumbnail_PreviewRequest.
        /// </summary>
        public void RefreshPreview()
        {
            _thumbnail.InvalidatePreview();
        }

        /// <summary>
        /// Returns false at the first missing piece (page, thumbnail, document, current frame,
        /// thumbnail image); the request handler then leaves the event unhandled.
        /// </summary>
        public bool TryProvideBitmap()
        {
            if (_appView == null) {
                return false;
            }

            if (_thumbnail == null) {
                return false;
            }
            ImageDocument document = _appView.Model();
            if (document == null) {
                return false;
            }
            IImageFrame frame = document.GetCurrentFrame();
            if (frame == null) {
                return false;
            }
            
            Image tabImage = frame.GetThumbnail();
            if (tabImage == null) {
                return false;
            }

            // Scales the frame thumbnail to the image box's client size; the scaled bitmap is
            // disposed when this block ends, right after SetImage.
            using (Bitmap bmp = new Bitmap(tabImage, _appView.ImageBox().ClientSize)) {
                _thumbnail.SetImage(bmp);
            }
            return true;
        }


        #region Declare Event Handlers


        private void AddMainViewEventHandler(ImagePreviewPage appView)
        {
            appView.AddLabelChanged(new EventHandler(OnPage_LabelChanged));
            appView.AddImageLoaded(new EventHandler(OnPage_ImageLoaded));
            appView.AddRefreshed(new EventHandler(OnPage_Refreshed));
        }

        /// <summary>
        /// Fresh delegates match the ones added in AddMainViewEventHandler because delegate
        /// equality compares target and method.
        /// </summary>
        private void RemoveMainViewEventHandler(ImagePreviewPage appView)
        {
            appView.RemoveRefreshed(new EventHandler(OnPage_Refreshed));
            appView.RemoveImageLoaded(new EventHandler(OnPage_ImageLoaded));
            appView.RemoveLabelChanged(new EventHandler(OnPage_LabelChanged));
        }


        /// <summary>
        /// A plain refresh only invalidates the preview; the page count and index are not
        /// rechecked.
        /// </summary>
        private void OnPage_Refreshed(object sender, EventArgs e)
        {
            try {
                RefreshPreview();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }

        /// <summary>
        /// A new image can change the page count and index, so button states are recomputed before
        /// the preview is invalidated.
        /// </summary>
        private void OnPage_ImageLoaded(object sender, EventArgs e)
        {
            try {
                UpdateButtonStates();                    
                RefreshPreview();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }
        
        private void OnPage_LabelChanged(object sender, EventArgs e)
        {
            try {
                UpdateButtonStates();
                RefreshPreview();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }
        
        /// <summary>
        /// Each taskbar handler selects this page's tab first, so the window action applies with
        /// the matching page shown. Exceptions are logged and swallowed.
        /// </summary>
        private void TabbedThumbnail_Minimize(object sender, TabbedThumbnailEventArgs e)
        {
            try {
                _manager.SelectMainFormTab(_appView);
                _manager.BringWindowToMinimizedState();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }
        
        private void TabbedThumbnail_Maximize(object sender, TabbedThumbnailEventArgs e)
        {
            try {
                _manager.SelectMainFormTab(_appView);
                _manager.BringWindowToMaximizedState();
                RefreshPreview();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }
        
        /// <summary>
        /// Setting Cancel when the page refuses to close keeps the preview on the taskbar.
        /// </summary>
        private void TabbedThumbnail_Close(object sender, TabbedThumbnailClosedEventArgs e)
        {
            try {
                if (!_manager.CloseMainFormTab(_appView)) {
                    e.Cancel = true;
                }
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }
        
        private void TabbedThumbnail_Activate(object sender, TabbedThumbnailEventArgs e)
        {
            try {
                _manager.SelectMainFormTab(_appView);
                _manager.RestoreWindowFromMinimizedState();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }
        
        /// <summary>
        /// Handled is true only when a bitmap was supplied; if an exception is thrown, Handled
        /// keeps whatever value it had before the call.
        /// </summary>
        private void TabbedThumbnail_PreviewRequest(object sender, TabbedThumbnailBitmapRequestedEventArgs e)
        {
            try {
                e.Handled = this.TryProvideBitmap();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }


        private void Button1_Click(object sender, ThumbnailButtonClickedEventArgs e)
        {
            try {
                _appView.FirstPage();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }

        private void Button2_Click(object sender, ThumbnailButtonClickedEventArgs e)
        {
            try {
                _appView.PreviousPage();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }

        private void Button3_Click(object sender, ThumbnailButtonClickedEventArgs e) {
            try {
                _appView.NextPage();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }

        private void Button4_Click(object sender, ThumbnailButtonClickedEventArgs e)
        {
            try {
                _appView.LastPage();
            } catch (Exception ex) {
                this.GetLog().WriteException(this, ex);
            }
        }
        #endregion

       
    }

    #endregion
}

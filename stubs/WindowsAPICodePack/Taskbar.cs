// Stand-in for the Windows API Code Pack taskbar and jump list (Microsoft.WindowsAPICodePack.Taskbar,
// .Shell.IconReference): the members TaskbarJumpListManager calls. The Windows 7 taskbar is not
// there outside Windows, so TaskbarManager.IsPlatformSupported is false, which keeps the viewer
// from making the manager; making a jump list, taskbar button or tab preview throws
// PlatformNotSupportedException.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Shell
{
    /// <summary>
    /// An icon in a module, by its index.
    /// </summary>
    public struct IconReference
    {
        public IconReference(string moduleName, int resourceId)
        {
            ModuleName = moduleName;
            ResourceId = resourceId;
        }

        public string ModuleName { get; set; }

        public int ResourceId { get; set; }
    }
}

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress = 0,
        Indeterminate = 1,
        Normal = 2,
        Error = 4,
        Paused = 8,
    }

    public enum JumpListKnownCategoryType
    {
        Neither = 0,
        Recent = 1,
        Frequent = 2,
    }

    public class TaskbarManager
    {
        private TaskbarManager()
        {
        }

        /// <summary>
        /// False: the taskbar extensions exist on Windows 7 and later only.
        /// </summary>
        public static bool IsPlatformSupported
        {
            get { return false; }
        }

        public static TaskbarManager Instance
        {
            get { throw new PlatformNotSupportedException(); }
        }

        public TabbedThumbnailManager TabbedThumbnail
        {
            get { throw new PlatformNotSupportedException(); }
        }

        public ThumbnailToolBarManager ThumbnailToolBars
        {
            get { throw new PlatformNotSupportedException(); }
        }

        public void SetOverlayIcon(IntPtr windowHandle, Icon icon, string accessibilityText)
        {
            throw new PlatformNotSupportedException();
        }

        public void SetProgressState(TaskbarProgressBarState state, IntPtr windowHandle)
        {
            throw new PlatformNotSupportedException();
        }

        public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle)
        {
            throw new PlatformNotSupportedException();
        }
    }

    public class JumpList
    {
        private JumpList()
        {
        }

        public JumpListKnownCategoryType KnownCategoryToDisplay { get; set; }

        public static JumpList CreateJumpListForIndividualWindow(string appId, IntPtr windowHandle)
        {
            throw new PlatformNotSupportedException();
        }

        public static void AddToRecent(string destination)
        {
            throw new PlatformNotSupportedException();
        }

        public void AddUserTasks(params JumpListLink[] tasks)
        {
            throw new PlatformNotSupportedException();
        }

        public void Refresh()
        {
            throw new PlatformNotSupportedException();
        }

        public void ClearAllUserTasks()
        {
            throw new PlatformNotSupportedException();
        }
    }

    /// <summary>
    /// A task of a jump list: a program to start, with its title.
    /// </summary>
    public class JumpListLink : IDisposable
    {
        public JumpListLink(string pathValue, string titleValue)
        {
            Path = pathValue;
            Title = titleValue;
        }

        public string Path { get; set; }

        public string Title { get; set; }

        public string WorkingDirectory { get; set; }

        public Shell.IconReference IconReference { get; set; }

        public void Dispose()
        {
        }
    }

    public class TabbedThumbnailManager
    {
        private TabbedThumbnailManager()
        {
        }

        public void AddThumbnailPreview(TabbedThumbnail preview)
        {
            throw new PlatformNotSupportedException();
        }

        public void RemoveThumbnailPreview(TabbedThumbnail preview)
        {
            throw new PlatformNotSupportedException();
        }

        public bool IsThumbnailPreviewAdded(Control control)
        {
            throw new PlatformNotSupportedException();
        }

        public void SetActiveTab(Control control)
        {
            throw new PlatformNotSupportedException();
        }
    }

    public class ThumbnailToolBarManager
    {
        private ThumbnailToolBarManager()
        {
        }

        public void AddButtons(IntPtr windowHandle, params ThumbnailToolBarButton[] buttons)
        {
            throw new PlatformNotSupportedException();
        }
    }

    public class ThumbnailToolBarButton : IDisposable
    {
        public ThumbnailToolBarButton(Icon icon, string tooltip)
        {
            throw new PlatformNotSupportedException();
        }

        public event EventHandler<ThumbnailButtonClickedEventArgs> Click;

        public bool Enabled { get; set; }

        public string Tooltip { get; set; }

        public void Dispose()
        {
        }
    }

    public class TabbedThumbnail : IDisposable
    {
        public TabbedThumbnail(IntPtr parentWindowHandle, Control control)
        {
            throw new PlatformNotSupportedException();
        }

        public event EventHandler<TabbedThumbnailEventArgs> TabbedThumbnailActivated;

        public event EventHandler<TabbedThumbnailClosedEventArgs> TabbedThumbnailClosed;

        public event EventHandler<TabbedThumbnailEventArgs> TabbedThumbnailMaximized;

        public event EventHandler<TabbedThumbnailEventArgs> TabbedThumbnailMinimized;

        public event EventHandler<TabbedThumbnailBitmapRequestedEventArgs> TabbedThumbnailBitmapRequested;

        public string Title { get; set; }

        public string Tooltip { get; set; }

        public bool DisplayFrameAroundBitmap { get; set; }

        public void SetWindowIcon(Icon icon)
        {
            throw new PlatformNotSupportedException();
        }

        public void SetImage(Bitmap bitmap)
        {
            throw new PlatformNotSupportedException();
        }

        public void InvalidatePreview()
        {
            throw new PlatformNotSupportedException();
        }

        public void Dispose()
        {
        }
    }

    public class ThumbnailButtonClickedEventArgs : EventArgs
    {
    }

    public class TabbedThumbnailEventArgs : EventArgs
    {
    }

    public class TabbedThumbnailClosedEventArgs : TabbedThumbnailEventArgs
    {
        public bool Cancel { get; set; }
    }

    public class TabbedThumbnailBitmapRequestedEventArgs : TabbedThumbnailEventArgs
    {
        public bool Handled { get; set; }
    }
}

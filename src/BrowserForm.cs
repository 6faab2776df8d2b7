/*
 * Declares a Windows Forms window whose fields hold its controls, menus, image lists, viewers and
 * the service objects it works with. Both constructors build the control tree through
 * InitializeComponent, and one also records a label format string. Subscribers to a context event
 * are kept in one multicast delegate that is changed under a lock. Dispose releases the component
 * container before the base form cleans up.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZenviNex;
using static ZenviNex.OleHelper;

internal sealed partial class BrowserForm : System.Windows.Forms.Form
{
	private bool isLoaded;
	private readonly string LabelFormat;
	private string TitleFormat;
	/// <summary>
	/// Static readonly, so both resource names are resolved once, when the type is first
	/// initialized, by passing string-table entries through ResourceHelper.
	/// </summary>
	private static readonly string ResourceBaseName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
	private static readonly string ResourceFileName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936579131));
	private ILog log;
	private IFileSet CurrentItem;
	private IImageLoader commandContext;
	private ICustomContext context;
	private CommandExecutor commandExecutor;
	private ImageCommand activeCommand;
	private Brush CheckerBrush;
	private IImageFrame currentPreview;
	private PreviewProvider previewProvider;
	private ListViewItem focusedItem;
	private IDeviceSession serviceHost;
	private IAppSettingsStore historyStack;
	private string captionText;
	private string encodingName;
	private string emptyText;
	private string statusText;
	private string LastSearchText;
	private string defaultItemText;
	/// <summary>
	/// Static, so one counter is shared by every BrowserForm instance.
	/// </summary>
	private static uint commandCount;
	private RichTextBoxFinds SearchOptions;
	private string[] items;
	private ResourceManager resources;
	private Control activeControl;
	private ByteViewer HexViewer;
	private bool isDirty;
	private IRichEditOle richEditOle;
	private BrowserForm.ContextEventHandler contextHandler;
	private Panel topPanel;
	private Label titleLabel;
	private Label DetailLabel;
	private ToolTip toolTip;
	private HelpProvider helpProvider;
	private ErrorProvider errorProvider;
	private Panel bottomPanel;
	private Label footerLabel;
	private Label statusLabel;
	private ContextMenu listContextMenu;
	private MenuItem ListViewMenu;
	private MenuItem DetailsViewMenu;
	private MenuItem LargeIconViewMenu;
	private MenuItem SmallIconViewMenu;
	private ImageList smallImages;
	private ImageList largeImages;
	private Panel toolbarPanel;
	private ToolBar mainToolBar;
	private ToolBarButton ItemToolButton;
	private ToolBarButton ViewToolButton;
	private ListView ItemList;
	private ColumnHeader DefaultColumn;
	private CheckBox keepSettingsCheck;
	private Splitter mainSplitter;
	private Panel errorHost;
	private ToolBarButton reloadButton;
	private ColumnHeader sizeColumn;
	private Panel previewHost;
	private PictureBox patternBox;
	private Panel filterPanel;
	private CheckBox autoSelectCheck;
	private Panel SearchPanel;
	private RichTextBox ContentBox;
	private ImageList toolbarImages;
	private ImageList treeImages;
	private ContextMenu treeContextMenu;
	private MenuItem AlignDefaultMenu;
	private MenuItem AlignLeftMenu;
	private MenuItem AlignTopMenu;
	private MenuItem AlignSnapToGridMenu;
	private ContextMenu tabContextMenu;
	private MenuItem SortAscendingMenu;
	private MenuItem SortDescendingMenu;
	private MenuItem SortNoneMenu;
	private ToolBarButton SortToolButton;
	private ToolBarButton AlignToolButton;
	private ImageList buttonImages;
	private Label IconLabel;
	private Label StatusLabel;
	private ToolBarButton exportButton;
	private FolderBrowserDialog folderDialog;
	private ContextMenu pathContextMenu;
	private MenuItem CopyMenu;
	private MenuItem CutMenu;
	private MenuItem PasteMenu;
	private ComboBox formatCombo;
	private Label countLabel;
	private Timer refreshTimer;
	private MenuItem findMenuItem;
	private MenuItem FindNextMenu;
	private MenuItem SelectAllMenu;
	private ContextMenu editContextMenu;
	private MenuItem editMenuCut;
	private MenuItem editMenuCopy;
	private MenuItem editMenuPaste;
	private MenuItem ColumnsMenu;
	private MenuItem editMenuSelectAll;
	private Button okButton;
	private Button cancelButton;
	private Button actionButton;
	private MenuItem exitMenuItem;
	private IContainer components;
	/// <summary>
	/// This constructor leaves LabelFormat null.
	/// </summary>
	public BrowserForm():base()
	{
		InitializeComponent();
	}

	public BrowserForm(string e):base()
	{
		InitializeComponent();
		// LabelFormat is readonly and can only be set here; it is assigned after
		// InitializeComponent, so anything run during InitializeComponent still sees it as null.
		LabelFormat = e;
	}

	/// <summary>
	/// Synchronized locks the instance, so concurrent add and remove calls cannot overwrite each
	/// other's read-modify-write of contextHandler. Delegate.Combine returns a new delegate rather
	/// than changing the old one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void AddStatusChanged(BrowserForm.ContextEventHandler e)
	{
		contextHandler = (BrowserForm.ContextEventHandler)Delegate.Combine(contextHandler, e);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void RemoveStatusChanged(BrowserForm.ContextEventHandler e)
	{
		// Delegate.Remove drops the last matching entry from the invocation list, returns the list
		// unchanged if the handler is absent, and gives null when the only handler is removed.
		contextHandler = (BrowserForm.ContextEventHandler)Delegate.Remove(contextHandler, e);
	}

	protected override void Dispose(bool e)
	{
		// The container is disposed only on an explicit Dispose (e true), not on the finalizer
		// path; the null check covers a form that never created its container.
		if (e && components != null)
			components.Dispose();
		// Always runs, so the base form still releases its window handle and child controls.
		base.Dispose(e);
	}
}

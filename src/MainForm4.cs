/*
 * Declares a Windows Forms window that holds editing state, several service references, and many
 * control fields. Two resource names are resolved once for the whole type. The constructor only
 * calls InitializeComponent. AddFinished and RemoveFinished maintain a multicast
 * ContextChangedHandler under a lock on the form. Dispose releases the components container before
 * the base form cleans up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using ZenviNex;

sealed internal partial class MainForm4 : System.Windows.Forms.Form
{
	/// <summary>
	/// Both static names are computed once, when the type is first initialized. Each one looks up a
	/// string by its integer key and passes it to ResourceHelper.GetResourceName. An exception from
	/// either call surfaces as a TypeInitializationException the first time MainForm4 is used.
	/// </summary>
	static readonly string imageResourceName 
		= ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
	static readonly string dataResourceName 
		= ResourceHelper.GetResourceName(StringTable.LookupString(-1936697207));

	/// <summary>
	/// Apart from InitializeComponent, nothing is set here. Every field this constructor doesn't
	/// touch keeps its default value (null, zero or false) until other code assigns it.
	/// </summary>
	public MainForm4()
	{
		this.InitializeComponent();
	}


	/// <summary>
	/// These state fields are not initialized in the declarations or the constructor. hasChanges
	/// and isLoading therefore start false, and the counters and pageIndex start at zero.
	/// </summary>
	private bool hasChanges;

	private FormWindowState windowState;

	private Size canvasSize;
	private Point lastMouseLocation;
	private Size originalSize;

	private Rectangle originalRect;
	private Rectangle gridBounds;

	private IImageFrame pageImage;
	private IImageFrame currentImage;
	private IImageItem dataModel;

	private Brush backgroundBrush;

	//Internal classes references:
	private ILog log;
	private IFileSet chooser;
	private IImageLoader imageLoader;
	private ICustomContext context;
	private CommandExecutor commandExecutor;
	private IAppSettingsStore selectionModel;
	private IDeviceSession imageRenderer;

	private string sourcePath;
	private string headerText;
	private string statusText;
	private string filterText;
	private string infoText;
	private string fileFilterText;
	private string caption;

	private bool isLoading;

	private int pageIndex;
	private int ellipseCounter;
	private int filledRectangleCounter;
	private int filledEllipseCounter;
	private int columnCount;

	/// <summary>
	/// Holds the combined invocation list built by AddFinished and RemoveFinished. It is null while
	/// no handler is attached, so any code that invokes it must check for null first.
	/// </summary>
	private ContextChangedHandler contextChangedHandler;

	private System.Windows.Forms.Panel headerPanel;
	private System.Windows.Forms.PictureBox thumbnailBox;
	private System.Windows.Forms.Label titleLabel;
	private System.Windows.Forms.Label subtitleLabel;
	private System.Windows.Forms.ToolTip toolTip;
	private System.Windows.Forms.HelpProvider helpProvider;
	private System.Windows.Forms.ErrorProvider errorProvider;
	private System.Windows.Forms.Panel detailsPanel;
	private System.Windows.Forms.Label nameLabel;
	private System.Windows.Forms.Label sizeLabel;
	private System.Windows.Forms.Label dateLabel;
	private System.Windows.Forms.TextBox heightBox;
	private System.Windows.Forms.Label pathLabel;
	private System.Windows.Forms.TextBox widthBox;
	private System.Windows.Forms.Button browseButton;
	private System.Windows.Forms.Button applyButton;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.Label widthLabel;
	private System.Windows.Forms.Label heightLabel;
	private System.Windows.Forms.TextBox qualityTextBox;
	private System.Windows.Forms.GroupBox optionsGroup;
	private System.Windows.Forms.TextBox leftBox;
	private System.Windows.Forms.Panel imagePanel;
	private System.Windows.Forms.PictureBox previewBox;
	private System.Windows.Forms.GroupBox filterGroup;
	private System.Windows.Forms.ImageList smallImages;
	private System.Windows.Forms.ContextMenu itemMenu;
	private System.Windows.Forms.MenuItem largeIconsItem;
	private System.Windows.Forms.MenuItem deleteMenuItem;
	private System.Windows.Forms.MenuItem listItem;
	private System.Windows.Forms.MenuItem copyMenuItem;
	private System.Windows.Forms.ImageList toolbarImages;
	private System.Windows.Forms.ImageList largeImageList;
	private System.Windows.Forms.OpenFileDialog openDialog;
	private System.Windows.Forms.Timer refreshTimer;
	private System.Windows.Forms.ContextMenu listMenu;
	private System.Windows.Forms.ListView fileList;
	private System.Windows.Forms.ToolBar mainToolBar;
	private System.Windows.Forms.ToolBarButton addButton;
	private System.Windows.Forms.ToolBarButton removeButton;
	private System.Windows.Forms.ToolBarButton deleteToolButton;
	private System.Windows.Forms.ToolBarButton moveDownButton;
	private System.Windows.Forms.ToolBarButton toolButton;
	private System.Windows.Forms.ToolBarButton helpButton;
	private System.Windows.Forms.ToolBarButton cropButton;
	private System.Windows.Forms.ToolBarButton undoButton;
	private System.Windows.Forms.NumericUpDown countUpDown;
	private System.Windows.Forms.Label countLabel;
	private System.Windows.Forms.ColumnHeader detailsColumn;
	private System.Windows.Forms.MenuItem fileMenuItem;
	private System.Windows.Forms.MenuItem editMenuItem;
	private System.Windows.Forms.MenuItem fileMenuItem2;
	private System.Windows.Forms.MenuItem editMenuItem2;
	private System.Windows.Forms.MenuItem helpMenuItem;
	private System.Windows.Forms.MenuItem exportMenuItem;
	private System.Windows.Forms.MenuItem helpMenuItem2;
	private System.Windows.Forms.MenuItem itemMenuItem;
	private System.Windows.Forms.ToolBarButton printButton;
	private System.Windows.Forms.MenuItem closeMenuItem;
	private System.Windows.Forms.ContextMenu treeMenu;
	private System.Windows.Forms.MenuItem expandMenuItem;
	private System.Windows.Forms.MenuItem collapseMenuItem;
	private System.Windows.Forms.MenuItem selectAllMenuItem;
	private System.Windows.Forms.MenuItem moveUpMenuItem;
	private System.Windows.Forms.MenuItem moveDownMenuItem;
	private System.Windows.Forms.MenuItem pasteMenuItem;
	private System.Windows.Forms.MenuItem cutMenuItem;
	private System.Windows.Forms.MenuItem duplicateMenuItem;
	private System.Windows.Forms.MenuItem propertiesMenuItem;
	private System.Windows.Forms.ToolBarButton redoButton;
	private System.Windows.Forms.MenuItem aboutMenuItem;
	private System.Windows.Forms.ContextMenu pageMenu;
	private System.Windows.Forms.MenuItem pageMenuItem;

	/// <summary>
	/// The container owned by this form; Dispose releases it.
	/// </summary>
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Synchronized on an instance method locks on this form for the duration of the call. This
	/// stops a concurrent add and remove from overwriting each other's read-modify-write of
	/// contextChangedHandler. When the field is null, Delegate.Combine returns the handler itself,
	/// so the first add simply stores it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void AddFinished(ContextChangedHandler handler)
	{
		this.contextChangedHandler = (ContextChangedHandler)Delegate.Combine(this.contextChangedHandler, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal void RemoveFinished(ContextChangedHandler handler)
	{
		// Delegate.Remove drops the last matching occurrence of the handler's invocation list. If
		// there is no match, the field is left unchanged. Removing the only remaining handler sets
		// the field to null.
		this.contextChangedHandler = (ContextChangedHandler)Delegate.Remove(this.contextChangedHandler, handler);
	}

	protected override void Dispose(bool disposing)
	{
		// The components container is disposed only on an explicit Dispose (disposing true), not
		// on a finalizer pass, and only if it was ever created.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		// This base call runs whether or not disposing is true, so the base Form always gets to
		// release its own resources.
		base.Dispose(disposing);
	}
}

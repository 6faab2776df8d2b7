/*
 * Holds the state of the application's main Windows Forms window: text and path strings, a save
 * counter shared by every instance, service references typed by interfaces, icons, flags, two tab
 * indexes, and a long list of menu, toolbar, status bar and dialog controls. Both constructors
 * call InitializeComponent before doing anything else, and the constructor that takes arguments
 * then stores the array it was given. A static resource name is computed once, when the type is
 * first used, and every instance shares it. Dispose releases the components container only when
 * called with disposing set to true, and always passes the call on to the base Form.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

using ZenviNex.WIAAutomation;

internal sealed partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Non-generic dictionary, so keys and values are typed as object and each read needs a cast to
    /// its real type. The field is null until assigned, so any lookup has to come after it is set.
    /// </summary>
    private System.Collections.IDictionary propertyTable;

    /// <summary>
    /// Text fields for titles, paths, status and search. As reference fields they start as null,
    /// not as empty strings. Code that reads one before it is set must therefore allow for null,
    /// for example by using string.IsNullOrEmpty rather than checking Length.
    /// </summary>
    private string titleText;
    private string filePathText;
    private string statusText;
    private string searchText;
    private string lastOpenedPath;
    private string lastSavedPath;
    private string recentFileText;
    private string exportPathText;
    private string captionText;
    private string headingText;

    /// <summary>
    /// Set only by the constructor that takes arguments. A form built with the parameterless
    /// constructor leaves this null, so readers must check for null as well as for an empty array.
    /// </summary>
    private string[] startupArgs;
    /// <summary>
    /// Static, so a single count is shared by every MainForm in the process rather than kept for
    /// each window. As a uint it can never go negative. In the default unchecked context,
    /// incrementing it past 4294967295 wraps it to 0 instead of throwing.
    /// </summary>
    private static uint SaveCount;

    /// <summary>
    /// The array reference starts as null. It holds StatusBarPanel references, so filling it shares
    /// the panel objects declared below rather than copying them.
    /// </summary>
    private System.Windows.Forms.StatusBarPanel[] statusPanels;

    /// <summary>
    /// Services are held through interfaces, so any implementation can be supplied. The field names
    /// do not match their interface types, so trace a call by the declared type, not by the field
    /// name.
    /// </summary>
    private IOptionsSettingsStore documentModel;
    private IAppSettingsStore layoutManager;
    private IStatusStore layoutWatcher;
    private IDeviceSession commandWatcher;
    private ITokenStore logService;
    private IEventSource historyTracker;

    /// <summary>
    /// Logger typed as ZenviNex.ILog. It is null until assigned, so a logging call made before then
    /// fails.
    /// </summary>
    private ZenviNex.ILog logger;

    private System.Drawing.Icon mainIcon;
    private System.Drawing.Icon alternateIcon;

    /// <summary>
    /// All three flags default to false. A newly built form therefore counts as not dirty, not busy
    /// and not read-only until code sets a flag.
    /// </summary>
    private bool isDirty;
    private bool isBusy;
    private bool isReadOnly;

    private PasswordAppContext zoomController;
    private FilePreviewControl primaryOpenDialog;
    private FilePreviewControl recentOpenDialog;
    private FilePreviewControl exportOpenDialog;
    private FilePreviewControl importOpenDialog;
    private FilePreviewControl toolTipTextFifth;
    private ImagePreviewDialog rulerController;
    private DockDragFilter printSettings;
    private TaskbarJumpListManager closeListener;
    private ZenviNex.CommandExecutor commandExecutor;
    private StringPair selectionModel;
    /// <summary>
    /// Four fields share the IQueryMatcher type but are separate fields, not an array. Each one is
    /// reached only by its own name, and none can be visited in a loop.
    /// </summary>
    private IQueryMatcher accelerator1;
    private IQueryMatcher accelerator2;
    private IQueryMatcher accelerator3;
    private IQueryMatcher accelerator4;

    #region Form 컨트롤

    /// <summary>
    /// Each control field is null until it is assigned. Code that touches a control must not run
    /// before the constructor's call to InitializeComponent has had the chance to set it.
    /// </summary>
    private System.Windows.Forms.MainMenu mainMenu;
    private System.Windows.Forms.MenuItem fileMenuItem;
    private System.Windows.Forms.MenuItem editMenuItem;
    private System.Windows.Forms.MenuItem viewMenuItem;
    private System.Windows.Forms.MenuItem insertMenuItem;
    private System.Windows.Forms.MenuItem formatMenuItem;
    private System.Windows.Forms.MenuItem toolsMenuItem;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.SaveFileDialog saveDialog;
    private System.Windows.Forms.MenuItem newMenuItem;
    private System.Windows.Forms.MenuItem openMenuItem;
    private System.Windows.Forms.MenuItem saveMenuItem;
    private System.Windows.Forms.MenuItem saveAsMenuItem;
    private System.Windows.Forms.MenuItem closeMenuItem;
    private System.Windows.Forms.MenuItem exitMenuItem;
    private System.Windows.Forms.MenuItem undoMenuItem;
    private System.Windows.Forms.MenuItem redoMenuItem;
    private System.Windows.Forms.MenuItem cutMenuItem;
    private System.Windows.Forms.MenuItem copyMenuItem;
    private System.Windows.Forms.MenuItem pasteMenuItem;
    private System.Windows.Forms.MenuItem deleteMenuItem;
    private System.Windows.Forms.MenuItem selectAllMenuItem;
    private System.Windows.Forms.MenuItem findMenuItem;
    private System.Windows.Forms.MenuItem replaceMenuItem;
    private System.Windows.Forms.MenuItem zoomInMenuItem;
    private System.Windows.Forms.MenuItem zoomOutMenuItem;
    private System.Windows.Forms.MenuItem fitWidthMenuItem;
    private System.Windows.Forms.MenuItem statusBarMenuItem;
    private System.Windows.Forms.MenuItem toolBarMenuItem;
    private System.Windows.Forms.StatusBar statusBar;
    private System.Windows.Forms.ToolBar toolBar;
    private System.Windows.Forms.ToolBarButton newToolButton;
    private System.Windows.Forms.MenuItem boldMenuItem;
    private System.Windows.Forms.ToolBarButton openToolButton;
    private System.Windows.Forms.ToolBarButton saveToolButton;
    private System.Windows.Forms.ToolBarButton printToolButton;
    private System.Windows.Forms.ToolBarButton cutToolButton;
    private System.Windows.Forms.ToolBarButton copyToolButton;
    private System.Windows.Forms.ToolBarButton pasteToolButton;
    private System.Windows.Forms.StatusBarPanel fourthPanel;
    private System.Windows.Forms.StatusBarPanel colorPanel;
    private System.Windows.Forms.MenuItem helpMenuItem;
    private System.Windows.Forms.HelpProvider helpProvider;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.MenuItem aboutMenuItem;
    private System.Windows.Forms.ToolBarButton helpToolButton;
    private System.Windows.Forms.ImageList largeIcons;
    private System.Windows.Forms.ImageList largeImageList;
    private System.Windows.Forms.MenuItem optionsMenuItem;
    private System.Windows.Forms.StatusBarPanel statusPanel;
    private System.Windows.Forms.ToolBarButton zoomToolButton;
    private System.Windows.Forms.MenuItem italicMenuItem;
    private System.Windows.Forms.MenuItem underlineMenuItem;
    private System.Windows.Forms.MenuItem fontMenuItem;
    private System.Windows.Forms.MenuItem colorMenuItem;
    private System.Windows.Forms.ContextMenu editContextMenu;
    private System.Windows.Forms.MenuItem contextCutItem;
    private System.Windows.Forms.MenuItem contextCopyItem;
    private System.Windows.Forms.MenuItem contextPasteItem;
    private System.Windows.Forms.MenuItem contextDeleteItem;
    private System.Windows.Forms.PrintDialog printChooser;
    private System.Drawing.Printing.PrintDocument printDocument;
    /// <summary>
    /// Ten fixed recent-file entries plus a clear entry, each a separate field. The number of slots
    /// is set by these declarations, not by a collection that can grow.
    /// </summary>
    private System.Windows.Forms.MenuItem recentFilesMenuItem;
    private System.Windows.Forms.MenuItem recentFileOneItem;
    private System.Windows.Forms.MenuItem recentFileTwoItem;
    private System.Windows.Forms.MenuItem recentFileThreeItem;
    private System.Windows.Forms.MenuItem recentFileFourItem;
    private System.Windows.Forms.MenuItem recentFileFiveItem;
    private System.Windows.Forms.MenuItem recentFileSixItem;
    private System.Windows.Forms.MenuItem recentFileSevenItem;
    private System.Windows.Forms.MenuItem recentFileEightItem;
    private System.Windows.Forms.MenuItem recentFileNineItem;
    private System.Windows.Forms.MenuItem recentFileTenItem;
    private System.Windows.Forms.MenuItem clearRecentItem;
    private System.Windows.Forms.ContextMenu imageContextMenu;
    private System.Windows.Forms.MenuItem closeTabItem;
    private System.Windows.Forms.MenuItem closeOthersTabItem;
    private System.Windows.Forms.StatusBarPanel framePanel;
    private System.Windows.Forms.MenuItem pageNextItem;
    private System.Windows.Forms.MenuItem pagePreviousItem;
    private System.Windows.Forms.ToolBarButton alignLeftToolButton;
    private System.Windows.Forms.ToolBarButton alignCenterToolButton;
    private System.Windows.Forms.ToolBarButton alignRightToolButton;
    private System.Windows.Forms.ToolBarButton boldToolButton;
    private System.Windows.Forms.ToolBarButton italicToolButton;
    private System.Windows.Forms.ToolBarButton toolBarDropButton;
    private System.Windows.Forms.ToolBarButton colorToolButton;
    private System.Windows.Forms.Panel contentPanel;
    private System.Windows.Forms.TabControl documentTabs;
    /// <summary>
    /// The numbered page items have no item named Three. In this declaration order, closeTabsItem
    /// sits between pageMenuItemTwo and pageMenuItemFour, so a search for pageMenuItemThree finds
    /// nothing.
    /// </summary>
    private System.Windows.Forms.MenuItem pageMenuItemOne;
    private System.Windows.Forms.MenuItem pageMenuItemTwo;
    private System.Windows.Forms.MenuItem closeTabsItem;
    private System.Windows.Forms.MenuItem pageMenuItemFour;
    private System.Windows.Forms.MenuItem pageMenuItemFive;
    private System.Windows.Forms.MenuItem pageMenuItemSix;
    private System.Windows.Forms.MenuItem pageMenuItemSeven;
    private System.Windows.Forms.MenuItem pageMenuItemEight;
    private System.Windows.Forms.MenuItem pageMenuItemNine;
    private System.Windows.Forms.MenuItem pageMenuItemTen;
    private System.Windows.Forms.MenuItem pageMenuItemEleven;
    private System.Windows.Forms.MenuItem pageMenuItemTwelve;
    private System.Windows.Forms.MenuItem pageMenuItemThirteen;
    private System.Windows.Forms.MenuItem pageMenuItemFourteen;
    private System.Windows.Forms.MenuItem pageMenuItemFifteen;
    private System.Windows.Forms.MenuItem pageMenuItemSixteen;
    private System.Windows.Forms.MenuItem pageMenuItemSeventeen;
    private System.Windows.Forms.MenuItem pageMenuItemEighteen;
    private System.Windows.Forms.MenuItem pageMenuItemNineteen;
    private System.Windows.Forms.MenuItem pageMenuItemTwenty;
    private System.Windows.Forms.MenuItem pageMenuItemTwentyOne;
    private System.Windows.Forms.MenuItem pageMenuItemTwentyTwo;
    private System.Windows.Forms.MenuItem pageMenuItemTwentyThree;
    private System.Windows.Forms.MenuItem pageMenuItemTwentyFour;
    private System.Windows.Forms.MenuItem pageMenuItemTwentyFive;
    private System.Windows.Forms.MenuItem pageMenuItemTwentySix;
    private System.Windows.Forms.MenuItem pageMenuItemTwentySeven;
    private System.Windows.Forms.MenuItem pageMenuItemTwentyEight;
    private System.Windows.Forms.MenuItem pageMenuItemTwentyNine;
    private System.Windows.Forms.MenuItem pageMenuItemThirty;
    private System.Windows.Forms.MenuItem pageMenuItemThirtyOne;
    private System.Windows.Forms.MenuItem pageMenuItemThirtyTwo;
    private System.Windows.Forms.MenuItem pageMenuItemThirtyThree;
    private System.Windows.Forms.MenuItem pageMenuItemThirtyFour;
    private System.Windows.Forms.MenuItem pageMenuItemThirtyFive;
    private System.Windows.Forms.MenuItem pageMenuItemThirtySix;
    private System.Windows.Forms.MenuItem pageMenuItemThirtySeven;
    private System.Windows.Forms.MenuItem pageMenuItemThirtyEight;
    private System.Windows.Forms.MenuItem pageMenuItemThirtyNine;
    private System.Windows.Forms.MenuItem pageMenuItemForty;
    private System.Windows.Forms.MenuItem pageMenuItemFortyOne;
    private System.Windows.Forms.MenuItem pageMenuItemFortyTwo;
    private System.Windows.Forms.MenuItem pageMenuItemFortyThree;
    private System.Windows.Forms.OpenFileDialog importOpenDialog2;
    private System.Windows.Forms.OpenFileDialog exportOpenDialog2;
    private System.Windows.Forms.OpenFileDialog layoutImportDialog;
    private System.Windows.Forms.OpenFileDialog importDialogSource;
    private System.Windows.Forms.MenuItem macrosMenuItem;
    private System.Windows.Forms.MenuItem runMacroMenuItem;
    private System.Windows.Forms.MenuItem recordMacroMenuItem;
    private System.Windows.Forms.MenuItem stopMacroMenuItem;
    private System.Windows.Forms.MenuItem macroOneMenuItem;
    private System.Windows.Forms.MenuItem macroTwoMenuItem;
    private System.Windows.Forms.MenuItem macroThreeMenuItem;
    private System.Windows.Forms.MenuItem macroFourMenuItem;
    private System.Windows.Forms.OpenFileDialog exportDialogSource;
    private System.Windows.Forms.MenuItem pluginMenuItem;
    private System.Windows.Forms.MenuItem pluginSettingsMenuItem;
    private System.Windows.Forms.ColorDialog colorChooser;
    private System.Windows.Forms.ToolBarButton hyperlinkToolButton;
    private System.Windows.Forms.MenuItem hyperlinkMenuItem;
    private System.Windows.Forms.OpenFileDialog backupOpenDialog;
    private System.Windows.Forms.OpenFileDialog openDialog;
    private System.Windows.Forms.MenuItem tableMenuItem;
    private System.Windows.Forms.MenuItem insertRowMenuItem;
    private System.Windows.Forms.MenuItem insertColumnMenuItem;
    private System.Windows.Forms.MenuItem deleteRowMenuItem;
    private System.Windows.Forms.MenuItem deleteColumnMenuItem;
    private System.Windows.Forms.MenuItem mergeCellsMenuItem;
    private System.Windows.Forms.MenuItem splitCellsMenuItem;
    private System.Windows.Forms.MenuItem borderMenuItem;
    private System.Windows.Forms.StatusBarPanel secondPanel;
    private System.Windows.Forms.StatusBarPanel firstPanel;
    private System.Windows.Forms.ContextMenu rulerContextMenu;
    private System.Windows.Forms.MenuItem firstPanelMenuItem;
    private System.Windows.Forms.MenuItem colorPanelMenuItem;
    private System.Windows.Forms.MenuItem framePanelMenuItem;
    private System.Windows.Forms.MenuItem fourthPanelMenuItem;
    private System.Windows.Forms.MenuItem fifthPanelMenuItem;
    private System.Windows.Forms.MenuItem rulerPointItem;
    private System.Windows.Forms.MenuItem gridMenuItem;
    private System.Windows.Forms.MenuItem gridShowItem;
    private System.Windows.Forms.MenuItem gridSnapItem;
    private System.Windows.Forms.MenuItem gridSizeItem;
    private System.Windows.Forms.MenuItem gridColorItem;
    private System.Windows.Forms.MenuItem gridResetItem;
    private System.Windows.Forms.ContextMenu sidebarContextMenu;
    private System.Windows.Forms.MenuItem sidebarOpenItem;
    private System.Windows.Forms.MenuItem sidebarCloseItem;
    private System.Windows.Forms.MenuItem sidebarPinItem;
    private System.Windows.Forms.MenuItem sidebarResizeItem;
    private System.Windows.Forms.OpenFileDialog sessionOpenDialog;
    private System.Windows.Forms.SaveFileDialog exportDialog;
    private System.Windows.Forms.MenuItem sessionMenuItem;
    private System.Windows.Forms.MenuItem sessionLoadItem;
    private System.Windows.Forms.MenuItem sessionStoreItem;
    private System.Windows.Forms.MenuItem sessionClearItem;
    private System.Windows.Forms.MenuItem sessionRestoreItem;
    private System.Windows.Forms.MenuItem sessionExportItem;
    private System.Windows.Forms.OpenFileDialog sessionImportDialog;
    private System.Windows.Forms.MenuItem searchMenuItem;
    private System.Windows.Forms.MenuItem searchNextItem;
    private System.Windows.Forms.MenuItem searchPreviousItem;
    private System.Windows.Forms.MenuItem searchAllItem;
    private System.Windows.Forms.OpenFileDialog dataImportDialog;
    private System.Windows.Forms.MenuItem spellMenuItem;
    private System.Windows.Forms.MenuItem spellCheckItem;
    private System.Windows.Forms.MenuItem spellSuggestItem;
    private System.Windows.Forms.MenuItem spellIgnoreItem;
    private System.Windows.Forms.MenuItem spellAddItem;
    private System.Windows.Forms.MenuItem spellLanguageItem;
    private System.Windows.Forms.MenuItem spellOptionsItem;
    private System.Windows.Forms.MenuItem wordsMenuItem;
    private System.Windows.Forms.MenuItem wordsCountItem;
    private System.Windows.Forms.SaveFileDialog saveFileDialog;
    private System.Windows.Forms.MenuItem updateMenuItem;
    private System.Windows.Forms.MenuItem updateCheckItem;
    private System.Windows.Forms.MenuItem customMenuItemA;
    private System.Windows.Forms.MenuItem customMenuItemB;
    private System.Windows.Forms.MenuItem customMenuItemC;
    private System.Windows.Forms.PrintPreviewDialog printPreview;
    private System.Windows.Forms.MenuItem previewMenuItem;
    private System.Windows.Forms.MenuItem previewZoomItem;
    private System.Windows.Forms.MenuItem previewNextPageItem;
    private System.Windows.Forms.MenuItem previewPrevPageItem;
    private System.Windows.Forms.SaveFileDialog exportDialog2;
    private System.Windows.Forms.MenuItem pdfMenuItem;
    private System.Windows.Forms.MenuItem pdfExportItem;
    private System.Windows.Forms.OpenFileDialog archiveImportDialog;
    private System.Windows.Forms.MenuItem layoutMenuItem;
    private System.Windows.Forms.MenuItem layoutPortraitItem;
    private System.Windows.Forms.MenuItem layoutLandscapeItem;
    private System.Windows.Forms.MenuItem layoutMarginsItem;
    private System.Windows.Forms.OpenFileDialog openBatchDialog;
    private System.Windows.Forms.OpenFileDialog openProfileDialog;
    private System.Windows.Forms.SaveFileDialog fileSaveDialog;
    private System.Windows.Forms.MenuItem windowMenuItem;
    private System.Windows.Forms.MenuItem windowNewItem;
    private System.Windows.Forms.MenuItem windowCascadeItem;
    private System.Windows.Forms.MenuItem windowTileItem;
    private System.Windows.Forms.MenuItem windowArrangeItem;
    private System.Windows.Forms.MenuItem windowCloseAllItem;
    private System.Windows.Forms.MenuItem customMenuItemD;
    private System.Windows.Forms.MenuItem customMenuItemE;
    private System.Windows.Forms.MenuItem helpTopicsItem;
    /// <summary>
    /// Typed as IContainer. Dispose checks it for null and disposes it only on the disposing path,
    /// so anything placed in it is released along with the form.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion


    #region MainForm 초기화 코드

    /// <summary>
    /// Both indexes start at -1, the same value TabControl.SelectedIndex reports when no tab is
    /// selected. Index 0 therefore always means a real first tab and cannot be mistaken for "none".
    /// Field initializers run before any constructor body, so both fields already hold -1 when
    /// InitializeComponent is called.
    /// </summary>
    private int selectedTabIndex = -1;
    private int activeTabIndex = -1;

    /// <summary>
    /// A constructor without arguments. It leaves startupArgs null, and the tab indexes keep the -1
    /// set by their initializers.
    /// </summary>
    public MainForm()
    {
        //
        // Windows Form 디자이너 지원에 필요합니다.
        //
        InitializeComponent();
    }


    /// <summary>
    /// Calls InitializeComponent before storing the arguments, so the controls exist by the time
    /// the array is kept. Only the array reference is stored, not a copy. A caller that changes the
    /// array's elements later changes what this form sees.
    /// </summary>
    public MainForm(string[] args)
    {
        InitializeComponent();
        this.startupArgs = args;
    }


    /// <summary>
    /// A static readonly field, so it is computed once, before the type is first used, and then
    /// shared by every instance. If the lookup or GetResourceName throws here, the runtime wraps
    /// the error in a TypeInitializationException. MainForm then cannot be constructed for the rest
    /// of the process.
    /// </summary>
    private static readonly string resourceBaseName = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215));
    #endregion

    #region Dispose
    /// <summary>
    /// 사용 중인 모든 리소스를 정리합니다.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        // disposing is true when the call comes from Dispose() and false when it comes from a
        // finalizer. Managed objects are touched only on the true path, because during
        // finalization they may already have been collected.
        if( disposing )
        {
            // The null check keeps Dispose from throwing a NullReferenceException when no
            // container was ever assigned.
            if(components != null)
            {
                components.Dispose();
            }
        }
        // Runs on both paths, whatever the value of disposing, so the base Form always gets to
        // release its window handle and child controls. Skipping this call would leave that
        // cleanup undone.
        base.Dispose( disposing );
    }

    #endregion

}

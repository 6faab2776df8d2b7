using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

internal sealed partial class MainForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Builds the whole UI from resources; handlers must exist before menus open.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources
            = new System.Resources.ResourceManager(typeof(MainForm));

        this.mainMenu = new System.Windows.Forms.MainMenu();
        this.fileMenuItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemOne = new System.Windows.Forms.MenuItem();
        this.editMenuItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirtyTwo = new System.Windows.Forms.MenuItem();
        this.newMenuItem = new System.Windows.Forms.MenuItem();
        this.contextPasteItem = new System.Windows.Forms.MenuItem();
        this.pluginSettingsMenuItem = new System.Windows.Forms.MenuItem();
        this.hyperlinkMenuItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemFortyOne = new System.Windows.Forms.MenuItem();
        this.windowCloseAllItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwentySeven = new System.Windows.Forms.MenuItem();
        this.gridResetItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemForty = new System.Windows.Forms.MenuItem();
        this.macroFourMenuItem = new System.Windows.Forms.MenuItem();
        this.searchNextItem = new System.Windows.Forms.MenuItem();
        this.searchPreviousItem = new System.Windows.Forms.MenuItem();
        this.pdfExportItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwentyEight = new System.Windows.Forms.MenuItem();
        this.searchMenuItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwentyNine = new System.Windows.Forms.MenuItem();
        this.customMenuItemE = new System.Windows.Forms.MenuItem();
        this.customMenuItemD = new System.Windows.Forms.MenuItem();
        this.fontMenuItem = new System.Windows.Forms.MenuItem();
        this.gridColorItem = new System.Windows.Forms.MenuItem();
        this.underlineMenuItem = new System.Windows.Forms.MenuItem();
        this.wordsCountItem = new System.Windows.Forms.MenuItem();
        this.previewNextPageItem = new System.Windows.Forms.MenuItem();
        this.windowCascadeItem = new System.Windows.Forms.MenuItem();
        this.windowMenuItem = new System.Windows.Forms.MenuItem();
        this.recentFilesMenuItem = new System.Windows.Forms.MenuItem();
        this.previewMenuItem = new System.Windows.Forms.MenuItem();
        this.recentFileOneItem = new System.Windows.Forms.MenuItem();
        this.updateMenuItem = new System.Windows.Forms.MenuItem();
        this.updateCheckItem = new System.Windows.Forms.MenuItem();
        this.customMenuItemA = new System.Windows.Forms.MenuItem();
        this.customMenuItemB = new System.Windows.Forms.MenuItem();
        this.customMenuItemC = new System.Windows.Forms.MenuItem();
        this.recentFileTenItem = new System.Windows.Forms.MenuItem();
        this.clearRecentItem = new System.Windows.Forms.MenuItem();
        this.saveMenuItem = new System.Windows.Forms.MenuItem();
        this.viewMenuItem = new System.Windows.Forms.MenuItem();
        this.recentFileTwoItem = new System.Windows.Forms.MenuItem();
        this.recentFileThreeItem = new System.Windows.Forms.MenuItem();
        this.recentFileFourItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirtySix = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwentySix = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirty = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirtyOne = new System.Windows.Forms.MenuItem();
        this.insertMenuItem = new System.Windows.Forms.MenuItem();
        this.openMenuItem = new System.Windows.Forms.MenuItem();
        this.aboutMenuItem = new System.Windows.Forms.MenuItem();
        this.recordMacroMenuItem = new System.Windows.Forms.MenuItem();
        this.saveAsMenuItem = new System.Windows.Forms.MenuItem();
        this.closeMenuItem = new System.Windows.Forms.MenuItem();
        this.exitMenuItem = new System.Windows.Forms.MenuItem();
        this.undoMenuItem = new System.Windows.Forms.MenuItem();
        this.redoMenuItem = new System.Windows.Forms.MenuItem();
        this.cutMenuItem = new System.Windows.Forms.MenuItem();
        this.copyMenuItem = new System.Windows.Forms.MenuItem();
        this.stopMacroMenuItem = new System.Windows.Forms.MenuItem();
        this.macroOneMenuItem = new System.Windows.Forms.MenuItem();
        this.deleteMenuItem = new System.Windows.Forms.MenuItem();
        this.pasteMenuItem = new System.Windows.Forms.MenuItem();
        this.selectAllMenuItem = new System.Windows.Forms.MenuItem();
        this.sessionClearItem = new System.Windows.Forms.MenuItem();
        this.sessionExportItem = new System.Windows.Forms.MenuItem();
        this.sessionRestoreItem = new System.Windows.Forms.MenuItem();
        this.contextDeleteItem = new System.Windows.Forms.MenuItem();
        this.findMenuItem = new System.Windows.Forms.MenuItem();
        this.replaceMenuItem = new System.Windows.Forms.MenuItem();
        this.contextCopyItem = new System.Windows.Forms.MenuItem();
        this.recentFileFiveItem = new System.Windows.Forms.MenuItem();
        this.recentFileSixItem = new System.Windows.Forms.MenuItem();
        this.recentFileSevenItem = new System.Windows.Forms.MenuItem();
        this.recentFileEightItem = new System.Windows.Forms.MenuItem();
        this.recentFileNineItem = new System.Windows.Forms.MenuItem();
        this.pageNextItem = new System.Windows.Forms.MenuItem();
        this.searchAllItem = new System.Windows.Forms.MenuItem();
        this.windowTileItem = new System.Windows.Forms.MenuItem();
        this.formatMenuItem = new System.Windows.Forms.MenuItem();
        this.zoomInMenuItem = new System.Windows.Forms.MenuItem();
        this.gridSnapItem = new System.Windows.Forms.MenuItem();
        this.gridShowItem = new System.Windows.Forms.MenuItem();
        this.rulerPointItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemEleven = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirteen = new System.Windows.Forms.MenuItem();
        this.layoutMenuItem = new System.Windows.Forms.MenuItem();
        this.layoutPortraitItem = new System.Windows.Forms.MenuItem();
        this.layoutLandscapeItem = new System.Windows.Forms.MenuItem();
        this.gridSizeItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemSeven = new System.Windows.Forms.MenuItem();
        this.previewZoomItem = new System.Windows.Forms.MenuItem();
        this.pdfMenuItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemFortyThree = new System.Windows.Forms.MenuItem();
        this.layoutMarginsItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemSix = new System.Windows.Forms.MenuItem();
        this.macrosMenuItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwenty = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwelve = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTen = new System.Windows.Forms.MenuItem();
        this.spellMenuItem = new System.Windows.Forms.MenuItem();
        this.italicMenuItem = new System.Windows.Forms.MenuItem();
        this.spellIgnoreItem = new System.Windows.Forms.MenuItem();
        this.spellAddItem = new System.Windows.Forms.MenuItem();
        this.spellLanguageItem = new System.Windows.Forms.MenuItem();
        this.spellOptionsItem = new System.Windows.Forms.MenuItem();
        this.wordsMenuItem = new System.Windows.Forms.MenuItem();
        this.macroTwoMenuItem = new System.Windows.Forms.MenuItem();
        this.runMacroMenuItem = new System.Windows.Forms.MenuItem();
        this.tableMenuItem = new System.Windows.Forms.MenuItem();
        this.macroThreeMenuItem = new System.Windows.Forms.MenuItem();
        this.pluginMenuItem = new System.Windows.Forms.MenuItem();
        this.previewPrevPageItem = new System.Windows.Forms.MenuItem();
        this.windowNewItem = new System.Windows.Forms.MenuItem();
        this.helpTopicsItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemEight = new System.Windows.Forms.MenuItem();
        this.pageMenuItemFourteen = new System.Windows.Forms.MenuItem();
        this.pageMenuItemFifteen = new System.Windows.Forms.MenuItem();
        this.pageMenuItemSixteen = new System.Windows.Forms.MenuItem();
        this.pageMenuItemSeventeen = new System.Windows.Forms.MenuItem();
        this.pageMenuItemEighteen = new System.Windows.Forms.MenuItem();
        this.pageMenuItemNineteen = new System.Windows.Forms.MenuItem();
        this.insertRowMenuItem = new System.Windows.Forms.MenuItem();
        this.insertColumnMenuItem = new System.Windows.Forms.MenuItem();
        this.deleteRowMenuItem = new System.Windows.Forms.MenuItem();
        this.deleteColumnMenuItem = new System.Windows.Forms.MenuItem();
        this.gridMenuItem = new System.Windows.Forms.MenuItem();
        this.mergeCellsMenuItem = new System.Windows.Forms.MenuItem();
        this.splitCellsMenuItem = new System.Windows.Forms.MenuItem();
        this.borderMenuItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemNine = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwentyOne = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwentyTwo = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwentyThree = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwentyFour = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirtyEight = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirtySeven = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirtyNine = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwentyFive = new System.Windows.Forms.MenuItem();
        this.zoomOutMenuItem = new System.Windows.Forms.MenuItem();
        this.optionsMenuItem = new System.Windows.Forms.MenuItem();
        this.contextCutItem = new System.Windows.Forms.MenuItem();
        this.toolsMenuItem = new System.Windows.Forms.MenuItem();
        this.fitWidthMenuItem = new System.Windows.Forms.MenuItem();
        this.statusBarMenuItem = new System.Windows.Forms.MenuItem();
        this.toolBarMenuItem = new System.Windows.Forms.MenuItem();
        this.sessionMenuItem = new System.Windows.Forms.MenuItem();
        this.windowArrangeItem = new System.Windows.Forms.MenuItem();
        this.sessionLoadItem = new System.Windows.Forms.MenuItem();
        this.sessionStoreItem = new System.Windows.Forms.MenuItem();
        this.boldMenuItem = new System.Windows.Forms.MenuItem();
        this.helpMenuItem = new System.Windows.Forms.MenuItem();
        this.statusBar = new System.Windows.Forms.StatusBar();
        this.rulerContextMenu = new System.Windows.Forms.ContextMenu();
        this.firstPanelMenuItem = new System.Windows.Forms.MenuItem();
        this.colorPanelMenuItem = new System.Windows.Forms.MenuItem();
        this.framePanelMenuItem = new System.Windows.Forms.MenuItem();
        this.fourthPanelMenuItem = new System.Windows.Forms.MenuItem();
        this.fifthPanelMenuItem = new System.Windows.Forms.MenuItem();
        this.statusPanel = new System.Windows.Forms.StatusBarPanel();
        this.firstPanel = new System.Windows.Forms.StatusBarPanel();
        this.secondPanel = new System.Windows.Forms.StatusBarPanel();
        this.framePanel = new System.Windows.Forms.StatusBarPanel();
        this.fourthPanel = new System.Windows.Forms.StatusBarPanel();
        this.colorPanel = new System.Windows.Forms.StatusBarPanel();
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.saveDialog = new System.Windows.Forms.SaveFileDialog();
        this.toolBar = new System.Windows.Forms.ToolBar();
        this.newToolButton = new System.Windows.Forms.ToolBarButton();
        this.zoomToolButton = new System.Windows.Forms.ToolBarButton();
        this.toolBarDropButton = new System.Windows.Forms.ToolBarButton();
        this.colorToolButton = new System.Windows.Forms.ToolBarButton();
        this.copyToolButton = new System.Windows.Forms.ToolBarButton();
        this.openToolButton = new System.Windows.Forms.ToolBarButton();
        this.saveToolButton = new System.Windows.Forms.ToolBarButton();
        this.hyperlinkToolButton = new System.Windows.Forms.ToolBarButton();
        this.pasteToolButton = new System.Windows.Forms.ToolBarButton();
        this.alignLeftToolButton = new System.Windows.Forms.ToolBarButton();
        this.alignCenterToolButton = new System.Windows.Forms.ToolBarButton();
        this.alignRightToolButton = new System.Windows.Forms.ToolBarButton();
        this.boldToolButton = new System.Windows.Forms.ToolBarButton();
        this.italicToolButton = new System.Windows.Forms.ToolBarButton();
        this.printToolButton = new System.Windows.Forms.ToolBarButton();
        this.helpToolButton = new System.Windows.Forms.ToolBarButton();
        this.cutToolButton = new System.Windows.Forms.ToolBarButton();
        this.largeIcons = new System.Windows.Forms.ImageList(this.components);
        this.editContextMenu = new System.Windows.Forms.ContextMenu();
        this.sidebarContextMenu = new System.Windows.Forms.ContextMenu();
        this.pagePreviousItem = new System.Windows.Forms.MenuItem();
        this.sidebarResizeItem = new System.Windows.Forms.MenuItem();
        this.sidebarCloseItem = new System.Windows.Forms.MenuItem();
        this.sidebarPinItem = new System.Windows.Forms.MenuItem();
        this.sidebarOpenItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirtyFive = new System.Windows.Forms.MenuItem();
        this.spellSuggestItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirtyFour = new System.Windows.Forms.MenuItem();
        this.pageMenuItemTwo = new System.Windows.Forms.MenuItem();
        this.pageMenuItemThirtyThree = new System.Windows.Forms.MenuItem();
        this.spellCheckItem = new System.Windows.Forms.MenuItem();
        this.colorMenuItem = new System.Windows.Forms.MenuItem();
        this.largeImageList = new System.Windows.Forms.ImageList(this.components);
        this.helpProvider = new System.Windows.Forms.HelpProvider();
        this.contentPanel = new System.Windows.Forms.Panel();
        this.documentTabs = new System.Windows.Forms.TabControl();
        this.imageContextMenu = new System.Windows.Forms.ContextMenu();
        this.closeTabItem = new System.Windows.Forms.MenuItem();
        this.closeOthersTabItem = new System.Windows.Forms.MenuItem();
        this.closeTabsItem = new System.Windows.Forms.MenuItem();
        this.pageMenuItemFour = new System.Windows.Forms.MenuItem();
        this.pageMenuItemFive = new System.Windows.Forms.MenuItem();
        this.pageMenuItemFortyTwo = new System.Windows.Forms.MenuItem();
        this.printPreview = new System.Windows.Forms.PrintPreviewDialog();
        this.printDocument = new System.Drawing.Printing.PrintDocument();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.printChooser = new System.Windows.Forms.PrintDialog();
        this.importOpenDialog2 = new System.Windows.Forms.OpenFileDialog();
        this.backupOpenDialog = new System.Windows.Forms.OpenFileDialog();
        this.exportOpenDialog2 = new System.Windows.Forms.OpenFileDialog();
        this.layoutImportDialog = new System.Windows.Forms.OpenFileDialog();
        this.exportDialogSource = new System.Windows.Forms.OpenFileDialog();
        this.importDialogSource = new System.Windows.Forms.OpenFileDialog();
        this.colorChooser = new System.Windows.Forms.ColorDialog();
        this.openDialog = new System.Windows.Forms.OpenFileDialog();
        this.sessionOpenDialog = new System.Windows.Forms.OpenFileDialog();
        this.exportDialog = new System.Windows.Forms.SaveFileDialog();
        this.sessionImportDialog = new System.Windows.Forms.OpenFileDialog();
        this.dataImportDialog = new System.Windows.Forms.OpenFileDialog();
        this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        this.exportDialog2 = new System.Windows.Forms.SaveFileDialog();
        this.archiveImportDialog = new System.Windows.Forms.OpenFileDialog();
        this.openBatchDialog = new System.Windows.Forms.OpenFileDialog();
        this.openProfileDialog = new System.Windows.Forms.OpenFileDialog();
        this.fileSaveDialog = new System.Windows.Forms.SaveFileDialog();
        ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.firstPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.framePanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.fourthPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorPanel)).BeginInit();
        this.contentPanel.SuspendLayout();
        this.SuspendLayout();

        this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.fileMenuItem,
        this.recentFileTwoItem,
        this.insertMenuItem,
        this.formatMenuItem,
        this.contextCutItem,
        this.toolsMenuItem});
        this.mainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936579100))));
        // 
        // fileMenuItem
        // 
        this.fileMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936579195))));
        this.fileMenuItem.Index = 0;
        this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.pageMenuItemOne,
        this.editMenuItem,
        this.pageMenuItemThirtyTwo,
        this.newMenuItem,
        this.contextPasteItem,
        this.pluginSettingsMenuItem,
        this.hyperlinkMenuItem,
        this.customMenuItemE,
        this.customMenuItemD,
        this.fontMenuItem,
        this.gridColorItem,
        this.underlineMenuItem,
        this.wordsCountItem,
        this.previewNextPageItem,
        this.windowCascadeItem,
        this.windowMenuItem,
        this.recentFilesMenuItem,
        this.previewMenuItem,
        this.recentFileOneItem,
        this.updateMenuItem,
        this.updateCheckItem,
        this.recentFileTenItem,
        this.clearRecentItem,
        this.saveMenuItem,
        this.viewMenuItem});
        this.fileMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936579162))));
        this.fileMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936579144))));
        this.fileMenuItem.Text = resources.GetString(StringTable.LookupString(-1936579994));
        this.fileMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936579972))));
        this.pageMenuItemOne.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936580079))));
        this.pageMenuItemOne.Index = 0;
        this.pageMenuItemOne.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936580033))));
        this.pageMenuItemOne.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936579878))));
        this.pageMenuItemOne.Text = resources.GetString(StringTable.LookupString(-1936579963));
        this.pageMenuItemOne.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936579932))));
        this.pageMenuItemOne.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.OpenNewWindow();
                return;
            });
        this.pageMenuItemOne.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524222));
                return;
            });
        this.editMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936579774))));
        this.editMenuItem.Index = 1;
        this.editMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936579737))));
        this.editMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936579719))));
        this.editMenuItem.Text = resources.GetString(StringTable.LookupString(-1936579801));
        this.editMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936579779))));
        this.editMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.OpenFiles();
                return;
            });
        this.editMenuItem.Select += new System.EventHandler(this.ShowStatusText04);
        this.pageMenuItemThirtyTwo.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936579618))));
        this.pageMenuItemThirtyTwo.Index = 2;
        this.pageMenuItemThirtyTwo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936579589))));
        this.pageMenuItemThirtyTwo.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936579675))));
        this.pageMenuItemThirtyTwo.Text = resources.GetString(StringTable.LookupString(-1936580533));
        this.pageMenuItemThirtyTwo.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936580503))));
        this.pageMenuItemThirtyTwo.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ShowOpenLocationDialog();
                return;
            });
        this.pageMenuItemThirtyTwo.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524261));
                return;
            });
        this.newMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936580590))));
        this.newMenuItem.Index = 3;
        this.newMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936580556))));
        this.newMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936580393))));
        this.newMenuItem.Text = resources.GetString(StringTable.LookupString(-1936580366));
        this.newMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936580471))));
        this.newMenuItem.Click += new System.EventHandler(this.OnCheckState);
        this.newMenuItem.Select += new System.EventHandler(this.ShowStatusText05);
        this.contextPasteItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936580437))));
        this.contextPasteItem.Index = 4;
        this.contextPasteItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936580280))));
        this.contextPasteItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936580234))));
        this.contextPasteItem.Text = resources.GetString(StringTable.LookupString(-1936580336));
        this.contextPasteItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936580302))));
        this.contextPasteItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                Boolean closed
                    = this.CloseAllTabs(true);
                return;
            });
        this.contextPasteItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523536));
                return;
            });
        this.pluginSettingsMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936580141))));
        this.pluginSettingsMenuItem.Index = 5;
        this.pluginSettingsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936580097))));
        this.pluginSettingsMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936580200))));
        this.pluginSettingsMenuItem.Text = resources.GetString(StringTable.LookupString(-1936564671));
        this.pluginSettingsMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936564626))));
        this.hyperlinkMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936564726))));
        this.hyperlinkMenuItem.Index = 6;
        this.hyperlinkMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.pageMenuItemFortyOne,
        this.windowCloseAllItem,
        this.pageMenuItemTwentySeven,
        this.gridResetItem,
        this.pageMenuItemForty,
        this.macroFourMenuItem,
        this.searchNextItem,
        this.searchPreviousItem,
        this.pdfExportItem,
        this.pageMenuItemTwentyEight,
        this.searchMenuItem,
        this.pageMenuItemTwentyNine});
        this.hyperlinkMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936564691))));
        this.hyperlinkMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936564531))));
        this.hyperlinkMenuItem.Text = resources.GetString(StringTable.LookupString(-1936564503));
        this.hyperlinkMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936564595))));
        this.hyperlinkMenuItem.Select += new System.EventHandler(this.OnShowRange);
        this.pageMenuItemFortyOne.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936564564))));
        this.pageMenuItemFortyOne.Index = 0;
        this.pageMenuItemFortyOne.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936564396))));
        this.pageMenuItemFortyOne.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936564355))));
        this.pageMenuItemFortyOne.Text = resources.GetString(StringTable.LookupString(-1936564434));
        this.pageMenuItemFortyOne.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936564277))));
        this.pageMenuItemFortyOne.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ImportSessionFile();
                return;
            });
        this.pageMenuItemFortyOne.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524543));
                return;
            });
        this.windowCloseAllItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936564237))));
        this.windowCloseAllItem.Index = 1;
        this.windowCloseAllItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936564323))));
        this.windowCloseAllItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936565180))));
        this.windowCloseAllItem.Text = resources.GetString(StringTable.LookupString(-1936565141));
        this.windowCloseAllItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936565226))));
        this.windowCloseAllItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                try {
                    this.ImportLayoutFile();
                }
                catch(Exception exp) {
                    this.GetLogger().WriteException(this, exp);
                }
                return;
            });
        this.windowCloseAllItem.Select += new System.EventHandler(this.SetFirstStatus);
        this.pageMenuItemTwentySeven.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936565200))));
        this.pageMenuItemTwentySeven.Index = 2;
        this.pageMenuItemTwentySeven.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936565031))));
        this.pageMenuItemTwentySeven.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936565105))));
        this.pageMenuItemTwentySeven.Text = resources.GetString(StringTable.LookupString(-1936565071));
        this.pageMenuItemTwentySeven.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936564901))));
        this.pageMenuItemTwentySeven.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ImportProfileFile();
                return;
            });
        this.pageMenuItemTwentySeven.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524240));
                return;
            });
        this.gridResetItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936564992))));
        this.gridResetItem.Index = 3;
        this.gridResetItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936564952))));
        this.gridResetItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936564783))));
        this.gridResetItem.Text = resources.GetString(StringTable.LookupString(-1936564862));
        this.gridResetItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936564817))));
        this.gridResetItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ImportThemeFile();
                return;
            });
        this.gridResetItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525467));
                return;
            });
        this.pageMenuItemForty.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936565673))));
        this.pageMenuItemForty.Index = 4;
        this.pageMenuItemForty.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936565633))));
        this.pageMenuItemForty.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936565724))));
        this.pageMenuItemForty.Text = resources.GetString(StringTable.LookupString(-1936565559));
        this.pageMenuItemForty.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936565518))));
        this.pageMenuItemForty.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ImportSettingsFile();
                return;
            });
        this.pageMenuItemForty.Select += new System.EventHandler(this.OnShowSearch);
        this.macroFourMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936565606))));
        this.macroFourMenuItem.Index = 5;
        this.macroFourMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936565433))));
        this.macroFourMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936565407))));
        this.macroFourMenuItem.Text = resources.GetString(StringTable.LookupString(-1936565481));
        this.macroFourMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936565451))));
        this.macroFourMenuItem.Click += new System.EventHandler(this.OnRunPrimary);
        this.macroFourMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524087));
                return;
            });
        this.searchNextItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936565282))));
        this.searchNextItem.Index = 6;
        this.searchNextItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936565256))));
        this.searchNextItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936565341))));
        this.searchNextItem.Text = resources.GetString(StringTable.LookupString(-1936566186));
        this.searchNextItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936566155))));
        this.searchNextItem.Click += new System.EventHandler(this.OnRunWithLogging);
        this.searchNextItem.Select += new System.EventHandler(this.OnShowHeight);
        this.searchPreviousItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936566241))));
        this.searchPreviousItem.Index = 7;
        this.searchPreviousItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936566073))));
        this.searchPreviousItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936566036))));
        this.searchPreviousItem.Text = resources.GetString(StringTable.LookupString(-1936566127));
        this.searchPreviousItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936566086))));
        this.searchPreviousItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                try {
                    this.ImportDataFile();
                }
                catch(Exception exp) {
                    this.GetLogger().WriteException(this, exp);
                }
                return;
            });
        this.searchPreviousItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525332));
                return;
            });
        this.pdfExportItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936565918))));
        this.pdfExportItem.Index = 8;
        this.pdfExportItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936565994))));
        this.pdfExportItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936565957))));
        this.pdfExportItem.Text = resources.GetString(StringTable.LookupString(-1936565784));
        this.pdfExportItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936565871))));
        this.pdfExportItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                try {
                    this.ImportArchiveFile();
                }
                catch(Exception exp) {
                    this.GetLogger().WriteException(this, exp);
                }
                return;
            });
        this.pdfExportItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526652));
                return;
            });
        this.pageMenuItemTwentyEight.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936566715))));
        this.pageMenuItemTwentyEight.Index = 9;
        this.pageMenuItemTwentyEight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936566678))));
        this.pageMenuItemTwentyEight.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936566768))));
        this.pageMenuItemTwentyEight.Text = resources.GetString(StringTable.LookupString(-1936566590));
        this.pageMenuItemTwentyEight.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936566548))));
        this.pageMenuItemTwentyEight.Click += new System.EventHandler(this.OnRunSecondary);
        this.pageMenuItemTwentyEight.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524062));
                return;
            });
        this.searchMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936566635))));
        this.searchMenuItem.Index = 10;
        this.searchMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936566607))));
        this.searchMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936566438))));
        this.searchMenuItem.Text = resources.GetString(StringTable.LookupString(-1936566525));
        this.searchMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936566496))));
        this.searchMenuItem.Click += new System.EventHandler(this.OnScanRequested);
        this.searchMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524106));
                return;
            });
        this.pageMenuItemTwentyNine.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936566324))));
        this.pageMenuItemTwentyNine.Index = 11;
        this.pageMenuItemTwentyNine.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936566285))));
        this.pageMenuItemTwentyNine.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936566361))));
        this.pageMenuItemTwentyNine.Text = resources.GetString(StringTable.LookupString(-1936567209));
        this.pageMenuItemTwentyNine.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936567169))));
        this.pageMenuItemTwentyNine.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ImportBatchFile();
                return;
            });
        this.pageMenuItemTwentyNine.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524037));
                return;
            });
        this.fontMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936567262))));
        this.fontMenuItem.Index = 7;
        this.fontMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936567104))));
        this.fontMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936567057))));
        this.fontMenuItem.Text = resources.GetString(StringTable.LookupString(-1936567146));
        this.fontMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936567127))));
        this.gridColorItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936566953))));
        this.gridColorItem.Index = 8;
        this.gridColorItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936566936))));
        this.gridColorItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936567030))));
        this.gridColorItem.Text = resources.GetString(StringTable.LookupString(-1936567000));
        this.gridColorItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936566834))));
        this.gridColorItem.Click += new System.EventHandler(this.OnRunSixteenth);
        this.gridColorItem.Select += new System.EventHandler(this.OnShowDepth);
        this.underlineMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936566813))));
        this.underlineMenuItem.Index = 9;
        this.underlineMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936566910))));
        this.underlineMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936566878))));
        this.underlineMenuItem.Text = resources.GetString(StringTable.LookupString(-1936567730));
        this.underlineMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936567710))));
        this.underlineMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ExportSelectedTab();
                return;
            });
        this.underlineMenuItem.Select += new System.EventHandler(this.OnShowItemText);
        this.wordsCountItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936567803))));
        this.wordsCountItem.Index = 10;
        this.wordsCountItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936567776))));
        this.wordsCountItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936567604))));
        this.wordsCountItem.Text = resources.GetString(StringTable.LookupString(-1936567564));
        this.wordsCountItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936567660))));
        this.wordsCountItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ConvertSelectedTab();
                return;
            });
        this.wordsCountItem.Select += new System.EventHandler(this.OnShowIcon);
        this.previewNextPageItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936567629))));
        this.previewNextPageItem.Index = 11;
        this.previewNextPageItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936567457))));
        this.previewNextPageItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936567432))));
        this.previewNextPageItem.Text = resources.GetString(StringTable.LookupString(-1936567519));
        this.previewNextPageItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936567346))));
        this.previewNextPageItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ResizeSelectedTab();
                return;
            });
        this.previewNextPageItem.Select += new System.EventHandler(this.OnShowHeader);
        this.windowCascadeItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936567318))));
        this.windowCascadeItem.Index = 12;
        this.windowCascadeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936567402))));
        this.windowCascadeItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936567373))));
        this.windowCascadeItem.Text = resources.GetString(StringTable.LookupString(-1936568232));
        this.windowCascadeItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936568199))));
        this.windowCascadeItem.Click += new System.EventHandler(this.OnRunTwentySeventh);
        this.windowCascadeItem.Select += new System.EventHandler(this.OnShowCaption);
        this.windowMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936568283))));
        this.windowMenuItem.Index = 13;
        this.windowMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936568113))));
        this.windowMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936568074))));
        this.windowMenuItem.Text = resources.GetString(StringTable.LookupString(-1936568163));
        this.windowMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936568136))));
        this.windowMenuItem.Click += new System.EventHandler(this.OnRunTwentySixth);
        this.windowMenuItem.Select += new System.EventHandler(this.OnShowHelpText);
        this.recentFilesMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936567966))));
        this.recentFilesMenuItem.Index = 14;
        this.recentFilesMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936568063))));
        this.recentFilesMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936568019))));
        this.recentFilesMenuItem.Text = resources.GetString(StringTable.LookupString(-1936567851));
        this.recentFilesMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936567819))));
        this.previewMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936567920))));
        this.previewMenuItem.Index = 15;
        this.previewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936567875))));
        this.previewMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936568729))));
        this.previewMenuItem.Text = resources.GetString(StringTable.LookupString(-1936568819));
        this.previewMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936568789))));
        this.previewMenuItem.Click += new System.EventHandler(this.OnRunTwentySecond);
        this.previewMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525916));
                return;
            });
        this.recentFileOneItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936568620))));
        this.recentFileOneItem.Index = 16;
        this.recentFileOneItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936568586))));
        this.recentFileOneItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936568695))));
        this.recentFileOneItem.Text = resources.GetString(StringTable.LookupString(-1936568652));
        this.recentFileOneItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936568501))));
        this.recentFileOneItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.PrintActiveTab2();
                return;
            });
        this.recentFileOneItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523611));
                return;
            });
        this.updateMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936568467))));
        this.updateMenuItem.Index = 17;
        this.updateMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936568567))));
        this.updateMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936568526))));
        this.updateMenuItem.Text = resources.GetString(StringTable.LookupString(-1936568357));
        this.updateMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936568328))));
        this.updateCheckItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936568412))));
        this.updateCheckItem.Index = 18;
        this.updateCheckItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.customMenuItemA,
        this.customMenuItemB,
        this.customMenuItemC});
        this.updateCheckItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936569273))));
        this.updateCheckItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936569241))));
        this.updateCheckItem.Text = resources.GetString(StringTable.LookupString(-1936569341));
        this.updateCheckItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936569305))));
        this.updateCheckItem.Select += new System.EventHandler(this.OnShowBadge);
        this.customMenuItemA.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936569146))));
        this.customMenuItemA.Index = 0;
        this.customMenuItemA.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936569116))));
        this.customMenuItemA.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936569213))));
        this.customMenuItemA.Text = resources.GetString(StringTable.LookupString(-1936569174));
        this.customMenuItemA.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936569011))));
        this.customMenuItemA.Click += new System.EventHandler(this.OnRunTwentieth);
        this.customMenuItemA.Select += new System.EventHandler(this.OnShowLabel);
        this.customMenuItemB.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936568981))));
        this.customMenuItemB.Index = 1;
        this.customMenuItemB.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936569069))));
        this.customMenuItemB.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936569032))));
        this.customMenuItemB.Text = resources.GetString(StringTable.LookupString(-1936568851));
        this.customMenuItemB.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936568938))));
        this.customMenuItemB.Click += new System.EventHandler(this.OnRunTwentyFirst);
        this.customMenuItemB.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525848));
                return;
            });
        this.customMenuItemC.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936568898))));
        this.customMenuItemC.Index = 2;
        this.customMenuItemC.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936569766))));
        this.customMenuItemC.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936569849))));
        this.customMenuItemC.Text = resources.GetString(StringTable.LookupString(-1936569812));
        this.customMenuItemC.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936569651))));
        this.customMenuItemC.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.CopyImageReference();
                return;
            });
        this.customMenuItemC.Select += new System.EventHandler(this.OnShowTitle);
        this.customMenuItemE.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936569623))));
        this.customMenuItemE.Index = 19;
        this.customMenuItemE.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936569707))));
        this.customMenuItemE.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936569666))));
        this.customMenuItemE.Text = resources.GetString(StringTable.LookupString(-1936569497));
        this.customMenuItemE.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936569596))));
        this.customMenuItemD.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936569568))));
        this.customMenuItemD.Index = 20;
        this.customMenuItemD.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936569405))));
        this.customMenuItemD.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936569373))));
        this.customMenuItemD.Text = resources.GetString(StringTable.LookupString(-1936569457));
        this.customMenuItemD.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936569437))));
        this.customMenuItemD.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ExportImageFile();
                return;
            });
        this.customMenuItemD.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526453));
                return;
            });
        this.recentFileTenItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936570302))));
        this.recentFileTenItem.Index = 21;
        this.recentFileTenItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936570271))));
        this.recentFileTenItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936570355))));
        this.recentFileTenItem.Text = resources.GetString(StringTable.LookupString(-1936570315));
        this.recentFileTenItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936570155))));
        this.clearRecentItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936570128))));
        this.clearRecentItem.Index = 22;
        this.clearRecentItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936570211))));
        this.clearRecentItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936570041))));
        this.clearRecentItem.Text = resources.GetString(StringTable.LookupString(-1936570003));
        this.clearRecentItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936570101))));
        this.clearRecentItem.Select += new System.EventHandler(this.OnShowItemText);
        this.saveMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936570060))));
        this.saveMenuItem.Index = 23;
        this.saveMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936569902))));
        this.saveMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936569871))));
        this.saveMenuItem.Text = resources.GetString(StringTable.LookupString(-1936569960));
        this.saveMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936569925))));
        this.viewMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936570791))));
        this.viewMenuItem.Index = 24;
        this.viewMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936570758))));
        this.viewMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936570852))));
        this.viewMenuItem.Text = resources.GetString(StringTable.LookupString(-1936570822));
        this.viewMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936570672))));
        this.viewMenuItem.Click += new System.EventHandler(this.OnCloseAllClick);
        this.viewMenuItem.Select += new System.EventHandler(this.ShowStatusText06);
        // 
        // recentFileTwoItem
        // 
        this.recentFileTwoItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936570635))));
        this.recentFileTwoItem.Index = 1;
        this.recentFileTwoItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.recentFileThreeItem,
        this.recentFileFourItem,
        this.pageMenuItemThirtySix,
        this.pageMenuItemTwentySix,
        this.pageMenuItemThirty,
        this.pageMenuItemThirtyOne});
        this.recentFileTwoItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936570730))));
        this.recentFileTwoItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936570712))));
        this.recentFileTwoItem.Text = resources.GetString(StringTable.LookupString(-1936570538));
        this.recentFileTwoItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936570516))));
        this.recentFileTwoItem.Popup += new System.EventHandler(this.OnRecentFileTwoPopup);
        this.recentFileThreeItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936713599))));
        this.recentFileThreeItem.Index = 0;
        this.recentFileThreeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936713566))));
        this.recentFileThreeItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936713404))));
        this.recentFileThreeItem.Text = resources.GetString(StringTable.LookupString(-1936713374));
        this.recentFileThreeItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936713352))));
        this.recentFileThreeItem.Click += new System.EventHandler(this.OnRecentFileThreeClick);
        this.recentFileThreeItem.Select += new System.EventHandler(this.OnShowItemText);
        this.recentFileFourItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936713443))));
        this.recentFileFourItem.Index = 1;
        this.recentFileFourItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936713409))));
        this.recentFileFourItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936713250))));
        this.recentFileFourItem.Text = resources.GetString(StringTable.LookupString(-1936713219));
        this.recentFileFourItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936713328))));
        this.recentFileFourItem.Click += new System.EventHandler(this.OnRecentFileFourClick);
        this.recentFileFourItem.Select += new System.EventHandler(this.OnShowItemText);
        this.pageMenuItemThirtySix.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936570623))));
        this.pageMenuItemThirtySix.Index = 2;
        this.pageMenuItemThirtySix.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936570582))));
        this.pageMenuItemThirtySix.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936570412))));
        this.pageMenuItemThirtySix.Text = resources.GetString(StringTable.LookupString(-1936570374));
        this.pageMenuItemThirtySix.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936570472))));
        this.pageMenuItemThirtySix.Click += new System.EventHandler(this.OnRunTenth);
        this.pageMenuItemThirtySix.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524612));
                return;
            });
        this.pageMenuItemTwentySix.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936571323))));
        this.pageMenuItemTwentySix.Index = 3;
        this.pageMenuItemTwentySix.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936571293))));
        this.pageMenuItemTwentySix.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936571378))));
        this.pageMenuItemTwentySix.Text = resources.GetString(StringTable.LookupString(-1936571351));
        this.pageMenuItemTwentySix.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936571192))));
        this.pageMenuItemThirty.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936571146))));
        this.pageMenuItemThirty.Index = 4;
        this.pageMenuItemThirty.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936571241))));
        this.pageMenuItemThirty.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936571211))));
        this.pageMenuItemThirty.Text = resources.GetString(StringTable.LookupString(-1936571041));
        this.pageMenuItemThirty.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936571023))));
        this.pageMenuItemThirty.Click += new System.EventHandler(this.OnRunFourth);
        this.pageMenuItemThirty.Select += new System.EventHandler(this.OnShowNotice);
        this.pageMenuItemThirtyOne.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936571106))));
        this.pageMenuItemThirtyOne.Index = 5;
        this.pageMenuItemThirtyOne.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936571076))));
        this.pageMenuItemThirtyOne.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936570917))));
        this.pageMenuItemThirtyOne.Text = resources.GetString(StringTable.LookupString(-1936571006));
        this.pageMenuItemThirtyOne.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936570971))));
        this.pageMenuItemThirtyOne.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.CloseSelectedTab();
                return;
            });
        this.pageMenuItemThirtyOne.Select += new System.EventHandler(this.OnShowWarning);
        // 
        // insertMenuItem
        // 
        this.insertMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936571837))));
        this.insertMenuItem.Index = 2;
        this.insertMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.openMenuItem,
        this.aboutMenuItem,
        this.recordMacroMenuItem,
        this.saveAsMenuItem,
        this.closeMenuItem,
        this.contextCopyItem,
        this.recentFileFiveItem,
        this.windowTileItem});
        this.insertMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936571804))));
        this.insertMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936571898))));
        this.insertMenuItem.Text = resources.GetString(StringTable.LookupString(-1936571868));
        this.insertMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936571846))));
        this.insertMenuItem.Popup += new System.EventHandler(this.OnInsertMenuPopup);
        this.openMenuItem.Checked = true;
        this.openMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936571681))));
        this.openMenuItem.Index = 0;
        this.openMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936571649))));
        this.openMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936571748))));
        this.openMenuItem.Text = resources.GetString(StringTable.LookupString(-1936571719));
        this.openMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936571558))));
        this.openMenuItem.Click += new System.EventHandler(this.OnCloseRequested);
        this.openMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539476));
                return;
            });
        this.aboutMenuItem.Checked = true;
        this.aboutMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936571526))));
        this.aboutMenuItem.Index = 1;
        this.aboutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936571624))));
        this.aboutMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936571449))));
        this.aboutMenuItem.Text = resources.GetString(StringTable.LookupString(-1936571410));
        this.aboutMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936571519))));
        this.aboutMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ToggleStatusBar();
                return;
            });
        this.aboutMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539464));
                return;
            });
        this.recordMacroMenuItem.Checked = true;
        this.recordMacroMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936571473))));
        this.recordMacroMenuItem.Index = 2;
        this.recordMacroMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936572352))));
        this.recordMacroMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936572318))));
        this.recordMacroMenuItem.Text = resources.GetString(StringTable.LookupString(-1936572416));
        this.recordMacroMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936572378))));
        this.recordMacroMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ToggleTabIcons();
                return;
            });
        this.recordMacroMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525230));
                return;
            });
        this.saveAsMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936572357))));
        this.saveAsMenuItem.Index = 3;
        this.saveAsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936572199))));
        this.saveAsMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936572284))));
        this.saveAsMenuItem.Text = resources.GetString(StringTable.LookupString(-1936572241));
        this.saveAsMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936572082))));
        this.closeMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936572052))));
        this.closeMenuItem.Index = 4;
        this.closeMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.exitMenuItem,
        this.undoMenuItem,
        this.redoMenuItem,
        this.cutMenuItem,
        this.copyMenuItem,
        this.stopMacroMenuItem,
        this.macroOneMenuItem,
        this.deleteMenuItem,
        this.pasteMenuItem,
        this.selectAllMenuItem,
        this.sessionClearItem,
        this.sessionExportItem,
        this.sessionRestoreItem,
        this.contextDeleteItem,
        this.findMenuItem,
        this.replaceMenuItem});
        this.closeMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936572159))));
        this.closeMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936572125))));
        this.closeMenuItem.Text = resources.GetString(StringTable.LookupString(-1936571967));
        this.closeMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936571929))));
        this.closeMenuItem.Select += new System.EventHandler(this.OnShowItemText);
        this.exitMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936571912))));
        this.exitMenuItem.Index = 0;
        this.exitMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936572005))));
        this.exitMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936571973))));
        this.exitMenuItem.Text = resources.GetString(StringTable.LookupString(-1936556441));
        this.exitMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936556421))));
        this.exitMenuItem.Click += new System.EventHandler(this.OnExitItemClick);
        this.exitMenuItem.Select += new System.EventHandler(this.ShowStatusText07);
        this.undoMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936556518))));
        this.undoMenuItem.Index = 1;
        this.undoMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936556483))));
        this.undoMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936556323))));
        this.undoMenuItem.Text = resources.GetString(StringTable.LookupString(-1936556295));
        this.undoMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936556387))));
        this.undoMenuItem.Click += new System.EventHandler(this.OnUndoItemClick);
        this.undoMenuItem.Select += new System.EventHandler(this.ShowStatusText08);
        this.redoMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936556356))));
        this.redoMenuItem.Index = 2;
        this.redoMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936556196))));
        this.redoMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936556163))));
        this.redoMenuItem.Text = resources.GetString(StringTable.LookupString(-1936556250));
        this.redoMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936556229))));
        this.redoMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.SetZoom100();
                return;
            });
        this.redoMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539196));
                return;
            });
        this.cutMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936556069))));
        this.cutMenuItem.Index = 3;
        this.cutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936556037))));
        this.cutMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936556136))));
        this.cutMenuItem.Text = resources.GetString(StringTable.LookupString(-1936556987));
        this.cutMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936556954))));
        this.cutMenuItem.Click += new System.EventHandler(this.OnCutItemClick);
        this.cutMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539184));
                return;
            });
        this.copyMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936557050))));
        this.copyMenuItem.Index = 4;
        this.copyMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936557018))));
        this.copyMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936556857))));
        this.copyMenuItem.Text = resources.GetString(StringTable.LookupString(-1936556832));
        this.copyMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936556923))));
        this.copyMenuItem.Click += new System.EventHandler(this.OnCopyItemClick);
        this.copyMenuItem.Select += new System.EventHandler(this.ShowStatusText09);
        this.stopMacroMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936556891))));
        this.stopMacroMenuItem.Index = 5;
        this.stopMacroMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936556731))));
        this.stopMacroMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936556702))));
        this.stopMacroMenuItem.Text = resources.GetString(StringTable.LookupString(-1936556785));
        this.stopMacroMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936556768))));
        this.stopMacroMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.SetZoom800();
                return;
            });
        this.stopMacroMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539144));
                return;
            });
        this.macroOneMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936556608))));
        this.macroOneMenuItem.Index = 6;
        this.macroOneMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936556575))));
        this.macroOneMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936556657))));
        this.macroOneMenuItem.Text = resources.GetString(StringTable.LookupString(-1936556631));
        this.macroOneMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936557493))));
        this.macroOneMenuItem.Click += new System.EventHandler(this.OnMacroOneClick);
        this.macroOneMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539244));
                return;
            });
        this.deleteMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936557464))));
        this.deleteMenuItem.Index = 7;
        this.deleteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936557546))));
        this.deleteMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936557515))));
        this.deleteMenuItem.Text = resources.GetString(StringTable.LookupString(-1936557348));
        this.deleteMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936557313))));
        this.pasteMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936557411))));
        this.pasteMenuItem.Index = 8;
        this.pasteMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936557380))));
        this.pasteMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936557220))));
        this.pasteMenuItem.Text = resources.GetString(StringTable.LookupString(-1936557192));
        this.pasteMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936557284))));
        this.pasteMenuItem.Click += new System.EventHandler(this.OnPrimaryActionRequested);
        this.pasteMenuItem.Select += new System.EventHandler(this.ShowStatusText10);
        this.selectAllMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936557249))));
        this.selectAllMenuItem.Index = 9;
        this.selectAllMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936557089))));
        this.selectAllMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936557060))));
        this.selectAllMenuItem.Text = resources.GetString(StringTable.LookupString(-1936557159));
        this.selectAllMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936557126))));
        this.selectAllMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ApplyTabOperationTwo();
                return;
            });
        this.selectAllMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539204));
                return;
            });
        this.sessionClearItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936557990))));
        this.sessionClearItem.Index = 10;
        this.sessionClearItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936558073))));
        this.sessionClearItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936558047))));
        this.sessionClearItem.Text = resources.GetString(StringTable.LookupString(-1936557865));
        this.sessionClearItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936557835))));
        this.sessionExportItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936557922))));
        this.sessionExportItem.Index = 11;
        this.sessionExportItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936557891))));
        this.sessionExportItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936557735))));
        this.sessionExportItem.Text = resources.GetString(StringTable.LookupString(-1936557823));
        this.sessionExportItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936557791))));
        this.sessionExportItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ApplyTabOperationThree();
                return;
            });
        this.sessionExportItem.Select += new System.EventHandler(this.OnShowWidth);
        this.sessionRestoreItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936557620))));
        this.sessionRestoreItem.Index = 12;
        this.sessionRestoreItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936557592))));
        this.sessionRestoreItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936557675))));
        this.sessionRestoreItem.Text = resources.GetString(StringTable.LookupString(-1936557638));
        this.sessionRestoreItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936558501))));
        this.sessionRestoreItem.Click += new System.EventHandler(this.OnRunSeventeenth);
        this.sessionRestoreItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525548));
                return;
            });
        this.contextDeleteItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936558585))));
        this.contextDeleteItem.Index = 13;
        this.contextDeleteItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936558557))));
        this.contextDeleteItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936558388))));
        this.contextDeleteItem.Text = resources.GetString(StringTable.LookupString(-1936558347));
        this.contextDeleteItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936558446))));
        this.contextDeleteItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ApplyTabOperationFive();
                return;
            });
        this.contextDeleteItem.Select += new System.EventHandler(this.OnShowItemText);
        this.findMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936558402))));
        this.findMenuItem.Index = 14;
        this.findMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936558234))));
        this.findMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936558321))));
        this.findMenuItem.Text = resources.GetString(StringTable.LookupString(-1936558288));
        this.findMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936558115))));
        this.replaceMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936558203))));
        this.replaceMenuItem.Index = 15;
        this.replaceMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936558176))));
        this.replaceMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936559028))));
        this.replaceMenuItem.Text = resources.GetString(StringTable.LookupString(-1936558988));
        this.replaceMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936559084))));
        this.replaceMenuItem.Click += new System.EventHandler(this.OnReplaceItemClick);
        this.replaceMenuItem.Select += new System.EventHandler(this.ShowStatusText11);
        this.contextCopyItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936559053))));
        this.contextCopyItem.Index = 5;
        this.contextCopyItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936558892))));
        this.contextCopyItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936558858))));
        this.contextCopyItem.Text = resources.GetString(StringTable.LookupString(-1936558956));
        this.contextCopyItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936558934))));
        this.contextCopyItem.Click += new System.EventHandler(this.OnContextCopyClick);
        this.contextCopyItem.Select += new System.EventHandler(this.OnContextCopySelect);
        this.recentFileFiveItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936558769))));
        this.recentFileFiveItem.Index = 6;
        this.recentFileFiveItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.recentFileSixItem,
        this.recentFileSevenItem,
        this.recentFileEightItem,
        this.recentFileNineItem,
        this.pageNextItem,
        this.searchAllItem});
        this.recentFileFiveItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936558738))));
        this.recentFileFiveItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936558834))));
        this.recentFileFiveItem.Text = resources.GetString(StringTable.LookupString(-1936558806));
        this.recentFileFiveItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936558642))));
        this.recentFileFiveItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523508));
                return;
            });
        this.recentFileSixItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936558623))));
        this.recentFileSixItem.Index = 0;
        this.recentFileSixItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936558708))));
        this.recentFileSixItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936558680))));
        this.recentFileSixItem.Text = resources.GetString(StringTable.LookupString(-1936559536));
        this.recentFileSixItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936559504))));
        this.recentFileSixItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.CloseActiveTab();
                return;
            });
        this.recentFileSixItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523493));
                return;
            });
        this.recentFileSevenItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936559585))));
        this.recentFileSevenItem.Index = 1;
        this.recentFileSevenItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936559559))));
        this.recentFileSevenItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936559392))));
        this.recentFileSevenItem.Text = resources.GetString(StringTable.LookupString(-1936559465));
        this.recentFileSevenItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936559438))));
        this.recentFileSevenItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.SaveActiveTab();
                return;
            });
        this.recentFileSevenItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523470));
                return;
            });
        this.recentFileEightItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936559268))));
        this.recentFileEightItem.Index = 2;
        this.recentFileEightItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936559238))));
        this.recentFileEightItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936559335))));
        this.recentFileEightItem.Text = resources.GetString(StringTable.LookupString(-1936559168));
        this.recentFileEightItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936559133))));
        this.recentFileEightItem.Click += new System.EventHandler(this.OnRecentFileEightClick);
        this.recentFileEightItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523320));
                return;
            });
        this.recentFileNineItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936559231))));
        this.recentFileNineItem.Index = 3;
        this.recentFileNineItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936559185))));
        this.recentFileNineItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936560054))));
        this.recentFileNineItem.Text = resources.GetString(StringTable.LookupString(-1936560011));
        this.recentFileNineItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936560108))));
        this.recentFileNineItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.PrintActiveTab();
                return;
            });
        this.recentFileNineItem.Select += new System.EventHandler(this.OnShowItemText);
        this.pageNextItem.Checked = true;
        this.pageNextItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936560078))));
        this.pageNextItem.Index = 4;
        this.pageNextItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936559919))));
        this.pageNextItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936559875))));
        this.pageNextItem.Text = resources.GetString(StringTable.LookupString(-1936559963));
        this.pageNextItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936559803))));
        this.pageNextItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ExportActiveTab();
                return;
            });
        this.pageNextItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523268));
                return;
            });
        this.searchAllItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936559776))));
        this.searchAllItem.Index = 5;
        this.searchAllItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936559858))));
        this.searchAllItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936559827))));
        this.searchAllItem.Text = resources.GetString(StringTable.LookupString(-1936559660));
        this.searchAllItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936559625))));
        this.searchAllItem.Click += new System.EventHandler(this.OnRunNineteenth);
        this.searchAllItem.Select += new System.EventHandler(this.OnShowColor);
        this.windowTileItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936559723))));
        this.windowTileItem.Index = 7;
        this.windowTileItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936559691))));
        this.windowTileItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936560558))));
        this.windowTileItem.Text = resources.GetString(StringTable.LookupString(-1936560513));
        this.windowTileItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936560624))));
        this.windowTileItem.Click += new System.EventHandler(this.OnRunTwentyEighth);
        this.windowTileItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526533));
                return;
            });
        // 
        // formatMenuItem
        // 
        this.formatMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936560592))));
        this.formatMenuItem.Index = 3;
        this.formatMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.zoomInMenuItem,
        this.gridSnapItem,
        this.pageMenuItemSeven,
        this.previewZoomItem,
        this.pdfMenuItem,
        this.pageMenuItemFortyThree,
        this.layoutMarginsItem,
        this.pageMenuItemSix,
        this.spellIgnoreItem,
        this.macroTwoMenuItem,
        this.helpTopicsItem,
        this.pageMenuItemEight,
        this.insertRowMenuItem,
        this.pageMenuItemNine,
        this.zoomOutMenuItem,
        this.optionsMenuItem});
        this.formatMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936560430))));
        this.formatMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936560395))));
        this.formatMenuItem.Text = resources.GetString(StringTable.LookupString(-1936560496));
        this.formatMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936560457))));
        this.zoomInMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936560311))));
        this.zoomInMenuItem.Index = 0;
        this.zoomInMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936560278))));
        this.zoomInMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936560372))));
        this.zoomInMenuItem.Text = resources.GetString(StringTable.LookupString(-1936560342));
        this.zoomInMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936560192))));
        this.zoomInMenuItem.Click += new System.EventHandler(this.OnDeleteRequested);
        this.zoomInMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539418));
                return;
            });
        this.gridSnapItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936560155))));
        this.gridSnapItem.Index = 1;
        this.gridSnapItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.gridShowItem,
        this.rulerPointItem,
        this.pageMenuItemEleven,
        this.pageMenuItemThirteen,
        this.layoutMenuItem,
        this.layoutPortraitItem,
        this.layoutLandscapeItem,
        this.gridSizeItem});
        this.gridSnapItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936560251))));
        this.gridSnapItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936560222))));
        this.gridSnapItem.Text = resources.GetString(StringTable.LookupString(-1936561073));
        this.gridSnapItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936561056))));
        this.gridSnapItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523369));
                return;
            });
        this.gridShowItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936561152))));
        this.gridShowItem.Index = 0;
        this.gridShowItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936561107))));
        this.gridShowItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936560937))));
        this.gridShowItem.Text = resources.GetString(StringTable.LookupString(-1936560899));
        this.gridShowItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936560997))));
        this.gridShowItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunSaveCommand();
                return;
            });
        this.gridShowItem.Select += new System.EventHandler(this.OnShowScope);
        this.rulerPointItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936560828))));
        this.rulerPointItem.Index = 1;
        this.rulerPointItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936560787))));
        this.rulerPointItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936560877))));
        this.rulerPointItem.Text = resources.GetString(StringTable.LookupString(-1936560699));
        this.rulerPointItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936560657))));
        this.rulerPointItem.Click += new System.EventHandler(this.OnRulerPointClick);
        this.rulerPointItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523578));
                return;
            });
        this.pageMenuItemEleven.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936560748))));
        this.pageMenuItemEleven.Index = 2;
        this.pageMenuItemEleven.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936560720))));
        this.pageMenuItemEleven.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936561571))));
        this.pageMenuItemEleven.Text = resources.GetString(StringTable.LookupString(-1936561662));
        this.pageMenuItemEleven.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936561629))));
        this.pageMenuItemEleven.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunAlternateOperation();
                return;
            });
        this.pageMenuItemEleven.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539500));
                return;
            });
        this.pageMenuItemThirteen.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936561457))));
        this.pageMenuItemThirteen.Index = 3;
        this.pageMenuItemThirteen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936561432))));
        this.pageMenuItemThirteen.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936561518))));
        this.pageMenuItemThirteen.Text = resources.GetString(StringTable.LookupString(-1936561480));
        this.pageMenuItemThirteen.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936561306))));
        this.pageMenuItemThirteen.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunColorOperation();
                return;
            });
        this.pageMenuItemThirteen.Select += new System.EventHandler(this.OnShowMessage);
        this.layoutMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936561405))));
        this.layoutMenuItem.Index = 4;
        this.layoutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936561362))));
        this.layoutMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936561206))));
        this.layoutMenuItem.Text = resources.GetString(StringTable.LookupString(-1936561166));
        this.layoutMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936561262))));
        this.layoutMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunFilterOperation();
                return;
            });
        this.layoutMenuItem.Select += new System.EventHandler(this.OnShowBanner);
        this.layoutPortraitItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936561231))));
        this.layoutPortraitItem.Index = 5;
        this.layoutPortraitItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936562086))));
        this.layoutPortraitItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936562172))));
        this.layoutPortraitItem.Text = resources.GetString(StringTable.LookupString(-1936562134));
        this.layoutPortraitItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936561976))));
        this.layoutPortraitItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunRotateOperation();
                return;
            });
        this.layoutPortraitItem.Select += new System.EventHandler(this.OnShowLegend);
        this.layoutLandscapeItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936561931))));
        this.layoutLandscapeItem.Index = 6;
        this.layoutLandscapeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936562031))));
        this.layoutLandscapeItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936561990))));
        this.layoutLandscapeItem.Text = resources.GetString(StringTable.LookupString(-1936561821));
        this.layoutLandscapeItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936561920))));
        this.layoutLandscapeItem.Click += new System.EventHandler(this.OnRunTwentyFourth);
        this.layoutLandscapeItem.Select += new System.EventHandler(this.OnShowNote);
        this.gridSizeItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936561876))));
        this.gridSizeItem.Index = 7;
        this.gridSizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936561705))));
        this.gridSizeItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936561665))));
        this.gridSizeItem.Text = resources.GetString(StringTable.LookupString(-1936561757));
        this.gridSizeItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936562609))));
        this.gridSizeItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.SaveImageBytes();
                return;
            });
        this.gridSizeItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524647));
                return;
            });
        this.pageMenuItemSeven.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936562570))));
        this.pageMenuItemSeven.Index = 2;
        this.pageMenuItemSeven.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936562679))));
        this.pageMenuItemSeven.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936562647))));
        this.pageMenuItemSeven.Text = resources.GetString(StringTable.LookupString(-1936562475));
        this.pageMenuItemSeven.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936562455))));
        this.pageMenuItemSeven.Click += new System.EventHandler(this.OnRunFirst);
        this.pageMenuItemSeven.Select += new System.EventHandler(this.OnShowInfo);
        this.previewZoomItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936562552))));
        this.previewZoomItem.Index = 3;
        this.previewZoomItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936562515))));
        this.previewZoomItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936562353))));
        this.previewZoomItem.Text = resources.GetString(StringTable.LookupString(-1936562323));
        this.previewZoomItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936562429))));
        this.previewZoomItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunCanvasOperation();
                return;
            });
        this.previewZoomItem.Select += new System.EventHandler(this.OnShowFooter);
        this.pdfMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936562396))));
        this.pdfMenuItem.Index = 4;
        this.pdfMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936562240))));
        this.pdfMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936562195))));
        this.pdfMenuItem.Text = resources.GetString(StringTable.LookupString(-1936562286));
        this.pdfMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936562253))));
        this.pdfMenuItem.Click += new System.EventHandler(this.OnRunTwentyThird);
        this.pdfMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526804));
                return;
            });
        this.pageMenuItemFortyThree.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936563105))));
        this.pageMenuItemFortyThree.Index = 5;
        this.pageMenuItemFortyThree.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936563074))));
        this.pageMenuItemFortyThree.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936563170))));
        this.pageMenuItemFortyThree.Text = resources.GetString(StringTable.LookupString(-1936563142));
        this.pageMenuItemFortyThree.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936562978))));
        this.pageMenuItemFortyThree.Click += new System.EventHandler(this.OnRunEleventh);
        this.pageMenuItemFortyThree.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524336));
                return;
            });
        this.layoutMarginsItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936562959))));
        this.layoutMarginsItem.Index = 6;
        this.layoutMarginsItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936563046))));
        this.layoutMarginsItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936562876))));
        this.layoutMarginsItem.Text = resources.GetString(StringTable.LookupString(-1936562838));
        this.layoutMarginsItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936562936))));
        this.layoutMarginsItem.Click += new System.EventHandler(this.OnRunTwentyFifth);
        this.layoutMarginsItem.Select += new System.EventHandler(this.OnShowAlert);
        this.pageMenuItemSix.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936562891))));
        this.pageMenuItemSix.Index = 7;
        this.pageMenuItemSix.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.macrosMenuItem,
        this.pageMenuItemTwenty,
        this.pageMenuItemTwelve,
        this.pageMenuItemTen,
        this.spellMenuItem,
        this.italicMenuItem});
        this.pageMenuItemSix.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936562731))));
        this.pageMenuItemSix.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936562702))));
        this.pageMenuItemSix.Text = resources.GetString(StringTable.LookupString(-1936562785));
        this.pageMenuItemSix.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936562768))));
        this.pageMenuItemSix.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524030));
                return;
            });
        this.macrosMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936563632))));
        this.macrosMenuItem.Index = 0;
        this.macrosMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936563590))));
        this.macrosMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936563675))));
        this.macrosMenuItem.Text = resources.GetString(StringTable.LookupString(-1936563512));
        this.macrosMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936563465))));
        this.macrosMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunMetadataCommand();
                return;
            });
        this.macrosMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523809));
                return;
            });
        this.pageMenuItemTwenty.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936563567))));
        this.pageMenuItemTwenty.Index = 1;
        this.pageMenuItemTwenty.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936563526))));
        this.pageMenuItemTwenty.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936563356))));
        this.pageMenuItemTwenty.Text = resources.GetString(StringTable.LookupString(-1936563446));
        this.pageMenuItemTwenty.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936563416))));
        this.pageMenuItemTwelve.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936563243))));
        this.pageMenuItemTwelve.Index = 2;
        this.pageMenuItemTwelve.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936563208))));
        this.pageMenuItemTwelve.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936563284))));
        this.pageMenuItemTwelve.Text = resources.GetString(StringTable.LookupString(-1936564132));
        this.pageMenuItemTwelve.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936564220))));
        this.pageMenuItemTwelve.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunContrastCommand();
                return;
            });
        this.pageMenuItemTwelve.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523357));
                return;
            });
        this.pageMenuItemTen.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936564181))));
        this.pageMenuItemTen.Index = 3;
        this.pageMenuItemTen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936564015))));
        this.pageMenuItemTen.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936564092))));
        this.pageMenuItemTen.Text = resources.GetString(StringTable.LookupString(-1936564041));
        this.pageMenuItemTen.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936563874))));
        this.pageMenuItemTen.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunRedEyeCommand();
                return;
            });
        this.pageMenuItemTen.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523787));
                return;
            });
        this.spellMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936563964))));
        this.spellMenuItem.Index = 4;
        this.spellMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936563921))));
        this.spellMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936563753))));
        this.spellMenuItem.Text = resources.GetString(StringTable.LookupString(-1936563717));
        this.spellMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936563801))));
        this.spellMenuItem.Click += new System.EventHandler(this.OnRunSecond);
        this.spellMenuItem.Select += new System.EventHandler(this.OnShowHint);
        this.italicMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936548274))));
        this.italicMenuItem.Index = 5;
        this.italicMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936548237))));
        this.italicMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936548315))));
        this.italicMenuItem.Text = resources.GetString(StringTable.LookupString(-1936548141));
        this.italicMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936548103))));
        this.italicMenuItem.Click += new System.EventHandler(this.OnItalicClick);
        this.italicMenuItem.Select += new System.EventHandler(this.ShowStatusText03);
        this.spellIgnoreItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936548182))));
        this.spellIgnoreItem.Index = 8;
        this.spellIgnoreItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.spellAddItem,
        this.spellLanguageItem,
        this.spellOptionsItem,
        this.wordsMenuItem});
        this.spellIgnoreItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936548019))));
        this.spellIgnoreItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936547987))));
        this.spellIgnoreItem.Text = resources.GetString(StringTable.LookupString(-1936548087));
        this.spellIgnoreItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936548051))));
        this.spellIgnoreItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526028));
                return;
            });
        this.spellAddItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936547892))));
        this.spellAddItem.Index = 0;
        this.spellAddItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936547854))));
        this.spellAddItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936547943))));
        this.spellAddItem.Text = resources.GetString(StringTable.LookupString(-1936548792));
        this.spellAddItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936548749))));
        this.spellAddItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ExportDocument(ExportFormat.Text, StringTable.LookupString(-1936525410), StringTable.LookupString(-1936525380));
                return;
            });
        this.spellAddItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526234));
                return;
            });
        this.spellLanguageItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936548839))));
        this.spellLanguageItem.Index = 1;
        this.spellLanguageItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936548657))));
        this.spellLanguageItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936548622))));
        this.spellLanguageItem.Text = resources.GetString(StringTable.LookupString(-1936548699));
        this.spellLanguageItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936548532))));
        this.spellLanguageItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ExportDocument(ExportFormat.Xml, StringTable.LookupString(-1936526216), StringTable.LookupString(-1936526298));
                return;
            });
        this.spellLanguageItem.Select += new System.EventHandler(this.OnShowFont);
        this.spellOptionsItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936548494))));
        this.spellOptionsItem.Index = 2;
        this.spellOptionsItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936548580))));
        this.spellOptionsItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936548409))));
        this.spellOptionsItem.Text = resources.GetString(StringTable.LookupString(-1936548374));
        this.spellOptionsItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936548471))));
        this.spellOptionsItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ExportDocument(ExportFormat.Html, StringTable.LookupString(-1936526110), StringTable.LookupString(-1936526204));
                return;
            });
        this.spellOptionsItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526174));
                return;
            });
        this.wordsMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936548429))));
        this.wordsMenuItem.Index = 3;
        this.wordsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936549286))));
        this.wordsMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936549374))));
        this.wordsMenuItem.Text = resources.GetString(StringTable.LookupString(-1936549322));
        this.wordsMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936549166))));
        this.wordsMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ExportDocument(ExportFormat.Csv, StringTable.LookupString(-1936526152), StringTable.LookupString(-1936525989));
                return;
            });
        this.wordsMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526074));
                return;
            });
        this.macroTwoMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936549123))));
        this.macroTwoMenuItem.Index = 9;
        this.macroTwoMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.runMacroMenuItem,
        this.tableMenuItem,
        this.macroThreeMenuItem,
        this.pluginMenuItem,
        this.previewPrevPageItem,
        this.windowNewItem});
        this.macroTwoMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936549217))));
        this.macroTwoMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936549186))));
        this.macroTwoMenuItem.Text = resources.GetString(StringTable.LookupString(-1936549027));
        this.macroTwoMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936549008))));
        this.macroTwoMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525213));
                return;
            });
        this.runMacroMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936549102))));
        this.runMacroMenuItem.Index = 0;
        this.runMacroMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936549058))));
        this.runMacroMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936548901))));
        this.runMacroMenuItem.Text = resources.GetString(StringTable.LookupString(-1936548992));
        this.runMacroMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936548959))));
        this.runMacroMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ExportImage();
                return;
            });
        this.runMacroMenuItem.Select += new System.EventHandler(this.OnShowSort);
        this.tableMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936549811))));
        this.tableMenuItem.Index = 1;
        this.tableMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936549784))));
        this.tableMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936549868))));
        this.tableMenuItem.Text = resources.GetString(StringTable.LookupString(-1936549828));
        this.tableMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936549668))));
        this.tableMenuItem.Click += new System.EventHandler(this.OnRunFifteenth);
        this.tableMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525793));
                return;
            });
        this.macroThreeMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936549637))));
        this.macroThreeMenuItem.Index = 2;
        this.macroThreeMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936549721))));
        this.macroThreeMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936549568))));
        this.macroThreeMenuItem.Text = resources.GetString(StringTable.LookupString(-1936549527));
        this.macroThreeMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936549610))));
        this.macroThreeMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.SaveDocumentAs(1, StringTable.LookupString(-1936524409), StringTable.LookupString(-1936524387));
                return;
            });
        this.macroThreeMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524358));
                return;
            });
        this.pluginMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936549582))));
        this.pluginMenuItem.Index = 3;
        this.pluginMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936549412))));
        this.pluginMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936549497))));
        this.pluginMenuItem.Text = resources.GetString(StringTable.LookupString(-1936549462));
        this.pluginMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936550327))));
        this.pluginMenuItem.Click += new System.EventHandler(this.OnOpenHelp);
        this.pluginMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525264));
                return;
            });
        this.previewPrevPageItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936550285))));
        this.previewPrevPageItem.Index = 4;
        this.previewPrevPageItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936550370))));
        this.previewPrevPageItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936550342))));
        this.previewPrevPageItem.Text = resources.GetString(StringTable.LookupString(-1936550174));
        this.previewPrevPageItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936550270))));
        this.previewPrevPageItem.Click += new System.EventHandler(this.OnOpenUrl);
        this.previewPrevPageItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526818));
                return;
            });
        this.windowNewItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936550239))));
        this.windowNewItem.Index = 5;
        this.windowNewItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936550070))));
        this.windowNewItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936550028))));
        this.windowNewItem.Text = resources.GetString(StringTable.LookupString(-1936550118));
        this.windowNewItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936550088))));
        this.windowNewItem.Click += new System.EventHandler(this.OnRunWithArguments);
        this.windowNewItem.Select += new System.EventHandler(this.OnShowTooltip);
        this.helpTopicsItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936549915))));
        this.helpTopicsItem.Index = 10;
        this.helpTopicsItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936550010))));
        this.helpTopicsItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936549992))));
        this.helpTopicsItem.Text = resources.GetString(StringTable.LookupString(-1936550842));
        this.helpTopicsItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936550820))));
        this.helpTopicsItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ExportWithFilter();
                return;
            });
        this.helpTopicsItem.Select += new System.EventHandler(this.OnShowHelpText);
        this.pageMenuItemEight.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936550799))));
        this.pageMenuItemEight.Index = 11;
        this.pageMenuItemEight.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.pageMenuItemFourteen,
        this.pageMenuItemFifteen,
        this.pageMenuItemSixteen,
        this.pageMenuItemSeventeen,
        this.pageMenuItemEighteen,
        this.pageMenuItemNineteen});
        this.pageMenuItemEight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936550896))));
        this.pageMenuItemEight.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936550864))));
        this.pageMenuItemEight.Text = resources.GetString(StringTable.LookupString(-1936550692));
        this.pageMenuItemEight.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936550672))));
        this.pageMenuItemEight.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524002));
                return;
            });
        this.pageMenuItemFourteen.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936550765))));
        this.pageMenuItemFourteen.Index = 0;
        this.pageMenuItemFourteen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936550736))));
        this.pageMenuItemFourteen.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936550562))));
        this.pageMenuItemFourteen.Text = resources.GetString(StringTable.LookupString(-1936550536));
        this.pageMenuItemFourteen.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936550630))));
        this.pageMenuItemFourteen.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunCopyCommand();
                return;
            });
        this.pageMenuItemFourteen.Select += new System.EventHandler(this.OnShowStatus);
        this.pageMenuItemFifteen.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936550597))));
        this.pageMenuItemFifteen.Index = 1;
        this.pageMenuItemFifteen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936550439))));
        this.pageMenuItemFifteen.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936550524))));
        this.pageMenuItemFifteen.Text = resources.GetString(StringTable.LookupString(-1936550481));
        this.pageMenuItemFifteen.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936551346))));
        this.pageMenuItemFifteen.Click += new System.EventHandler(this.OnRunFifth);
        this.pageMenuItemFifteen.Select += new System.EventHandler(this.OnShowDetail);
        this.pageMenuItemSixteen.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936551316))));
        this.pageMenuItemSixteen.Index = 2;
        this.pageMenuItemSixteen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936551414))));
        this.pageMenuItemSixteen.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936551383))));
        this.pageMenuItemSixteen.Text = resources.GetString(StringTable.LookupString(-1936551216));
        this.pageMenuItemSixteen.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936551181))));
        this.pageMenuItemSixteen.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunPasteCommand();
                return;
            });
        this.pageMenuItemSixteen.Select += new System.EventHandler(this.OnShowSummary);
        this.pageMenuItemSeventeen.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936551279))));
        this.pageMenuItemSeventeen.Index = 3;
        this.pageMenuItemSeventeen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936551235))));
        this.pageMenuItemSeventeen.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936551066))));
        this.pageMenuItemSeventeen.Text = resources.GetString(StringTable.LookupString(-1936551153));
        this.pageMenuItemSeventeen.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936551124))));
        this.pageMenuItemEighteen.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936550968))));
        this.pageMenuItemEighteen.Index = 4;
        this.pageMenuItemEighteen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936550925))));
        this.pageMenuItemEighteen.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936551013))));
        this.pageMenuItemEighteen.Text = resources.GetString(StringTable.LookupString(-1936551857));
        this.pageMenuItemEighteen.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936551829))));
        this.pageMenuItemEighteen.Click += new System.EventHandler(this.OnRunSixth);
        this.pageMenuItemEighteen.Select += new System.EventHandler(this.OnShowCount);
        this.pageMenuItemNineteen.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936551918))));
        this.pageMenuItemNineteen.Index = 5;
        this.pageMenuItemNineteen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936551873))));
        this.pageMenuItemNineteen.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936551719))));
        this.pageMenuItemNineteen.Text = resources.GetString(StringTable.LookupString(-1936551793));
        this.pageMenuItemNineteen.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936551763))));
        this.pageMenuItemNineteen.Click += new System.EventHandler(this.OnRunSeventh);
        this.pageMenuItemNineteen.Select += new System.EventHandler(this.OnShowSize);
        this.insertRowMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936551594))));
        this.insertRowMenuItem.Index = 12;
        this.insertRowMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.insertColumnMenuItem,
        this.deleteRowMenuItem,
        this.deleteColumnMenuItem,
        this.gridMenuItem,
        this.mergeCellsMenuItem,
        this.splitCellsMenuItem,
        this.borderMenuItem});
        this.insertRowMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936551575))));
        this.insertRowMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936551671))));
        this.insertRowMenuItem.Text = resources.GetString(StringTable.LookupString(-1936551627));
        this.insertRowMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936551479))));
        this.insertRowMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525770));
                return;
            });
        this.insertColumnMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936551448))));
        this.insertColumnMenuItem.Index = 0;
        this.insertColumnMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936551543))));
        this.insertColumnMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936551497))));
        this.insertColumnMenuItem.Text = resources.GetString(StringTable.LookupString(-1936552367));
        this.insertColumnMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936552333))));
        this.insertColumnMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunTaskWithMessage(0, StringTable.LookupString(-1936525083));
                return;
            });
        this.insertColumnMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524832));
                return;
            });
        this.deleteRowMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936552432))));
        this.deleteRowMenuItem.Index = 1;
        this.deleteRowMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936552387))));
        this.deleteRowMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936552217))));
        this.deleteRowMenuItem.Text = resources.GetString(StringTable.LookupString(-1936552307));
        this.deleteRowMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936552277))));
        this.deleteRowMenuItem.Click += new System.EventHandler(this.OnRunTwelfth);
        this.deleteRowMenuItem.Select += new System.EventHandler(this.OnShowOrder);
        this.deleteColumnMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936552108))));
        this.deleteColumnMenuItem.Index = 2;
        this.deleteColumnMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936552079))));
        this.deleteColumnMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936552165))));
        this.deleteColumnMenuItem.Text = resources.GetString(StringTable.LookupString(-1936551999));
        this.deleteColumnMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936551953))));
        this.deleteColumnMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunTaskWithMessage(2, StringTable.LookupString(-1936525153));
                return;
            });
        this.deleteColumnMenuItem.Select += new System.EventHandler(this.OnShowGroup);
        this.gridMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936552056))));
        this.gridMenuItem.Index = 3;
        this.gridMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936552014))));
        this.gridMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936552867))));
        this.gridMenuItem.Text = resources.GetString(StringTable.LookupString(-1936552960));
        this.gridMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936552913))));
        this.gridMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunTaskWithMessage(6, StringTable.LookupString(-1936525038));
                return;
            });
        this.gridMenuItem.Select += new System.EventHandler(this.OnShowTheme);
        this.mergeCellsMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936552759))));
        this.mergeCellsMenuItem.Index = 4;
        this.mergeCellsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936552720))));
        this.mergeCellsMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936552808))));
        this.mergeCellsMenuItem.Text = resources.GetString(StringTable.LookupString(-1936552628));
        this.mergeCellsMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936552600))));
        this.mergeCellsMenuItem.Click += new System.EventHandler(this.OnRunThirteenth);
        this.mergeCellsMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524885));
                return;
            });
        this.splitCellsMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936552685))));
        this.splitCellsMenuItem.Index = 5;
        this.splitCellsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936552646))));
        this.splitCellsMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936552478))));
        this.splitCellsMenuItem.Text = resources.GetString(StringTable.LookupString(-1936552554));
        this.splitCellsMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936552526))));
        this.splitCellsMenuItem.Click += new System.EventHandler(this.OnRunFourteenth);
        this.splitCellsMenuItem.Select += new System.EventHandler(this.OnShowLayout);
        this.borderMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936553379))));
        this.borderMenuItem.Index = 6;
        this.borderMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936553467))));
        this.borderMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936553430))));
        this.borderMenuItem.Text = resources.GetString(StringTable.LookupString(-1936553249));
        this.borderMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936553224))));
        this.borderMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunTaskWithMessage(5, StringTable.LookupString(-1936524942));
                return;
            });
        this.borderMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525723));
                return;
            });
        this.pageMenuItemNine.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936553312))));
        this.pageMenuItemNine.Index = 13;
        this.pageMenuItemNine.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.pageMenuItemTwentyOne,
        this.pageMenuItemTwentyTwo,
        this.pageMenuItemTwentyThree,
        this.pageMenuItemTwentyFour,
        this.pageMenuItemThirtyEight,
        this.pageMenuItemThirtySeven,
        this.pageMenuItemThirtyNine,
        this.pageMenuItemTwentyFive});
        this.pageMenuItemNine.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936553151))));
        this.pageMenuItemNine.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936553105))));
        this.pageMenuItemNine.Text = resources.GetString(StringTable.LookupString(-1936553207));
        this.pageMenuItemNine.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936553173))));
        this.pageMenuItemNine.Select += new System.EventHandler(this.OnShowPrompt);
        this.pageMenuItemTwentyOne.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936553016))));
        this.pageMenuItemTwentyOne.Index = 0;
        this.pageMenuItemTwentyOne.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936552971))));
        this.pageMenuItemTwentyOne.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936553057))));
        this.pageMenuItemTwentyOne.Text = resources.GetString(StringTable.LookupString(-1936553915));
        this.pageMenuItemTwentyOne.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936553885))));
        this.pageMenuItemTwentyOne.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunResizeCommand();
                return;
            });
        this.pageMenuItemTwentyOne.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524800));
                return;
            });
        this.pageMenuItemTwentyTwo.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936553972))));
        this.pageMenuItemTwentyTwo.Index = 1;
        this.pageMenuItemTwentyTwo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936553943))));
        this.pageMenuItemTwentyTwo.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936553773))));
        this.pageMenuItemTwentyTwo.Text = resources.GetString(StringTable.LookupString(-1936553735));
        this.pageMenuItemTwentyTwo.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936553817))));
        this.pageMenuItemTwentyTwo.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunFlipCommand();
                return;
            });
        this.pageMenuItemTwentyTwo.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524775));
                return;
            });
        this.pageMenuItemTwentyThree.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936553664))));
        this.pageMenuItemTwentyThree.Index = 2;
        this.pageMenuItemTwentyThree.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936553619))));
        this.pageMenuItemTwentyThree.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936553705))));
        this.pageMenuItemTwentyThree.Text = resources.GetString(StringTable.LookupString(-1936553667));
        this.pageMenuItemTwentyThree.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936553509))));
        this.pageMenuItemTwentyThree.Click += new System.EventHandler(this.OnRunEighth);
        this.pageMenuItemTwentyThree.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524738));
                return;
            });
        this.pageMenuItemTwentyFour.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936553596))));
        this.pageMenuItemTwentyFour.Index = 3;
        this.pageMenuItemTwentyFour.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936553554))));
        this.pageMenuItemTwentyFour.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936554423))));
        this.pageMenuItemTwentyFour.Text = resources.GetString(StringTable.LookupString(-1936554372));
        this.pageMenuItemTwentyFour.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936554469))));
        this.pageMenuItemTwentyFour.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunBlurCommand();
                return;
            });
        this.pageMenuItemTwentyFour.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524585));
                return;
            });
        this.pageMenuItemThirtyEight.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936554299))));
        this.pageMenuItemThirtyEight.Index = 4;
        this.pageMenuItemThirtyEight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936554257))));
        this.pageMenuItemThirtyEight.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936554346))));
        this.pageMenuItemThirtyEight.Text = resources.GetString(StringTable.LookupString(-1936554307));
        this.pageMenuItemThirtyEight.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936554152))));
        this.pageMenuItemThirtyEight.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunMirrorCommand();
                return;
            });
        this.pageMenuItemThirtyEight.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524437));
                return;
            });
        this.pageMenuItemThirtySeven.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936554238))));
        this.pageMenuItemThirtySeven.Index = 5;
        this.pageMenuItemThirtySeven.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936554196))));
        this.pageMenuItemThirtySeven.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936554025))));
        this.pageMenuItemThirtySeven.Text = resources.GetString(StringTable.LookupString(-1936553990));
        this.pageMenuItemThirtySeven.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936554087))));
        this.pageMenuItemThirtySeven.Click += new System.EventHandler(this.OnRunNinth);
        this.pageMenuItemThirtySeven.Select += new System.EventHandler(this.OnShowProgress);
        this.pageMenuItemThirtyNine.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936554941))));
        this.pageMenuItemThirtyNine.Index = 6;
        this.pageMenuItemThirtyNine.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936554899))));
        this.pageMenuItemThirtyNine.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936554988))));
        this.pageMenuItemThirtyNine.Text = resources.GetString(StringTable.LookupString(-1936554949));
        this.pageMenuItemThirtyNine.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936554778))));
        this.pageMenuItemThirtyNine.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunGrayscaleCommand();
                return;
            });
        this.pageMenuItemThirtyNine.Select += new System.EventHandler(this.OnShowTimer);
        this.pageMenuItemTwentyFive.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936554880))));
        this.pageMenuItemTwentyFive.Index = 7;
        this.pageMenuItemTwentyFive.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936554838))));
        this.pageMenuItemTwentyFive.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936554667))));
        this.pageMenuItemTwentyFive.Text = resources.GetString(StringTable.LookupString(-1936554632));
        this.pageMenuItemTwentyFive.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936554713))));
        this.pageMenuItemTwentyFive.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunBrightnessCommand();
                return;
            });
        this.pageMenuItemTwentyFive.Select += new System.EventHandler(this.OnShowError);
        this.zoomOutMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936554559))));
        this.zoomOutMenuItem.Index = 14;
        this.zoomOutMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936554516))));
        this.zoomOutMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936554616))));
        this.zoomOutMenuItem.Text = resources.GetString(StringTable.LookupString(-1936554576));
        this.zoomOutMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936555440))));
        this.optionsMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936555393))));
        this.optionsMenuItem.Index = 15;
        this.optionsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936555489))));
        this.optionsMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936555460))));
        this.optionsMenuItem.Text = resources.GetString(StringTable.LookupString(-1936555303));
        this.optionsMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936555270))));
        this.optionsMenuItem.Click += new System.EventHandler(this.OnOptionsClick);
        this.optionsMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539310));
                return;
            });
        this.contextCutItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936555366))));
        this.contextCutItem.Index = 4;
        this.contextCutItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936555331))));
        this.contextCutItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936555171))));
        this.contextCutItem.Text = resources.GetString(StringTable.LookupString(-1936555143));
        this.contextCutItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936555235))));
        // 
        // toolsMenuItem
        // 
        this.toolsMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936555204))));
        this.toolsMenuItem.Index = 5;
        this.toolsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.fitWidthMenuItem,
        this.statusBarMenuItem,
        this.toolBarMenuItem,
        this.sessionMenuItem,
        this.windowArrangeItem,
        this.sessionLoadItem,
        this.sessionStoreItem,
        this.boldMenuItem,
        this.helpMenuItem});
        this.toolsMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936555055))));
        this.toolsMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936555021))));
        this.toolsMenuItem.Text = resources.GetString(StringTable.LookupString(-1936555119));
        this.toolsMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936555081))));
        this.fitWidthMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936555960))));
        this.fitWidthMenuItem.Index = 0;
        this.fitWidthMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936555927))));
        this.fitWidthMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936556009))));
        this.fitWidthMenuItem.Text = resources.GetString(StringTable.LookupString(-1936555983));
        this.fitWidthMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936555821))));
        this.fitWidthMenuItem.Click += new System.EventHandler(this.OnActionOneClick);
        this.fitWidthMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539616));
                return;
            });
        this.statusBarMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936555792))));
        this.statusBarMenuItem.Index = 1;
        this.statusBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936555886))));
        this.statusBarMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936555851))));
        this.statusBarMenuItem.Text = resources.GetString(StringTable.LookupString(-1936555696));
        this.statusBarMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936555657))));
        this.statusBarMenuItem.Click += new System.EventHandler(this.OnActionTwoClick);
        this.statusBarMenuItem.Select += new System.EventHandler(this.ShowStatusText02);
        this.toolBarMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936555767))));
        this.toolBarMenuItem.Index = 2;
        this.toolBarMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936555736))));
        this.toolBarMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936555576))));
        this.toolBarMenuItem.Text = resources.GetString(StringTable.LookupString(-1936555532));
        this.toolBarMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936555640))));
        this.toolBarMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.ShowHelpSearch();
                return;
            });
        this.toolBarMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539445));
                return;
            });
        this.sessionMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936555605))));
        this.sessionMenuItem.Index = 3;
        this.sessionMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936540076))));
        this.sessionMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936540034))));
        this.sessionMenuItem.Text = resources.GetString(StringTable.LookupString(-1936540124));
        this.sessionMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936539966))));
        this.windowArrangeItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936539921))));
        this.windowArrangeItem.Index = 4;
        this.windowArrangeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936540029))));
        this.windowArrangeItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936539996))));
        this.windowArrangeItem.Text = resources.GetString(StringTable.LookupString(-1936539835));
        this.windowArrangeItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936539814))));
        this.windowArrangeItem.Click += new System.EventHandler(this.OnRunTwentyNinth);
        this.windowArrangeItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936526384));
                return;
            });
        this.sessionLoadItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936539778))));
        this.sessionLoadItem.Index = 5;
        this.sessionLoadItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936539873))));
        this.sessionLoadItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936539843))));
        this.sessionLoadItem.Text = resources.GetString(StringTable.LookupString(-1936539673));
        this.sessionLoadItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936539655))));
        this.sessionLoadItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.SaveDocumentAs();
                return;
            });
        this.sessionLoadItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525524));
                return;
            });
        this.sessionStoreItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936539738))));
        this.sessionStoreItem.Index = 6;
        this.sessionStoreItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936540601))));
        this.sessionStoreItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936540571))));
        this.sessionStoreItem.Text = resources.GetString(StringTable.LookupString(-1936540657));
        this.sessionStoreItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936540639))));
        this.sessionStoreItem.Click += new System.EventHandler(this.OnRunEighteenth);
        this.sessionStoreItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525511));
                return;
            });
        this.boldMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936540466))));
        this.boldMenuItem.Index = 7;
        this.boldMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936540435))));
        this.boldMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936540535))));
        this.boldMenuItem.Text = resources.GetString(StringTable.LookupString(-1936540495));
        this.boldMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936540335))));
        this.helpMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936540292))));
        this.helpMenuItem.Index = 8;
        this.helpMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936540386))));
        this.helpMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936540367))));
        this.helpMenuItem.Text = resources.GetString(StringTable.LookupString(-1936540196));
        this.helpMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936540173))));
        this.helpMenuItem.Click += new System.EventHandler(this.OnReloadRequested);
        this.helpMenuItem.Select += new System.EventHandler(this.ShowStatusText01);
        // 
        // statusBar
        // 
        this.statusBar.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936540267));
        this.statusBar.AccessibleName = resources.GetString(StringTable.LookupString(-1936540227));
        this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936541094))));
        this.statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936541069))));
        this.statusBar.ContextMenu = this.rulerContextMenu;
        this.statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936541167))));
        this.statusBar.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936541144))));
        this.statusBar.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936540978))));
        this.helpProvider.SetHelpKeyword(this.statusBar, resources.GetString(StringTable.LookupString(-1936540967)));
        this.helpProvider.SetHelpNavigator(this.statusBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936540933)))));
        this.helpProvider.SetHelpString(this.statusBar, resources.GetString(StringTable.LookupString(-1936541029)));
        this.statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936540996))));
        this.statusBar.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936540846))));
        this.statusBar.Name = StringTable.LookupString(-1936540823);
        this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
        this.statusPanel,
        this.firstPanel,
        this.secondPanel,
        this.framePanel,
        this.fourthPanel,
        this.colorPanel});
        this.statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936540921))));
        this.helpProvider.SetShowHelp(this.statusBar, ((bool)(resources.GetObject(StringTable.LookupString(-1936540903)))));
        this.statusBar.ShowPanels = true;
        this.statusBar.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936540868))));
        this.statusBar.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936540713))));
        this.statusBar.Text = resources.GetString(StringTable.LookupString(-1936540694));
        this.toolTip.SetToolTip(this.statusBar, resources.GetString(StringTable.LookupString(-1936540795)));
        this.statusBar.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936540773))));
        // 
        // rulerContextMenu
        // 
        this.rulerContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.firstPanelMenuItem,
        this.colorPanelMenuItem,
        this.framePanelMenuItem,
        this.fourthPanelMenuItem,
        this.fifthPanelMenuItem});
        this.rulerContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936540751))));
        this.firstPanelMenuItem.Checked = true;
        this.firstPanelMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936541601))));
        this.firstPanelMenuItem.Index = 0;
        this.firstPanelMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936541574))));
        this.firstPanelMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936541658))));
        this.firstPanelMenuItem.Text = resources.GetString(StringTable.LookupString(-1936541490));
        this.firstPanelMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936541458))));
        this.firstPanelMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.TogglePanelOne();
                return;
            });
        this.firstPanelMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525627));
                return;
            });
        this.colorPanelMenuItem.Checked = true;
        this.colorPanelMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936541555))));
        this.colorPanelMenuItem.Index = 1;
        this.colorPanelMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936541528))));
        this.colorPanelMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936541356))));
        this.colorPanelMenuItem.Text = resources.GetString(StringTable.LookupString(-1936541316));
        this.colorPanelMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936541412))));
        this.colorPanelMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.TogglePanelTwo();
                return;
            });
        this.colorPanelMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936525604));
                return;
            });
        this.framePanelMenuItem.Checked = true;
        this.framePanelMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936541381))));
        this.framePanelMenuItem.Index = 2;
        this.framePanelMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936541210))));
        this.framePanelMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936541310))));
        this.framePanelMenuItem.Text = resources.GetString(StringTable.LookupString(-1936541270));
        this.framePanelMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936542134))));
        this.framePanelMenuItem.Click += new System.EventHandler(this.OnPanelThreeClicked);
        this.framePanelMenuItem.Select += new System.EventHandler(this.OnShowSource);
        this.fourthPanelMenuItem.Checked = true;
        this.fourthPanelMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936542103))));
        this.fourthPanelMenuItem.Index = 3;
        this.fourthPanelMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936542192))));
        this.fourthPanelMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936542152))));
        this.fourthPanelMenuItem.Text = resources.GetString(StringTable.LookupString(-1936541972));
        this.fourthPanelMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936542072))));
        this.fourthPanelMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.TogglePanelFour();
                return;
            });
        this.fourthPanelMenuItem.Select += new System.EventHandler(this.OnShowTarget);
        this.fifthPanelMenuItem.Checked = true;
        this.fifthPanelMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936542029))));
        this.fifthPanelMenuItem.Index = 4;
        this.fifthPanelMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936541871))));
        this.fifthPanelMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936541828))));
        this.fifthPanelMenuItem.Text = resources.GetString(StringTable.LookupString(-1936541913));
        this.fifthPanelMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936541754))));
        this.fifthPanelMenuItem.Click += new System.EventHandler(this.OnPanelFiveClicked);
        this.fifthPanelMenuItem.Select += new System.EventHandler(this.OnShowMode);
        // 
        // statusPanel
        // 
        this.statusPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936541724))));
        this.statusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
        this.statusPanel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
        this.statusPanel.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936541818))));
        this.statusPanel.MinWidth = ((int)(resources.GetObject(StringTable.LookupString(-1936541793))));
        this.statusPanel.Text = resources.GetString(StringTable.LookupString(-1936541776));
        this.statusPanel.ToolTipText = resources.GetString(StringTable.LookupString(-1936542647));
        this.statusPanel.Width = ((int)(resources.GetObject(StringTable.LookupString(-1936542615))));
        // 
        // firstPanel
        // 
        this.firstPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936542705))));
        this.firstPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
        this.firstPanel.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936542688))));
        this.firstPanel.MinWidth = ((int)(resources.GetObject(StringTable.LookupString(-1936542664))));
        this.firstPanel.Text = resources.GetString(StringTable.LookupString(-1936542500));
        this.firstPanel.ToolTipText = resources.GetString(StringTable.LookupString(-1936542476));
        this.firstPanel.Width = ((int)(resources.GetObject(StringTable.LookupString(-1936542569))));
        // 
        // secondPanel
        // 
        this.secondPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936542548))));
        this.secondPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
        this.secondPanel.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936542399))));
        this.secondPanel.MinWidth = ((int)(resources.GetObject(StringTable.LookupString(-1936542375))));
        this.secondPanel.Text = resources.GetString(StringTable.LookupString(-1936542339));
        this.secondPanel.ToolTipText = resources.GetString(StringTable.LookupString(-1936542443));
        this.secondPanel.Width = ((int)(resources.GetObject(StringTable.LookupString(-1936542412))));
        // 
        // framePanel
        // 
        this.framePanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936542259))));
        this.framePanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
        this.framePanel.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936542226))));
        this.framePanel.MinWidth = ((int)(resources.GetObject(StringTable.LookupString(-1936542330))));
        this.framePanel.Text = resources.GetString(StringTable.LookupString(-1936542310));
        this.framePanel.ToolTipText = resources.GetString(StringTable.LookupString(-1936542286));
        this.framePanel.Width = ((int)(resources.GetObject(StringTable.LookupString(-1936543147))));
        // 
        // fourthPanel
        // 
        this.fourthPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936543126))));
        this.fourthPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
        this.fourthPanel.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936543221))));
        this.fourthPanel.MinWidth = ((int)(resources.GetObject(StringTable.LookupString(-1936543185))));
        this.fourthPanel.Text = resources.GetString(StringTable.LookupString(-1936543025));
        this.fourthPanel.ToolTipText = resources.GetString(StringTable.LookupString(-1936543005));
        this.fourthPanel.Width = ((int)(resources.GetObject(StringTable.LookupString(-1936543090))));
        // 
        // colorPanel
        // 
        this.colorPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject(StringTable.LookupString(-1936543069))));
        this.colorPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
        this.colorPanel.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936542905))));
        this.colorPanel.MinWidth = ((int)(resources.GetObject(StringTable.LookupString(-1936542882))));
        this.colorPanel.Text = resources.GetString(StringTable.LookupString(-1936542859));
        this.colorPanel.ToolTipText = resources.GetString(StringTable.LookupString(-1936542964));
        this.colorPanel.Width = ((int)(resources.GetObject(StringTable.LookupString(-1936542930))));
        // 
        // openFileDialog
        // 
        this.openFileDialog.DefaultExt = StringTable.LookupString(-1936497645);
        this.openFileDialog.Filter = resources.GetString(StringTable.LookupString(-1936542778));
        this.openFileDialog.Multiselect = true;
        this.openFileDialog.Title = resources.GetString(StringTable.LookupString(-1936542760));
        // 
        // saveDialog
        // 
        this.saveDialog.DefaultExt = StringTable.LookupString(-1936497645);
        this.saveDialog.Filter = resources.GetString(StringTable.LookupString(-1936542723));
        this.saveDialog.Title = resources.GetString(StringTable.LookupString(-1936542817));
        // 
        // toolBar
        // 
        this.toolBar.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936542800));
        this.toolBar.AccessibleName = resources.GetString(StringTable.LookupString(-1936543654));
        this.toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936543619))));
        this.toolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject(StringTable.LookupString(-1936543724))));
        this.toolBar.AutoSize = ((bool)(resources.GetObject(StringTable.LookupString(-1936543701))));
        this.toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936543552))));
        this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
        this.newToolButton,
        this.zoomToolButton,
        this.toolBarDropButton,
        this.colorToolButton,
        this.copyToolButton,
        this.openToolButton,
        this.saveToolButton,
        this.hyperlinkToolButton,
        this.pasteToolButton,
        this.alignLeftToolButton,
        this.alignCenterToolButton,
        this.alignRightToolButton,
        this.boldToolButton,
        this.italicToolButton,
        this.printToolButton,
        this.helpToolButton,
        this.cutToolButton});
        this.toolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936543520))));
        this.toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936543609))));
        this.toolBar.DropDownArrows = ((bool)(resources.GetObject(StringTable.LookupString(-1936543600))));
        this.toolBar.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936543565))));
        this.toolBar.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936543413))));
        this.helpProvider.SetHelpKeyword(this.toolBar, resources.GetString(StringTable.LookupString(-1936543388)));
        this.helpProvider.SetHelpNavigator(this.toolBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936543368)))));
        this.helpProvider.SetHelpString(this.toolBar, resources.GetString(StringTable.LookupString(-1936543462)));
        this.toolBar.ImageList = this.largeIcons;
        this.toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936543439))));
        this.toolBar.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936543287))));
        this.toolBar.Name = StringTable.LookupString(-1936543250);
        this.toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936543234))));
        this.helpProvider.SetShowHelp(this.toolBar, ((bool)(resources.GetObject(StringTable.LookupString(-1936543342)))));
        this.toolBar.ShowToolTips = ((bool)(resources.GetObject(StringTable.LookupString(-1936543317))));
        this.toolBar.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936544180))));
        this.toolBar.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936544167))));
        this.toolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject(StringTable.LookupString(-1936544130))));
        this.toolTip.SetToolTip(this.toolBar, resources.GetString(StringTable.LookupString(-1936544236)));
        this.toolBar.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936544212))));
        this.toolBar.Wrappable = ((bool)(resources.GetObject(StringTable.LookupString(-1936544060))));
        this.toolBar.ButtonDropDown += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ShowToolBarDropDown);
        this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnToolBarButtonClick);
        this.newToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936544038))));
        this.newToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936544003))));
        this.newToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
        this.newToolButton.Text = resources.GetString(StringTable.LookupString(-1936544101));
        this.newToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936544065));
        this.newToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936543910))));
        this.zoomToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936543875))));
        this.zoomToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936543972))));
        this.zoomToolButton.Text = resources.GetString(StringTable.LookupString(-1936543942));
        this.zoomToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936543778));
        this.zoomToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936543747))));
        this.toolBarDropButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936543844))));
        this.toolBarDropButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936543813))));
        this.toolBarDropButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
        this.toolBarDropButton.Text = resources.GetString(StringTable.LookupString(-1936544667));
        this.toolBarDropButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936544763));
        this.toolBarDropButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936544724))));
        this.colorToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936544565))));
        this.colorToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936544532))));
        this.colorToolButton.Text = resources.GetString(StringTable.LookupString(-1936544628));
        this.colorToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936544606));
        this.colorToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936544445))));
        this.copyToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936544412))));
        this.copyToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936544511))));
        this.copyToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
        this.copyToolButton.Text = resources.GetString(StringTable.LookupString(-1936544471));
        this.copyToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936544297));
        this.copyToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936544260))));
        this.openToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936544359))));
        this.openToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936544326))));
        this.openToolButton.Text = resources.GetString(StringTable.LookupString(-1936545190));
        this.openToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936545168));
        this.openToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936545263))));
        this.saveToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936545230))));
        this.saveToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936545068))));
        this.saveToolButton.Text = resources.GetString(StringTable.LookupString(-1936545035));
        this.saveToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936545144));
        this.saveToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936545098))));
        this.hyperlinkToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936544952))));
        this.hyperlinkToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936544906))));
        this.hyperlinkToolButton.Text = resources.GetString(StringTable.LookupString(-1936545005));
        this.hyperlinkToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936544974));
        this.hyperlinkToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936544804))));
        this.pasteToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936544774))));
        this.pasteToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936544857))));
        this.pasteToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
        this.pasteToolButton.Text = resources.GetString(StringTable.LookupString(-1936545713));
        this.pasteToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936545683));
        this.pasteToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936545774))));
        this.alignLeftToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936545729))));
        this.alignLeftToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936509514))));
        this.alignLeftToolButton.Text = resources.GetString(StringTable.LookupString(-1936545572));
        this.alignLeftToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936510382));
        this.alignLeftToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936545538))));
        this.alignCenterToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936545633))));
        this.alignCenterToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936510337))));
        this.alignCenterToolButton.Text = resources.GetString(StringTable.LookupString(-1936545605));
        this.alignCenterToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936510426));
        this.alignCenterToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936545448))));
        this.alignRightToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936545532))));
        this.alignRightToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936510258))));
        this.alignRightToolButton.Text = resources.GetString(StringTable.LookupString(-1936545500));
        this.alignRightToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936510227));
        this.alignRightToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936545479))));
        this.boldToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936545319))));
        this.boldToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936510327))));
        this.boldToolButton.Text = resources.GetString(StringTable.LookupString(-1936545287));
        this.boldToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936510284));
        this.boldToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936545382))));
        this.italicToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936545350))));
        this.italicToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936546203))));
        this.italicToolButton.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
        this.italicToolButton.Text = resources.GetString(StringTable.LookupString(-1936546293));
        this.italicToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936546249));
        this.italicToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936546086))));
        this.printToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936546171))));
        this.printToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936546152))));
        this.printToolButton.Text = resources.GetString(StringTable.LookupString(-1936546118));
        this.printToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936545966));
        this.printToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936545931))));
        this.helpToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936546040))));
        this.helpToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936546006))));
        this.helpToolButton.Text = resources.GetString(StringTable.LookupString(-1936545845));
        this.helpToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936545810));
        this.helpToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936545908))));
        this.cutToolButton.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936545874))));
        this.cutToolButton.ImageIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936546747))));
        this.cutToolButton.Text = resources.GetString(StringTable.LookupString(-1936546713));
        this.cutToolButton.ToolTipText = resources.GetString(StringTable.LookupString(-1936546689));
        this.cutToolButton.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936546786))));
        this.largeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        this.largeIcons.ImageSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936546763))));
        this.largeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.LookupString(-1936546594))));
        this.largeIcons.TransparentColor = System.Drawing.Color.Transparent;
        this.editContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936546567))));
        // 
        // sidebarContextMenu
        // 
        this.sidebarContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.pagePreviousItem,
        this.sidebarResizeItem,
        this.sidebarCloseItem,
        this.sidebarPinItem,
        this.sidebarOpenItem,
        this.pageMenuItemThirtyFive,
        this.spellSuggestItem,
        this.pageMenuItemThirtyFour,
        this.pageMenuItemTwo,
        this.pageMenuItemThirtyThree,
        this.spellCheckItem,
        this.colorMenuItem});
        this.sidebarContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936546652))));
        this.pagePreviousItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936546492))));
        this.pagePreviousItem.Index = 0;
        this.pagePreviousItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936546461))));
        this.pagePreviousItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936546545))));
        this.pagePreviousItem.Text = resources.GetString(StringTable.LookupString(-1936546505));
        this.pagePreviousItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936546345))));
        this.pagePreviousItem.Click += new System.EventHandler(this.OnPagePreviousClick);
        this.pagePreviousItem.Select += new System.EventHandler(this.OnShowScope);
        this.sidebarResizeItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936546318))));
        this.sidebarResizeItem.Index = 1;
        this.sidebarResizeItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936546394))));
        this.sidebarResizeItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936547253))));
        this.sidebarResizeItem.Text = resources.GetString(StringTable.LookupString(-1936547208));
        this.sidebarResizeItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936547295))));
        this.sidebarResizeItem.Click += new System.EventHandler(this.OnSidebarResizeClick);
        this.sidebarResizeItem.Select += new System.EventHandler(this.OnSidebarResizeSelect);
        this.sidebarCloseItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936547115))));
        this.sidebarCloseItem.Index = 2;
        this.sidebarCloseItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936547076))));
        this.sidebarCloseItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936547164))));
        this.sidebarCloseItem.Text = resources.GetString(StringTable.LookupString(-1936547000));
        this.sidebarCloseItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936546956))));
        this.sidebarCloseItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunAlternateOperation();
                return;
            });
        this.sidebarCloseItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539500));
                return;
            });
        this.sidebarPinItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936547041))));
        this.sidebarPinItem.Index = 3;
        this.sidebarPinItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936546873))));
        this.sidebarPinItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936546836))));
        this.sidebarPinItem.Text = resources.GetString(StringTable.LookupString(-1936546927));
        this.sidebarPinItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936546886))));
        this.sidebarPinItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunColorOperation();
                return;
            });
        this.sidebarPinItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523834));
                return;
            });
        this.sidebarOpenItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936547742))));
        this.sidebarOpenItem.Index = 4;
        this.sidebarOpenItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936547832))));
        this.sidebarOpenItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936547777))));
        this.sidebarOpenItem.Text = resources.GetString(StringTable.LookupString(-1936547602));
        this.sidebarOpenItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936547703))));
        this.sidebarOpenItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.SaveImageBytes();
                return;
            });
        this.sidebarOpenItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524647));
                return;
            });
        this.pageMenuItemThirtyFive.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936547649))));
        this.pageMenuItemThirtyFive.Index = 5;
        this.pageMenuItemThirtyFive.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936547481))));
        this.pageMenuItemThirtyFive.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936547572))));
        this.pageMenuItemThirtyFive.Text = resources.GetString(StringTable.LookupString(-1936547535));
        this.pageMenuItemThirtyFive.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936547366))));
        this.spellSuggestItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936547454))));
        this.spellSuggestItem.Index = 6;
        this.spellSuggestItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936547413))));
        this.spellSuggestItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936531887))));
        this.spellSuggestItem.Text = resources.GetString(StringTable.LookupString(-1936531965));
        this.spellSuggestItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936531923))));
        this.spellSuggestItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunMetadataCommand();
                return;
            });
        this.spellSuggestItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523809));
                return;
            });
        this.pageMenuItemThirtyFour.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936531758))));
        this.pageMenuItemThirtyFour.Index = 7;
        this.pageMenuItemThirtyFour.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936531718))));
        this.pageMenuItemThirtyFour.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936531805))));
        this.pageMenuItemThirtyFour.Text = resources.GetString(StringTable.LookupString(-1936531628));
        this.pageMenuItemThirtyFour.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936531599))));
        this.pageMenuItemTwo.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936531687))));
        this.pageMenuItemTwo.Index = 8;
        this.pageMenuItemTwo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936531509))));
        this.pageMenuItemTwo.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936531462))));
        this.pageMenuItemTwo.Text = resources.GetString(StringTable.LookupString(-1936531543));
        this.pageMenuItemTwo.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936532388))));
        this.pageMenuItemTwo.Click += new System.EventHandler(this.OnPageTwoClick);
        this.pageMenuItemTwo.Select += new System.EventHandler(this.OnPageTwoSelect);
        this.pageMenuItemThirtyThree.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936532466))));
        this.pageMenuItemThirtyThree.Index = 9;
        this.pageMenuItemThirtyThree.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936532429))));
        this.pageMenuItemThirtyThree.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936532251))));
        this.pageMenuItemThirtyThree.Text = resources.GetString(StringTable.LookupString(-1936532333));
        this.pageMenuItemThirtyThree.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936532295))));
        this.pageMenuItemThirtyThree.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunRedEyeCommand();
                return;
            });
        this.pageMenuItemThirtyThree.Select += new System.EventHandler(this.OnShowLimit);
        this.spellCheckItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936532118))));
        this.spellCheckItem.Index = 10;
        this.spellCheckItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936532208))));
        this.spellCheckItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936532025))));
        this.spellCheckItem.Text = resources.GetString(StringTable.LookupString(-1936531978));
        this.spellCheckItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936532079))));
        this.spellCheckItem.Click += new System.EventHandler(this.OnRunThird);
        this.spellCheckItem.Select += new System.EventHandler(this.OnShowTip);
        this.colorMenuItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936532921))));
        this.colorMenuItem.Index = 11;
        this.colorMenuItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936532873))));
        this.colorMenuItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936532956))));
        this.colorMenuItem.Text = resources.GetString(StringTable.LookupString(-1936532783));
        this.colorMenuItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936532862))));
        this.colorMenuItem.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.RunGammaCommand();
                return;
            });
        this.colorMenuItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936539401));
                return;
            });
        this.largeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
        this.largeImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936509470))));
        this.largeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.LookupString(-1936509553))));
        this.largeImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.helpProvider.HelpNamespace = resources.GetString(StringTable.LookupString(-1936615506));
        // 
        // contentPanel
        // 
        this.contentPanel.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936633259));
        this.contentPanel.AccessibleName = resources.GetString(StringTable.LookupString(-1936633224));
        this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936633308))));
        this.contentPanel.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936633288))));
        this.contentPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936633128))));
        this.contentPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936633214))));
        this.contentPanel.BackColor = System.Drawing.SystemColors.ControlDark;
        this.contentPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936633171))));
        this.contentPanel.Controls.Add(this.documentTabs);
        this.contentPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936633002))));
        this.contentPanel.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936632980))));
        this.contentPanel.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936633052))));
        this.helpProvider.SetHelpKeyword(this.contentPanel, resources.GetString(StringTable.LookupString(-1936633030)));
        this.helpProvider.SetHelpNavigator(this.contentPanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936632869)))));
        this.helpProvider.SetHelpString(this.contentPanel, resources.GetString(StringTable.LookupString(-1936632954)));
        this.contentPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936633758))));
        this.contentPanel.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936633849))));
        this.contentPanel.Name = StringTable.LookupString(-1936633831);
        this.contentPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936633806))));
        this.helpProvider.SetShowHelp(this.contentPanel, ((bool)(resources.GetObject(StringTable.LookupString(-1936633645)))));
        this.contentPanel.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936633611))));
        this.contentPanel.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936633717))));
        this.contentPanel.Text = resources.GetString(StringTable.LookupString(-1936633683));
        this.toolTip.SetToolTip(this.contentPanel, resources.GetString(StringTable.LookupString(-1936633533)));
        this.contentPanel.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936633500))));
        // 
        // documentTabs
        // 
        this.documentTabs.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936532814));
        this.documentTabs.AccessibleName = resources.GetString(StringTable.LookupString(-1936532645));
        this.documentTabs.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject(StringTable.LookupString(-1936532615))));
        this.documentTabs.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936532710))));
        this.documentTabs.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject(StringTable.LookupString(-1936532688))));
        this.documentTabs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936532526))));
        this.documentTabs.ContextMenu = this.imageContextMenu;
        this.documentTabs.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936532495))));
        this.documentTabs.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936532599))));
        this.documentTabs.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936532564))));
        this.helpProvider.SetHelpKeyword(this.documentTabs, resources.GetString(StringTable.LookupString(-1936533436)));
        this.helpProvider.SetHelpNavigator(this.documentTabs, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936533401)))));
        this.helpProvider.SetHelpString(this.documentTabs, resources.GetString(StringTable.LookupString(-1936533500)));
        this.documentTabs.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936533466))));
        this.documentTabs.ItemSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936533443))));
        this.documentTabs.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936533295))));
        this.documentTabs.Multiline = true;
        this.documentTabs.Name = StringTable.LookupString(-1936533259);
        this.documentTabs.Padding = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936533376))));
        this.documentTabs.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936533337))));
        this.documentTabs.SelectedIndex = 0;
        this.helpProvider.SetShowHelp(this.documentTabs, ((bool)(resources.GetObject(StringTable.LookupString(-1936533178)))));
        this.documentTabs.ShowToolTips = ((bool)(resources.GetObject(StringTable.LookupString(-1936533158))));
        this.documentTabs.Size = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936533126))));
        this.documentTabs.TabIndex = ((int)(resources.GetObject(StringTable.LookupString(-1936533230))));
        this.documentTabs.Text = resources.GetString(StringTable.LookupString(-1936533194));
        this.toolTip.SetToolTip(this.documentTabs, resources.GetString(StringTable.LookupString(-1936533042)));
        this.documentTabs.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936533019))));
        this.documentTabs.SelectedIndexChanged += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                try {
                    this.RefreshStatusBar();
                }
                catch(Exception exp) {
                    this.GetLogger().WriteException(this, exp);
                }
                return;
            });
        // 
        // imageContextMenu
        // 
        this.imageContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
        this.closeTabItem,
        this.closeOthersTabItem,
        this.closeTabsItem,
        this.pageMenuItemFour,
        this.pageMenuItemFive,
        this.pageMenuItemFortyTwo});
        this.imageContextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936533000))));
        this.imageContextMenu.Popup += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                if(FileUtilities.IsWindowsPlatform()) {
                    Point point
                        = this.documentTabs.PointToClient(Control.MousePosition);
                    this.activeTabIndex
                        = ControlHelpers.GetTabIndexAt(this.documentTabs, point);
                }
                else {
                    this.activeTabIndex
                        = this.documentTabs.SelectedIndex;
                }
                return;
            });
        this.closeTabItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936533084))));
        this.closeTabItem.Index = 0;
        this.closeTabItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936533947))));
        this.closeTabItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936533917))));
        this.closeTabItem.Text = resources.GetString(StringTable.LookupString(-1936534003));
        this.closeTabItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936533969))));
        this.closeTabItem.Click += new System.EventHandler(this.OnCloseTabClick);
        this.closeTabItem.Select += new System.EventHandler(this.OnShowItemText);
        this.closeOthersTabItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936533812))));
        this.closeOthersTabItem.Index = 1;
        this.closeOthersTabItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936533782))));
        this.closeOthersTabItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936533879))));
        this.closeOthersTabItem.Text = resources.GetString(StringTable.LookupString(-1936533840));
        this.closeOthersTabItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936533677))));
        this.closeOthersTabItem.Click += new System.EventHandler(this.OnCloseOthersClick);
        this.closeOthersTabItem.Select += new System.EventHandler(this.OnShowItemText);
        this.closeTabsItem.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936533647))));
        this.closeTabsItem.Index = 2;
        this.closeTabsItem.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936533724))));
        this.closeTabsItem.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936533560))));
        this.closeTabsItem.Text = resources.GetString(StringTable.LookupString(-1936533512));
        this.closeTabsItem.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936533600))));
        this.closeTabsItem.Click += new System.EventHandler(this.OnCloseTabsClick);
        this.closeTabsItem.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936523597));
                return;
            });
        this.pageMenuItemFour.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936534441))));
        this.pageMenuItemFour.Index = 3;
        this.pageMenuItemFour.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936534414))));
        this.pageMenuItemFour.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936534498))));
        this.pageMenuItemFour.Text = resources.GetString(StringTable.LookupString(-1936534330));
        this.pageMenuItemFour.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936534298))));
        this.pageMenuItemFour.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                Boolean saved
                    = this.SaveCurrentTab();
                return;
            });
        this.pageMenuItemFour.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524196));
                return;
            });
        this.pageMenuItemFive.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936534395))));
        this.pageMenuItemFive.Index = 4;
        this.pageMenuItemFive.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936534354))));
        this.pageMenuItemFive.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936534200))));
        this.pageMenuItemFive.Text = resources.GetString(StringTable.LookupString(-1936534146));
        this.pageMenuItemFive.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936534244))));
        this.pageMenuItemFive.Click += new System.EventHandler(this.OnCheckState2);
        this.pageMenuItemFive.Select += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.statusPanel.Text
                    = this.GetString(StringTable.LookupString(-1936524181));
                return;
            });
        this.pageMenuItemFortyTwo.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936534215))));
        this.pageMenuItemFortyTwo.Index = 5;
        this.pageMenuItemFortyTwo.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject(StringTable.LookupString(-1936534035))));
        this.pageMenuItemFortyTwo.ShowShortcut = ((bool)(resources.GetObject(StringTable.LookupString(-1936534114))));
        this.pageMenuItemFortyTwo.Text = resources.GetString(StringTable.LookupString(-1936534961));
        this.pageMenuItemFortyTwo.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936534924))));
        this.pageMenuItemFortyTwo.Click += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.OpenCurrentInNewWindow();
                return;
            });
        this.pageMenuItemFortyTwo.Select += new System.EventHandler(this.OnShowFilter);
        // 
        // printPreview
        // 
        this.printPreview.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936535016));
        this.printPreview.AccessibleName = resources.GetString(StringTable.LookupString(-1936534839));
        this.printPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject(StringTable.LookupString(-1936534785))));
        this.printPreview.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936534883))));
        this.printPreview.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936534706))));
        this.printPreview.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936534680))));
        this.printPreview.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936534756))));
        this.printPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936534591))));
        this.printPreview.ClientSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936534540))));
        this.printPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject(StringTable.LookupString(-1936534626))));
        this.printPreview.Document = this.printDocument;
        this.printPreview.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936534594))));
        this.printPreview.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936535459))));
        this.helpProvider.SetHelpKeyword(this.printPreview, resources.GetString(StringTable.LookupString(-1936535427)));
        this.helpProvider.SetHelpNavigator(this.printPreview, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936535516)))));
        this.helpProvider.SetHelpString(this.printPreview, resources.GetString(StringTable.LookupString(-1936535347)));
        this.printPreview.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936535305))));
        this.printPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936535401))));
        this.printPreview.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936535374))));
        this.printPreview.MaximumSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936535201))));
        this.printPreview.MinimumSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936535290))));
        this.printPreview.Name = StringTable.LookupString(-1936535263);
        this.printPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936535100))));
        this.helpProvider.SetShowHelp(this.printPreview, ((bool)(resources.GetObject(StringTable.LookupString(-1936535057)))));
        this.printPreview.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject(StringTable.LookupString(-1936535157))));
        this.printPreview.Text = resources.GetString(StringTable.LookupString(-1936535120));
        this.toolTip.SetToolTip(this.printPreview, resources.GetString(StringTable.LookupString(-1936535984)));
        this.printPreview.TransparencyKey = System.Drawing.Color.Empty;
        this.printPreview.Visible = ((bool)(resources.GetObject(StringTable.LookupString(-1936535937))));
        this.printDocument.DocumentName = string.Empty;
        this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
        this.printChooser.Document = this.printDocument;
        // 
        // file dialogs
        // 
        this.importOpenDialog2.DefaultExt = StringTable.LookupString(-1936497645);
        this.importOpenDialog2.Filter = resources.GetString(StringTable.LookupString(-1936536038));
        this.importOpenDialog2.Multiselect = true;
        this.importOpenDialog2.Title = resources.GetString(StringTable.LookupString(-1936535865));
        this.backupOpenDialog.DefaultExt = StringTable.LookupString(-1936535837);
        this.backupOpenDialog.Filter = resources.GetString(StringTable.LookupString(-1936535831));
        this.backupOpenDialog.Title = resources.GetString(StringTable.LookupString(-1936535919));
        this.exportOpenDialog2.DefaultExt = StringTable.LookupString(-1936535837);
        this.exportOpenDialog2.Filter = resources.GetString(StringTable.LookupString(-1936535880));
        this.exportOpenDialog2.Title = resources.GetString(StringTable.LookupString(-1936535710));
        this.layoutImportDialog.DefaultExt = StringTable.LookupString(-1936535793);
        this.layoutImportDialog.Filter = resources.GetString(StringTable.LookupString(-1936535777));
        this.layoutImportDialog.Title = resources.GetString(StringTable.LookupString(-1936535610));
        this.exportDialogSource.DefaultExt = StringTable.LookupString(-1936535584);
        this.exportDialogSource.Filter = resources.GetString(StringTable.LookupString(-1936535562));
        this.exportDialogSource.Multiselect = true;
        this.exportDialogSource.Title = resources.GetString(StringTable.LookupString(-1936535659));
        this.importDialogSource.Filter = resources.GetString(StringTable.LookupString(-1936535629));
        this.importDialogSource.Title = resources.GetString(StringTable.LookupString(-1936536485));
        this.openDialog.DefaultExt = StringTable.LookupString(-1936696309);
        this.openDialog.Filter = resources.GetString(StringTable.LookupString(-1936696303));
        this.openDialog.Multiselect = true;
        this.openDialog.Title = resources.GetString(StringTable.LookupString(-1936696272));
        this.sessionOpenDialog.DefaultExt = StringTable.LookupString(-1936536574);
        this.sessionOpenDialog.Filter = resources.GetString(StringTable.LookupString(-1936536568));
        this.sessionOpenDialog.Title = resources.GetString(StringTable.LookupString(-1936536523));
        this.exportDialog.DefaultExt = StringTable.LookupString(-1936536367);
        this.exportDialog.Filter = resources.GetString(StringTable.LookupString(-1936536345));
        this.exportDialog.Title = resources.GetString(StringTable.LookupString(-1936536444));
        this.sessionImportDialog.DefaultExt = StringTable.LookupString(-1936536412);
        this.sessionImportDialog.Filter = resources.GetString(StringTable.LookupString(-1936536406));
        this.sessionImportDialog.Title = resources.GetString(StringTable.LookupString(-1936536245));
        this.dataImportDialog.DefaultExt = StringTable.LookupString(-1936536213);
        this.dataImportDialog.Filter = resources.GetString(StringTable.LookupString(-1936536207));
        this.dataImportDialog.Title = resources.GetString(StringTable.LookupString(-1936536293));
        this.saveFileDialog.DefaultExt = StringTable.LookupString(-1936617247);
        this.saveFileDialog.FileName = StringTable.LookupString(-1936536124);
        this.saveFileDialog.Filter = resources.GetString(StringTable.LookupString(-1936536109));
        this.saveFileDialog.Title = resources.GetString(StringTable.LookupString(-1936536067));
        this.exportDialog2.DefaultExt = StringTable.LookupString(-1936521082);
        this.exportDialog2.Filter = resources.GetString(StringTable.LookupString(-1936536154));
        this.exportDialog2.Title = resources.GetString(StringTable.LookupString(-1936537017));
        this.archiveImportDialog.DefaultExt = StringTable.LookupString(-1936536213);
        this.archiveImportDialog.Filter = resources.GetString(StringTable.LookupString(-1936536985));
        this.archiveImportDialog.Title = resources.GetString(StringTable.LookupString(-1936537076));
        this.openBatchDialog.DefaultExt = StringTable.LookupString(-1936658522);
        this.openBatchDialog.Filter = resources.GetString(StringTable.LookupString(-1936537036));
        this.openBatchDialog.Title = resources.GetString(StringTable.LookupString(-1936536877));
        this.openProfileDialog.DefaultExt = StringTable.LookupString(-1936536847);
        this.openProfileDialog.Filter = resources.GetString(StringTable.LookupString(-1936536953));
        this.openProfileDialog.Multiselect = true;
        this.openProfileDialog.Title = resources.GetString(StringTable.LookupString(-1936536926));
        this.fileSaveDialog.DefaultExt = StringTable.LookupString(-1936536847);
        this.fileSaveDialog.Filter = resources.GetString(StringTable.LookupString(-1936536768));
        this.fileSaveDialog.Title = resources.GetString(StringTable.LookupString(-1936536725));
        // 
        // MainForm
        // 
        this.AccessibleDescription = resources.GetString(StringTable.LookupString(-1936630193));
        this.AccessibleName = resources.GetString(StringTable.LookupString(-1936630163));
        this.AllowDrop = true;
        this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630272))));
        this.AutoScroll = ((bool)(resources.GetObject(StringTable.LookupString(-1936630238))));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630211))));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630050))));
        this.BackColor = System.Drawing.SystemColors.Control;
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringTable.LookupString(-1936630032))));
        this.ClientSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630124))));
        this.Controls.Add(this.contentPanel);
        this.Controls.Add(this.toolBar);
        this.Controls.Add(this.statusBar);
        this.Enabled = ((bool)(resources.GetObject(StringTable.LookupString(-1936630097))));
        this.Font = ((System.Drawing.Font)(resources.GetObject(StringTable.LookupString(-1936630085))));
        this.helpProvider.SetHelpKeyword(this, resources.GetString(StringTable.LookupString(-1936616352)));
        this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject(StringTable.LookupString(-1936616328)))));
        this.helpProvider.SetHelpString(this, resources.GetString(StringTable.LookupString(-1936616418)));
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.LookupString(-1936629944))));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject(StringTable.LookupString(-1936629927))));
        this.Location = ((System.Drawing.Point)(resources.GetObject(StringTable.LookupString(-1936629899))));
        this.MaximumSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936630002))));
        this.Menu = this.mainMenu;
        this.MinimumSize = ((System.Drawing.Size)(resources.GetObject(StringTable.LookupString(-1936629978))));
        this.Name = StringTable.LookupString(-1936536811);
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject(StringTable.LookupString(-1936629823))));
        this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject(StringTable.LookupString(-1936616256)))));
        this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject(StringTable.LookupString(-1936629799))));
        this.Text = resources.GetString(StringTable.LookupString(-1936629761));
        this.toolTip.SetToolTip(this, resources.GetString(StringTable.LookupString(-1936616227)));
        this.Closing += new CancelEventHandler(
            (object sender, CancelEventArgs e) => {
                try {
                    if(this.CloseAllTabs(true)) {
                        this.SaveLayout();
                    }
                    else {
                        e.Cancel = true;
                    }
                }
                catch(Exception exp) {
                    this.GetLogger().WriteException(this, exp);
                }
                return;
            });
        this.Load += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                this.InitializeForm();
                return;
            });
        this.DragDrop += new System.Windows.Forms.DragEventHandler(
            (object sender, System.Windows.Forms.DragEventArgs e) => {
                this.OnDropData(
                    (new System.Windows.Forms.DataObject(e.Data)),
                    true,
                    ZenviNex.ApplicationUtilities.GetResourceString(
                        resourceBaseName, StringTable.LookupString(-1936523557))
                    );
                return;
            });
        this.Closed += new System.EventHandler(
            (object sender, System.EventArgs e) => {
                try {
                    this.DisposeResources();
                }
                catch(Exception exp) {
                    this.GetLogger().WriteException(this, exp);
                }
                return;
            });
        this.DragEnter += new System.Windows.Forms.DragEventHandler(
            (object sender, System.Windows.Forms.DragEventArgs e) => {
                try {
                    if(this.CanAcceptData(e.Data)) {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else {
                        e.Effect = DragDropEffects.None;
                    }
                }
                catch(Exception exp) {
                    this.GetLogger().WriteException(this, exp);
                }
                return;
            });
        this.MenuComplete += new System.EventHandler(this.OnInitializeRequested);
        ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.firstPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.framePanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.fourthPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorPanel)).EndInit();
        this.contentPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}

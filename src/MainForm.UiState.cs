using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Resources;

using ZenviNex;

internal sealed partial class MainForm : Form {
 #region  Event Handler Methods 
    /// <summary>
    /// Runs when the UI culture changes. It reloads every caption, tooltip and dialog text for the
    /// new culture. Any exception is logged, so if one lookup throws, the assignments after it are
    /// skipped and those items keep their old text.
    /// </summary>
    private void ApplyLocalizedText(object sender, CultureEventArgs e)
    {
        try {
            // A ResourceManager built from this form's type reads the form's own resources for the
            // current UI culture. These are not the resources named by resourceBaseName, which
            // LoadDialogStrings uses.
            ResourceManager resourceManager = new ResourceManager(this.GetType());

            // Each key comes from StringTable by number. ResourceManager.GetString returns null
            // for a key it cannot find, so a missing entry leaves that item with a null Text
            // rather than raising an error.
            this.fileMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936579994));
            this.pageMenuItemOne.Text = resourceManager.GetString(StringTable.LookupString(-1936579963));
            this.editMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936579801));
            this.pageMenuItemThirtyTwo.Text = resourceManager.GetString(StringTable.LookupString(-1936580533));
            this.newMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936580366));

            this.contextPasteItem.Text = resourceManager.GetString(StringTable.LookupString(-1936580336));
            this.underlineMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936567730));
            this.gridColorItem.Text = resourceManager.GetString(StringTable.LookupString(-1936567000));
            this.previewNextPageItem.Text = resourceManager.GetString(StringTable.LookupString(-1936567519));
            this.windowCascadeItem.Text = resourceManager.GetString(StringTable.LookupString(-1936568232));
            this.windowMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936568163));
            this.recentFileOneItem.Text = resourceManager.GetString(StringTable.LookupString(-1936568652));
            this.previewMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936568819));
            this.updateCheckItem.Text = resourceManager.GetString(StringTable.LookupString(-1936569341));
            this.customMenuItemA.Text = resourceManager.GetString(StringTable.LookupString(-1936569174));
            this.customMenuItemC.Text = resourceManager.GetString(StringTable.LookupString(-1936569812));
            this.customMenuItemB.Text = resourceManager.GetString(StringTable.LookupString(-1936568851));
            this.customMenuItemD.Text = resourceManager.GetString(StringTable.LookupString(-1936569457));
            this.helpTopicsItem.Text = resourceManager.GetString(StringTable.LookupString(-1936550842));
            this.hyperlinkMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936564503));
            this.clearRecentItem.Text = resourceManager.GetString(StringTable.LookupString(-1936570003));
            this.viewMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936570822));
            this.pageMenuItemFortyOne.Text = resourceManager.GetString(StringTable.LookupString(-1936564434));
            this.windowCloseAllItem.Text = resourceManager.GetString(StringTable.LookupString(-1936565141));
            this.pageMenuItemTwentySeven.Text = resourceManager.GetString(StringTable.LookupString(-1936565071));
            this.gridResetItem.Text = resourceManager.GetString(StringTable.LookupString(-1936564862));
            this.pageMenuItemForty.Text = resourceManager.GetString(StringTable.LookupString(-1936565559));
            this.macroFourMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936565481));
            this.searchPreviousItem.Text = resourceManager.GetString(StringTable.LookupString(-1936566127));
            this.pdfExportItem.Text = resourceManager.GetString(StringTable.LookupString(-1936565784));
            this.searchNextItem.Text = resourceManager.GetString(StringTable.LookupString(-1936566186));
            this.pageMenuItemTwentyEight.Text = resourceManager.GetString(StringTable.LookupString(-1936566590));
            this.searchMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936566525));
            this.pageMenuItemTwentyNine.Text = resourceManager.GetString(StringTable.LookupString(-1936567209));
            this.recentFileTwoItem.Text = resourceManager.GetString(StringTable.LookupString(-1936570538));
            this.pageMenuItemThirty.Text = resourceManager.GetString(StringTable.LookupString(-1936571041));
            this.pageMenuItemThirtyOne.Text = resourceManager.GetString(StringTable.LookupString(-1936571006));
            this.recentFileThreeItem.Text = resourceManager.GetString(StringTable.LookupString(-1936713374));
            this.recentFileFourItem.Text = resourceManager.GetString(StringTable.LookupString(-1936713219));
            this.pageMenuItemThirtySix.Text = resourceManager.GetString(StringTable.LookupString(-1936570374));

            this.insertMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936571868));
            this.openMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936571719));
            this.aboutMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936571410));
            this.recordMacroMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936572416));
            this.closeMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936571967));
            this.contextCopyItem.Text = resourceManager.GetString(StringTable.LookupString(-1936558956));
            this.recentFileFiveItem.Text = resourceManager.GetString(StringTable.LookupString(-1936558806));
            this.windowTileItem.Text = resourceManager.GetString(StringTable.LookupString(-1936560513));
            this.exitMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936556441));
            this.undoMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936556295));
            this.redoMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936556250));
            this.cutMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936556987));
            this.copyMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936556832));
            this.stopMacroMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936556785));
            this.macroOneMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936556631));
            this.pasteMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936557192));
            this.selectAllMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936557159));
            this.sessionExportItem.Text = resourceManager.GetString(StringTable.LookupString(-1936557823));
            this.sessionRestoreItem.Text = resourceManager.GetString(StringTable.LookupString(-1936557638));
            this.contextDeleteItem.Text = resourceManager.GetString(StringTable.LookupString(-1936558347));
            this.replaceMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936558988));

            this.wordsCountItem.Text = resourceManager.GetString(StringTable.LookupString(-1936567564));
            this.recentFileSixItem.Text = resourceManager.GetString(StringTable.LookupString(-1936559536));
            this.recentFileSevenItem.Text = resourceManager.GetString(StringTable.LookupString(-1936559465));
            this.recentFileNineItem.Text = resourceManager.GetString(StringTable.LookupString(-1936560011));
            this.recentFileEightItem.Text = resourceManager.GetString(StringTable.LookupString(-1936559168));
            this.pageNextItem.Text = resourceManager.GetString(StringTable.LookupString(-1936559963));
            this.searchAllItem.Text = resourceManager.GetString(StringTable.LookupString(-1936559660));
            this.formatMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936560496));
            this.zoomInMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936560342));
            this.optionsMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936555303));
            this.gridSnapItem.Text = resourceManager.GetString(StringTable.LookupString(-1936561073));
            this.previewZoomItem.Text = resourceManager.GetString(StringTable.LookupString(-1936562323));
            this.pageMenuItemSeven.Text = resourceManager.GetString(StringTable.LookupString(-1936562475));
            this.pdfMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936562286));
            this.layoutMarginsItem.Text = resourceManager.GetString(StringTable.LookupString(-1936562838));
            this.pageMenuItemFortyThree.Text = resourceManager.GetString(StringTable.LookupString(-1936563142));
            this.gridShowItem.Text = resourceManager.GetString(StringTable.LookupString(-1936560899));
            this.gridSizeItem.Text = resourceManager.GetString(StringTable.LookupString(-1936561757));
            this.pageMenuItemEleven.Text = resourceManager.GetString(StringTable.LookupString(-1936561662));
            this.pageMenuItemThirteen.Text = resourceManager.GetString(StringTable.LookupString(-1936561480));
            this.layoutMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936561166));
            this.layoutPortraitItem.Text = resourceManager.GetString(StringTable.LookupString(-1936562134));
            this.layoutLandscapeItem.Text = resourceManager.GetString(StringTable.LookupString(-1936561821));
            this.pageMenuItemSix.Text = resourceManager.GetString(StringTable.LookupString(-1936562785));
            this.macrosMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936563512));
            this.pageMenuItemTen.Text = resourceManager.GetString(StringTable.LookupString(-1936564041));
            this.spellMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936563717));
            this.pageMenuItemTwelve.Text = resourceManager.GetString(StringTable.LookupString(-1936564132));
            this.italicMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936548141));
            this.rulerPointItem.Text = resourceManager.GetString(StringTable.LookupString(-1936560699));
            this.spellIgnoreItem.Text = resourceManager.GetString(StringTable.LookupString(-1936548087));
            this.spellAddItem.Text = resourceManager.GetString(StringTable.LookupString(-1936548792));
            this.spellLanguageItem.Text = resourceManager.GetString(StringTable.LookupString(-1936548699));
            this.spellOptionsItem.Text = resourceManager.GetString(StringTable.LookupString(-1936548374));
            this.wordsMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936549322));
            this.macroTwoMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936549027));
            this.runMacroMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936548992));
            this.macroThreeMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936549527));
            this.pluginMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936549462));
            this.tableMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936549828));
            this.previewPrevPageItem.Text = resourceManager.GetString(StringTable.LookupString(-1936550174));
            this.windowNewItem.Text = resourceManager.GetString(StringTable.LookupString(-1936550118));
            this.pageMenuItemEight.Text = resourceManager.GetString(StringTable.LookupString(-1936550692));
            this.pageMenuItemFourteen.Text = resourceManager.GetString(StringTable.LookupString(-1936550536));
            this.pageMenuItemSixteen.Text = resourceManager.GetString(StringTable.LookupString(-1936551216));
            this.pageMenuItemFifteen.Text = resourceManager.GetString(StringTable.LookupString(-1936550481));
            this.pageMenuItemEighteen.Text = resourceManager.GetString(StringTable.LookupString(-1936551857));
            this.pageMenuItemNineteen.Text = resourceManager.GetString(StringTable.LookupString(-1936551793));
            this.pageMenuItemNine.Text = resourceManager.GetString(StringTable.LookupString(-1936553207));
            this.pageMenuItemTwentyOne.Text = resourceManager.GetString(StringTable.LookupString(-1936553915));
            this.pageMenuItemTwentyTwo.Text = resourceManager.GetString(StringTable.LookupString(-1936553735));
            this.pageMenuItemTwentyThree.Text = resourceManager.GetString(StringTable.LookupString(-1936553667));
            this.pageMenuItemTwentyFour.Text = resourceManager.GetString(StringTable.LookupString(-1936554372));
            this.pageMenuItemThirtyEight.Text = resourceManager.GetString(StringTable.LookupString(-1936554307));
            this.pageMenuItemThirtySeven.Text = resourceManager.GetString(StringTable.LookupString(-1936553990));
            this.pageMenuItemThirtyNine.Text = resourceManager.GetString(StringTable.LookupString(-1936554949));
            this.pageMenuItemTwentyFive.Text = resourceManager.GetString(StringTable.LookupString(-1936554632));
            this.insertRowMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936551627));
            this.insertColumnMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936552367));
            this.deleteRowMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936552307));
            this.deleteColumnMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936551999));
            this.gridMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936552960));
            this.mergeCellsMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936552628));
            this.splitCellsMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936552554));
            this.borderMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936553249));
            this.contextCutItem.Text = resourceManager.GetString(StringTable.LookupString(-1936555143));
            this.toolsMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936555119));
            this.fitWidthMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936555983));
            this.statusBarMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936555696));
            this.toolBarMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936555532));
            this.sessionLoadItem.Text = resourceManager.GetString(StringTable.LookupString(-1936539673));
            this.sessionStoreItem.Text = resourceManager.GetString(StringTable.LookupString(-1936540657));
            this.windowArrangeItem.Text = resourceManager.GetString(StringTable.LookupString(-1936539835));
            this.helpMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936540196));
            this.firstPanelMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936541490));
            this.colorPanelMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936541316));
            this.framePanelMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936541270));
            this.fourthPanelMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936541972));
            this.fifthPanelMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936541913));

            // The status bar panels only get tooltips here. Their Text is set elsewhere, by the
            // status hint handlers and UpdateStatusText.
            this.statusPanel.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936542647));
            this.firstPanel.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936542476));
            this.secondPanel.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936542443));
            this.framePanel.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936542286));
            this.fourthPanel.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936543005));
            this.colorPanel.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936542964));

            // Toolbar buttons get both Text and ToolTipText, and each uses its own key. Keep both
            // lists in step when adding a button.
            this.newToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936544101));
            this.zoomToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936543942));
            this.openToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936545190));
            this.saveToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936545035));
            this.hyperlinkToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936545005));
            this.printToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936546118));
            this.toolBarDropButton.Text = resourceManager.GetString(StringTable.LookupString(-1936544667));
            this.colorToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936544628));
            this.alignLeftToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936545572));
            this.alignCenterToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936545605));
            this.boldToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936545287));
            this.alignRightToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936545500));
            this.helpToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936545845));
            this.cutToolButton.Text = resourceManager.GetString(StringTable.LookupString(-1936546713));
            this.newToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936544065));
            this.zoomToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936543778));
            this.openToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936545168));
            this.saveToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936545144));
            this.hyperlinkToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936544974));
            this.printToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936545966));
            this.toolBarDropButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936544763));
            this.colorToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936544606));
            this.alignLeftToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936510382));
            this.alignCenterToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936510426));
            this.boldToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936510284));
            this.alignRightToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936510227));
            this.helpToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936545810));
            this.cutToolButton.ToolTipText = resourceManager.GetString(StringTable.LookupString(-1936546689));

            this.pagePreviousItem.Text = resourceManager.GetString(StringTable.LookupString(-1936546505));
            this.sidebarOpenItem.Text = resourceManager.GetString(StringTable.LookupString(-1936547602));
            this.sidebarCloseItem.Text = resourceManager.GetString(StringTable.LookupString(-1936547000));
            this.sidebarPinItem.Text = resourceManager.GetString(StringTable.LookupString(-1936546927));
            this.sidebarResizeItem.Text = resourceManager.GetString(StringTable.LookupString(-1936547208));
            this.spellSuggestItem.Text = resourceManager.GetString(StringTable.LookupString(-1936531965));
            this.pageMenuItemThirtyThree.Text = resourceManager.GetString(StringTable.LookupString(-1936532333));
            this.pageMenuItemTwo.Text = resourceManager.GetString(StringTable.LookupString(-1936531543));
            this.spellCheckItem.Text = resourceManager.GetString(StringTable.LookupString(-1936531978));
            this.colorMenuItem.Text = resourceManager.GetString(StringTable.LookupString(-1936532783));
            this.closeTabItem.Text = resourceManager.GetString(StringTable.LookupString(-1936534003));
            this.closeOthersTabItem.Text = resourceManager.GetString(StringTable.LookupString(-1936533840));
            this.closeTabsItem.Text = resourceManager.GetString(StringTable.LookupString(-1936533512));
            this.pageMenuItemFour.Text = resourceManager.GetString(StringTable.LookupString(-1936534330));
            this.pageMenuItemFive.Text = resourceManager.GetString(StringTable.LookupString(-1936534146));
            this.pageMenuItemFortyTwo.Text = resourceManager.GetString(StringTable.LookupString(-1936534961));

            // Each file dialog takes a Filter and a Title. A Filter must follow the Windows Forms
            // "label|pattern" pair format, or assigning it throws ArgumentException. That
            // exception lands in the catch below and stops the rest of this method.
            this.openFileDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936542778));
            this.openFileDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936542760));
            this.importOpenDialog2.Filter = resourceManager.GetString(StringTable.LookupString(-1936536038));
            this.importOpenDialog2.Title = resourceManager.GetString(StringTable.LookupString(-1936535865));
            this.backupOpenDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936535831));
            this.backupOpenDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936535919));
            this.exportOpenDialog2.Filter = resourceManager.GetString(StringTable.LookupString(-1936535880));
            this.exportOpenDialog2.Title = resourceManager.GetString(StringTable.LookupString(-1936535710));
            this.layoutImportDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936535777));
            this.layoutImportDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936535610));
            this.exportDialogSource.Filter = resourceManager.GetString(StringTable.LookupString(-1936535562));
            this.exportDialogSource.Title = resourceManager.GetString(StringTable.LookupString(-1936535659));
            this.importDialogSource.Filter = resourceManager.GetString(StringTable.LookupString(-1936535629));
            this.importDialogSource.Title = resourceManager.GetString(StringTable.LookupString(-1936536485));

            this.openDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936696303));
            this.openDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936696272));

            this.sessionOpenDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936536568));
            this.sessionOpenDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936536523));
            this.exportDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936536345));
            this.exportDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936536444));
            this.sessionImportDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936536406));
            this.sessionImportDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936536245));
            this.dataImportDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936536207));
            this.dataImportDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936536293));

            this.saveDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936542723));
            this.saveDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936542817));
            this.exportDialog2.Filter = resourceManager.GetString(StringTable.LookupString(-1936536154));
            this.exportDialog2.Title = resourceManager.GetString(StringTable.LookupString(-1936537017));
            this.saveFileDialog.Filter = resourceManager.GetString(StringTable.LookupString(-1936536109));
            this.saveFileDialog.Title = resourceManager.GetString(StringTable.LookupString(-1936536067));

            // This frees the resource sets cached for this form's manager once every item has its
            // text. The manager is not used after this line.
            resourceManager.ReleaseAllResources();

            // These cached texts are cleared so nothing from the previous language is kept in
            // them.
            propertyTable = null;
            captionText = null;
            headingText = null;

            // This runs after the form's own texts are set. LoadDialogStrings has no handler of
            // its own, so its failures are caught and logged by the handler around this call.
            this.LoadDialogStrings();
            // The status text is refreshed last, so it is rebuilt after all the other texts have
            // been reloaded.
            this.UpdateStatusText();

        } catch (Exception ex) {
            this.GetLogger().WriteException(this, ex);
        }
    }
    /// <summary>
    /// Loads the texts held in fields rather than on controls, from the resources named by
    /// resourceBaseName. These fields are only replaced when this method runs.
    /// </summary>
    private void LoadDialogStrings()
    {
        ResourceManager resourceManager = ApplicationUtilities.GetResourceManager(resourceBaseName);

        this.exportPathText = resourceManager.GetString(StringTable.LookupString(-1936539550));
        lastOpenedPath  = resourceManager.GetString(StringTable.LookupString(-1936536600));
        searchText      = resourceManager.GetString(StringTable.LookupString(-1936539525));
        titleText       = resourceManager.GetString(StringTable.LookupString(-1936695855));
        filePathText    = resourceManager.GetString(StringTable.LookupString(-1936696006));
        lastSavedPath   = resourceManager.GetString(StringTable.LookupString(-1936521495));
        recentFileText  = resourceManager.GetString(StringTable.LookupString(-1936521600));
        statusText      = resourceManager.GetString(StringTable.LookupString(-1936616274));

        // The resource sets are released once all eight fields are read. The strings already
        // assigned stay valid.
        resourceManager.ReleaseAllResources();
    }

    /// <summary>
    /// Rebuilds the recent menus when an item changes. An exception is logged here instead of
    /// reaching the code that raised the event.
    /// </summary>
    private void RefreshSafely(object sender, ItemEventArgs e)
    {
        try {
            this.RebuildRecentMenus();
        } catch (Exception ex) {
            this.GetLogger().WriteException(this, ex);
        }
    }
    #endregion

    #region  Menu Methods
    /// <summary>
    /// Turns the editing commands on or off for the whole form. The wider control set only comes on
    /// when a tab is also selected.
    /// </summary>
    private void SetEditingEnabled(bool enable)
    {
        this.editMenuItem.Enabled = enable;
        this.pageMenuItemThirtyTwo.Enabled = enable;

        this.clearRecentItem.Enabled = enable;
        this.recentFileFourItem.Enabled = enable;
        this.pageMenuItemThirtySix.Enabled = enable;
        this.hyperlinkMenuItem.Enabled = enable;
        this.pageMenuItemFortyOne.Enabled = enable;
        this.pageMenuItemTwentySeven.Enabled = enable;
        this.gridResetItem.Enabled = enable;
        this.pageMenuItemForty.Enabled = enable;
        this.macroFourMenuItem.Enabled = enable;
        this.searchPreviousItem.Enabled = enable;
        this.pdfExportItem.Enabled = enable;
        this.searchNextItem.Enabled = enable;
        this.pageMenuItemTwentyEight.Enabled = enable;
        this.searchMenuItem.Enabled = enable;
        this.pageMenuItemTwentyNine.Enabled = enable;
        this.newToolButton.Enabled = enable;
        // A negative selectedTabIndex means no tab is selected, so the controls stay off even when
        // enable is true. For example, enable = true with selectedTabIndex = -1 passes false.
        this.SetControlsEnabled(enable && selectedTabIndex >= 0 ? true : false);
    }
    /// <summary>
    /// Unlike SetEditingEnabled, this passes enable straight on without checking the selected tab.
    /// It also shows or hides the document tabs along with the commands.
    /// </summary>
    private void SetPreviewEnabled(bool enable)
    {
        this.newMenuItem.Enabled = enable;

        this.contextPasteItem.Enabled = enable;
        this.SetControlsEnabled(enable);

        this.documentTabs.Visible = enable;
    }
    /// <summary>
    /// Sets the items that depend on an open document to a single state. It sets nothing outside
    /// this list. The paging items are handled in UpdatePagingControls.
    /// </summary>
    private void SetControlsEnabled(bool enable)
    {
        this.underlineMenuItem.Enabled        = enable;
        this.gridColorItem.Enabled        = enable;
        this.wordsCountItem.Enabled        = enable;
        this.previewNextPageItem.Enabled        = enable;
        this.windowCascadeItem.Enabled        = enable;
        this.windowMenuItem.Enabled        = enable;
        this.recentFileOneItem.Enabled        = enable;
        this.previewMenuItem.Enabled        = enable;
        this.updateCheckItem.Enabled        = enable;
        this.customMenuItemA.Enabled        = enable;
        this.customMenuItemC.Enabled        = enable;
        this.customMenuItemB.Enabled        = enable;
        this.customMenuItemD.Enabled        = enable;
        this.pageMenuItemThirty.Enabled        = enable;
        this.pageMenuItemThirtyOne.Enabled        = enable;
        this.recentFileThreeItem.Enabled        = enable;
        this.closeMenuItem.Enabled        = enable;
        this.contextCopyItem.Enabled        = enable;
        this.recentFileFiveItem.Enabled        = enable;
        this.windowTileItem.Enabled        = enable;
        this.zoomInMenuItem.Enabled        = enable;
        this.gridSnapItem.Enabled        = enable;
        this.previewZoomItem.Enabled        = enable;
        this.pageMenuItemSeven.Enabled        = enable;
        this.pdfMenuItem.Enabled        = enable;
        this.layoutMarginsItem.Enabled        = enable;
        this.pageMenuItemFortyThree.Enabled        = enable;
        this.gridShowItem.Enabled        = enable;
        this.gridSizeItem.Enabled        = enable;
        this.pageMenuItemEleven.Enabled        = enable;
        this.pageMenuItemThirteen.Enabled        = enable;
        this.layoutMenuItem.Enabled        = enable;
        this.layoutPortraitItem.Enabled        = enable;
        this.layoutLandscapeItem.Enabled        = enable;
        this.pageMenuItemSix.Enabled        = enable;
        this.macrosMenuItem.Enabled        = enable;
        this.pageMenuItemTen.Enabled        = enable;
        this.spellMenuItem.Enabled        = enable;
        this.pageMenuItemTwelve.Enabled        = enable;
        this.italicMenuItem.Enabled        = enable;
        this.rulerPointItem.Enabled        = enable;
        this.spellIgnoreItem.Enabled        = enable;
        this.spellAddItem.Enabled        = enable;
        this.spellLanguageItem.Enabled        = enable;
        this.spellOptionsItem.Enabled        = enable;
        this.wordsMenuItem.Enabled        = enable;
        this.macroTwoMenuItem.Enabled        = enable;
        this.helpTopicsItem.Enabled        = enable;
        this.runMacroMenuItem.Enabled        = enable;
        this.macroThreeMenuItem.Enabled        = enable;
        this.pluginMenuItem.Enabled        = enable;
        this.tableMenuItem.Enabled        = enable;
        this.previewPrevPageItem.Enabled        = enable;
        this.windowNewItem.Enabled        = enable;
        this.pageMenuItemEight.Enabled        = enable;
        this.pageMenuItemFourteen.Enabled        = enable;
        this.pageMenuItemSixteen.Enabled        = enable;
        this.pageMenuItemFifteen.Enabled        = enable;
        this.pageMenuItemEighteen.Enabled        = enable;
        this.pageMenuItemNineteen.Enabled        = enable;
        this.pageMenuItemNine.Enabled        = enable;
        this.pageMenuItemTwentyOne.Enabled        = enable;
        this.pageMenuItemTwentyTwo.Enabled        = enable;
        this.pageMenuItemTwentyThree.Enabled        = enable;
        this.pageMenuItemTwentyFour.Enabled        = enable;
        this.pageMenuItemThirtyEight.Enabled        = enable;
        this.pageMenuItemThirtySeven.Enabled        = enable;
        this.pageMenuItemThirtyNine.Enabled        = enable;
        this.pageMenuItemTwentyFive.Enabled        = enable;
        this.insertRowMenuItem.Enabled        = enable;
        this.insertColumnMenuItem.Enabled        = enable;
        this.deleteRowMenuItem.Enabled        = enable;
        this.deleteColumnMenuItem.Enabled        = enable;
        this.gridMenuItem.Enabled        = enable;
        this.mergeCellsMenuItem.Enabled        = enable;
        this.splitCellsMenuItem.Enabled        = enable;
        this.borderMenuItem.Enabled        = enable;
        this.contextCutItem.Enabled        = enable;

        this.zoomToolButton.Enabled        = enable;
        this.openToolButton.Enabled        = enable;
        this.saveToolButton.Enabled        = enable;
        this.hyperlinkToolButton.Enabled        = enable;
        this.printToolButton.Enabled        = enable;
        this.toolBarDropButton.Enabled        = enable;
        this.colorToolButton.Enabled        = enable;

        this.pagePreviousItem.Enabled        = enable;
        this.sidebarOpenItem.Enabled        = enable;
        this.sidebarCloseItem.Enabled        = enable;
        this.sidebarPinItem.Enabled        = enable;
        this.sidebarResizeItem.Enabled        = enable;
        this.spellSuggestItem.Enabled        = enable;
        this.pageMenuItemThirtyThree.Enabled        = enable;
        this.pageMenuItemTwo.Enabled        = enable;
        this.spellCheckItem.Enabled        = enable;
        this.colorMenuItem.Enabled        = enable;
    }
    /// <summary>
    /// Sets the paging commands from the given document. A null document turns them all off and
    /// clears the check mark on pageNextItem.
    /// </summary>
    private void UpdatePagingControls(ImageDocument document)
    {
        if (document == null) {
            this.wordsCountItem.Enabled        = false;
            this.recentFileSixItem.Enabled        = false;
            this.recentFileSevenItem.Enabled        = false;
            this.recentFileNineItem.Enabled        = false;
            this.recentFileEightItem.Enabled        = false;
            this.pageNextItem.Enabled        = false;
            this.searchAllItem.Enabled        = false;
            this.alignLeftToolButton.Enabled        = false;
            this.alignCenterToolButton.Enabled        = false;
            this.boldToolButton.Enabled        = false;
            this.alignRightToolButton.Enabled        = false;
            // The check mark is cleared too, so a stale check is not left on a disabled item.
            this.pageNextItem.Checked        = false;
            return;
        }

        // These two are enabled only while bpe() is above zero. For example, bpe() = 0 disables
        // them and bpe() = 2 enables them.
        if (document.GetPageIndex() > 0) {
            this.recentFileSevenItem.Enabled        = true;
            this.alignCenterToolButton.Enabled        = true;
        } else {
            this.recentFileSevenItem.Enabled        = false;
            this.alignCenterToolButton.Enabled        = false;
        }

        // These two are enabled when bpd() is zero, or when bpe() is at least two below bpd(). For
        // example, with bpd() = 5 they are on for bpe() 0 to 3 and off at 4. The zero test comes
        // first, so bpd() - 1 = -1 is never compared.
        if (document.GetPageCount() == 0 || document.GetPageIndex() < document.GetPageCount() - 1) {
            this.recentFileEightItem.Enabled        = true;
            this.alignRightToolButton.Enabled        = true;
        } else {
            this.recentFileEightItem.Enabled        = false;
            this.alignRightToolButton.Enabled        = false;
        }

        // Any bpd() other than exactly one enables this group, including zero.
        bool severalPages = document.GetPageCount() != 1;
        this.wordsCountItem.Enabled        = severalPages;
        this.recentFileSixItem.Enabled        = severalPages;
        this.alignLeftToolButton.Enabled        = severalPages;
        this.recentFileNineItem.Enabled        = severalPages;
        this.boldToolButton.Enabled        = severalPages;
        this.searchAllItem.Enabled        = severalPages;

        // Once a document exists, this item is always enabled. Only its check state depends on the
        // document.
        this.pageNextItem.Enabled        = true;
        this.pageNextItem.Checked        = !document.IsLocked();
    }

    #endregion

    #region  Methods associated to the tool bar
    /// <summary>
    /// Dispatches a toolbar click by comparing button references, not names or tags. Only the first
    /// match runs, and a button not listed here does nothing. Check the called method rather than
    /// the button name when changing an entry.
    /// </summary>
    private void OnToolBarButtonClick(object sender, ToolBarButtonClickEventArgs evnt)
    {
        ToolBarButton tabButtonClicke = evnt.Button;

        if (tabButtonClicke == this.newToolButton) OpenFiles();
        else if (tabButtonClicke == this.zoomToolButton) ExportSelectedTab();
        else if (tabButtonClicke == this.helpToolButton) ShowOptions();
        else if (tabButtonClicke == this.toolBarDropButton) RunSaveCommand();
        else if (tabButtonClicke == this.colorToolButton) ExportImageFile();
        else if (tabButtonClicke == this.openToolButton) ApplyTabOperationOne();
        else if (tabButtonClicke == this.saveToolButton) ApplyTabOperationTwo();
        else if (tabButtonClicke == this.hyperlinkToolButton) ApplyTabOperationFive();
        else if (tabButtonClicke == this.alignLeftToolButton) CloseActiveTab();
        else if (tabButtonClicke == this.alignCenterToolButton) SaveActiveTab();
        else if (tabButtonClicke == this.alignRightToolButton) ReloadActiveTab();
        else if (tabButtonClicke == this.boldToolButton) PrintActiveTab();
        else if (tabButtonClicke == this.printToolButton) ShowImageInfo();
        else if (tabButtonClicke == this.cutToolButton) CloseAllDocuments();
    }
    /// <summary>
    /// Shows a context menu under a toolbar button. This happens only for the two listed buttons,
    /// and only when the button has no DropDownMenu of its own, so an assigned menu is never shown
    /// twice.
    /// </summary>
    private void ShowToolBarDropDown(object sender, ToolBarButtonClickEventArgs e)
    {
        try {
            ToolBarButton btnC = e.Button;
            // The button's Rectangle is in toolbar coordinates.
            Rectangle rectB = btnC.Rectangle;
            // The bottom-left corner is mapped to the screen through the toolbar. It is then
            // mapped back to form coordinates, because ContextMenu.Show takes a point relative to
            // the control it is given.
            Point ptS = btnC.Parent.PointToScreen(new Point(rectB.Left, rectB.Bottom));

            if (this.newToolButton == btnC && this.newToolButton.DropDownMenu == null)
                this.editContextMenu.Show(this, this.PointToClient(ptS));
            else if (this.toolBarDropButton == btnC && this.toolBarDropButton.DropDownMenu == null)
                this.sidebarContextMenu.Show(this, this.PointToClient(ptS));
        } catch (Exception ex) {
            // A failure while showing the menu is logged, and the click is otherwise ignored.
            this.GetLogger().WriteException(this, ex);
        }
    }
    #endregion

    #region  Methods associated to the status bar
    /// <summary>
    /// Each hint handler writes one fixed text to the status panel. The text is a StringTable
    /// lookup passed through lih. Nothing restores the previous text here, so it stays until
    /// another handler or UpdateStatusText replaces it.
    /// </summary>
    private void ShowStatusText01(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539630));
    }

    private void ShowStatusText02(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539587));
    }

    private void ShowStatusText03(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539401));
    }

    private void ShowStatusText04(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539282));
    }

    private void ShowStatusText05(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539265));
    }

    private void ShowStatusText06(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539379));
    }

    private void ShowStatusText07(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539366));
    }

    private void ShowStatusText08(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539351));
    }

    private void ShowStatusText09(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539156));
    }

    private void ShowStatusText10(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936539231));
    }

    private void ShowStatusText11(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523704));
    }
    #endregion

    /// <summary>
    /// Forwards the request to RunExtensionHost, whatever the sender.
    /// </summary>
    private void OnReloadRequested(object sender, EventArgs e)
    {
        this.RunExtensionHost();
    }

    /// <summary>
    /// Forwards to ToggleToolBar, whatever the event name suggests. Follow the call when rewiring.
    /// </summary>
    private void OnCloseRequested(object sender, EventArgs e)
    {
        this.ToggleToolBar();
    }

    /// <summary>
    /// Forwards to ShowImageInfo, the same action the printToolButton click runs.
    /// </summary>
    private void OnDeleteRequested(object sender, EventArgs e)
    {
        this.ShowImageInfo();
    }

    /// <summary>
    /// Rebuilds only the status text. No other control state is touched.
    /// </summary>
    private void OnInitializeRequested(object sender, EventArgs e)
    {
        this.UpdateStatusText();
    }

    /// <summary>
    /// Runs the same action as the openToolButton click.
    /// </summary>
    private void OnPrimaryActionRequested(object sender, EventArgs e)
    {
        this.ApplyTabOperationOne();
    }
}

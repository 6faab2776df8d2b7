/*
 * Backs the main window's menus, tool bar, status bar and drag-and-drop. Many handlers only
 * forward a click to a command method elsewhere in MainForm. The hint handlers resolve a key from
 * StringTable through GetString and write the text into statusPanel, replacing the previous hint.
 * Five optional status-bar panels are shown or hidden through one shared five-slot array, where a
 * filled slot means the panel is on the bar; the insert position of a panel depends on which lower
 * slots are filled. Services, dialogs, texts and icons are created on first request, cached in
 * fields and reused afterwards. Errors caught in the handlers go to the form's log rather than to
 * the user.
 */
using System;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
    private void OnCheckState2(object sender, EventArgs e)
    {
        bool flag = this.RefreshCurrentTab();
    }

    private void OnRunFirst(object sender, EventArgs e)
    {
        this.RunResizeOperation();
    }

    /// <summary>
    /// OnRunThird below calls the same command, so both items do the same thing.
    /// </summary>
    private void OnRunSecond(object sender, EventArgs e)
    {
        this.RunRenameCommand();
    }

    /// <summary>
    /// OnShowTip below resolves the same key, so both items show one identical hint.
    /// </summary>
    private void OnShowHint(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524284));
    }

    private void OnRunThird(object sender, EventArgs e)
    {
        this.RunRenameCommand();
    }

    private void OnShowTip(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524284));
    }

    private void OnRunPrimary(object sender, EventArgs e)
    {
        this.RunPrimaryAction();
    }

    private void OnRunSecondary(object sender, EventArgs e)
    {
        this.ImportLayoutFile();
    }

    /// <summary>
    /// NewDocument runs only when the stored UseTwain option converts to false and IsTwainInstalled
    /// reports true. Every other combination, including UseTwain set to true, goes to
    /// OpenNewDocument.
    /// </summary>
    private void OnScanRequested(object sender, EventArgs e)
    {
    	if (!Convert.ToBoolean(this.LoadOptions().UseTwain) && MainForm.IsTwainInstalled())
    	{
    		this.NewDocument();
    	}
    	else
    	{
    		this.OpenNewDocument();
    	}
    }

    /// <summary>
    /// Looks for a registered COM class by ProgID, and only on Win32NT platforms; on any other
    /// platform it returns false without looking. Any exception from the lookup is swallowed and
    /// counts as not installed, so a scan request never fails here.
    /// </summary>
    private static bool IsTwainInstalled()
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
    		try
    		{
    			// GetTypeFromProgID returns null for an unknown ProgID rather than throwing, which
    			// is what makes the null test the normal not-found path.
    			if (Type.GetTypeFromProgID(StringTable.LookupString(-1936524130)) != null)
    			{
    				return true;
    			}
    		}
    		catch
    		{
    		}
        }
        return false;
    }

    private void OnRunFourth(object sender, EventArgs e)
    {
        this.OpenFile();
    }

    private void OnShowNotice(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523967));
    }

    private void OnShowWarning(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523942));
    }

    private void OnShowInfo(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523916));
    }

    private void OnShowPrompt(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523987));
    }

    private void OnShowMessage(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523834));
    }

    private void OnShowStatus(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523881));
    }

    private void OnRunFifth(object sender, EventArgs e)
    {
        this.RunExportCommand();
    }

    private void OnShowDetail(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523872));
    }

    private void OnShowSummary(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523846));
    }

    private void OnRunSixth(object sender, EventArgs e)
    {
        this.RunRotateCommand();
    }

    private void OnShowCount(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524716));
    }

    private void OnRunSeventh(object sender, EventArgs e)
    {
        this.RunCropCommand();
    }

    private void OnShowSize(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524693));
    }

    private void OnRunEighth(object sender, EventArgs e)
    {
        this.RunSharpenCommand();
    }

    private void OnRunNinth(object sender, EventArgs e)
    {
        this.RunInvertCommand();
    }

    private void OnShowProgress(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524563));
    }

    private void OnShowError(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524669));
    }

    private void OnShowLimit(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523787));
    }

    private void OnRunTenth(object sender, EventArgs e)
    {
        this.RunNewFormAction();
    }

    private void OnShowTimer(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524459));
    }

    private void OnShowSearch(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524519));
    }

    private void OnShowFilter(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524484));
    }

    private void OnRunEleventh(object sender, EventArgs e)
    {
        this.RunConvertCommand();
    }

    private void OnShowSort(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524305));
    }

    /// <summary>
    /// The numbers and looked-up strings in this handler and the next few are passed through
    /// unchanged; their meaning belongs to the called methods.
    /// </summary>
    private void OnOpenHelp(object sender, EventArgs e)
    {
        this.SaveDocumentAs(2, StringTable.LookupString(-1936525199), StringTable.LookupString(-1936525291));
    }

    private void OnShowRange(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525098));
    }

    private void OnRunTwelfth(object sender, EventArgs e)
    {
        this.RunTaskWithMessage(1, StringTable.LookupString(-1936525062));
    }

    private void OnRunThirteenth(object sender, EventArgs e)
    {
        this.RunTaskWithMessage(3, StringTable.LookupString(-1936525136));
    }

    private void OnRunFourteenth(object sender, EventArgs e)
    {
        this.RunTaskWithMessage(4, StringTable.LookupString(-1936524973));
    }

    private void OnRunFifteenth(object sender, EventArgs e)
    {
        this.ExportWithOptions(4, StringTable.LookupString(-1936525004), StringTable.LookupString(-1936524851));
    }

    private void OnShowOrder(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524803));
    }

    private void OnShowGroup(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524910));
    }

    private void OnShowLayout(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525746));
    }

    private void OnShowTheme(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525703));
    }

    /// <summary>
    /// Slot 0 of the panel array. When it is shown it always goes to bar position 1, because no
    /// slot lies below it: CountVisiblePanels(0) would be 0, plus 1.
    /// </summary>
    private void TogglePanelOne()
    {
        try
        {
        	object[] array = this.GetStatusPanels();
        	// A null slot means hidden, so this call shows the panel. The menu check and the slot
        	// are changed together so that the array keeps matching the bar, which
        	// CountVisiblePanels depends on.
        	if (array[0] == null)
        	{
        		this.statusBar.Panels.Insert(1, this.firstPanel);
        		this.firstPanelMenuItem.Checked = true;
        		array[0] = this.firstPanel;
        	}
        	else
        	{
        		this.statusBar.Panels.Remove(this.firstPanel);
        		this.firstPanelMenuItem.Checked = false;
        		array[0] = null;
        	}
        }
        catch (Exception ex)
        {
        	// A failed insert or remove is logged and the click does nothing more. If the failure
        	// happens before the slot is written, the array keeps its old state.
        	this.GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Slot 1. It is inserted just after the shown panels that belong to lower slots, so the bar
    /// keeps slot order whatever was toggled before.
    /// </summary>
    private void TogglePanelTwo()
    {
        try
        {
        	object[] array = this.GetStatusPanels();
        	if (array[1] == null)
        	{
        		// For example, with slot 0 shown, CountVisiblePanels(1) is 1 and the panel goes to
        		// position 2. With slot 0 hidden it goes to position 1.
        		this.statusBar.Panels.Insert(this.CountVisiblePanels(1) + 1, this.secondPanel);
        		this.colorPanelMenuItem.Checked = true;
        		array[1] = this.secondPanel;
        	}
        	else
        	{
        		this.statusBar.Panels.Remove(this.secondPanel);
        		this.colorPanelMenuItem.Checked = false;
        		array[1] = null;
        	}
        }
        catch (Exception ex)
        {
        	this.GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Slot 2, with the same rule. For example, if slots 0 and 1 are both shown, the count is 2 and
    /// the panel is inserted at position 3.
    /// </summary>
    private void TogglePanelThree()
    {
        try
        {
        	object[] array = this.GetStatusPanels();
        	if (array[2] == null)
        	{
        		this.statusBar.Panels.Insert(this.CountVisiblePanels(2) + 1, this.framePanel);
        		this.framePanelMenuItem.Checked = true;
        		array[2] = this.framePanel;
        	}
        	else
        	{
        		this.statusBar.Panels.Remove(this.framePanel);
        		this.framePanelMenuItem.Checked = false;
        		array[2] = null;
        	}
        }
        catch (Exception ex)
        {
        	this.GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Slot 3. If only slot 1 is shown among slots 0 to 2, the count is 1 and the panel goes to
    /// position 2.
    /// </summary>
    private void TogglePanelFour()
    {
        try
        {
        	object[] array = this.GetStatusPanels();
        	if (array[3] == null)
        	{
        		this.statusBar.Panels.Insert(this.CountVisiblePanels(3) + 1, this.fourthPanel);
        		this.fourthPanelMenuItem.Checked = true;
        		array[3] = this.fourthPanel;
        	}
        	else
        	{
        		this.statusBar.Panels.Remove(this.fourthPanel);
        		this.fourthPanelMenuItem.Checked = false;
        		array[3] = null;
        	}
        }
        catch (Exception ex)
        {
        	this.GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Slot 4 is the last slot, so appending with Add puts it after every other panel without
    /// counting.
    /// </summary>
    private void TogglePanelFive()
    {
        try
        {
        	object[] array = this.GetStatusPanels();
        	if (array[4] == null)
        	{
        		this.statusBar.Panels.Add(this.colorPanel);
        		this.fifthPanelMenuItem.Checked = true;
        		array[4] = this.colorPanel;
        	}
        	else
        	{
        		this.statusBar.Panels.Remove(this.colorPanel);
        		this.fifthPanelMenuItem.Checked = false;
        		array[4] = null;
        	}
        }
        catch (Exception ex)
        {
        	this.GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Counts the filled slots with an index below panelIndex, which gives how many optional panels
    /// come before that slot on the bar. Passing 0 returns 0. The toggles pass 1 to 3; an index
    /// above 5 would run past the five-slot array.
    /// </summary>
    private int CountVisiblePanels(int panelIndex)
    {
    	int num = 0;
    	object[] array = this.GetStatusPanels();
    	
    	for (int i = 0; i < panelIndex; i++)
    	{
    		if (array[i] != null)
    		{
    			num++;
    		}
    	}
    	
    	return num;
    }

    private void OnPanelThreeClicked(object sender, EventArgs e)
    {
        this.TogglePanelThree();
    }

    private void OnPanelFiveClicked(object sender, EventArgs e)
    {
        this.TogglePanelFive();
    }

    private void OnShowSource(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525577));
    }

    private void OnShowTarget(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525682));
    }

    private void OnShowMode(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525659));
    }

    private void OnShowScope(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525633));
    }

    private void OnRunSixteenth(object sender, EventArgs e)
    {
        this.SaveSelectedTab();
    }

    private void OnShowDepth(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525484));
    }

    private void OnRunSeventeenth(object sender, EventArgs e)
    {
        this.ApplyTabOperationFour();
    }

    private void OnShowWidth(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525443));
    }

    private void OnRunEighteenth(object sender, EventArgs e)
    {
        this.ImportTemplateFile();
    }

    /// <summary>
    /// RunLoggedAction has no error handling of its own, so this wrapper is what keeps its failures
    /// from reaching the message loop.
    /// </summary>
    private void OnRunWithLogging(object sender, EventArgs e)
    {
        try
        {
        	this.RunLoggedAction();
        }
        catch (Exception ex)
        {
        	this.GetLogger().WriteException(this, ex);
        }
    }

    private void OnShowHeight(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525358));
    }

    private void OnRunNineteenth(object sender, EventArgs e)
    {
        this.ShowRangeDialog();
    }

    private void OnShowColor(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525436));
    }

    private void OnShowFont(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526144));
    }

    private void OnShowIcon(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526051));
    }

    private void OnShowBadge(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525885));
    }

    private void OnShowLabel(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525858));
    }

    private void OnRunTwentieth(object sender, EventArgs e)
    {
        this.RunFileCommand();
    }

    private void OnRunTwentyFirst(object sender, EventArgs e)
    {
        this.CopyImageLink();
    }

    private void OnShowTitle(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525940));
    }

    private void OnRunTwentySecond(object sender, EventArgs e)
    {
        this.PrintCurrentTab();
    }

    private void OnShowFooter(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936525891));
    }

    private void OnShowHeader(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526774));
    }

    private void OnOpenUrl(object sender, EventArgs e)
    {
        this.SaveWithTextInfo(StringTable.LookupString(-1936526750), StringTable.LookupString(-1936526725));
    }

    private void OnRunTwentyThird(object sender, EventArgs e)
    {
        this.RunMetadataOperation();
    }

    private void OnShowBanner(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526632));
    }

    private void OnShowLegend(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526605));
    }

    private void OnRunTwentyFourth(object sender, EventArgs e)
    {
        this.RunCropOperation();
    }

    private void OnShowNote(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526712));
    }

    private void OnRunTwentyFifth(object sender, EventArgs e)
    {
    	this.RunAdjustOperation();
    }

    private void OnShowAlert(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526688));
    }

    private void OnRunTwentySixth(object sender, EventArgs e)
    {
    	this.ExportWithFilter();
    }

    private void OnShowHelpText(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526663));
    }

    private void OnRunWithArguments(object sender, EventArgs e)
    {
    	this.SaveWithMetadata(StringTable.LookupString(-1936526497), StringTable.LookupString(-1936526478));
    }

    private void OnShowTooltip(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526569));
    }

    private void OnRunTwentySeventh(object sender, EventArgs e)
    {
    	this.ExportAsPng();
    }

    private void OnShowCaption(object sender, EventArgs e)
    {
    	this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936526557));
    }

    private void OnRunTwentyEighth(object sender, EventArgs e)
    {
    	this.ShowResizeDialog();
    }

    private void OnRunTwentyNinth(object sender, EventArgs e)
    {
        this.ExecuteSelectedCommand();
    }

    /// <summary>
    /// The text is read from the form's resources once and cached. If the resource is absent, the
    /// field stays null and every later call repeats the lookup.
    /// </summary>
    private string GetHeading()
    {
        if (this.headingText == null)
        {
            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(typeof(MainForm));
            this.headingText = resourceManager.GetString(StringTable.LookupString(-1936542778));
        }
        return this.headingText;
    }

    /// <summary>
    /// Same caching as GetHeading, with its own field and key.
    /// </summary>
    private string GetCaption()
    {
        if (this.captionText == null)
        {
            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(typeof(MainForm));
            this.captionText = resourceManager.GetString(StringTable.LookupString(-1936542760));
        }
        return this.captionText;
    }

    /// <summary>
    /// Not cached here: each call asks the store again, so the result reflects the latest
    /// SetOptions.
    /// </summary>
    private ZenviNex.OptionsDto LoadOptions()
    {
        return this.GetOptionsStore().GetOptions();
    }

    private void SaveOptions(ZenviNex.OptionsDto options)
    {
        this.GetOptionsStore().SetOptions(options);
    }

    /// <summary>
    /// The shared slot array for the five optional panels, created on first use with every slot
    /// null, meaning all panels are hidden. Slot index follows bar order: 0 is nearest the start
    /// and 4 is last.
    /// </summary>
    private System.Windows.Forms.StatusBarPanel[] GetStatusPanels()
    {
        if (this.statusPanels == null)
        {
            this.statusPanels = new System.Windows.Forms.StatusBarPanel[5];
        }
        return this.statusPanels;
    }

    /// <summary>
    /// Each of the dialog getters below wraps a different dialog field and builds its wrapper only
    /// once. Repeated calls return the same wrapper around the same underlying dialog.
    /// </summary>
    private FilePreviewControl GetPrimaryOpenDialog()
    {
        if (this.primaryOpenDialog == null)
        {
            this.primaryOpenDialog = new FilePreviewControl(this.openFileDialog);
        }
        return this.primaryOpenDialog;
    }

    private FilePreviewControl GetExportOpenDialog()
    {
        if (this.exportOpenDialog == null)
        {
            this.exportOpenDialog = new FilePreviewControl(this.exportDialogSource);
        }
        return this.exportOpenDialog;
    }

    private FilePreviewControl GetRecentOpenDialog()
    {
        if (this.recentOpenDialog == null)
        {
            this.recentOpenDialog = new FilePreviewControl(this.importOpenDialog2);
        }
        return this.recentOpenDialog;
    }

    private FilePreviewControl GetImportOpenDialog()
    {
        if (this.importOpenDialog == null)
        {
            this.importOpenDialog = new FilePreviewControl(this.importDialogSource);
        }
        return this.importOpenDialog;
    }

    /// <summary>
    /// The wrapper is cached in toolTipTextFifth; that field is the only cache for this dialog.
    /// </summary>
    private FilePreviewControl GetTwainOpenDialog()
    {
        if (this.toolTipTextFifth == null)
        {
            this.toolTipTextFifth = new FilePreviewControl(this.openDialog);
        }
        return this.toolTipTextFifth;
    }

    /// <summary>
    /// Same lazy pattern, but it builds an ImagePreviewDialog around saveDialog and caches it in
    /// rulerController.
    /// </summary>
    private ImagePreviewDialog GetSaveDialog()
    {
        if (this.rulerController == null)
        {
            this.rulerController = new ImagePreviewDialog(this.saveDialog);
        }
        return this.rulerController;
    }

    #region Shared services

    /// <summary>
    /// The log of this form type, fetched once from the bootstrap's logging handler.
    /// </summary>
    private ZenviNex.ILog GetLogger()
    {
        // The log is keyed by this.GetType() and fetched from the bootstrap only on the first
        // call.
        if (this.logger == null)
        {
            this.logger = AppBootstrap.GetInstance().LoggingHandler.GetLog(this.GetType());
        }
        return this.logger;
    }

    /// <summary>
    /// The application context that runs the message loop; new windows are added to its forms.
    /// </summary>
    private PasswordAppContext GetApplication()
    {
        // PasswordAppContext.GetInstance is called only on the first call; after that the
        // reference cached in zoomController is returned.
        if (this.zoomController == null)
        {
            this.zoomController = PasswordAppContext.GetInstance();
        }
        return this.zoomController;
    }

    /// <summary>
    /// The licence session, shared by all windows.
    /// </summary>
    private IDeviceSession GetDeviceSession()
    {
        if (this.commandWatcher == null)
        {
            // The session comes from ControllerFactory once and is reused by later calls,
            // including GetSaveLimit.
            this.commandWatcher = ControllerFactory.CreateDeviceSession();
        }
        return this.commandWatcher;
    }

    private ZenviNex.CommandExecutor GetCommandExecutor()
    {
        if (this.commandExecutor == null)
        {
            // One SyncCommandExecutor is created on first use and kept for the life of the form.
            this.commandExecutor = new ZenviNex.SyncCommandExecutor();
        }
        return this.commandExecutor;
    }

    /// <summary>
    /// Docks the tool bar and side panels to the edges of the content panel.
    /// </summary>
    private DockDragFilter GetDockDragFilter()
    {
        if (this.printSettings == null)
        {
            this.printSettings = new DockDragFilter(this.contentPanel, this);
        }
        return this.printSettings;
    }

    /// <summary>
    /// The options, settings and status stores below each cache the instance their factory returns
    /// on first use, so later calls do not ask the factory again.
    /// </summary>
    private IOptionsSettingsStore GetOptionsStore()
    {
        if (this.documentModel == null)
        {
            this.documentModel = ConfigurationFactory.GetInstance();
        }
        return this.documentModel;
    }

    private IAppSettingsStore GetSettingsStore()
    {
        if (this.layoutManager == null)
        {
            this.layoutManager = SettingsManager.GetInstance();
        }
        return this.layoutManager;
    }

    private IStatusStore GetStatusStore()
    {
        if (this.layoutWatcher == null)
        {
            this.layoutWatcher = CultureSettings.Instance();
        }
        return this.layoutWatcher;
    }

    /// <summary>
    /// The recent-files list.
    /// </summary>
    private IEventSource GetEventSource()
    {
        if (this.historyTracker == null)
        {
            // RecentFilesManager.Instance() is called once; after that the cached historyTracker
            // is returned.
            this.historyTracker = RecentFilesManager.Instance();
        }
        return this.historyTracker;
    }

    /// <summary>
    /// The sign-in tokens, whose gate is asked before an image is shared.
    /// </summary>
    private ITokenStore GetController()
    {
        if (this.logService == null)
        {
            // The store is fetched from TokenStore.GetInstance on first use and then held in
            // logService.
            this.logService = TokenStore.GetInstance();
        }
        return this.logService;
    }

    /// <summary>
    /// How many images may be saved in this process (SaveCount); 0 is no limit. The limit stands
    /// while the program runs unlicensed; its number is not in this source, so the strictest the
    /// callers allow is taken: one.
    /// </summary>
    private uint GetSaveLimit()
    {
        // The device session decides the limit. For example, when GetDeviceInfo returns
        // AnchorSide.None the result is 1, so one image may be saved; any other value returns 0.
        if (this.GetDeviceSession().GetDeviceInfo() == AnchorSide.None)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// The key of this product's licence and registration records.
    /// </summary>
    private StringPair GetCurrentKey()
    {
        if (this.selectionModel == null)
        {
            // Product name and version are read once and paired; later calls return the same
            // StringPair even if those values could change.
            this.selectionModel = new StringPair(ZenviNex.ApplicationUtilities.GetProductName(), ZenviNex.ApplicationUtilities.GetProductVersion());
        }
        return this.selectionModel;
    }

    /// <summary>
    /// Sends a file by mail (File menu, send).
    /// </summary>
    private IQueryMatcher GetCommandService()
    {
        if (this.accelerator1 == null)
        {
            // One MapiSender is created lazily and reused by every send.
            this.accelerator1 = new MapiSender();
        }
        return this.accelerator1;
    }

    /// <summary>
    /// The reference, link and share getters each create their own WebImageService in a separate
    /// field, so the three uses never share one instance.
    /// </summary>
    private IQueryMatcher GetReferenceCommandService()
    {
        if (this.accelerator2 == null)
        {
            this.accelerator2 = new WebImageService();
        }
        return this.accelerator2;
    }

    private IQueryMatcher GetLinkCommandService()
    {
        if (this.accelerator3 == null)
        {
            this.accelerator3 = new WebImageService();
        }
        return this.accelerator3;
    }

    private IQueryMatcher GetShareCommandService()
    {
        if (this.accelerator4 == null)
        {
            this.accelerator4 = new WebImageService();
        }
        return this.accelerator4;
    }

    #endregion

    #region Texts and icons

    /// <summary>
    /// A text of the strings resource named by resourceBaseName.
    /// </summary>
    private string GetString(string key)
    {
        // Every hint and caption in this file goes through here. The lookup uses resourceBaseName
        // together with the key, never the form's own ResourceManager.
        return ZenviNex.ApplicationUtilities.GetResourceString(resourceBaseName, key);
    }

    // The status texts below are read by LoadDialogStrings when the form loads.

    private string GetReadyText()
    {
        // These getters only return fields. Whatever last assigned filePathText, titleText and the
        // others is what the callers see.
        return this.filePathText;
    }

    private string GetStatusFormat()
    {
        return this.titleText;
    }

    private string GetRunningStatusFormat()
    {
        return this.statusText;
    }

    private string GetOpeningText()
    {
        return this.lastOpenedPath;
    }

    private string GetSavingFormat()
    {
        return this.exportPathText;
    }

    private string GetSavedFormat()
    {
        return this.lastSavedPath;
    }

    private string GetCompletedText()
    {
        return this.recentFileText;
    }

    private string GetUnsavedText()
    {
        return this.searchText;
    }

    /// <summary>
    /// The window's own icon, read from the form's resources like the one the designer sets.
    /// </summary>
    private System.Drawing.Icon GetProductIcon()
    {
        // The icon object is read from MainForm's resources once and cast to Icon. A resource of
        // another type would make the cast throw, and a missing one leaves the field null so the
        // lookup repeats.
        if (this.mainIcon == null)
        {
            System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(typeof(MainForm));
            this.mainIcon = (System.Drawing.Icon)resourceManager.GetObject(StringTable.LookupString(-1936629944));
        }
        return this.mainIcon;
    }

    /// <summary>
    /// The taskbar overlay of a document that has no file yet; its art is not in this source, so
    /// it is a blank placeholder.
    /// </summary>
    private System.Drawing.Icon GetUnsavedIcon()
    {
        if (this.alternateIcon == null)
        {
            // A 16 by 16 bitmap is turned into an icon handle and the icon is built from that
            // handle. The bitmap itself is disposed at the end of the using block, while the icon
            // stays cached in alternateIcon.
            using (System.Drawing.Bitmap blank = new System.Drawing.Bitmap(16, 16))
            {
                this.alternateIcon = System.Drawing.Icon.FromHandle(blank.GetHicon());
            }
        }
        return this.alternateIcon;
    }

    #endregion

    #region Menu handlers

    /// <summary>
    /// Each menu handler below forwards to one MainForm method; where two items share a method,
    /// they act the same.
    /// </summary>
    private void OnRecentFileThreeClick(object sender, EventArgs e)
    {
        this.SetTabOleRequired();
    }

    /// <summary>
    /// Pastes: opens the first of the clipboard's formats in a new tab (the item below picks one in
    /// the browse dialog).
    /// </summary>
    private void OnRecentFileFourClick(object sender, EventArgs e)
    {
        // The caption comes from the strings resource before anything is opened. Only the first
        // matching item is used, because the loop breaks after one call. A source with no matching
        // items opens nothing and reports no error.
        try
        {
            string caption = ZenviNex.ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537511));
            IFileSet source = MainForm.CreateDefaultSource();
            foreach (object item in source.GetMatching(null))
            {
                // The item's own name from the source is passed with it, so the new tab can be
                // labelled.
                this.StartCommandForObject(null, source, item, source.GetNameOf(item), caption);
                break;
            }
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }

    private void OnRecentFileTwoPopup(object sender, EventArgs e)
    {
        // Recomputed each time the menu opens, so the status text is current when the items
        // appear.
        this.UpdateStatusText();
    }

    /// <summary>
    /// The view menu's check marks follow what is shown.
    /// </summary>
    private void OnInsertMenuPopup(object sender, EventArgs e)
    {
        // Set on each popup rather than when the state changes: the tool bar's and status bar's
        // Visible flags and the isDirty field are copied into the three check marks at that
        // moment.
        this.openMenuItem.Checked = this.toolBar.Visible;
        this.aboutMenuItem.Checked = this.statusBar.Visible;
        this.recordMacroMenuItem.Checked = this.isDirty;
    }

    private void OnExitItemClick(object sender, EventArgs e)
    {
        // The five fixed zoom items each call one preset setter; other zoom values go through the
        // dialog below.
        this.SetZoom25();
    }

    private void OnUndoItemClick(object sender, EventArgs e)
    {
        this.SetZoom50();
    }

    private void OnCutItemClick(object sender, EventArgs e)
    {
        this.SetZoom200();
    }

    private void OnCopyItemClick(object sender, EventArgs e)
    {
        this.SetZoom400();
    }

    private void OnMacroOneClick(object sender, EventArgs e)
    {
        this.SetZoom1600();
    }

    /// <summary>
    /// Any other zoom, in the zoom dialog.
    /// </summary>
    private void OnReplaceItemClick(object sender, EventArgs e)
    {
        this.ShowPropertiesDialog();
    }

    private void OnContextCopyClick(object sender, EventArgs e)
    {
        // A single item flips the lock by calling ToggleLock.
        this.ToggleLock();
    }

    /// <summary>
    /// The next page; the tool bar's button calls the same.
    /// </summary>
    private void OnRecentFileEightClick(object sender, EventArgs e)
    {
        this.ReloadActiveTab();
    }

    private void OnRulerPointClick(object sender, EventArgs e)
    {
        // This item and the next call the same operation.
        this.RunBasicOperation();
    }

    private void OnSidebarResizeClick(object sender, EventArgs e)
    {
        this.RunBasicOperation();
    }

    private void OnPagePreviousClick(object sender, EventArgs e)
    {
        this.RunSaveCommand();
    }

    private void OnPageTwoClick(object sender, EventArgs e)
    {
        this.RunContrastCommand();
    }

    private void OnItalicClick(object sender, EventArgs e)
    {
        this.RunGammaCommand();
    }

    private void OnOptionsClick(object sender, EventArgs e)
    {
        this.ShowOptions();
    }

    private void OnCloseTabClick(object sender, EventArgs e)
    {
        this.CloseCurrentTab();
    }

    private void OnCloseOthersClick(object sender, EventArgs e)
    {
        this.CloseOtherTabs();
    }

    private void OnCloseTabsClick(object sender, EventArgs e)
    {
        this.CloseAllTabs(true);
    }

    private void SetFirstStatus(object sender, EventArgs e)
    {
        // The select handlers below set their hint as a menu item is highlighted, using the same
        // GetString path as the hint handlers above.
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936524062));
    }

    private void OnContextCopySelect(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523268));
    }

    private void OnSidebarResizeSelect(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523578));
    }

    private void OnPageTwoSelect(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetString(StringTable.LookupString(-1936523357));
    }

    /// <summary>
    /// The hint of an item whose own hint is not in this source: its caption.
    /// </summary>
    private void OnShowItemText(object sender, EventArgs e)
    {
        // Only MenuItem senders are handled; anything else leaves the status text as it was.
        MenuItem item = sender as MenuItem;
        if (item != null)
        {
            this.statusPanel.Text = item.Text;
        }
    }

    /// <summary>
    /// Prints the selected tab's picture, as large as fits the margins.
    /// </summary>
    private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
        try
        {
            // If the selected tab is not an ImagePreviewPage, or its image box holds no image,
            // nothing is drawn and the page prints blank.
            ImagePreviewPage page = this.documentTabs.SelectedTab as ImagePreviewPage;
            System.Drawing.Image image = page == null ? null : page.ImageBox().Image;
            if (image != null)
            {
                System.Drawing.Rectangle bounds = e.MarginBounds;
                // The scale is the smaller of the width and height ratios, capped at 1, so a
                // picture is shrunk to fit but never enlarged. For example, with margins of 600 by
                // 800 and an image of 1200 by 400, the ratios are 0.5 and 2, so the image is drawn
                // 600 by 200. A 300 by 200 image gets ratios 2 and 4, is capped at 1, and prints
                // at its own size.
                float scale = Math.Min(1f, Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height));
                e.Graphics.DrawImage(image, bounds.Left, bounds.Top, image.Width * scale, image.Height * scale);
            }
            // The job is always one page, so the print document stops after this call.
            e.HasMorePages = false;
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }

    #endregion

    #region Import and drop

    /// <summary>
    /// Opens the files chosen in the multi-select open dialog.
    /// </summary>
    private void ImportSessionFile()
    {
        try
        {
            // The dialog allows several files, and all chosen names are passed together to
            // OpenDocuments. Cancel opens nothing.
            if (this.openProfileDialog.ShowDialog() == DialogResult.OK)
            {
                this.OpenDocuments(this.openProfileDialog.FileNames);
            }
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Browses the frames of a Flash file.
    /// </summary>
    private void ImportBatchFile()
    {
        try
        {
            // Only the single FileName is used, which is then handed to ShowNewViewDialog.
            if (this.openBatchDialog.ShowDialog() == DialogResult.OK)
            {
                this.ShowNewViewDialog(this.openBatchDialog.FileName);
            }
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Browses the folder of the file chosen with preview.
    /// </summary>
    private void RunPrimaryAction()
    {
        try
        {
            FilePreviewControl dialog = this.GetRecentOpenDialog();
            if (dialog.ShowModal(this) == DialogResult.OK)
            {
                // Only the folder of the chosen file is kept, and a fresh loader browses it. For a
                // root path, GetDirectoryName returns null, and that null is what ShowSaveDialog
                // receives.
                string folder = System.IO.Path.GetDirectoryName(dialog.GetFileDialog().FileName);
                this.ShowSaveDialog(ContextFactory.CreateLoader(), folder);
            }
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Opens the icons of the file chosen with preview in tabs.
    /// </summary>
    private void RunLoggedAction()
    {
        // No try block here: exceptions travel to OnRunWithLogging, which logs them.
        FilePreviewControl dialog = this.GetImportOpenDialog();
        if (dialog.ShowModal(this) == DialogResult.OK)
        {
            this.RunTransferDialog(dialog.GetFileDialog().FileName);
        }
    }

    private bool CanAcceptData(IDataObject data)
    {
        // Only file-list drops are accepted; text, images and other formats are refused before
        // OnDropData is reached.
        return data.GetDataPresent(DataFormats.FileDrop);
    }

    /// <summary>
    /// Opens the dropped files.
    /// </summary>
    private void OnDropData(IDataObject data, bool addToHistory, string caption)
    {
        try
        {
            // The `as` cast yields null when the data is not a string array, and in that case
            // nothing is opened. Otherwise every dropped path goes to one batch open with the
            // caller's caption and history flag.
            string[] files = data.GetData(DataFormats.FileDrop) as string[];
            if (files != null)
            {
                this.OpenDocumentsBatch(ContextFactory.CreateLoader(), files, caption, addToHistory);
            }
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }

    #endregion
}

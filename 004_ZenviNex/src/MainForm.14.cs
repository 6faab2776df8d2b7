using System;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
    private void OnCheckState2(object sender, EventArgs e)
    {
        // RefreshCurrentTab runs for its side effects; its result is not used.
        bool flag = this.RefreshCurrentTab();
    }

    private void OnRunFirst(object sender, EventArgs e)
    {
        this.RunResizeOperation();
    }

    private void OnRunSecond(object sender, EventArgs e)
    {
        this.RunRenameCommand();
    }

    /// <summary>
    /// Each hint handler only replaces the status panel text. Nothing here clears it, so the text
    /// stays until another handler sets it.
    /// </summary>
    private void OnShowHint(object sender, EventArgs e)
    {
        // OnShowTip uses the same key, so both hints show the same text.
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524284));
    }

    private void OnRunThird(object sender, EventArgs e)
    {
        this.RunRenameCommand();
    }

    private void OnShowTip(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524284));
    }

    private void OnRunPrimary(object sender, EventArgs e)
    {
        this.RunPrimaryAction();
    }

    private void OnRunSecondary(object sender, EventArgs e)
    {
        this.ImportLayoutFile();
    }

    private void OnScanRequested(object sender, EventArgs e)
    {
    	// The settings value goes through Convert.ToBoolean. NewDocument runs only when that value
    	// is false and the check below finds a driver; in every other case OpenNewDocument runs.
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
    /// Returns true only on a Win32NT platform and only when the ProgID lookup finds a registered
    /// COM type.
    /// </summary>
    private static bool IsTwainInstalled()
    {
        // Other platforms always count as not installed, without a registry lookup.
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
    		try
    		{
    			// GetTypeFromProgID returns null for a ProgID that is not registered. Any
    			// exception it throws is swallowed below and counts as false.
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
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936523967));
    }

    private void OnShowWarning(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936523942));
    }

    private void OnShowInfo(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936523916));
    }

    private void OnShowPrompt(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936523987));
    }

    private void OnShowMessage(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936523834));
    }

    private void OnShowStatus(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936523881));
    }

    private void OnRunFifth(object sender, EventArgs e)
    {
        this.RunExportCommand();
    }

    private void OnShowDetail(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936523872));
    }

    private void OnShowSummary(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936523846));
    }

    private void OnRunSixth(object sender, EventArgs e)
    {
        this.RunRotateCommand();
    }

    private void OnShowCount(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524716));
    }

    private void OnRunSeventh(object sender, EventArgs e)
    {
        this.RunCropCommand();
    }

    private void OnShowSize(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524693));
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
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524563));
    }

    private void OnShowError(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524669));
    }

    private void OnShowLimit(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936523787));
    }

    private void OnRunTenth(object sender, EventArgs e)
    {
        this.RunNewFormAction();
    }

    private void OnShowTimer(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524459));
    }

    private void OnShowSearch(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524519));
    }

    private void OnShowFilter(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524484));
    }

    private void OnRunEleventh(object sender, EventArgs e)
    {
        this.RunConvertCommand();
    }

    private void OnShowSort(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524305));
    }

    private void OnOpenHelp(object sender, EventArgs e)
    {
        // The first argument is a numeric mode handed to SaveDocumentAs. Its meaning is set there,
        // not here.
        this.SaveDocumentAs(2, StringTable.LookupString(-1936525199), StringTable.LookupString(-1936525291));
    }

    private void OnShowRange(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525098));
    }

    private void OnRunTwelfth(object sender, EventArgs e)
    {
        // The task handlers below differ only in the numeric code and message key they pass to
        // RunTaskWithMessage.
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
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524803));
    }

    private void OnShowGroup(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936524910));
    }

    private void OnShowLayout(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525746));
    }

    private void OnShowTheme(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525703));
    }

    private void TogglePanelOne()
    {
        try
        {
        	// The five slots of this array record which optional status bar panels are shown; a
        	// null slot means hidden. Each toggle flips its own slot together with the panel and
        	// its menu check, so all three stay in step.
        	object[] array = this.GetStatusPanels();
        	if (array[0] == null)
        	{
        		// Slot 0 has no lower slots, so its position is always 1, just after the bar's
        		// first panel. This matches what CountVisiblePanels(0) + 1 would give.
        		this.statusBar.Panels.Insert(1, this.firstPanel);
        		// The check mark is set only after Insert succeeds. If Insert throws, the menu
        		// item and the slot keep their old values.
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
        	// Failures are logged and not rethrown, so a failed toggle leaves the status bar
        	// unchanged and the window stays open.
        	this.GetLog().WriteException(this, ex);
        }
    }

    private void TogglePanelTwo()
    {
        try
        {
        	object[] array = this.GetStatusPanels();
        	if (array[1] == null)
        	{
        		// Insert position is the number of shown optional panels in lower slots plus one.
        		// The one skips the bar's first panel, which these toggles never add or remove.
        		// Example: slots 0 and 2 shown, slot 1 hidden; turning on slot 3 gives 2 + 1 = 3,
        		// so it lands right after the other two.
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
        	this.GetLog().WriteException(this, ex);
        }
    }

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
        	this.GetLog().WriteException(this, ex);
        }
    }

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
        	this.GetLog().WriteException(this, ex);
        }
    }

    private void TogglePanelFive()
    {
        try
        {
        	object[] array = this.GetStatusPanels();
        	if (array[4] == null)
        	{
        		// Slot 4 is the last slot, so appending keeps the slot order as long as nothing
        		// else sits at the end of the bar.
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
        	this.GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Counts the non-null slots below panelIndex, for any panelIndex from 0 to 5. A value of 0
    /// gives 0; a value above 5 goes past the array.
    /// </summary>
    private int CountVisiblePanels(int panelIndex)
    {
    	int num = 0;
    	object[] array = this.GetStatusPanels();
    	
    	// Only lower slots count, so a panel's position depends only on the panels ordered before
    	// it.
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
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525577));
    }

    private void OnShowTarget(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525682));
    }

    private void OnShowMode(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525659));
    }

    private void OnShowScope(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525633));
    }

    private void OnRunSixteenth(object sender, EventArgs e)
    {
        this.SaveSelectedTab();
    }

    private void OnShowDepth(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525484));
    }

    private void OnRunSeventeenth(object sender, EventArgs e)
    {
        this.ApplyTabOperationFour();
    }

    private void OnShowWidth(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525443));
    }

    private void OnRunEighteenth(object sender, EventArgs e)
    {
        this.ImportTemplateFile();
    }

    /// <summary>
    /// Only this command handler logs exceptions. Exceptions from the other command handlers reach
    /// the Windows Forms thread exception handling.
    /// </summary>
    private void OnRunWithLogging(object sender, EventArgs e)
    {
        try
        {
        	this.RunLoggedAction();
        }
        catch (Exception ex)
        {
        	this.GetLog().WriteException(this, ex);
        }
    }

    private void OnShowHeight(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525358));
    }

    private void OnRunNineteenth(object sender, EventArgs e)
    {
        this.ShowRangeDialog();
    }

    private void OnShowColor(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525436));
    }

    private void OnShowFont(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526144));
    }

    private void OnShowIcon(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526051));
    }

    private void OnShowBadge(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525885));
    }

    private void OnShowLabel(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525858));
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
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525940));
    }

    private void OnRunTwentySecond(object sender, EventArgs e)
    {
        this.PrintCurrentTab();
    }

    private void OnShowFooter(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936525891));
    }

    private void OnShowHeader(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526774));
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
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526632));
    }

    private void OnShowLegend(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526605));
    }

    private void OnRunTwentyFourth(object sender, EventArgs e)
    {
        this.RunCropOperation();
    }

    private void OnShowNote(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526712));
    }

    private void OnRunTwentyFifth(object sender, EventArgs e)
    {
    	this.RunAdjustOperation();
    }

    private void OnShowAlert(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526688));
    }

    private void OnRunTwentySixth(object sender, EventArgs e)
    {
    	this.ExportWithFilter();
    }

    private void OnShowHelpText(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526663));
    }

    private void OnRunWithArguments(object sender, EventArgs e)
    {
    	this.SaveWithMetadata(StringTable.LookupString(-1936526497), StringTable.LookupString(-1936526478));
    }

    private void OnShowTooltip(object sender, EventArgs e)
    {
        this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526569));
    }

    private void OnRunTwentySeventh(object sender, EventArgs e)
    {
    	this.ExportAsPng();
    }

    private void OnShowCaption(object sender, EventArgs e)
    {
    	this.statusPanel.Text = this.GetResourceText(StringTable.LookupString(-1936526557));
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
    /// The heading text is read from the form's resources on first use and kept afterwards. If
    /// GetString returns null, the text is not cached, and each later call builds a new
    /// ResourceManager and looks it up again.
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
    /// Works the same way as GetHeading: the value is cached only once it is non-null.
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
    /// Each call reads the options from the store again. A copy changed by the caller takes effect
    /// only after it is passed to SaveOptions.
    /// </summary>
    private ZenviNex.OptionsDto LoadOptions()
    {
        return this.GetOptionsStore().GetOptions();
    }

    private void SaveOptions(ZenviNex.OptionsDto options)
    {
        this.GetOptionsStore().SetOptions(options);
    }

    private System.Windows.Forms.StatusBarPanel[] GetStatusPanels()
    {
        if (this.statusPanels == null)
        {
            // All five slots start as null, so every optional panel counts as hidden until it is
            // toggled on.
            this.statusPanels = new System.Windows.Forms.StatusBarPanel[5];
        }
        return this.statusPanels;
    }

    /// <summary>
    /// The wrapper is built on first use and reused, so anything it holds stays the same from one
    /// call to the next.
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
    /// Wraps openDialog. It is cached in toolTipTextFifth, so that field must not be used for
    /// anything else.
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
    /// Wraps saveDialog. It is cached in rulerController, so that field must not be used for
    /// anything else.
    /// </summary>
    private ImagePreviewDialog GetSaveDialog()
    {
        if (this.rulerController == null)
        {
            this.rulerController = new ImagePreviewDialog(this.saveDialog);
        }
        return this.rulerController;
    }
}

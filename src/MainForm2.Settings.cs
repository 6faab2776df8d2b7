/*
 * Moves option values between a shared options object and the dialog's controls. On Load,
 * PopulateStoredSettings fills the controls and then restores the saved window bounds. On accept,
 * ApplySettings copies the control values back. On Closing, PersistSizeLocation records the
 * bounds, whether the dialog was accepted or cancelled. The options object, log, settings store
 * and assembly directory are each fetched once and cached in fields, and every event handler logs
 * exceptions instead of letting them leave the UI event.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;

#region Options Class

internal sealed partial class MainForm2
{
    private static readonly string ResourceName = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936352990));

    #region Event Handlers

    private void helpButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Uses the help namespace that PopulateStoredSettings prefixed with the assembly
            // directory, plus the navigator and keyword set on the form in InitializeComponent.
            Help.ShowHelp(this, this.helpProvider.HelpNamespace, this.helpProvider.GetHelpNavigator(this), this.helpProvider.GetHelpKeyword(this));
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void acceptButton_Click(object sender, EventArgs e)
    {
        try
        {
            // The accept button also carries DialogResult.OK, so the dialog closes after this
            // runs; a failure here is logged and not rethrown.
            ApplySettings();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Persists the size and location of the form when it is closing.
    /// </summary>
    private void MainForm2_Closing(object sender, CancelEventArgs e)
    {
        try
        {
            PersistSizeLocation();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    private void MainForm2_Load(object sender, EventArgs e)
    {
        try
        {
            PopulateStoredSettings();
        }
        catch (Exception ex)
        {
            GetLog().WriteException(this, ex);
        }
    }

    #endregion

    #region internal ICustomContext GetCustomContext(): Method

    private ZenviNex.ICustomContext customContext;

    /// <summary>
    /// Created on the first call and reused afterwards; GetOptions reads from this instance, while
    /// UpdateVisualStyles reads the context held by AppBootstrap.
    /// </summary>
    internal ZenviNex.ICustomContext GetCustomContext()
    {
        if (this.customContext == null)
        {
            this.customContext = new ZenviNex.CustomContext();
        }

        return this.customContext;
    }

    #endregion

    #region private static IList GetLocalizedLanguages(): Method

    private static IList GetLocalizedLanguages()
    {
        IList languages = new ArrayList();
        ResourceManager resourceManager = ZenviNex.ApplicationUtilities.GetResourceManager(ResourceName);

        // createIfNotExists and tryParents are both true, so a culture without its own resources
        // falls back to a parent culture's set; a null set leaves the list empty.
        ResourceSet resourceSet = resourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);

        if (resourceSet != null)
        {
            string neutralLanguage = ZenviNex.ApplicationUtilities.GetNeutralResourcesLanguage();
            string assemblyDirectory = Path.GetDirectoryName(ZenviNex.ApplicationUtilities.GetAssemblyLocation());

            IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();

            while (enumerator.MoveNext())
            {
                // Keeps an entry whose key is the neutral language or names a subfolder beside the
                // assembly, e.g. key de is kept when a de folder exists there.
                if (neutralLanguage.Equals(enumerator.Key) || Directory.Exists(Path.Combine(assemblyDirectory, enumerator.Key.ToString())))
                {
                    // Each item is a DictionaryEntry whose key is the culture name tested above.
                    languages.Add(enumerator.Entry);
                }
            }
        }
        resourceManager.ReleaseAllResources();

        return languages;
    }

    #endregion

    #region private void PopulateStoredSettings(): Method

    private void PopulateStoredSettings()
    {
        ZenviNex.PropertyUtilities.SetProperty(this.loadLastImageCheckBox, StringTable.LookupString(-1936581872), true);
        ZenviNex.PropertyUtilities.SetProperty(this.generalTabPage, StringTable.LookupString(-1936581872), true);
        ZenviNex.PropertyUtilities.SetProperty(this.presentationTabPage, StringTable.LookupString(-1936581872), true);

        this.uiLanguageComboBox.ValueMember = StringTable.LookupString(-1936352996);
        this.uiLanguageComboBox.DisplayMember = StringTable.LookupString(-1936590036);
        // The list is bound before any SelectedValue is assigned below, since selecting by value
        // needs the items in place.
        this.uiLanguageComboBox.DataSource = GetLocalizedLanguages();
        // The combo holds two items, so a stored value other than 0 or 1 throws; the Load handler
        // logs the exception and the rest of this method is skipped.
        this.toolBarIconSizeComboBox.SelectedIndex = this.GetOptions().ToolBarIconSize;

        // Zero selects the first zoom item, and ApplySettings writes 0 back for that item.
        if (this.GetOptions().ZoomFactor == 0)
        {
            this.zoomFactorComboBox.SelectedIndex = 0;
        }
        else
        {
            // Any other value is shown as its decimal text, e.g. 150 becomes "150".
            this.zoomFactorComboBox.Text = Convert.ToString(this.GetOptions().ZoomFactor);
        }
        // No Minimum or Maximum is set in InitializeComponent, so the control keeps its default 0
        // to 100 range, and a count outside it throws.
        this.maxFileNumberUpDown.Value = this.GetOptions().RecentFileCount;
        // Any nonzero value checks the box; ApplySettings writes back 1 or 0.
        this.loadLastImageCheckBox.Checked = Convert.ToBoolean(this.GetOptions().OpenSavedImages);

        if (this.GetOptions().UICulture == null)
        {
            this.uiLanguageComboBox.SelectedValue = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }
        else
        {
            this.uiLanguageComboBox.SelectedValue = this.GetOptions().UICulture;
        }

        // A value not in the list leaves no selection, so the first language is chosen; an empty
        // list makes this assignment throw.
        if (this.uiLanguageComboBox.SelectedIndex < 0)
        {
            this.uiLanguageComboBox.SelectedIndex = 0;
        }

        // Load runs once per form, so the directory, which ends in a separator, is prefixed only
        // once.
        helpProvider.HelpNamespace = GetAssemblyDirectory() + helpProvider.HelpNamespace;

        UpdateVisualStyles();

        // Taken before RestoreSizeLocation, so the designer size becomes the floor for the
        // restored bounds.
        this.MinimumSize = this.Size;

        RestoreSizeLocation();
    }

    #endregion

    #region private void RestoreSizeLocation(): Method

    private void RestoreSizeLocation()
    {
        ZenviNex.SettingsDto settings = this.GetSettings().GetSettings2();

        if (settings != null)
        {
            ZenviNex.FormSettingsDto formSettings = settings.OptionsSettings;
            if (formSettings != null)
            {
                Rectangle bounds = new Rectangle(formSettings.Left, formSettings.Top, formSettings.Width, formSettings.Height);
                // IsEmpty is true only when position and size are all zero, so saved bounds of
                // 0,0,0,0 keep the designer bounds, while 0,0,400,300 is applied.
                if (!bounds.IsEmpty)
                {
                    this.Bounds = bounds;
                }
            }
        }
    }

    #endregion

    #region private void PersistSizeLocation(): Method

    private void PersistSizeLocation()
    {
        // The settings object must exist here; a null result throws at the final assignment, and
        // the Closing handler logs it.
        ZenviNex.SettingsDto settings = this.GetSettings().GetSettings2();

        ZenviNex.FormSettingsDto formSettings = new ZenviNex.FormSettingsDto();

        // Maximized or minimized bounds are not stored; the bounds to restore to are read by
        // property name, and if that read yields null, the new object keeps its initial values.
        if (this.WindowState == FormWindowState.Normal)
        {
            formSettings.Left = this.Left;
            formSettings.Top = this.Top;
            formSettings.Width = this.Width;
            formSettings.Height = this.Height;
        }
        else
        {
            object restoreBounds = ZenviNex.PropertyUtilities.GetProperty(this, StringTable.LookupString(-1936630578));

            if (restoreBounds != null)
            {
                Rectangle bounds = ((Rectangle)restoreBounds);

                formSettings.Left = bounds.Left;
                formSettings.Top = bounds.Top;
                formSettings.Width = bounds.Width;
                formSettings.Height = bounds.Height;
            }
        }
        // Only the in-memory settings object changes; nothing here writes it to storage.
        settings.OptionsSettings = formSettings;
    }

    #endregion

    #region protected void UpdateVisualStyles(): Method

    protected void UpdateVisualStyles()
    {
        string handlerKey = typeof(ZenviNex.IVisualStylesHandler).FullName;

        ZenviNex.ICustomContext context = AppBootstrap.GetInstance().Context;

        // The context must be usable as an IDictionary; a missing entry, or one of another type,
        // yields null and no update.
        ZenviNex.IVisualStylesHandler handler = ((IDictionary)context)[handlerKey] as ZenviNex.IVisualStylesHandler;

        if (handler != null)
        {
            handler.UpdateControls(this);
        }
    }

    #endregion

    #region private void ApplySettings(): Method

    private void ApplySettings()
    {
        ZenviNex.OptionsDto options = this.GetOptions();
        options.ToolBarIconSize = this.toolBarIconSizeComboBox.SelectedIndex;

        if (this.zoomFactorComboBox.SelectedIndex == 0)
        {
            this.GetOptions().ZoomFactor = 0;
        }
        else
        {
            int zoomFactor;
            // TryParse leaves 0 when the text is not an integer, so unparsable text also stores 0,
            // while "150" stores 150.
            int.TryParse(this.zoomFactorComboBox.Text, out zoomFactor);
            this.GetOptions().ZoomFactor = zoomFactor;
        }
        // decimal.ToInt32 drops any fraction, e.g. 9.7 becomes 9.
        this.GetOptions().RecentFileCount = decimal.ToInt32(this.maxFileNumberUpDown.Value);
        this.GetOptions().OpenSavedImages = Convert.ToInt32(this.loadLastImageCheckBox.Checked);

        if (this.uiLanguageComboBox.SelectedIndex < 0)
        {
            // Null makes PopulateStoredSettings fall back to the current UI culture next time.
            this.GetOptions().UICulture = null;
        }
        else
        {
            this.GetOptions().UICulture = Convert.ToString(this.uiLanguageComboBox.SelectedValue);
        }
    }

    #endregion

    protected ZenviNex.OptionsDto GetOptions()
    {
        if (options == null)
        {
            // The entry is cast directly, so a value of another type throws InvalidCastException;
            // a null result is not cached and is looked up again on the next call.
            options = (ZenviNex.OptionsDto)((IDictionary)GetCustomContext())[StringTable.LookupString(-1936538543)];
        }
        return options;
    }

    private string GetAssemblyDirectory()
    {
        if (assemblyDirectory == null)
        {
            // The trailing separator lets callers append a file name directly.
            assemblyDirectory = Path.GetDirectoryName(ZenviNex.ApplicationUtilities.GetAssemblyLocation()) + Path.DirectorySeparatorChar;
        }
        return assemblyDirectory;
    }

    private ZenviNex.OptionsDto options;
    private string assemblyDirectory;

    protected ZenviNex.ILog GetLog()
    {
        if (log == null)
        {
            ZenviNex.ILoggingHandler loggingHandler = AppBootstrap.GetInstance().LoggingHandler;
            // Keyed by this form's runtime type and cached after the first call.
            log = loggingHandler.GetLog(this.GetType());
        }
        return log;
    }

    private ZenviNex.ILog log;

    protected IAppSettingsStore GetSettings()
    {
        if (settingsStore == null)
        {
            settingsStore = SettingsManager.GetInstance();
        }
        return settingsStore;
    }

    private IAppSettingsStore settingsStore;
}

#endregion

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using ZenviNex;

/// <summary>
/// Holds one application settings section, caching it in the shared context and persisting it
/// through an XML file provider under the user's application data folder. The options are kept
/// in the settings too.
/// </summary>
internal sealed class SettingsManager : IAppSettingsStore, IOptionsSettingsStore
{
    #region Private Fields

    private readonly string applicationSection;

    private ICustomContext context;

    private ISettingsProvider settingsProvider;

    protected static IAppSettingsStore instance;

    private NotifyHandler settingsChanged;

    private OptionsChangedHandler optionsChanged;

    #endregion

    #region Constructors and Destructors

    public SettingsManager()
    {
        this.applicationSection = "application";
    }

    public SettingsManager(string applicationKeyName)
    {
        this.applicationSection = applicationKeyName;
    }

    #endregion

    #region Public Methods and Operators

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSettingsListener(NotifyHandler handler)
    {
        this.settingsChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSettingsListener(NotifyHandler handler)
    {
        this.settingsChanged -= handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddOptionsListener(OptionsChangedHandler handler)
    {
        this.optionsChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveOptionsListener(OptionsChangedHandler handler)
    {
        this.optionsChanged -= handler;
    }

    /// <summary>
    /// Lazily creates a single shared store for the default "application" section; the type lock
    /// keeps two threads from each building one.
    /// </summary>
    public static IAppSettingsStore GetInstance()
    {
        lock (typeof(SettingsManager))
        {
            if (instance == null)
            {
                instance = new SettingsManager();
            }
        }

        return instance;
    }

    /// <summary>
    /// Returns the cached section from the context, loading it from the provider on first use so
    /// later calls skip the file.
    /// </summary>
    public SettingsDto GetSettings2()
    {
        ICustomContext ctx = this.GetContext();

        var settings = ctx[this.applicationSection] as SettingsDto;
        if (settings == null)
        {
            settings = (SettingsDto)this.GetSettingsProvider().GetSettings(typeof(SettingsDto), this.applicationSection);
            ctx[this.applicationSection] = settings;
        }

        return settings;
    }

    /// <summary>
    /// A non-null value is persisted before it is cached; null only drops the cached copy and
    /// leaves the stored file as it was.
    /// </summary>
    public void SetSettings2(SettingsDto value)
    {
        ICustomContext ctx = this.GetContext();

        if (value != null)
        {
            this.GetSettingsProvider().SetSettings(typeof(SettingsDto), this.applicationSection, value);
            ctx[this.applicationSection] = value; 
        }
        else
        {
            ctx.Remove(this.applicationSection);
        }
    }

    public OptionsDto GetOptions()
    {
        return this.GetSettings2().Options;
    }

    /// <summary>
    /// The options are saved with the settings, then the options listeners hear of them.
    /// </summary>
    public void SetOptions(OptionsDto options)
    {
        SettingsDto settings = this.GetSettings2();
        settings.Options = options;
        this.SetSettings2(settings);

        if (this.optionsChanged != null)
        {
            this.optionsChanged(this, new OptionsChangedArgs(options));
        }
    }

    /// <summary>
    /// Writes back the cached section if one exists; with nothing cached this does nothing.
    /// </summary>
    public void Save()
    {
        ICustomContext ctx = this.GetContext();

        var settings = ctx[this.applicationSection] as SettingsDto;
        if (settings != null)
        {
            this.GetSettingsProvider().SetSettings(typeof(SettingsDto), this.applicationSection, settings);
            ctx[this.applicationSection] = settings;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// The context is fetched once and subscribed once, so listeners get one change notification
    /// per key change rather than one per call.
    /// </summary>
    protected ICustomContext GetContext()
    {
        if (this.context == null)
        {
            this.context = AppBootstrap.GetInstance().Context;
            this.context.Changed += this.Context_Changed;
        }

        return this.context;
    }

    protected ISettingsProvider GetSettingsProvider()
    {
        if (this.settingsProvider == null)
        {
            this.settingsProvider =
                new XmlSettingsProvider(
                    new FileStorageProvider(
                        ApplicationUtilities.GetApplicationKeyName(null), 
                        ApplicationUtilities.GetUserAppDataLocation(), 
                        "xml"));
        }

        return this.settingsProvider;
    }

    /// <summary>
    /// Only changes to this store's own section key reach listeners, and they receive the current
    /// settings as reloaded through the cache.
    /// </summary>
    private void Context_Changed(object sender, ContextChangedEventArgs e)
    {
        if (this.applicationSection.Equals(e.Key))
        {
            if (this.settingsChanged != null)
            {
                this.settingsChanged(this, new ProgressEventArgs(this.GetSettings2()));
            }
        }
    }

    #endregion
}

using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;

using ZenviNex;

/// <summary>
/// The language of the user interface: the culture the options name (UICulture), put on the
/// thread when the options are set, with the listeners that reload their texts then.
/// </summary>
internal sealed class CultureSettings : IStatusStore
{
    private static IStatusStore sharedInstance;
    private FileEventHandler cultureChanged;

    private CultureSettings()
    {
        IOptionsSettingsStore options = ConfigurationFactory.GetInstance();
        SetStatus(options.GetOptions().UICulture);
        options.AddOptionsListener((sender, e) => SetStatus(e.GetOptions().UICulture));
    }

    /// <summary>
    /// Lazily creates one shared instance, with the type object as the lock.
    /// </summary>
    public static IStatusStore Instance()
    {
        lock (typeof(CultureSettings))
        {
            if (sharedInstance == null)
            {
                sharedInstance = new CultureSettings();
            }
        }
        return sharedInstance;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddFileListener(FileEventHandler handler)
    {
        cultureChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveFileListener(FileEventHandler handler)
    {
        cultureChanged -= handler;
    }

    /// <summary>
    /// The name of the culture of the user interface.
    /// </summary>
    public string GetStatus()
    {
        return Thread.CurrentThread.CurrentUICulture.Name;
    }

    /// <summary>
    /// Puts the named culture on the thread and tells the listeners, when it is another one. No
    /// name (the options' choice of the system's language) keeps the current culture.
    /// </summary>
    public void SetStatus(string status)
    {
        if (string.IsNullOrEmpty(status))
        {
            return;
        }
        CultureInfo culture = CultureInfo.GetCultureInfo(status);
        if (culture.Name == GetStatus())
        {
            return;
        }
        Thread.CurrentThread.CurrentUICulture = culture;
        FileEventHandler handler = cultureChanged;
        if (handler != null)
        {
            handler(this, new CultureEventArgs(culture));
        }
    }
}

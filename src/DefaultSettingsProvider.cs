using ZenviNex;

/// <summary>
/// The XML settings files in the user's application data folder, one file a section, as
/// SettingsManager keeps them.
/// </summary>
internal sealed class DefaultSettingsProvider : XmlSettingsProvider
{
    public DefaultSettingsProvider()
        : base(new FileStorageProvider(
            ApplicationUtilities.GetApplicationKeyName(null),
            ApplicationUtilities.GetUserAppDataLocation(),
            "xml"))
    {
    }
}

/// <summary>
/// Hands out the options store: the shared settings store, which keeps the options in its
/// settings.
/// </summary>
internal static class ConfigurationFactory
{
    public static IOptionsSettingsStore GetInstance()
    {
        return (IOptionsSettingsStore)SettingsManager.GetInstance();
    }
}

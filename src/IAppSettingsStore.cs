/*
 * Keeps a SettingsDto behind get and set calls, with NotifyHandler listeners and a separate Save.
 */
using ZenviNex;

internal interface IAppSettingsStore
{
    void AddSettingsListener(NotifyHandler handler);
    void RemoveSettingsListener(NotifyHandler handler);
    SettingsDto GetSettings2();
    void SetSettings2(SettingsDto settings);
    void Save();
}

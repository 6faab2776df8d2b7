/*
 * Keeps an OptionsDto behind get and set calls, with OptionsChangedHandler listeners and a
 * separate Save.
 */
using ZenviNex;

internal interface IOptionsSettingsStore
{
    void AddOptionsListener(OptionsChangedHandler handler);
    void RemoveOptionsListener(OptionsChangedHandler handler);
    OptionsDto GetOptions();
    void SetOptions(OptionsDto options);
    void Save();
}

/// <summary>
/// Reports that the entry under a StringPair key has changed.
/// </summary>
internal interface ISelectionNotifier
{
    void NotifyChanged(StringPair key);
}

/// <summary>
/// Holds a status string with get and set, plus FileEventHandler listeners.
/// </summary>
internal interface IStatusStore
{
    void AddFileListener(FileEventHandler handler);
    void RemoveFileListener(FileEventHandler handler);
    string GetStatus();
    void SetStatus(string status);
}

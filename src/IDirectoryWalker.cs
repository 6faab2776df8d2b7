/*
 * Walks folders from a base path to a current path and lists entries as strings. Items passed in
 * as plain objects are tested as folder, file or readable, and give names and metadata. Run and
 * TryRun take item and progress callbacks, and item listeners attach through a matching add and
 * remove pair.
 */
using System;
using System.Collections;

internal interface IDirectoryWalker : IDisposable
{
    string GetBasePath();
    string GetCurrentPath();
    string[] ListEntries();
    void Refresh();
    void Close();
    bool IsFolder(object item);
    bool IsFile(object item);
    bool IsReadable(object item);
    string GetDisplayName(object item);
    string GetFullName(object item);
    IDictionary GetMetadata(object item);
    ICollection Search(string path, string[] patterns);
    object Run(object item, int index, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progressCallback);
    bool TryRun(ICollection items, string target, ItemCallback itemCallback, ProcessCallback progressCallback);
    void AddItemListener(ItemEventHandler handler);
    void RemoveItemListener(ItemEventHandler handler);
}

/*
 * A disposable set of files with a root path, owner and source. It can be counted, tested for
 * emptiness, matched against patterns or filtered into another IFileSet. Items are plain objects
 * whose path, name, key, index and properties are read by separate calls. Session listeners attach
 * and detach through a matching pair.
 */
using System;
using System.Collections;

internal interface IFileSet : IDisposable
{
    void AddSessionListener(SessionEventHandler handler);
    void RemoveSessionListener(SessionEventHandler handler);
    object GetSource();
    IFileSet GetSubset();
    bool IsEmpty();
    int GetCount();
    string GetRootPath();
    object GetOwner();
    string[] GetFileNames();
    ICollection GetMatching(string[] patterns);
    IFileSet Filter(object filter, ItemCallback itemCallback, ProcessCallback progressCallback);
    string GetPathOf(object item);
    string GetNameOf(object item);
    string GetKeyOf(object item);
    int GetIndexOf(object item);
    IDictionary GetProperties(object item);
    object Query(object item, int index, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progressCallback);
    bool TryApply(ICollection items, string target, ItemCallback itemCallback, ProcessCallback progressCallback);
    void Refresh();
}

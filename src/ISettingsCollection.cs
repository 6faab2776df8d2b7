/*
 * Disposable settings keyed by StringPair, each holding a DocumentMetadata. They can be read as a
 * dictionary, loaded from one, reset or renamed, with RequestHandler change listeners.
 */
using System;
using System.Collections;

internal interface ISettingsCollection : IDisposable
{
    void AddChangeListener(RequestHandler handler);
    void RemoveChangeListener(RequestHandler handler);
    IDictionary GetDictionary();
    DocumentMetadata GetItem(StringPair key);
    void SetItem(StringPair key, DocumentMetadata value);
    void LoadFrom(IDictionary values);
    void Reset();
    void SetName(StringPair key, string name);
}

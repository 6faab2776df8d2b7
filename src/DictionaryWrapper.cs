internal sealed class DictionaryWrapper: System.Collections.ICollection, System.Collections.IDictionary, System.Collections.IEnumerable {
    private readonly System.Collections.IDictionary dictionary;
    private readonly System.IFormatProvider formatProvider;
    public DictionaryWrapper(System.Collections.IDictionary dictionary) {
        this.dictionary = dictionary;
        formatProvider = new ZenviNex.DictionaryFormatInfo();
    }
    public DictionaryWrapper(System.Collections.IDictionary dictionary, System.IFormatProvider formatProvider) {
        this.dictionary = dictionary;
        this.formatProvider = formatProvider;
    }
    public void Add(object key, object value) {
        dictionary.Add(key, value);
    }
    public void Clear() {
        dictionary.Clear();
    }
    public bool Contains(object key) {
        return dictionary.Contains(key);
    }
    public void CopyTo(System.Array array, int index) {
        dictionary.CopyTo(array, index);
    }
    public int Count { get { return dictionary.Count; } }
    public System.Collections.IDictionaryEnumerator GetEnumerator() {
        return dictionary.GetEnumerator();
    }
    public bool IsFixedSize { get { return dictionary.IsFixedSize; } }
    public bool IsReadOnly { get { return dictionary.IsReadOnly; } }
    public bool IsSynchronized { get { return dictionary.IsSynchronized; } }
    public System.Collections.ICollection Keys { get { return dictionary.Keys; } }
    public void Remove(object key) {
        dictionary.Remove(key);
    }
    public object SyncRoot { get { return dictionary.SyncRoot; } }
    /// <summary>
    /// Formats the wrapped dictionary through the stored provider. The one-argument constructor
    /// uses DictionaryFormatInfo.
    /// </summary>
    public override string ToString() {
        return string.Format(formatProvider, StringTable.LookupString(-1936596820), new object[] { dictionary });
    }
    public System.Collections.ICollection Values { get { return dictionary.Values; } }
    public object this[object key] {
        get { return dictionary[key]; }
        set { dictionary[key] = value; }
    }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
        return dictionary.GetEnumerator();
    }
}

using System;
using System.Collections;

/// <summary>
/// A most-recently-used list of names (recent files, find patterns, folders): the newest first,
/// each name once, at most <see cref="Size"/> entries.
/// </summary>
internal sealed class EntryInfo : IEnumerable
{
    private readonly ArrayList entries = new ArrayList();
    private int size;

    public EntryInfo(int size)
    {
        this.size = size;
    }

    /// <summary>
    /// The most entries kept; lowering it drops the oldest.
    /// </summary>
    public int Size
    {
        get { return size; }
        set
        {
            size = value;
            Trim();
        }
    }

    public int Count
    {
        get { return entries.Count; }
    }

    public string GetAt(int index)
    {
        return (string)entries[index];
    }

    /// <summary>
    /// Puts the name at the index, taking it out of where it stood before.
    /// </summary>
    public void Insert(int index, string name)
    {
        entries.Remove(name);
        entries.Insert(Math.Min(index, entries.Count), name);
        Trim();
    }

    /// <summary>
    /// Appends the names that are not in the list yet, as far as the size allows.
    /// </summary>
    public void AddRange(string[] names)
    {
        foreach (string name in names)
        {
            if (!entries.Contains(name))
            {
                entries.Add(name);
            }
        }
        Trim();
    }

    public void Remove(string name)
    {
        entries.Remove(name);
    }

    public void CopyTo(string[] array, int index)
    {
        entries.CopyTo(array, index);
    }

    public IEnumerator GetEnumerator()
    {
        return entries.GetEnumerator();
    }

    private void Trim()
    {
        if (entries.Count > size)
        {
            entries.RemoveRange(size, entries.Count - size);
        }
    }
}

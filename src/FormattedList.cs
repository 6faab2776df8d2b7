/*
 * Exposes an IList through ICollection and a few list lookups, forwarding each call to the wrapped
 * list without copying it. Later changes to that list therefore show through. ToString formats the
 * list with the stored provider, which defaults to ZenviNex.CollectionFormatInfo.CurrentInfo.
 */
using System;
using System.Collections;

[System.Reflection.DefaultMember("Item")]
sealed class FormattedList : ICollection, IEnumerable
{
    private readonly IList collection;

    private readonly IFormatProvider irfProvider;

    public FormattedList(IList images)
    {
        this.collection  = images;
        this.irfProvider = ZenviNex.CollectionFormatInfo.CurrentInfo;
    }

    public FormattedList(IList images, IFormatProvider irfProvider)
    {
        this.collection  = images;
        this.irfProvider = irfProvider;
    }

    public object GetItemAt(int index)
    {
        // Out-of-range and null-list behaviour is whatever the wrapped list does.
        return this.collection[index];
    }

    public int IndexOf(object image)
    {
        return this.collection.IndexOf(image);
    }

    public bool Contains(object image)
    {
        return this.collection.Contains(image);
    }

    public override string ToString()
    {
        // The list is the only argument. If irfProvider supplies no ICustomFormatter, the result
        // is the list's own ToString.
        return string.Format(this.irfProvider, @"{0}", this.collection);
    }

    public void CopyTo(System.Array array, int index)
    {
        this.collection.CopyTo(array, index);
    }

    public int Count
    {
        get
        {
            return this.collection.Count;
        }
    }

    public bool IsSynchronized
    {
        get
        {
            return this.collection.IsSynchronized;
        }
    }

    public object SyncRoot
    {
        get
        {
            return this.collection.SyncRoot;
        }
    }

    public IEnumerator GetEnumerator()
    {
        return this.collection.GetEnumerator();
    }
}

using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// The sort state of the browse window's list, and its sorter: the rows are ordered by the text
/// of one column through that column's comparer, reversed when descending; with no order they
/// compare equal and keep their places.
/// </summary>
internal sealed class PreviewProvider : IComparer
{
    private int column;
    private SortOrder order;
    private IComparer comparer = Comparer.Default;

    public PreviewProvider(int column, SortOrder order)
    {
        this.column = column;
        this.order = order;
    }

    public int GetColumn()
    {
        return column;
    }

    public void SetColumn(int column)
    {
        this.column = column;
    }

    public SortOrder GetOrder()
    {
        return order;
    }

    public void SetOrder(SortOrder order)
    {
        this.order = order;
    }

    public void SetComparer(IComparer comparer)
    {
        this.comparer = comparer;
    }

    public int Compare(object x, object y)
    {
        if (order == SortOrder.None)
        {
            return 0;
        }
        int result = comparer.Compare(GetText((ListViewItem)x), GetText((ListViewItem)y));
        return order == SortOrder.Descending ? -result : result;
    }

    private string GetText(ListViewItem item)
    {
        return column < item.SubItems.Count ? item.SubItems[column].Text : String.Empty;
    }
}

using System;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Helpers for Windows Forms controls.
/// </summary>
internal static class ControlHelpers
{
    /// <summary>
    /// The width a combo box's drop-down needs to show its longest item, and never less than the
    /// box itself.
    /// </summary>
    internal static int GetDropDownWidth(ComboBox comboBox)
    {
        int width = comboBox.Width;
        foreach (object item in comboBox.Items)
        {
            int itemWidth = TextRenderer.MeasureText(comboBox.GetItemText(item), comboBox.Font).Width
                + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, itemWidth);
        }
        return width;
    }

    /// <summary>
    /// The OLE interface of a rich edit control, which Windows hands out for EM_GETOLEINTERFACE.
    /// Mono's RichTextBox is not a rich edit window and OLE is not there, so there is none (null).
    /// </summary>
    internal static OleHelper.IRichEditOle GetRichEditOle(RichTextBox box)
    {
        return null;
    }
    /// <summary>
    /// Gives every column of the table style its preferred width again.
    /// </summary>
    internal static void ResetColumnStyles(DataGridTableStyle tableStyle)
    {
        foreach (DataGridColumnStyle column in tableStyle.GridColumnStyles)
        {
            column.Width = tableStyle.PreferredColumnWidth;
        }
    }

    /// <summary>
    /// Widens or narrows the last column so that the columns fill the grid, as long as the grid
    /// has room for it.
    /// </summary>
    internal static void FitLastColumn(DataGridTableStyle tableStyle)
    {
        DataGrid grid = tableStyle.DataGrid;
        GridColumnStylesCollection columns = tableStyle.GridColumnStyles;
        if (grid == null || columns.Count == 0)
        {
            return;
        }
        int width = grid.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 2 * SystemInformation.BorderSize.Width;
        if (tableStyle.RowHeadersVisible)
        {
            width -= tableStyle.RowHeaderWidth;
        }
        for (int i = 0; i < columns.Count - 1; i++)
        {
            width -= columns[i].Width;
        }
        if (width > 0)
        {
            columns[columns.Count - 1].Width = width;
        }
    }

    /// <summary>
    /// The index of the tab whose header holds the point (client coordinates), or -1.
    /// </summary>
    internal static int GetTabIndexAt(TabControl tabControl, System.Drawing.Point point)
    {
        for (int i = 0; i < tabControl.TabCount; i++)
        {
            if (tabControl.GetTabRect(i).Contains(point))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Moves the item at the index of an icon view to the point (client coordinates).
    /// </summary>
    internal static void HitTestListView(ListView listView, int index, System.Drawing.Point point)
    {
        listView.Items[index].Position = point;
    }

    /// <summary>
    /// The index of the first character of the line (zero-based), or -1 past the last line.
    /// </summary>
    internal static int GetLineCount(TextBoxBase box, int line)
    {
        return box.GetFirstCharIndexFromLine(line);
    }
}

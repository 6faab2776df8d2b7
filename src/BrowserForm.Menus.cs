/*
 * Drives the browser window's menus and toolbar. It switches the item list's view, alignment and
 * sort order, keeps the matching menu item and toolbar image in step with each change, and runs
 * find and go-to-line in the content box. It also loads a file set into the labels and list
 * columns. Each click handler forwards to a worker method and passes any exception to the logger
 * instead of letting it escape. The object returned by GetSortState serves both as the list's item
 * sorter and as the record of the sorted column and order, and column 0 is always the default
 * column, ahead of the columns built from the file set.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using ZenviNex;
using static ZenviNex.OleHelper;

#pragma warning disable 618 // Use of obsolete symbol

internal sealed partial class BrowserForm : Form
{
    /// <summary>
    /// String-table keys of column names whose values compare as numbers; GetHorizontalAlignment
    /// right-aligns these columns and GetSortComparer sorts them with the numeric comparer.
    /// </summary>
    private static readonly int[] NumericColumnKeys = new int[]
    {
        -1936600886, -1936662425, -1936661831, -1936621549,
        -1936488933, -1936661666, -1936661652
    };

    /// <summary>
    /// String-table keys of column names that GetSortComparer sorts with the date comparer.
    /// </summary>
    private static readonly int[] DateColumnKeys = new int[]
    {
        -1936661635, -1936661817, -1936661745
    };

    private void SmallIconViewClick(Object e, EventArgs x)
    {
        try
        {
            this.ShowSmallIcons();
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void ShowSmallIcons()
    {
        // The menu item is looked up from the current View, so it must be unchecked before View
        // changes; afterwards the lookup would find the new item instead.
        this.GetViewMenu().Checked = false;
        this.ItemList.BeginUpdate();
        // Icon views show no headers, so the columns are dropped and ShowDetails rebuilds them
        // later.
        this.ItemList.Columns.Clear();
        this.ItemList.View = View.SmallIcon;
        AutoSizeColumns(this.ItemList);
        // Lays the icons out again using whatever alignment the Align menu last set.
        this.ItemList.ArrangeIcons(this.ItemList.Alignment);
        this.ItemList.EndUpdate();
        this.ViewToolButton.ImageIndex = 2;
        this.SmallIconViewMenu.Checked = true;
    }

    private void ListViewClick(Object e, EventArgs x)
    {
        try
        {
            this.ShowList();
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void ShowList()
    {
        this.GetViewMenu().Checked = false;
        this.ItemList.BeginUpdate();
        this.ItemList.Columns.Clear();
        this.ItemList.View = View.List;
        this.FocusFirstItem();
        this.ItemList.EndUpdate();
        this.ViewToolButton.ImageIndex = 3;
        this.ListViewMenu.Checked = true;
    }

    private void DetailsViewClick(Object e, EventArgs x)
    {
        try
        {
            this.ShowDetails();
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void ShowDetails()
    {
        // Unchecks the old view's item before View changes, as in the other view switches.
        this.GetViewMenu().Checked = false;
        this.ItemList.BeginUpdate();
        // The sorter is assigned before the columns are rebuilt so the list is ordered by the
        // saved column and order.
        this.ItemList.ListViewItemSorter = this.GetSortState();
        this.ItemList.Columns.Clear();
        // The default column goes in first at index 0, so each later column i is built from entry
        // i-1 of the file set's names, the offset GetSortComparer relies on.
        this.ItemList.Columns.Add(this.DefaultColumn);
        this.AddColumns();
        // Marks the sorted column's header with a looked-up prefix for ascending or descending
        // order, and ticks its Columns menu entry; with no order the header shows the bare name
        // and the entry is unticked.
        switch (this.GetSortState().GetOrder())
        {
            case SortOrder.Ascending:
                this.ItemList.Columns[this.GetSortState().GetColumn()].Text = StringTable.LookupString(-1936579355) + this.GetItems()[this.GetSortState().GetColumn()];
                this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = true;
                break;
            case SortOrder.Descending:
                this.ItemList.Columns[this.GetSortState().GetColumn()].Text = StringTable.LookupString(-1936579350) + this.GetItems()[this.GetSortState().GetColumn()];
                this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = true;
                break;
            default:
                this.ItemList.Columns[this.GetSortState().GetColumn()].Text = this.GetItems()[this.GetSortState().GetColumn()];
                this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = false;
                break;
        }
        this.ItemList.View = View.Details;
        AutoSizeColumns(this.ItemList);
        this.ItemList.EndUpdate();
        this.ViewToolButton.ImageIndex = 1;
        this.DetailsViewMenu.Checked = true;
    }

    private void AlignDefaultClick(Object e, EventArgs x)
    {
        try
        {
            this.AlignDefault();
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void AlignDefault()
    {
        // GetAlignmentMenu reads the current alignment, so it has to run before Alignment is
        // replaced.
        this.GetAlignmentMenu().Checked = false;
        this.ItemList.Alignment = ListViewAlignment.Default;
        this.AlignToolButton.ImageIndex = 8;
        this.AlignDefaultMenu.Checked = true;
    }

    private void AlignLeftClick(Object e, EventArgs x)
    {
        try
        {
            this.AlignLeft();
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void AlignLeft()
    {
        this.GetAlignmentMenu().Checked = false;
        this.ItemList.Alignment = ListViewAlignment.Left;
        this.AlignToolButton.ImageIndex = 9;
        this.AlignLeftMenu.Checked = true;
    }

    private void AlignTop()
    {
        this.GetAlignmentMenu().Checked = false;
        this.ItemList.Alignment = ListViewAlignment.Top;
        this.AlignToolButton.ImageIndex = 10;
        this.AlignTopMenu.Checked = true;
    }

    private void AlignSnapToGrid()
    {
        this.GetAlignmentMenu().Checked = false;
        this.ItemList.Alignment = ListViewAlignment.SnapToGrid;
        this.AlignToolButton.ImageIndex = 11;
        this.AlignSnapToGridMenu.Checked = true;
    }

    private void SortAscending()
    {
        // Unchecks the menu item for the old Sorting value before it is overwritten.
        this.GetSortMenu().Checked = false;
        this.ItemList.BeginUpdate();
        this.ItemList.Sorting = SortOrder.Ascending;
        // Stores the order in the shared sort state as well, since that object is what actually
        // compares the items.
        this.GetSortState().SetOrder(SortOrder.Ascending);
        // Assigning the sorter to a WinForms ListView sorts it at once, so an explicit Sort is
        // only needed when a sorter is already attached.
        if (this.ItemList.ListViewItemSorter == null)
        {
            this.ItemList.ListViewItemSorter = this.GetSortState();
        }
        else
        {
            this.ItemList.Sort();
        }
        // Headers exist only in Details view; in other views just the menu and toolbar are
        // updated.
        if (this.ItemList.Columns.Count > 0)
        {
            this.ItemList.Columns[this.GetSortState().GetColumn()].Text = StringTable.LookupString(-1936579355) 
                + this.GetItems()[this.GetSortState().GetColumn()];
        }
        this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = true;
        this.ItemList.EndUpdate();
        this.SortToolButton.ImageIndex = 5;
        this.SortAscendingMenu.Checked = true;
    }

    private void SortDescendingClick(Object e, EventArgs x)
    {
        try
        {
            this.SortDescending();
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void SortDescending()
    {
        // Same sequence as SortAscending, but with the descending order, header prefix and toolbar
        // image.
        this.GetSortMenu().Checked = false;
        this.ItemList.BeginUpdate();
        this.ItemList.Sorting = SortOrder.Descending;
        this.GetSortState().SetOrder(SortOrder.Descending);
        if (this.ItemList.ListViewItemSorter == null)
        {
            this.ItemList.ListViewItemSorter = this.GetSortState();
        }
        else
        {
            this.ItemList.Sort();
        }
        if (this.ItemList.Columns.Count > 0)
        {
            this.ItemList.Columns[this.GetSortState().GetColumn()].Text = StringTable.LookupString(-1936579350) 
                + this.GetItems()[this.GetSortState().GetColumn()];
        }
        this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = true;
        this.ItemList.EndUpdate();
        this.SortToolButton.ImageIndex = 6;
        this.SortDescendingMenu.Checked = true;
    }

    private void ClearSort()
    {
        // Same sequence as the other sort methods, but with no order, so the header loses its
        // prefix and the column's menu entry is unticked.
        this.GetSortMenu().Checked = false;
        this.ItemList.BeginUpdate();
        this.ItemList.Sorting = SortOrder.None;
        this.GetSortState().SetOrder(SortOrder.None);
        if (this.ItemList.ListViewItemSorter == null)
        {
            this.ItemList.ListViewItemSorter = this.GetSortState();
        }
        else
        {
            this.ItemList.Sort();
        }
        if (this.ItemList.Columns.Count > 0)
        {
            this.ItemList.Columns[this.GetSortState().GetColumn()].Text =
                this.GetItems()[this.GetSortState().GetColumn()];
        }
        this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = false;
        this.ItemList.EndUpdate();
        this.SortToolButton.ImageIndex = 7;
        this.SortNoneMenu.Checked = true;
    }

    private void ItemDrag(Object e, ItemDragEventArgs x)
    {
        try
        {
            // Moving items only makes sense in the icon views, so List and Details drags start
            // with no allowed effect.
            if (this.ItemList.View == View.List)
            {
                this.ItemList.DoDragDrop(x.Item, DragDropEffects.None);
            }
            else if (this.ItemList.View == View.Details)
            {
                this.ItemList.DoDragDrop(x.Item, DragDropEffects.None);
            }
            else
            {
                this.ItemList.DoDragDrop(x.Item, DragDropEffects.Move);
            }
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void ItemDragEnter(Object e, DragEventArgs x)
    {
        try
        {
            // Only dragged list items are accepted, and only as a move; any other data is refused.
            if (x.Data.GetDataPresent(typeof(ListViewItem)))
            {
                x.Effect = DragDropEffects.Move;
            }
            else
            {
                x.Effect = DragDropEffects.None;
            }
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void ResizeStatusLabelClick(Object e, EventArgs x)
    {
        try
        {
            this.ResizeStatusLabel();
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void ResizeStatusLabel()
    {
        Font font = this.StatusLabel.Font;
        Size size = this.StatusLabel.ClientSize;
        // The text's width in pixels divided by the label's width gives the number of extra lines
        // it wraps onto.
        int num = TextMeasurer.MeasureWidth(this.StatusLabel.Text, font);
        // Two lines are added on top of the wrap count; for example, text 450 pixels wide in a
        // 200-pixel label gives 450/200 + 2 = 4 lines. A zero width skips the division and uses 2.
        int num2 = ((size.Width == 0) ? 2 : ((num / size.Width) + 2));
        size.Height = font.Height * num2;
        this.StatusLabel.ClientSize = size;
    }

    private void FocusAndSelectAllClick(Object e, EventArgs x)
    {
        try
        {
            bool flag = this.ContentBox.Focus();
            this.ContentBox.SelectAll();
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void UpdateEditMenus(Object e, EventArgs x)
    {
        try
        {
            // While the search panel is hidden, every edit command is disabled; otherwise Cut,
            // Find Next and Select All need some text, and Copy needs a selection.
            if (!this.SearchPanel.Visible)
            {
                this.CutMenu.Enabled = false;
                this.CopyMenu.Enabled = false;
                this.FindNextMenu.Enabled = false;
                this.SelectAllMenu.Enabled = false;
            }
            else
            {
                int num = this.ContentBox.TextLength;
                this.CutMenu.Enabled = (num > 0);
                this.CopyMenu.Enabled = (this.ContentBox.SelectionLength > 0);
                this.FindNextMenu.Enabled = (num > 0);
                this.SelectAllMenu.Enabled = (num > 0);
            }
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    /// <summary>
    /// Maps the list's current alignment to its menu item so callers can uncheck it; a value not
    /// listed returns null.
    /// </summary>
    private MenuItem GetAlignmentMenu()
    {
        switch (this.ItemList.Alignment)
        {
            case ListViewAlignment.Default:
                return this.AlignDefaultMenu;
            case ListViewAlignment.Left:
                return this.AlignLeftMenu;
            case ListViewAlignment.Top:
                return this.AlignTopMenu;
            case ListViewAlignment.SnapToGrid:
                return this.AlignSnapToGridMenu;
            default:
                return null;
        }
    }

    /// <summary>
    /// Maps the list's current Sorting value to its menu item in the same way, returning null for
    /// any other value.
    /// </summary>
    private MenuItem GetSortMenu()
    {
        switch (this.ItemList.Sorting)
        {
            case SortOrder.Ascending:
                return this.SortAscendingMenu;
            case SortOrder.Descending:
                return this.SortDescendingMenu;
            case SortOrder.None:
                return this.SortNoneMenu;
            default:
                return null;
        }
    }

    /// <summary>
    /// Maps the list's current View to its menu item in the same way, returning null for any other
    /// value.
    /// </summary>
    private MenuItem GetViewMenu()
    {
        switch (this.ItemList.View)
        {
            case View.LargeIcon:
                return this.LargeIconViewMenu;
            case View.SmallIcon:
                return this.SmallIconViewMenu;
            case View.List:
                return this.ListViewMenu;
            case View.Details:
                return this.DetailsViewMenu;
            default:
                return null;
        }
    }

    /// <summary>
    /// Creates the checkerboard brush on first use and returns that cached brush on every later
    /// call.
    /// </summary>
    protected Brush GetCheckerBrush()
    {
        if (this.CheckerBrush == null)
        {
            this.CheckerBrush = new System.Drawing.Drawing2D.HatchBrush(
                System.Drawing.Drawing2D.HatchStyle.LargeCheckerBoard, 
                Color.LightGray, 
                Color.White);
        }
        return this.CheckerBrush;
    }

    /// <summary>
    /// Fetches the content box's OLE interface once and caches it in the field.
    /// </summary>
    protected IRichEditOle GetRichEditOle()
    {
        if (this.richEditOle == null)
        {
            this.richEditOle = ControlHelpers.GetRichEditOle(this.ContentBox);
        }
        return this.richEditOle;
    }

    /// <summary>
    /// Builds the hex viewer on first request and keeps it in the field for later calls.
    /// </summary>
    protected ByteViewer GetHexViewer()
    {
        if (this.HexViewer == null)
        {
            this.HexViewer = CreateHexViewer();
        }
        return this.HexViewer;
    }

    /// <summary>
    /// The viewer starts hidden and docked to fill its parent.
    /// </summary>
    protected static ByteViewer CreateHexViewer()
    {
        ByteViewer instance = new ByteViewer();
        instance.Dock = DockStyle.Fill;
        instance.TabIndex = 1;
        instance.Visible = false;
        return instance;
    }

    private void FindClick(Object e, EventArgs x)
    {
        try
        {
            this.ShowFindDialog();
        }
        catch (Exception y)
        {
            this.GetLogger().WriteException(this, y);
        }
    }

    private void ShowFindDialog()
    {
        using (FindDialog dialog = new FindDialog())
        {
            ICustomContext capabilities = dialog.GetCustomContext();
            // Seeds the dialog with the selected text, or with the previous search text when
            // nothing is selected, plus the current search options.
            capabilities[StringTable.LookupString(-1936459266)] = ((this.ContentBox.SelectionLength == 0) ? this.LastSearchText : this.ContentBox.SelectedText);
            capabilities[StringTable.LookupString(-1936459377)] = this.SearchOptions;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.LastSearchText = capabilities[StringTable.LookupString(-1936459266)] as String;
                // Enum.ToObject turns the value returned by the dialog back into RichTextBoxFinds,
                // so the options persist for the next Find Next.
                this.SearchOptions = (RichTextBoxFinds)Enum.ToObject(typeof(RichTextBoxFinds), capabilities[StringTable.LookupString(-1936459377)]);
                this.FindNext();
            }
        }
    }

    private void FindNext()
    {
        if (this.LastSearchText == null)
        {
            return;
        }
        int num = 0;
        int length = this.ContentBox.SelectionStart;
        // A forward search runs from the end of the selection to the end of the text (end -1), so
        // repeated calls step past each match. A reverse search keeps start 0 and ends at the
        // selection start.
        if ((this.SearchOptions & RichTextBoxFinds.Reverse) != RichTextBoxFinds.Reverse)
        {
            num = length + this.ContentBox.SelectionLength;
            length = -1;
        }
        int num3 = this.ContentBox.Find(this.LastSearchText, num, length, this.SearchOptions);
        // Find returns -1 when there is no match, and the user is then shown the search text in a
        // message box.
        if (num3 < 0)
        {
            String text2 = ApplicationUtilities.GetResourceString(
                ResourceBaseName, StringTable.LookupString(-1936579454));
            MessageBox.Show(this, this.LastSearchText, text2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    private void GoToLine()
    {
        int num = -1;
        using (SettingsForm7 dialog = new SettingsForm7())
        {
            ICustomContext capabilities = dialog.GetContext();
            // The line index of the last character plus one is the line count; three lines give
            // index 2, so num2 is 3.
            int num2 = (this.ContentBox.GetLineFromCharIndex(this.ContentBox.TextLength)) + 1;
            // The dialog gets a formatted range text built from 1 and the line count, the caret's
            // 1-based line, and the maximum line number.
            capabilities[StringTable.LookupString(-1936579417)] =
                ApplicationUtilities.FormatResourceString(
                    ResourceBaseName, StringTable.LookupString(-1936579416), new object[] { 1, num2 });
            capabilities[StringTable.LookupString(-1936579249)] =
                this.ContentBox.GetLineFromCharIndex(this.ContentBox.SelectionStart) + 1;
            capabilities[StringTable.LookupString(-1936579236)] =
                num2;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog works in 1-based line numbers, so one is subtracted to get the
                // zero-based line.
                num = Convert.ToInt32(capabilities[StringTable.LookupString(-1936579249)]) -1;
            }
            else
            {
                return;
            }
        }
        int y = -1;
        // To find the first character of the line, the code first calls a public method with one
        // int parameter on the box if it has one, then uses the platform helper on Windows, and
        // otherwise scans the text.
        if (MethodUtilities.IsMethod(this.ContentBox, StringTable.LookupString(-1936579220), new Type[] { typeof(int) }))
        {
            y = (int)MethodUtilities.InvokePublicMethod(this.ContentBox, StringTable.LookupString(-1936579220), new object[] { num });
        }
        else if (FileUtilities.IsWindowsPlatform())
        {
            y = ControlHelpers.GetLineCount(this.ContentBox, num);
        }
        else
        {
            String text = this.ContentBox.Text;
            char[] chArray = new char[] { '\n', '\r' };
            int num4 = y;
            for (int i = 0; i < num; i++)
            {
                num4 = text.IndexOfAny(chArray, ++num4);
                if (num4 < 0)
                {
                    break;
                }
            }
            y = (num4 < 0 && num > 0) ? num4 : num4 + 1;
        }
        if (y < 0)
        {
            return;
        }
        // Puts the caret at the line start with nothing selected.
        this.ContentBox.Select(y, 0);
    }

    protected IFileSet GetCurrentItem()
    {
        return this.CurrentItem;
    }

    protected void ShowItem(IFileSet fileSet)
    {
        this.CurrentItem = fileSet;
        // A null file set is stored, but the labels and list keep showing the previous item.
        if (this.CurrentItem == null)
        {
            return;
        }
        this.ItemToolButton.Enabled = this.CurrentItem.IsEmpty();
        if (this.TitleFormat == null)
        {
            this.StatusLabel.Text = this.CurrentItem.ToString();
        }
        else
        {
            // TitleFormat gets the file set itself as its only format argument.
            this.StatusLabel.Text = String.Format(TitleFormat, this.CurrentItem);
        }
        int num = this.CurrentItem.GetCount();
        // A negative count leaves the icon unchanged.
        if (num >= 0)
        {
            this.IconLabel.ImageIndex = num;
        }
        #region Cập nhật dữ liệu
        // The root path is used as a resource name; when the file set has an owner, that resource
        // is used as a format string with the owner as its argument.
        string str2 = this.CurrentItem.GetRootPath();
        if (str2 != null)
        {
            string str3 = null;
            Object obj2 = this.CurrentItem.GetOwner();
            if (obj2 == null)
            {
                str3 = ApplicationUtilities.GetResourceString(ResourceBaseName, str2);
            }
            else
            {
                str3 = ApplicationUtilities.FormatResourceString(
                    ResourceBaseName, str2, new object[] { obj2 });
            }
            if (this.LabelFormat == null)
            {
                this.DetailLabel.Text = str3;
            }
            else
            {
                this.DetailLabel.Text = String.Format(this.LabelFormat, str3);
            }
        }
        #endregion
        this.LoadItems();
        this.BuildColumnMenu();
        // In Details view every column after the default one is replaced to match the new file
        // set's names.
        if (this.ItemList.View == View.Details)
        {
            this.RemoveExtraColumns();
            this.AddColumns();
        }
        // The saved sort column is kept only if it still exists for the new item. Its comparer is
        // chosen again because the new item's column may hold a different kind of value.
        if (this.GetSortState().GetColumn() < this.GetItems().Length)
        {
            this.GetSortState().SetComparer(this.GetSortComparer(this.GetSortState().GetColumn()));
            switch (this.GetSortState().GetOrder())
            {
                case SortOrder.Ascending:
                    if (this.ItemList.Columns.Count > 0)
                    {
                        this.ItemList.Columns[this.GetSortState().GetColumn()].Text = StringTable.LookupString(-1936579355) + this.GetItems()[this.GetSortState().GetColumn()];
                    }
                    this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = true;
                    break;
                case SortOrder.Descending:
                    if (this.ItemList.Columns.Count > 0)
                    {
                        this.ItemList.Columns[this.GetSortState().GetColumn()].Text = StringTable.LookupString(-1936579350) + this.GetItems()[this.GetSortState().GetColumn()];
                    }
                    this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = true;
                    break;
                default:
                    if (this.ItemList.Columns.Count > 0)
                    {
                        this.ItemList.Columns[this.GetSortState().GetColumn()].Text = this.GetItems()[this.GetSortState().GetColumn()];
                    }
                    this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = false;
                    break;
            }
        }
        else
        {
            // Otherwise sorting falls back to the default column with the default comparer and no
            // order.
            this.GetSortState().SetColumn(0);
            this.GetSortState().SetComparer(Comparer.Default);
            this.ClearSort();
        }
    }

    private static bool IsColumnKey(String e, int[] keys)
    {
        foreach (int key in keys)
        {
            // Each key is looked up again on every call and compared with ordinal string equality.
            if (String.Equals(e, StringTable.LookupString(key)))
            {
                return true;
            }
        }
        return false;
    }

    private static HorizontalAlignment GetHorizontalAlignment(String e)
    {
        if (e != null && IsColumnKey(e, NumericColumnKeys))
        {
            return HorizontalAlignment.Right;
        }
        return HorizontalAlignment.Left;
    }

    private IComparer GetSortComparer(int e)
    {
        // Column 0 is the default column, so column e is matched with name e-1; for example,
        // column 2 is checked against name 1. Column 0 and unknown names use Comparer.Default.
        if (e > 0)
        {
            String text = null;
            String[] fileOrMemberKeys = this.CurrentItem.GetFileNames();
            if (fileOrMemberKeys != null)
            {
                text = fileOrMemberKeys[e - 1];
            }
            if (text != null)
            {
                if (IsColumnKey(text, NumericColumnKeys))
                {
                    return ColumnComparers.Numeric;
                }
                if (IsColumnKey(text, DateColumnKeys))
                {
                    return DateTimeComparer.Default;
                }
            }
        }
        return Comparer.Default;
    }

    private void AddColumns()
    {
        String[] fileOrMemberKeys = this.CurrentItem.GetFileNames();
        if (fileOrMemberKeys != null)
        {
            ListView.ColumnHeaderCollection columns = this.ItemList.Columns;
            foreach (String text in fileOrMemberKeys)
            {
                ColumnHeader column = new ColumnHeader();
                // The name is a resource key: the header shows its localized text, while the
                // alignment is decided from the raw key.
                String name = this.GetResourceManager().GetString(text);
                column.Text = name;
                column.TextAlign = GetHorizontalAlignment(text);
                columns.Add(column);
            }
        }
    }

    private void RemoveExtraColumns()
    {
        ListView.ColumnHeaderCollection columns = this.ItemList.Columns;
        // Counts down and stops before index 0, so only the default column survives; with 4
        // columns, indexes 3, 2 and 1 are removed.
        for (int i = columns.Count; --i > 0; )
        {
            columns.RemoveAt(i);
        }
    }
}

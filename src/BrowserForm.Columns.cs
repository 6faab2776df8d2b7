/*
 * Builds the column-choice menu and the caption list, and changes which column the item list is
 * sorted by. LoadItems fills the caption array with a default entry followed by one localized name
 * per file name of the current item. BuildColumnMenu turns that array into menu entries, and
 * clicking an entry passes its position to SortByColumn. Sort state lives in a lazily created
 * PreviewProvider, and resource strings are fetched once and cached in fields.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using ZenviNex;

internal sealed partial class BrowserForm : Form
{
    #region Delegates


    internal delegate void ContextEventHandler(object sender, ContextEventArgs e);

    private delegate DialogResult DialogInvoker(IDictionary properties);

    private delegate void ItemActionHandler(IFileSet image, object sender);

    private delegate void ObjectActionHandler(object sender, object e);

    private delegate void StringHandler(string saveToProperty);

    #endregion

    #region Private Methods

    private void BuildColumnMenu()
    {
        // Clearing first keeps each menu entry's Index equal to its position in the caption array,
        // which SortByColumn treats as the column number.
        this.ColumnsMenu.MenuItems.Clear();

        if (this.GetItems() == null)
        {
            return;
        }

        foreach (string text in this.GetItems())
        {
            // The handler reads the index from the clicked sender instead of a captured loop
            // variable, and it logs any exception instead of letting it escape the menu click.
            MenuItem item = new MenuItem(text, new EventHandler((e, x) =>
            {
                try
                {
                    MenuItem menuItem = e as MenuItem;
                    if (menuItem == null)
                    {
                        return;
                    }

                    this.SortByColumn(menuItem.Index);
                }
                catch (Exception ex)
                {
                    this.GetLogger().WriteException(this, ex);
                }
            }));

            this.ColumnsMenu.MenuItems.Add(item);
        }
    }

    private void LoadItems()
    {
        string[] planguages = this.CurrentItem.GetFileNames();
        if (planguages == null)
        {
            this.items = new string[] { this.GetDefaultItemText() };

            return;
        }

        int index = 0;

        // One extra slot holds the default caption at position 0, so file names start at index 1;
        // three file names give a four-entry array.
        this.items = new string[planguages.Length + 1];
        this.items[0] = this.GetDefaultItemText();

        foreach (string language in planguages)
        {
            // Each file name is used as a resource key, so the caption shown is the localized
            // string stored under that name.
            string planguageName = this.GetResourceManager().GetString(language);
            this.items[++index] = planguageName;
        }
    }

    private void SortByColumn(int index)
    {
        // Choosing the column already sorted only flips the order: Ascending becomes descending,
        // and any other order becomes ascending.
        int coldex = this.GetSortState().GetColumn();
        if (coldex == index)
        {
            if (this.ItemList.Sorting == SortOrder.Ascending)
            {
                this.SortDescending();
            }
            else
            {
                this.SortAscending();
            }

            return;
        }

        // Clear the previous column information...
        if (this.ItemList.Columns.Count > 0)
        {
            // The previous column's header is restored to its plain caption before the column
            // changes. Switching from column 0 to 2 resets header 0 to caption 0 and unchecks menu
            // entry 0.
            this.ItemList.Columns[this.GetSortState().GetColumn()].Text = this.GetItems()[this.GetSortState().GetColumn()];
        }
        this.ColumnsMenu.MenuItems[this.GetSortState().GetColumn()].Checked = false;

        // Sort the column by the new selection...
        this.GetSortState().SetColumn(index);
        // A newly chosen column always starts ascending, using the comparer for that column.
        this.GetSortState().SetComparer(this.GetSortComparer(index));
        this.SortAscending();
    }

    #region Events

    private void ResetSelection(object sender, EventArgs e)
    {
        try
        {
            // Focus moves to the list before the selection is cleared, and failures are logged.
            this.ItemList.Focus();

            this.ItemList.SelectedItems.Clear();
        }
        catch (Exception ex)
        {
            this.GetLogger().WriteException(this, ex);
        }
    }
    #endregion

    private bool IsBusy()
    {
        return this.isLoaded;
    }

    private void SetBusy(bool value)
    {
        this.isLoaded = value;
    }

    private string GetCaptionText()
    {
        // Each caption getter loads its string on the first call and caches it. A null lookup
        // result leaves the field null, so the lookup repeats on the next call.
        if (this.captionText == null)
        {
            this.captionText = ApplicationUtilities.GetResourceString(
                         BrowserForm.ResourceBaseName,
                         StringTable.LookupString(-1936579316));
        }

        return this.captionText;
    }

    private string GetToolTipText()
    {
        if (this.encodingName == null)
        {
            this.encodingName = ApplicationUtilities.GetResourceString(
                         BrowserForm.ResourceBaseName,
                         StringTable.LookupString(-1936579296));
        }

        return this.encodingName;
    }

    private string GetEmptyText()
    {
        if (this.emptyText == null)
        {
            ResourceManager manager = new ResourceManager(typeof(BrowserForm));
            this.emptyText = manager.GetString(StringTable.LookupString(-1936588249));
        }

        return this.emptyText;
    }

    private string GetStatusText()
    {
        if (this.statusText == null)
        {
            this.statusText = ApplicationUtilities.GetResourceString(
                         BrowserForm.ResourceBaseName,
                         StringTable.LookupString(-1936695831));
        }

        return this.statusText;
    }

    private string GetDefaultItemText()
    {
        if (this.defaultItemText == null)
        {
            ResourceManager manager = new ResourceManager(typeof(BrowserForm));
            this.defaultItemText = manager.GetString(StringTable.LookupString(-1936588059));
        }

        return this.defaultItemText;
    }

    /// <summary>
    /// Returns the Resource Manager
    /// </summary>
    protected ResourceManager GetResourceManager()
    {
        if (this.resources == null)
        {
            this.resources = ApplicationUtilities.GetResourceManager(BrowserForm.ResourceFileName);
        }

        return this.resources;
    }

    private string[] GetItems()
    {
        if (this.items == null)
        {
            // Falls back to a single default caption, so callers get a non-empty array before
            // LoadItems runs.
            string[] defaultItems = new string[1];
            defaultItems[0] = this.GetDefaultItemText();
            this.items = defaultItems;
        }

        return this.items;
    }

    // Create the PreviewProvider instance the first time it is needed...
    private PreviewProvider GetSortState()
    {
        if (this.previewProvider == null)
        {
            // Sorting starts on column 0, in whatever order the item list is currently set to.
            int startSort = 0;

            this.previewProvider = new PreviewProvider(startSort, this.ItemList.Sorting);
        }

        return this.previewProvider;
    }

    #endregion
}

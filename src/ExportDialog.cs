using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Asks for the files that go with an export: they are added through the open dialog with its
/// preview and removed from the list, and the list goes back through the context on OK.
/// </summary>
internal sealed class ExportDialog : Form
{
    private ICustomContext context;
    private ListBox fileList;
    private Button addButton;
    private Button removeButton;
    private Button okButton;
    private Button cancelButton;

    public ExportDialog()
    {
        InitializeComponent();
    }

    internal ICustomContext GetContext()
    {
        if (context == null)
        {
            context = new CustomContext();
        }
        return context;
    }

    private void InitializeComponent()
    {
        fileList = new ListBox();
        fileList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        fileList.HorizontalScrollbar = true;
        fileList.SelectionMode = SelectionMode.MultiExtended;
        fileList.Location = new Point(8, 8);
        fileList.Size = new Size(360, 200);

        addButton = DialogControls.AddButton(this, "Add...", 376, 8, DialogResult.None);
        addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        addButton.Click += OnAddClick;
        removeButton = DialogControls.AddButton(this, "Remove", 376, 36, DialogResult.None);
        removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        removeButton.Click += OnRemoveClick;
        okButton = DialogControls.AddButton(this, "OK", 292, 216, DialogResult.None);
        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.Click += OnOkClick;
        cancelButton = DialogControls.AddButton(this, "Cancel", 376, 216, DialogResult.Cancel);
        cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

        Controls.Add(fileList);
        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new Size(462, 248);
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
    }

    /// <summary>
    /// Shows the open dialog given in the context (or one titled and filtered by the context's
    /// texts) with the file preview, over the context's image loader.
    /// </summary>
    private void OnAddClick(object sender, EventArgs e)
    {
        IDictionary values = (IDictionary)GetContext();
        OpenFileDialog openDialog = values[StringTable.LookupString(-1936518690)] as OpenFileDialog;
        bool ownDialog = openDialog == null;
        if (ownDialog)
        {
            openDialog = new OpenFileDialog();
            openDialog.Title = values[StringTable.LookupString(-1936518677)] as string;
            openDialog.Filter = values[StringTable.LookupString(-1936518663)] as string;
        }
        try
        {
            openDialog.Multiselect = true;
            using (FilePreviewControl dialog = new FilePreviewControl(openDialog))
            using (IFileSet selection = new ResourceLoader2())
            {
                dialog.SetChecked(Convert.ToBoolean(values[StringTable.LookupString(-1936695879)]));
                IDictionary previewContext = (IDictionary)dialog.CustomContext();
                previewContext[StringTable.LookupString(-1936696718)] = selection;
                previewContext[StringTable.LookupString(-1936696825)] = values[StringTable.LookupString(-1936696825)];
                if (dialog.ShowModal(this) == DialogResult.OK)
                {
                    fileList.Items.AddRange(openDialog.FileNames);
                }
            }
        }
        finally
        {
            if (ownDialog)
            {
                openDialog.Dispose();
            }
        }
    }

    private void OnRemoveClick(object sender, EventArgs e)
    {
        for (int index = fileList.SelectedIndices.Count - 1; index >= 0; index--)
        {
            fileList.Items.RemoveAt(fileList.SelectedIndices[index]);
        }
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        string[] files = new string[fileList.Items.Count];
        fileList.Items.CopyTo(files, 0);
        ((IDictionary)GetContext())[StringTable.LookupString(-1936696747)] = files;
        DialogResult = DialogResult.OK;
    }
}

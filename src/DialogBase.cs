using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// A panel that goes with a file dialog: ShowModal shows the dialog with this panel beside it, and
/// the panel follows the files chosen in it. Subclasses override the steps they fill.
/// </summary>
internal class DialogBase : UserControl
{
    protected FileDialog fileDialog;
    private ILog log;
    private Form dialogForm;
    private Panel dialogPanel;
    private ListView fileView;
    private ComboBox filterBox;

    public DialogBase()
    {
    }

    public DialogBase(FileDialog dialog)
    {
        fileDialog = dialog;
    }

    internal FileDialog GetFileDialog()
    {
        return fileDialog;
    }

    internal string GetTitle()
    {
        return fileDialog.Title;
    }

    internal void SetCaption(string caption)
    {
        fileDialog.Title = caption;
    }

    protected ILog GetLogger()
    {
        if (log == null)
        {
            log = AppBootstrap.GetInstance().LoggingHandler.GetLog(GetType());
        }
        return log;
    }

    /// <summary>
    /// Called with the chosen files (or folder) each time the selection in the dialog changes.
    /// </summary>
    public virtual void OnFilesChanged(string[] paths)
    {
        SetFiles(paths);
    }

    public virtual void SetFiles(string[] paths)
    {
    }

    /// <summary>
    /// Called when nothing is chosen any more.
    /// </summary>
    public virtual void ClearInfo(string[] paths)
    {
        ResetDetails(paths);
    }

    public virtual void ResetDetails(string[] paths)
    {
    }

    /// <summary>
    /// Called when the dialog has closed, to let the preview go.
    /// </summary>
    public virtual void ClearPreviewBackground()
    {
        Unload();
    }

    public virtual void Unload()
    {
    }

    /// <summary>
    /// Called with the one-based index of the file type chosen in the dialog.
    /// </summary>
    public virtual void OnFilterIndexChanged(int index)
    {
    }

    protected virtual void LoadServices()
    {
    }

    protected virtual void LoadFromContext()
    {
    }

    /// <summary>
    /// Shows the file dialog with this panel on its right. The panel is put into the dialog's own
    /// window, which Mono's file dialog has (a Windows Forms form); where the dialog has none, the
    /// dialog is shown alone.
    /// </summary>
    internal DialogResult ShowModal(IWin32Window owner)
    {
        LoadServices();
        LoadFromContext();

        FieldInfo formField = typeof(CommonDialog).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic);
        dialogForm = formField == null ? null : formField.GetValue(fileDialog) as Form;
        if (dialogForm != null)
        {
            dialogForm.Load += OnDialogFormLoad;
        }
        try
        {
            return fileDialog.ShowDialog(owner);
        }
        finally
        {
            if (dialogForm != null)
            {
                dialogForm.Load -= OnDialogFormLoad;
                DetachFromDialog();
                dialogForm = null;
            }
            ClearPreviewBackground();
        }
    }

    /// <summary>
    /// Moves the dialog's controls into a panel that fills what this panel leaves, widens the
    /// window by this panel's width and listens to its file list and file type box.
    /// </summary>
    private void OnDialogFormLoad(object sender, EventArgs e)
    {
        try
        {
            dialogPanel = new Panel();
            dialogPanel.Dock = DockStyle.Fill;
            dialogPanel.Size = dialogForm.ClientSize;
            Control[] controls = new Control[dialogForm.Controls.Count];
            dialogForm.Controls.CopyTo(controls, 0);
            dialogPanel.Controls.AddRange(controls);

            Dock = DockStyle.Right;
            dialogForm.Width += Width;
            dialogForm.Controls.Add(this);
            dialogForm.Controls.Add(dialogPanel);
            dialogPanel.BringToFront();

            fileView = GetDialogField("mwfFileView") as ListView;
            if (fileView != null)
            {
                fileView.SelectedIndexChanged += OnFileViewSelectionChanged;
            }
            filterBox = GetDialogField("fileTypeComboBox") as ComboBox;
            if (filterBox != null)
            {
                filterBox.SelectedIndexChanged += OnFilterBoxChanged;
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void DetachFromDialog()
    {
        if (fileView != null)
        {
            fileView.SelectedIndexChanged -= OnFileViewSelectionChanged;
            fileView = null;
        }
        if (filterBox != null)
        {
            filterBox.SelectedIndexChanged -= OnFilterBoxChanged;
            filterBox = null;
        }
        if (dialogPanel != null)
        {
            dialogForm.Controls.Remove(this);
            dialogForm.Controls.Remove(dialogPanel);
            dialogForm.Width -= Width;
            Control[] controls = new Control[dialogPanel.Controls.Count];
            dialogPanel.Controls.CopyTo(controls, 0);
            dialogForm.Controls.AddRange(controls);
            dialogPanel.Dispose();
            dialogPanel = null;
        }
    }

    private void OnFileViewSelectionChanged(object sender, EventArgs e)
    {
        try
        {
            // Each item of Mono's file list holds its file system entry, whose FullName is the path.
            ArrayList paths = new ArrayList();
            foreach (ListViewItem item in fileView.SelectedItems)
            {
                PropertyInfo entryProperty = item.GetType().GetProperty("FSEntry");
                object entry = entryProperty == null ? null : entryProperty.GetValue(item, null);
                PropertyInfo nameProperty = entry == null ? null : entry.GetType().GetProperty("FullName");
                if (nameProperty != null)
                {
                    paths.Add(nameProperty.GetValue(entry, null));
                }
            }
            string[] files = (string[])paths.ToArray(typeof(string));
            if (files.Length == 0)
            {
                ClearInfo(files);
            }
            else
            {
                OnFilesChanged(files);
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void OnFilterBoxChanged(object sender, EventArgs e)
    {
        try
        {
            OnFilterIndexChanged(filterBox.SelectedIndex + 1);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// A control of Mono's file dialog: its file list and its file type box.
    /// </summary>
    private object GetDialogField(string name)
    {
        FieldInfo field = typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        return field == null ? null : field.GetValue(fileDialog);
    }
}

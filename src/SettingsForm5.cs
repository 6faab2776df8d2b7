using System;
using System.Collections;
using System.Windows.Forms;
using ZenviNex;

/// <summary>
/// Asks for the title, subject and comment stored with the registration information (MainForm3
/// and the main window's licence menu). On OK they are in the form's context.
/// </summary>
internal sealed class SettingsForm5 : Form
{
    private ICustomContext context;
    private readonly TextBox titleTextBox = new TextBox();
    private readonly TextBox subjectTextBox = new TextBox();
    private readonly TextBox commentTextBox = new TextBox();

    public SettingsForm5()
    {
        Button okButton = new Button();
        Button cancelButton = new Button();
        okButton.Text = "OK";
        okButton.DialogResult = DialogResult.OK;
        okButton.Click += new EventHandler(OnOkClick);
        cancelButton.Text = "Cancel";
        cancelButton.DialogResult = DialogResult.Cancel;
        commentTextBox.Multiline = true;
        commentTextBox.Height = 60;

        TableLayoutPanel table = new TableLayoutPanel();
        table.Dock = DockStyle.Fill;
        table.AutoSize = true;
        table.ColumnCount = 2;
        table.Controls.Add(new Label() { Text = "Title", AutoSize = true }, 0, 0);
        table.Controls.Add(titleTextBox, 1, 0);
        table.Controls.Add(new Label() { Text = "Subject", AutoSize = true }, 0, 1);
        table.Controls.Add(subjectTextBox, 1, 1);
        table.Controls.Add(new Label() { Text = "Comment", AutoSize = true }, 0, 2);
        table.Controls.Add(commentTextBox, 1, 2);
        table.Controls.Add(okButton, 0, 3);
        table.Controls.Add(cancelButton, 1, 3);
        foreach (TextBox box in new TextBox[] { titleTextBox, subjectTextBox, commentTextBox })
        {
            box.Width = 300;
        }

        Controls.Add(table);
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    internal ICustomContext GetContext()
    {
        if (context == null)
        {
            context = new CustomContext();
        }
        return context;
    }

    /// <summary>
    /// Stores the texts under the keys the callers read.
    /// </summary>
    private void OnOkClick(object sender, EventArgs e)
    {
        ((IDictionary)GetContext())[StringTable.LookupString(-1936630717)] = titleTextBox.Text;
        ((IDictionary)GetContext())[StringTable.LookupString(-1936630694)] = subjectTextBox.Text;
        ((IDictionary)GetContext())[StringTable.LookupString(-1936629838)] = commentTextBox.Text;
    }
}

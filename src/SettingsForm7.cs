using System;
using System.Collections;
using System.Windows.Forms;
using ZenviNex;

/// <summary>
/// The browse window's go-to-line dialog. The caller puts the range text, the current line and
/// the last line in the context; on OK the context holds the line chosen.
/// </summary>
internal sealed class SettingsForm7 : Form
{
    private ICustomContext context;
    private readonly Label rangeLabel = new Label();
    private readonly NumericUpDown lineUpDown = new NumericUpDown();

    public SettingsForm7()
    {
        Button okButton = new Button();
        Button cancelButton = new Button();
        okButton.Text = "OK";
        okButton.DialogResult = DialogResult.OK;
        okButton.Click += new EventHandler(OnOkClick);
        cancelButton.Text = "Cancel";
        cancelButton.DialogResult = DialogResult.Cancel;
        rangeLabel.AutoSize = true;
        lineUpDown.Minimum = 1;

        FlowLayoutPanel panel = new FlowLayoutPanel();
        panel.Dock = DockStyle.Fill;
        panel.AutoSize = true;
        panel.Controls.AddRange(new Control[] { rangeLabel, lineUpDown, okButton, cancelButton });
        Controls.Add(panel);
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        AcceptButton = okButton;
        CancelButton = cancelButton;
        Load += new EventHandler(OnLoad);
    }

    internal ICustomContext GetContext()
    {
        if (context == null)
        {
            context = new CustomContext();
        }
        return context;
    }

    private void OnLoad(object sender, EventArgs e)
    {
        IDictionary values = (IDictionary)GetContext();
        rangeLabel.Text = Convert.ToString(values[StringTable.LookupString(-1936579417)]);
        lineUpDown.Maximum = Convert.ToDecimal(values[StringTable.LookupString(-1936579236)]);
        lineUpDown.Value = Convert.ToDecimal(values[StringTable.LookupString(-1936579249)]);
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        ((IDictionary)GetContext())[StringTable.LookupString(-1936579249)] = decimal.ToInt32(lineUpDown.Value);
    }
}

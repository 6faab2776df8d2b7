using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Asks for a file path or web address to open, and whether to open it in a new window. Both go
/// back through the context on OK.
/// </summary>
internal sealed class OpenLocationDialog : Form
{
    private ICustomContext context;
    private Label locationLabel;
    private TextBox locationBox;
    private CheckBox newWindowBox;
    private Button okButton;
    private Button cancelButton;

    public OpenLocationDialog()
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
        locationLabel = new Label();
        locationLabel.Text = "Location:";
        locationLabel.Location = new Point(8, 11);
        locationLabel.Size = new Size(64, 16);

        locationBox = new TextBox();
        locationBox.Location = new Point(76, 8);
        locationBox.Size = new Size(300, 20);
        locationBox.TextChanged += OnLocationChanged;

        newWindowBox = new CheckBox();
        newWindowBox.Text = "Open in a new window";
        newWindowBox.Location = new Point(76, 36);
        newWindowBox.Size = new Size(300, 20);

        okButton = DialogControls.AddButton(this, "OK", 214, 68, DialogResult.None);
        okButton.Enabled = false;
        okButton.Click += OnOkClick;
        cancelButton = DialogControls.AddButton(this, "Cancel", 298, 68, DialogResult.Cancel);

        Controls.Add(locationLabel);
        Controls.Add(locationBox);
        Controls.Add(newWindowBox);
        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new Size(384, 100);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Open Location";
    }

    private void OnLocationChanged(object sender, EventArgs e)
    {
        okButton.Enabled = locationBox.Text.Trim().Length > 0;
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        IDictionary values = (IDictionary)GetContext();
        values[StringTable.LookupString(-1936579488)] = newWindowBox.Checked;
        values[StringTable.LookupString(-1936470333)] = locationBox.Text.Trim();
        DialogResult = DialogResult.OK;
    }
}

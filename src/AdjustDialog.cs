using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Asks for the brightness and contrast (in percent, 0 leaves the image as it is) and the gamma
/// (1 leaves it) of the image shown. The values come in through the context and go back through
/// it on OK.
/// </summary>
internal sealed class AdjustDialog : Form
{
    private ICustomContext context;
    private PictureBox previewBox;
    private NumericUpDown brightnessBox;
    private NumericUpDown contrastBox;
    private NumericUpDown gammaBox;
    private Button okButton;
    private Button cancelButton;

    public AdjustDialog()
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
        previewBox = new PictureBox();
        previewBox.Location = new Point(8, 8);
        previewBox.Size = new Size(160, 120);
        previewBox.SizeMode = PictureBoxSizeMode.Zoom;
        previewBox.BorderStyle = BorderStyle.Fixed3D;

        brightnessBox = DialogControls.AddNumber(this, "Brightness:", 176, 8, -100, 100, 0);
        contrastBox = DialogControls.AddNumber(this, "Contrast:", 176, 36, -100, 100, 0);
        gammaBox = DialogControls.AddNumber(this, "Gamma:", 176, 64, 0.1m, 10, 2);

        okButton = DialogControls.AddButton(this, "OK", 176, 136, DialogResult.None);
        okButton.Click += OnOkClick;
        cancelButton = DialogControls.AddButton(this, "Cancel", 262, 136, DialogResult.Cancel);

        Controls.Add(previewBox);
        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new Size(348, 168);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Adjust";
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        IDictionary values = (IDictionary)GetContext();
        IImageFrame frame = values[StringTable.LookupString(-1936616123)] as IImageFrame;
        if (frame != null)
        {
            previewBox.Image = frame.GetThumbnail();
        }
        brightnessBox.Value = Convert.ToDecimal(values[StringTable.LookupString(-1936616089)]);
        contrastBox.Value = Convert.ToDecimal(values[StringTable.LookupString(-1936616076)]);
        gammaBox.Value = Convert.ToDecimal(values[StringTable.LookupString(-1936616185)]);
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        IDictionary values = (IDictionary)GetContext();
        values[StringTable.LookupString(-1936616089)] = (float)brightnessBox.Value;
        values[StringTable.LookupString(-1936616076)] = (float)contrastBox.Value;
        values[StringTable.LookupString(-1936616185)] = (float)gammaBox.Value;
        DialogResult = DialogResult.OK;
    }
}

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Asks for the part of the image to keep (left and top edge, width and height) beside a preview
/// of the image. The values come in through the context and go back through it on OK.
/// </summary>
internal sealed class CanvasDialog : Form
{
    private ICustomContext context;
    private PictureBox previewBox;
    private NumericUpDown leftBox;
    private NumericUpDown topBox;
    private NumericUpDown widthBox;
    private NumericUpDown heightBox;
    private Button okButton;
    private Button cancelButton;

    public CanvasDialog()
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

        leftBox = DialogControls.AddNumber(this, "Left:", 176, 8, 0, int.MaxValue, 0);
        topBox = DialogControls.AddNumber(this, "Top:", 176, 36, 0, int.MaxValue, 0);
        widthBox = DialogControls.AddNumber(this, "Width:", 176, 64, 1, int.MaxValue, 0);
        heightBox = DialogControls.AddNumber(this, "Height:", 176, 92, 1, int.MaxValue, 0);

        okButton = DialogControls.AddButton(this, "OK", 176, 136, DialogResult.None);
        okButton.Click += OnOkClick;
        cancelButton = DialogControls.AddButton(this, "Cancel", 262, 136, DialogResult.Cancel);

        Controls.Add(previewBox);
        AcceptButton = okButton;
        CancelButton = cancelButton;
        ClientSize = new Size(340, 168);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Canvas";
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        IDictionary values = (IDictionary)GetContext();
        previewBox.Image = values[StringTable.LookupString(-1936610543)] as Image;
        leftBox.Value = Convert.ToInt32(values[StringTable.LookupString(-1936484425)]);
        topBox.Value = Convert.ToInt32(values[StringTable.LookupString(-1936484417)]);
        widthBox.Value = Convert.ToInt32(values[StringTable.LookupString(-1936589068)]);
        heightBox.Value = Convert.ToInt32(values[StringTable.LookupString(-1936589717)]);
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        IDictionary values = (IDictionary)GetContext();
        values[StringTable.LookupString(-1936484425)] = (int)leftBox.Value;
        values[StringTable.LookupString(-1936484417)] = (int)topBox.Value;
        values[StringTable.LookupString(-1936589068)] = (int)widthBox.Value;
        values[StringTable.LookupString(-1936589717)] = (int)heightBox.Value;
        DialogResult = DialogResult.OK;
    }
}

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// The panel beside the save dialog of "save with size": the camera model, the size and offset of
/// the saved image, its orientation and exposure, and the quality, smoothing and format options of
/// the encoder. The values come in through the context and go back through it when a file is
/// chosen.
/// </summary>
internal sealed class SettingsForm4 : DialogBase
{
    private ICustomContext context;
    private TextBox modelBox;
    private NumericUpDown widthBox;
    private NumericUpDown heightBox;
    private NumericUpDown leftBox;
    private NumericUpDown topBox;
    private NumericUpDown orientationBox;
    private NumericUpDown exposureBox;
    private NumericUpDown qualityBox;
    private NumericUpDown smoothingBox;
    private NumericUpDown formatBox;

    public SettingsForm4(SaveFileDialog dialog)
        : base(dialog)
    {
        InitializeComponent();
        fileDialog.FileOk += OnFileOk;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            fileDialog.FileOk -= OnFileOk;
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        Label modelLabel = new Label();
        modelLabel.Text = "Model:";
        modelLabel.Location = new Point(2, 11);
        modelLabel.Size = new Size(72, 16);
        modelBox = new TextBox();
        modelBox.Location = new Point(78, 8);
        modelBox.Size = new Size(150, 20);
        Controls.Add(modelLabel);
        Controls.Add(modelBox);

        widthBox = DialogControls.AddNumber(this, "Width:", 2, 36, 1, int.MaxValue, 0);
        heightBox = DialogControls.AddNumber(this, "Height:", 2, 64, 1, int.MaxValue, 0);
        leftBox = DialogControls.AddNumber(this, "Left:", 2, 92, 0, int.MaxValue, 0);
        topBox = DialogControls.AddNumber(this, "Top:", 2, 120, 0, int.MaxValue, 0);
        orientationBox = DialogControls.AddNumber(this, "Orientation:", 2, 148, 0, 8, 0);
        exposureBox = DialogControls.AddNumber(this, "Exposure:", 2, 176, 0, int.MaxValue, 0);
        qualityBox = DialogControls.AddNumber(this, "Quality:", 2, 204, 0, 100, 0);
        smoothingBox = DialogControls.AddNumber(this, "Smoothing:", 2, 232, 0, 100, 0);
        formatBox = DialogControls.AddNumber(this, "Format:", 2, 260, 0, byte.MaxValue, 0);
        Size = new Size(236, 320);
    }

    internal ICustomContext GetContext()
    {
        if (context == null)
        {
            context = new CustomContext();
        }
        return context;
    }

    protected override void LoadFromContext()
    {
        IDictionary values = (IDictionary)GetContext();
        modelBox.Text = values[StringTable.LookupString(-1936679544)] as string;
        orientationBox.Value = Convert.ToInt32(values[StringTable.LookupString(-1936596623)]);
        widthBox.Value = Convert.ToInt32(values[StringTable.LookupString(-1936589068)]);
        heightBox.Value = Convert.ToInt32(values[StringTable.LookupString(-1936589717)]);
        leftBox.Value = Convert.ToInt32(values[StringTable.LookupString(-1936679526)]);
        topBox.Value = Convert.ToInt32(values[StringTable.LookupString(-1936679519)]);
        exposureBox.Value = Convert.ToDecimal(values[StringTable.LookupString(-1936679497)]);
        qualityBox.Value = Convert.ToByte(values[StringTable.LookupString(-1936596518)]);
        smoothingBox.Value = Convert.ToByte(values[StringTable.LookupString(-1936596489)]);
        formatBox.Value = Convert.ToByte(values[StringTable.LookupString(-1936596588)]);
    }

    private void OnFileOk(object sender, CancelEventArgs e)
    {
        try
        {
            IDictionary values = (IDictionary)GetContext();
            values[StringTable.LookupString(-1936679544)] = modelBox.Text;
            values[StringTable.LookupString(-1936596623)] = (int)orientationBox.Value;
            values[StringTable.LookupString(-1936589068)] = (int)widthBox.Value;
            values[StringTable.LookupString(-1936589717)] = (int)heightBox.Value;
            values[StringTable.LookupString(-1936679526)] = (int)leftBox.Value;
            values[StringTable.LookupString(-1936679519)] = (int)topBox.Value;
            values[StringTable.LookupString(-1936679497)] = (int)exposureBox.Value;
            values[StringTable.LookupString(-1936596518)] = (byte)qualityBox.Value;
            values[StringTable.LookupString(-1936596489)] = (byte)smoothingBox.Value;
            values[StringTable.LookupString(-1936596588)] = (byte)formatBox.Value;
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Lays out the captioned number boxes and the buttons of the small value dialogs (canvas,
/// adjust, save with size): captions at the left of a column, boxes beside them.
/// </summary>
internal static class DialogControls
{
    internal static NumericUpDown AddNumber(Control parent, string caption, int left, int top,
        decimal minimum, decimal maximum, int decimals)
    {
        Label label = new Label();
        label.Text = caption;
        label.Location = new Point(left, top + 3);
        label.Size = new Size(72, 16);
        parent.Controls.Add(label);

        NumericUpDown box = new NumericUpDown();
        box.Minimum = minimum;
        box.Maximum = maximum;
        box.DecimalPlaces = decimals;
        box.Increment = decimals > 0 ? 0.1m : 1m;
        box.Location = new Point(left + 76, top);
        box.Size = new Size(88, 20);
        parent.Controls.Add(box);
        return box;
    }

    internal static Button AddButton(Control parent, string text, int left, int top, DialogResult result)
    {
        Button button = new Button();
        button.Text = text;
        button.Location = new Point(left, top);
        button.Size = new Size(78, 24);
        button.DialogResult = result;
        parent.Controls.Add(button);
        return button;
    }
}

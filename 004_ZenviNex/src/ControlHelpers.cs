using System;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// Helpers for Windows Forms controls.
/// </summary>
internal static class ControlHelpers
{
    /// <summary>
    /// The width a combo box's drop-down needs to show its longest item, and never less than the
    /// box itself.
    /// </summary>
    internal static int GetDropDownWidth(ComboBox comboBox)
    {
        int width = comboBox.Width;
        foreach (object item in comboBox.Items)
        {
            int itemWidth = TextRenderer.MeasureText(comboBox.GetItemText(item), comboBox.Font).Width
                + SystemInformation.VerticalScrollBarWidth;
            width = Math.Max(width, itemWidth);
        }
        return width;
    }

    /// <summary>
    /// The OLE interface of a rich edit control, which Windows hands out for EM_GETOLEINTERFACE.
    /// Mono's RichTextBox is not a rich edit window and OLE is not there, so there is none (null).
    /// </summary>
    internal static OleHelper.IRichEditOle GetRichEditOle(RichTextBox box)
    {
        return null;
    }
}

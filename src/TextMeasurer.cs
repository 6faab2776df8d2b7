using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Measures text as a control draws it.
/// </summary>
internal static class TextMeasurer
{
    /// <summary>
    /// The width in pixels of the text on one line in the font.
    /// </summary>
    public static int MeasureWidth(string text, Font font)
    {
        return TextRenderer.MeasureText(text, font).Width;
    }
}

using System.Drawing;

/// <summary>
/// The property grid converter of a text layer's font: a font is shown, entered and expanded as
/// <see cref="FontConverter"/> does.
/// </summary>
internal sealed class FontPropertyConverter : FontConverter
{
}

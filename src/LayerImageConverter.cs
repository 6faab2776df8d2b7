using System.Drawing;

/// <summary>
/// The property grid converter of a layer's or texture brush's image, as <see cref="ImageConverter"/>.
/// </summary>
internal sealed class LayerImageConverter : ImageConverter
{
}

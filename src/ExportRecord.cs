using System.Drawing;

/// <summary>
/// The settings of an export with a camera record: the model, size and offset of the picture, its
/// orientation and exposure, and the quality, smoothing and format options.
/// </summary>
internal sealed class ExportRecord
{
    public string Model;
    public Size Size;
    public int OffsetX;
    public int OffsetY;
    public int Orientation = 1;
    public byte Quality;
    public byte Smoothing;
    public int Exposure;
    public byte Format;
}

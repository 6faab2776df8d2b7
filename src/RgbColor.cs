using System.Runtime.InteropServices;

/// <summary>
/// Represents an RGB color.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal sealed class RgbColor
{
  /// <summary>
  /// Sequential layout keeps the fields in the order Red, Green, Blue.
  /// </summary>
  public byte Red;
  public byte Green;
  public byte Blue;

  public RgbColor()
  {
  }
}

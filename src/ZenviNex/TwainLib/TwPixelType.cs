namespace ZenviNex.TwainLib
{
  /// <summary>
  /// TWPT_ pixel types.
  /// </summary>
  internal enum TwPixelType : short
  {
    BW = 0,
    Gray = 1,
    RGB = 2,
    Palette = 3,
    CMY = 4,
    CMYK = 5,
    YUV = 6,
    YUVK = 7,
    CIEXYZ = 8
  }
}

namespace ZenviNex.TwainLib
{
  /// <summary>
  /// TWFF_ image file formats.
  /// </summary>
  internal enum TwImageFileFormat : short
  {
    TIFF = 0,
    PICT = 1,
    BMP = 2,
    XBM = 3,
    JFIF = 4,
    FPX = 5,
    TIFFMULTI = 6,
    PNG = 7,
    SPIFF = 8,
    EXIF = 9
  }
}

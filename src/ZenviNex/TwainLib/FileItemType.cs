namespace ZenviNex.TwainLib
{
  /// <summary>
  /// TWFY_ kinds of the entries of a source's file system.
  /// </summary>
  internal enum FileItemType
  {
    Camera = 0,
    CameraTop = 1,
    CameraBottom = 2,
    CameraPreview = 3,
    Domain = 4,
    Host = 5,
    Directory = 6,
    Image = 7
  }
}

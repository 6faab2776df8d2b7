namespace ZenviNex
{
  /// <summary>
  /// Numeric Win32 resource type IDs, so each value must stay as written.
  /// </summary>
  internal enum ResourceTypes
  {
    rtCursor = 1,
    rtBitmap = 2,
    rtIcon = 3,
    rtMenu = 4,
    rtDialog = 5,
    rtString = 6,
    rtFontDir = 7,
    rtFont = 8,
    rtAccelerator = 9,
    rtRCData = 10, // 0x0000000A
    rtMessageTable = 11, // 0x0000000B
    /// <summary>
    /// There is no value 13 here; GroupIcon follows GroupCursor at 14.
    /// </summary>
    rtGroupCursor = 12, // 0x0000000C
    rtGroupIcon = 14, // 0x0000000E
    rtNameTable = 15, // 0x0000000F
    rtVersion = 16, // 0x00000010
    rtDlgInclude = 17, // 0x00000011
    /// <summary>
    /// There is no value 18; PlugPlay follows DlgInclude at 19.
    /// </summary>
    rtPlugPlay = 19, // 0x00000013
    rtVXD = 20, // 0x00000014
    rtAniCursor = 21, // 0x00000015
    rtAniIcon = 22, // 0x00000016
    rtHTML = 23, // 0x00000017
    rtManifest = 24, // 0x00000018
  }
}

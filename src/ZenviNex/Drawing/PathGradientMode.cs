/*
 * Int enumeration with Center through Bottom as zero to four, and Custom as -1.
 */
namespace ZenviNex.Drawing
{
  internal enum PathGradientMode
  {
    Custom = -1, // 0xFFFFFFFF
    Center = 0,
    Top = 1,
    Left = 2,
    Right = 3,
    Bottom = 4,
  }
}

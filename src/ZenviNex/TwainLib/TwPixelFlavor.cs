/*
 * Short-backed enumeration of two pixel-flavor codes, zero and one.
 */
namespace ZenviNex.TwainLib
{
  internal enum TwPixelFlavor : short
  {
    CHOCOLATE = 0,
    VANILLA = 1,
  }
}

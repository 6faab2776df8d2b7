/*
 * Short-backed enumeration of two codes, CHUNKY as zero and PLANAR as one.
 */
namespace ZenviNex.TwainLib
{
  internal enum TwPlanarChunky : short
  {
    CHUNKY = 0,
    PLANAR = 1,
  }
}

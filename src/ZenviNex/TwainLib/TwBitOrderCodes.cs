/*
 * Short-backed enumeration of two bit-order codes, zero and one.
 */
namespace ZenviNex.TwainLib
{
  internal enum TwBitOrderCodes : short
  {
    LSBFIRST = 0,
    MSBFIRST = 1,
  }
}

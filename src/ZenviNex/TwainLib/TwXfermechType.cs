/*
 * Unsigned-short enumeration of five transfer mechanism codes, zero through four.
 */
namespace ZenviNex.TwainLib
{
  internal enum TwXfermechType : ushort
  {
    NATIVE = 0,
    FILE = 1,
    MEMORY = 2,
    FILE2 = 3,
    MEMFILE = 4,
  }
}

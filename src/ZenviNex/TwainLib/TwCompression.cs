/*
 * Short-backed enumeration of compression codes that run zero through nine, then 16 through 18.
 */
namespace ZenviNex.TwainLib;

internal enum TwCompression : short
{
  NONE = 0,
  PACKBITS = 1,
  GROUP31D = 2,
  GROUP31DEOL = 3,
  GROUP32D = 4,
  GROUP34 = 5,
  JPEG = 6,
  LZW = 7,
  JBIG = 8,
  PNG = 9,
  RLE4 = 16, // 0x0010
  RLE8 = 17, // 0x0011
  BITFIELDS = 18, // 0x0012
}

/*
 * Int enumeration with codes zero through six, and Unknown as -1.
 */
namespace ZenviNex;

internal enum BinaryType
{
  Unknown = -1, // 0xFFFFFFFF
  PE32 = 0,
  DOS = 1,
  WOW = 2,
  PIF = 3,
  POSIX = 4,
  OS216 = 5,
  PE64 = 6,
}

/*
 * Flags enumeration; ANY is zero, and UNKNOWN, as -1, sets every bit.
 */
using System;

namespace ZenviNex;

[Flags]
internal enum NetResourceTypeFlags
{
  RESOURCETYPE_ANY = 0,
  RESOURCETYPE_DISK = 1,
  RESOURCETYPE_PRINT = 2,
  RESOURCETYPE_RESERVED = 8,
  RESOURCETYPE_UNKNOWN = -1, // 0xFFFFFFFF
}

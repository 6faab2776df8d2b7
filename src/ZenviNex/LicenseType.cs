/*
 * Flags enumeration of five single-bit options that combine by OR.
 */
using System;

namespace ZenviNex;

[Flags]
internal enum LicenseType
{
  Runtime = 1,
  Designtime = 2,
  Persist = 4,
  Evaluation = 8,
  ShowStatus = 16, // 0x00000010
}

/*
 * Serializable flags enumeration in one byte, with three single-bit options that combine by OR.
 */
using System;

namespace ZenviNex.Vcl
{
  [Serializable]
  [Flags]
  internal enum TFilerFlags : byte
  {
    ffInherited = 1,
    ffChildPos = 2,
    ffInline = 4,
  }
}

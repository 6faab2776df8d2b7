namespace ZenviNex.Vcl
{
  /// <summary>
  /// One-byte type tags; each value must stay as written, since the numbering runs contiguously
  /// from 0 to 21.
  /// </summary>
  internal enum TValueType : byte
  {
    vaNull = 0,
    vaList = 1,
    vaInt8 = 2,
    vaInt16 = 3,
    vaInt32 = 4,
    vaExtended = 5,
    vaString = 6,
    vaIdent = 7,
    vaFalse = 8,
    vaTrue = 9,
    vaBinary = 10, // 0x0A
    vaSet = 11, // 0x0B
    vaLString = 12, // 0x0C
    vaNil = 13, // 0x0D
    vaCollection = 14, // 0x0E
    vaSingle = 15, // 0x0F
    vaCurrency = 16, // 0x10
    vaDate = 17, // 0x11
    vaWString = 18, // 0x12
    vaInt64 = 19, // 0x13
    vaUTF8String = 20, // 0x14
    vaDouble = 21, // 0x15
  }
}

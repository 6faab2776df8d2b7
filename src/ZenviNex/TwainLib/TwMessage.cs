namespace ZenviNex.TwainLib
{
  /// <summary>
  /// MSG_ messages.
  /// </summary>
  internal enum TwMessage : short
  {
    Null = 0,
    Get = 1,
    GetCurrent = 2,
    GetDefault = 3,
    GetFirst = 4,
    GetNext = 5,
    Set = 6,
    Reset = 7,
    QuerySupport = 8,
    XferReady = 0x101,
    CloseDsReq = 0x102,
    CloseDsOk = 0x103,
    DeviceEvent = 0x104,
    CheckStatus = 0x201,
    OpenDsm = 0x301,
    CloseDsm = 0x302,
    OpenDs = 0x401,
    CloseDs = 0x402,
    UserSelect = 0x403,
    DisableDs = 0x501,
    EnableDs = 0x502,
    EnableDsUIOnly = 0x503,
    ProcessEvent = 0x601,
    EndXfer = 0x701,
    StopFeeder = 0x702,
    ChangeDirectory = 0x801,
    CreateDirectory = 0x802,
    Delete = 0x803,
    FormatMedia = 0x804,
    GetClose = 0x805,
    GetFirstFile = 0x806,
    GetInfo = 0x807,
    GetNextFile = 0x808,
    Rename = 0x809,
    Copy = 0x80a
  }
}

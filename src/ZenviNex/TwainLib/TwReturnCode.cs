namespace ZenviNex.TwainLib
{
  /// <summary>
  /// TWRC_ return codes of the TWAIN entry point.
  /// </summary>
  internal enum TwReturnCode : short
  {
    Success = 0,
    Failure = 1,
    CheckStatus = 2,
    Cancel = 3,
    DsEvent = 4,
    NotDsEvent = 5,
    XferDone = 6,
    EndOfList = 7,
    InfoNotSupported = 8,
    DataNotAvailable = 9
  }
}

namespace ZenviNex.TwainLib
{
  /// <summary>
  /// DAT_ data argument types.
  /// </summary>
  internal enum TwDataArgType : short
  {
    Null = 0,
    Capability = 1,
    Event = 2,
    Identity = 3,
    Parent = 4,
    PendingXfers = 5,
    SetupMemXfer = 6,
    SetupFileXfer = 7,
    Status = 8,
    UserInterface = 9,
    XferGroup = 10,
    CustomDsData = 12,
    DeviceEvent = 13,
    FileSystem = 14,
    PassThru = 15,
    ImageInfo = 0x101,
    ImageLayout = 0x102,
    ImageMemXfer = 0x103,
    ImageNativeXfer = 0x104,
    ImageFileXfer = 0x105,
    CieColor = 0x106,
    GrayResponse = 0x107,
    RgbResponse = 0x108,
    JpegCompression = 0x109,
    Palette8 = 0x10a,
    ExtImageInfo = 0x10b,
    AudioFileXfer = 0x201,
    AudioInfo = 0x202,
    AudioNativeXfer = 0x203
  }
}

namespace SharpCabLib.SevenZip
{
    /// <summary>
    /// Values are long because some method ids, such as Aes, use more than 16 bits; keep the base
    /// type when adding members.
    /// </summary>
    public enum CompressionMethod : long
    {
        None = 0x00000000,
        Delta = 0x00000003,
        Swap2 = 0x00020302,
        Swap4 = 0x00020304,
        Deflate = 0x00040108,
        Deflate64 = 0x00040109,
        BZip2 = 0x00040202,
        Z = 0x00000405,
        Lzh = 0x00000406,
        Cab = 0x00000408,
        Lzma = 0x00030101,
        Lzma2 = 0x00000021,
        Ppmd = 0x00030401,
        Bcj = 0x03030103,
        Bcj2 = 0x0303011B,
        PowerPC = 0x03030205,
        Alpha = 0x03030301,
        IA64 = 0x03030401,
        Arm = 0x03030501,
        M68 = 0x03030605,
        ArmThumb = 0x03030701,
        Sparc = 0x03030805,
        Aes = 0x06F10701
    }

    /// <summary>
    /// Each value is the one-byte tag for a header property; the order of members does not set
    /// their values.
    /// </summary>
    public enum SevenZipPropertyId
    {
        End = 0x00,

        Header = 0x01,

        ArchiveProperties = 0x02,

        AdditionalStreamsInfo = 0x03,
        MainStreamsInfo = 0x04,
        FilesInfo = 0x05,

        PackInfo = 0x06,
        UnpackInfo = 0x07,
        SubStreamsInfo = 0x08,

        Size = 0x09,
        Crc = 0x0A,

        Folder = 0x0B,

        CodersUnpackSize = 0x0C,
        NumUnpackStream = 0x0D,

        EmptyStream = 0x0E,
        EmptyFile = 0x0F,
        Anti = 0x10,

        Name = 0x11,
        CTime = 0x12,
        ATime = 0x13,
        MTime = 0x14,
        WinAttributes = 0x15,
        Comment = 0x16,

        EncodedHeader = 0x17,

        StartPos = 0x18,
        Dummy = 0x19
    }
}

using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using SharpCabLib.Compression;

namespace SharpCabLib.Rar
{
    public delegate void AskingPasswordEventHandler(object sender, AskingPasswordEventArgs e);

    public enum SubBlockType
    {
        EA = 0x100,
        UO = 0x101,
        MAC = 0x102,
        BEEA = 0x103,
        NTACL = 0x104,
        Stream = 0x105
    }

    /// <summary>
    /// Members after Msdos number upward from zero, so Unix is 3; reordering them changes the
    /// stored values.
    /// </summary>
    public enum HostSystemID
    {
        Msdos = 0x00,
        OS2,
        Win32,
        Unix,
        Macintosh,
        BeOS
    }

    public enum RarHeadType
    {
        MarkerBlock = 0x72,
        ArchiveHeader = 0x73,
        FileHeader = 0x74,
        CommentHeader = 0x75,
        OldAuthenticity = 0x76,
        OldSubBlock = 0x77,
        RecoveryRecord = 0x78,
        Authenticity = 0x79,
        SubBlock = 0x7a,
        EndOfArchive = 0x7b
    }

    /// <summary>
    /// Bit flags combined in one header field; test with a mask, since several may be set together.
    /// </summary>
    public enum HeaderFlags
    {
        ExtraPresent = 0x0001,
        DataPresent = 0x0002,
        SkipIfUnknown = 0x0004,
        SplitBefore = 0x0008,
        SplitAfter = 0x0010,
        Child = 0x0020,
        Inherited = 0x0040
    }

    /// <summary>
    /// Bit flags of the main archive header; several can be set at once.
    /// </summary>
    public enum MainArchiveFlags
    {
        Volume = 0x0001,
        CommentPresent = 0x0002,
        Lock = 0x0004,
        SolidArchive = 0x0008,
        NewNamingScheme = 0x0010,
        AuthenticityPresent = 0x0020,
        RecoveryRecordPresent = 0x0040,
        EncryptedHeaders = 0x0080,
        FirstVolume = 0x0100,
        EncryptVersion = 0x0200
    }

    /// <summary>
    /// Bit flags; these values differ from MainArchiveFlags, so the two enums cannot be mixed.
    /// </summary>
    public enum ArchiveFlags
    {
        Volume = 0x0001,
        VolumeNumberPresent = 0x0002,
        SolidArchive = 0x0004,
        RecoveryRecordPresent = 0x0008,
        Lock = 0x0010
    }

    /// <summary>
    /// Values are ASCII digits, 0x30 for stored through 0x35 for best.
    /// </summary>
    public enum RarPackingMethod
    {
        Storing = 0x30,
        FastestCompression = 0x31,
        FastCompression = 0x32,
        NormalCompression = 0x33,
        GoodCompression = 0x34,
        BestCompression = 0x35
    }

    public enum Rar5HeadType
    {
        MarkerBlock = 0x0,
        ArchiveHeader = 0x1,
        FileHeader = 0x2,
        ServiceHeader = 0x3,
        EncryptionHeader = 0x4,
        EndOfArchive = 0x5,
    }

    public enum RarRedirectionType
    {
        /// <summary>
        /// Members number upward from zero in this order; reordering changes their values.
        /// </summary>
        None = 0, UnixSymLink, WinSymLink, Junction, HardLink, FileCopy
    }
}

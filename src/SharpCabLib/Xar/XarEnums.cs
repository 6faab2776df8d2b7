/*
 * Declares five enums: sub-block types numbered from 0x100, host systems counting up from 0,
 * single-bit archive flags, checksum algorithms 0 to 2, and packing methods 0x30 to 0x35.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using SharpCabLib.Compression;
using SharpCabLib.Filesystem;

namespace SharpCabLib.Xar
{
    public enum SubBlockType
    {
        EA = 0x100,
        UO = 0x101,
        MAC = 0x102,
        BEEA = 0x103,
        NTACL = 0x104,
        Stream = 0x105
    }

    public enum HostSystemID
    {
        Msdos = 0x00,
        OS2,
        Win32,
        Unix,
        Macintosh,
        BeOS
    }

    /// <summary>
    /// Each flag is one bit, so several combine with | and are tested with &amp;.
    /// </summary>
    public enum ArchiveFlags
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

    public enum ChecksumAlgorithm
    {
        None = 0,
        SHA1,
        MD5
    }

    /// <summary>
    /// Methods run from 0x30 for storing up to 0x35 for best compression.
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
}

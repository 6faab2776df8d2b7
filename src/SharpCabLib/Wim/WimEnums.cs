using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using SharpCabLib.Compression;

namespace SharpCabLib.Wim
{
    /// <summary>
    /// Methods sit in separate high bits from 0x00010000 upward, so a value can be tested with a
    /// mask.
    /// </summary>
    public enum CompressionMethod : long
    {
        None = 0x00000000,
        Reserved = 0x00010000,
        XPress = 0x00020000,
        LZX = 0x00040000,
        LZMS = 0x00080000
    }

    /// <summary>
    /// Bit flags; more than one may be set in a header.
    /// </summary>
    public enum WimHeaderFlags
    {
        Reserved = 0x00000001,
        Compression = 0x00000002,
        ReadOnly = 0x00000004,
        Spanned = 0x00000008,
        ResourceOnly = 0x00000010,
        MetadataOnly = 0x00000020,
        WriteInProgress = 0x00000040,
        RPFix = 0x00000080
    }

    /// <summary>
    /// Bit flags per resource; Compressed and Solid may both be set.
    /// </summary>
    public enum WimResourceFlags
    {
        Free = 0x00000001,
        Metadata = 0x00000002,
        Compressed = 0x00000004,
        Spanned = 0x00000008,
        Solid = 0x00000010
    }
}

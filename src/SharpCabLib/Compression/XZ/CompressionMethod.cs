/*
 * Gives XZ filter IDs as long values: delta, branch converters for several processors, and LZMA2.
 */
namespace SharpCabLib.Compression.XZ
{
    public enum CompressionMethod : long
    {
        None = 0x00,
        Delta = 0x03,
        Bcj = 0x04,
        PowerPC = 0x05,
        IA64 = 0x06,
        Arm = 0x07,
        ArmThumb = 0x08,
        Sparc = 0x09,
        Lzma2 = 0x21
    }
}

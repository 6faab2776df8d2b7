/*
 * Numbers the XZ integrity check kinds: none, CRC-32, CRC-64 and SHA-256.
 */
namespace SharpCabLib.Compression.XZ
{
    public enum CheckType
    {
        None = 0,
        Crc32 = 1,
        Crc64 = 4,
        Sha256 = 10
    }
}

using System;

namespace SharpCabLib.Compression.LZMA
{
    /// <summary>
    /// Helpers for the five LZMA property bytes (lc/lp/pb, then the dictionary size).
    /// </summary>
    public static class LzmaUtilities
    {
        /// <summary>
        /// The dictionary size: bytes 1 to 4 of the properties, least significant first.
        /// </summary>
        public static int ReadDictionarySize(byte[] properties)
        {
            return BitConverter.ToInt32(properties, 1);
        }

        /// <summary>
        /// The size in the largest whole unit, such as "64 MB" or "1536 KB".
        /// </summary>
        public static string DictionarySizeToString(int size)
        {
            if (size >= (1 << 20) && size % (1 << 20) == 0)
            {
                return (size >> 20) + " MB";
            }
            if (size >= (1 << 10) && size % (1 << 10) == 0)
            {
                return (size >> 10) + " KB";
            }
            return size + " B";
        }
    }
}

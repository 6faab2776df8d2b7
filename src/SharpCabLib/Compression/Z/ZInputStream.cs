using System.IO;
using ICSharpCode.SharpZipLib.Lzw;

namespace SharpCabLib.Compression.Z
{
    /// <summary>
    /// Reads a Unix compress (.Z, LZW) stream; SharpZipLib does the decoding.
    /// </summary>
    public class ZInputStream : LzwInputStream
    {
        public ZInputStream(Stream stream) : base(stream)
        {
        }
    }
}

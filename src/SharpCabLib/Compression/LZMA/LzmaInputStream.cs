using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SharpCabLib.Compression.LZMA
{
    /// <summary>
    /// Reads an LZMA-alone stream from its current position: the five property bytes, the
    /// eight-byte unpacked size (all ones when unknown) and the packed data, which SharpCompress
    /// unpacks.
    /// </summary>
    public class LzmaInputStream : LzmaStream
    {
        public LzmaInputStream(Stream stream) : this(stream, ReadHeader(stream))
        {
        }

        private LzmaInputStream(Stream stream, byte[] header)
            : base(new byte[] { header[0], header[1], header[2], header[3], header[4] }, stream, -1L, BitConverter.ToInt64(header, 5))
        {
        }

        private static byte[] ReadHeader(Stream stream)
        {
            byte[] header = new byte[13];
            int done = 0, read;
            while (done < header.Length && (read = stream.Read(header, done, header.Length - done)) > 0)
            {
                done += read;
            }
            if (done != header.Length)
            {
                throw new CabException("The LZMA header is truncated.");
            }
            return header;
        }
    }
}

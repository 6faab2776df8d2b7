using System;
using System.IO;
using SharpCabLib;
using SharpCabLib.Check;

/// <summary>
/// A stream section whose bytes must match a CRC-32; a mismatch throws once the copy is done.
/// </summary>
internal sealed class CrcSlicedStream : StreamSection
{
    private readonly int crc;

    public CrcSlicedStream(Stream stream, int crc) : this(stream, -1L, 0L, crc)
    {
    }

    public CrcSlicedStream(Stream stream, long length, long offset, int crc) : base(stream, length, offset)
    {
        this.crc = crc;
    }

    protected override bool VerifyHash(Stream output, Stream input, ExtractionProgress progress, ProcessCallback callback)
    {
        using (CheckedInputStream checkedStream = new CheckedInputStream(input, BitConverter.GetBytes(this.crc), new Crc32Check()))
        {
            if (!base.VerifyHash(output, checkedStream, progress, callback))
            {
                return false;
            }
            checkedStream.Verify();
        }
        return true;
    }
}

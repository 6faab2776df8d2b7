/*
 * Accumulates size totals and a running check value over pairs of uncompressed and compressed
 * sizes, so that two trackers fed the same records can be compared with IsSameAs. Each AddRecord
 * call updates the totals and feeds both sizes into the ICheck chosen at construction.
 */
using System;

using SharpCabLib.Check;

internal sealed class ChecksumTracker
{
    private long _uncompressedSize;
    private long _compressedSize;
    private long _sizes;
    private long _files;
    private ICheck _check;

    public ChecksumTracker()
    {
        try
        {
            //Try to inject the HashCheck first
            _check = new HashCheck();
        }
        catch (InvalidOperationException)
        {
            //This platform does not support the use of HashCheck. Use Crc32Check instead.
            _check = new Crc32Check();
        }
    }

    public void AddRecord(long uncompressed, long compressed)
    {
        // Rounds the uncompressed size up to a multiple of four before adding, e.g. 5 becomes 8
        // and 8 stays 8.
        _uncompressedSize += (uncompressed + 3L) & -4L;
        _compressedSize += compressed;
        _files += CabinetUtil.CalculateEnteringBits(uncompressed) + CabinetUtil.CalculateEnteringBits(compressed);
        ++_sizes;

        // Packs both sizes as two 8-byte values in host byte order into one 16-byte record for the
        // check.
        byte[] appendBytes = new byte[16];

        byte[] arrA = BitConverter.GetBytes(uncompressed);
        Array.Copy(arrA, appendBytes, arrA.Length);
        byte[] arrB = BitConverter.GetBytes(compressed);
        Array.Copy(arrB, 0, appendBytes, arrA.Length, arrB.Length);

        _check.Update(appendBytes, 0, appendBytes.Length);
    }

    public bool IsSameAs(ChecksumTracker obj)
    {
        if (_uncompressedSize != obj._uncompressedSize)
        {
            return false;
        }
        if (_compressedSize != obj._compressedSize)
        {
            return false;
        }
        if (_files != obj._files)
        {
            return false;
        }
        byte[] arrayA = _check.Finish();
        if (!BitOps.Equals(arrayA, obj._check.Finish(), arrayA.Length))
        {
            return false;
        }
        return true;
    }
}

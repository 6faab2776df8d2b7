/*
 * Declares a disposable, resettable decompressor fed byte ranges, reporting its maximum growth,
 * input end and output bytes.
 */
using System;

namespace SharpCabLib.Compression
{
    public interface IDecompressor : IDisposable
    {
        int MaxGrowth { get; }
        bool InputFinished { get; }
        int Decompress(byte[] data, int offset, int count);
        void Reset();
        byte[] GetOutputData(int count);
    }
}

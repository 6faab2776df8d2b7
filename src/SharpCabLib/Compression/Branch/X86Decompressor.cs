using System;
using System.IO;
using SharpCompress.Compressors.Filters;

namespace SharpCabLib.Compression.Branch
{
    /// <summary>
    /// Undoes the x86 branch (BCJ) filter on a whole stream: the stream is read to its end and
    /// converted in one pass (SharpCompress does the conversion), then handed out in pieces.
    /// </summary>
    public class X86Decompressor : IDecompressor
    {
        private Stream stream;
        private byte[] data;
        private int position;

        public X86Decompressor(Stream stream)
        {
            this.stream = stream;
        }

        public int MaxGrowth
        {
            get { return 0; }
        }

        public bool InputFinished
        {
            get { return data != null && position >= data.Length; }
        }

        public int Decompress(byte[] buffer, int offset, int count)
        {
            if (data == null)
            {
                MemoryStream all = new MemoryStream();
                stream.CopyTo(all);
                data = all.ToArray();
                uint state = 0;
                BranchExecFilter.X86Converter(data, 0, ref state);
            }
            count = Math.Min(count, data.Length - position);
            Array.Copy(data, position, buffer, offset, count);
            position += count;
            return count;
        }

        public void Reset()
        {
            position = 0;
        }

        public byte[] GetOutputData(int count)
        {
            return new byte[count];
        }

        public void Dispose()
        {
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }
    }
}

using System;
using System.IO;

namespace SharpCabLib.Compression
{
    /// <summary>
    /// A read-only stream over what a decompressor puts out; disposing it disposes the
    /// decompressor.
    /// </summary>
    public class DecompressInputStream : Stream
    {
        private readonly IDecompressor decompressor;
        private long position;

        public DecompressInputStream(IDecompressor decompressor)
        {
            this.decompressor = decompressor;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = decompressor.Decompress(buffer, offset, count);
            position += read;
            return read;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                decompressor.Dispose();
            }
            base.Dispose(disposing);
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { return position; } set { throw new NotSupportedException(); } }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
        public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
    }
}

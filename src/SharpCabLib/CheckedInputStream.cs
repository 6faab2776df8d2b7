using System;
using System.IO;
using SharpCabLib.Check;

namespace SharpCabLib
{
    /// <summary>
    /// Passes reads through from the inner stream and feeds every byte read to a check; Verify
    /// compares the result with the expected value. Disposing it leaves the inner stream open.
    /// </summary>
    public sealed class CheckedInputStream : Stream
    {
        private readonly Stream stream;
        private readonly byte[] expected;
        private readonly ICheck check;

        public CheckedInputStream(Stream stream, byte[] expected, ICheck check)
        {
            this.stream = stream;
            this.expected = expected;
            this.check = check;
        }

        /// <summary>
        /// Throws CabException when the bytes read so far do not match the expected value.
        /// </summary>
        public void Verify()
        {
            check.Verify(expected);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = stream.Read(buffer, offset, count);
            check.Update(buffer, offset, read);
            return read;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
        public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
    }
}

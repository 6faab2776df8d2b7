using System;
using ICSharpCode.SharpZipLib.Checksum;

namespace SharpCabLib.Check
{
    /// <summary>
    /// CRC-32 (as in zip); the value is four bytes, least significant first.
    /// </summary>
    public class Crc32Check : ICheck
    {
        private readonly Crc32 crc = new Crc32();

        public int Size { get { return 4; } }

        public void Update(byte[] buffer, int offset, int count)
        {
            crc.Update(new ArraySegment<byte>(buffer, offset, count));
        }

        public virtual byte[] Finish()
        {
            return BitConverter.GetBytes((uint)crc.Value);
        }

        public void Verify(byte[] signature)
        {
            HashCheck.Verify(signature, Finish());
        }
    }
}

using System;
using System.Security.Cryptography;

namespace SharpCabLib.Check
{
    /// <summary>
    /// A check made by a hash algorithm, SHA-1 unless another is given.
    /// </summary>
    public class HashCheck : ICheck
    {
        private readonly HashAlgorithm algorithm;

        public HashCheck() : this(new SHA1Managed())
        {
        }

        public HashCheck(HashAlgorithm algorithm)
        {
            this.algorithm = algorithm;
        }

        public int Size { get { return algorithm.HashSize / 8; } }

        public void Update(byte[] buffer, int offset, int count)
        {
            algorithm.TransformBlock(buffer, offset, count, null, 0);
        }

        public byte[] Finish()
        {
            algorithm.TransformFinalBlock(new byte[0], 0, 0);
            return algorithm.Hash;
        }

        public void Verify(byte[] signature)
        {
            Verify(signature, Finish());
        }

        internal static void Verify(byte[] expected, byte[] actual)
        {
            if (expected == null || expected.Length != actual.Length)
            {
                throw new CabException("Checksum mismatch: the data is damaged.");
            }
            for (int i = 0; i < actual.Length; i++)
            {
                if (expected[i] != actual[i])
                {
                    throw new CabException("Checksum mismatch: the data is damaged.");
                }
            }
        }
    }
}

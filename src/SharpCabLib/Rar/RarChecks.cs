using System;
using System.Security.Cryptography;
using SharpCabLib.Check;

namespace SharpCabLib.Rar
{
    /// <summary>
    /// CRC-32 of a RAR entry. With a key (an encrypted RAR 5 entry) the stored value is
    /// HMAC-SHA256(key, crc) folded to four bytes.
    /// </summary>
    public class RarCrc32Check : Crc32Check
    {
        private readonly byte[] key;

        public RarCrc32Check(byte[] key)
        {
            this.key = key;
        }

        public override byte[] Finish()
        {
            byte[] crc = base.Finish();
            if (key == null)
            {
                return crc;
            }
            byte[] digest = new HMACSHA256(key).ComputeHash(crc);
            byte[] folded = new byte[4];
            for (int i = 0; i < digest.Length; i++)
            {
                folded[i & 3] ^= digest[i];
            }
            return folded;
        }
    }

    /// <summary>
    /// BLAKE2sp (eight BLAKE2s leaves over 64-byte stripes and a root) as RAR 5 uses it. With a
    /// key (an encrypted entry) the stored value is HMAC-SHA256(key, digest).
    /// </summary>
    public class RarBlake2SPCheck : ICheck
    {
        private static readonly uint[] IV = { 0x6A09E667, 0xBB67AE85, 0x3C6EF372, 0xA54FF53A, 0x510E527F, 0x9B05688C, 0x1F83D9AB, 0x5BE0CD19 };
        private static readonly byte[,] Sigma = {
            { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },
            { 14, 10, 4, 8, 9, 15, 13, 6, 1, 12, 0, 2, 11, 7, 5, 3 },
            { 11, 8, 12, 0, 5, 2, 15, 13, 10, 14, 3, 6, 7, 1, 9, 4 },
            { 7, 9, 3, 1, 13, 12, 11, 14, 2, 6, 5, 10, 4, 0, 15, 8 },
            { 9, 0, 5, 7, 2, 4, 10, 15, 14, 1, 11, 12, 6, 8, 3, 13 },
            { 2, 12, 6, 10, 0, 11, 8, 3, 4, 13, 7, 5, 15, 14, 1, 9 },
            { 12, 5, 1, 15, 14, 13, 4, 10, 0, 7, 6, 3, 9, 2, 8, 11 },
            { 13, 11, 7, 14, 12, 1, 3, 9, 5, 0, 15, 4, 8, 6, 2, 10 },
            { 6, 15, 14, 9, 11, 3, 0, 8, 12, 2, 13, 7, 1, 4, 10, 5 },
            { 10, 2, 8, 4, 7, 6, 1, 5, 15, 11, 9, 14, 3, 12, 13, 0 } };

        private readonly byte[] key;
        private readonly Blake2s[] leaves = new Blake2s[8];
        private readonly byte[] stripe = new byte[64];
        private int stripeLength;
        private int leaf;

        public RarBlake2SPCheck(byte[] key)
        {
            this.key = key;
            for (int i = 0; i < 8; i++)
            {
                leaves[i] = new Blake2s((ulong)i, 0, i == 7);
            }
        }

        public int Size
        {
            get { return 32; }
        }

        public void Update(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                // A full stripe is handed on only once more data follows, so the last one is
                // finished as the leaf's final block.
                if (stripeLength == 64)
                {
                    leaves[leaf].Update(stripe);
                    leaf = (leaf + 1) & 7;
                    stripeLength = 0;
                }
                int take = Math.Min(64 - stripeLength, count);
                Array.Copy(buffer, offset, stripe, stripeLength, take);
                stripeLength += take;
                offset += take;
                count -= take;
            }
        }

        public byte[] Finish()
        {
            if (stripeLength > 0)
            {
                leaves[leaf].Update(stripe, stripeLength);
                stripeLength = 0;
            }
            Blake2s root = new Blake2s(0, 1, true);
            for (int i = 0; i < 8; i++)
            {
                byte[] digest = leaves[i].Finish();
                if (i % 2 == 0)
                {
                    Array.Copy(digest, 0, stripe, 0, 32);
                }
                else
                {
                    Array.Copy(digest, 0, stripe, 32, 32);
                    root.Update(stripe);
                }
            }
            byte[] result = root.Finish();
            return key == null ? result : new HMACSHA256(key).ComputeHash(result);
        }

        public void Verify(byte[] signature)
        {
            HashCheck.Verify(signature, Finish());
        }

        /// <summary>
        /// One BLAKE2s node with a 32-byte digest, fanout 8 and depth 2. Blocks are kept back
        /// one step, since the last must be compressed with the final flag.
        /// </summary>
        private sealed class Blake2s
        {
            private readonly uint[] h = new uint[8];
            private readonly bool lastNode;
            private readonly byte[] pending = new byte[64];
            private int pendingLength = -1;
            private ulong counter;

            public Blake2s(ulong nodeOffset, int nodeDepth, bool lastNode)
            {
                this.lastNode = lastNode;
                Array.Copy(IV, h, 8);
                h[0] ^= 0x02080020u;
                h[2] ^= (uint)nodeOffset;
                h[3] ^= (uint)(nodeDepth << 16) | (32u << 24);
            }

            public void Update(byte[] block)
            {
                Update(block, 64);
            }

            public void Update(byte[] block, int length)
            {
                if (pendingLength >= 0)
                {
                    counter += (ulong)pendingLength;
                    Compress(pending, false);
                }
                Array.Clear(pending, 0, 64);
                Array.Copy(block, pending, length);
                pendingLength = length;
            }

            public byte[] Finish()
            {
                counter += (ulong)Math.Max(pendingLength, 0);
                if (pendingLength < 0)
                {
                    Array.Clear(pending, 0, 64);
                }
                Compress(pending, true);
                byte[] digest = new byte[32];
                for (int i = 0; i < 8; i++)
                {
                    Array.Copy(BitConverter.GetBytes(h[i]), 0, digest, i * 4, 4);
                }
                return digest;
            }

            private void Compress(byte[] block, bool final)
            {
                uint[] m = new uint[16];
                for (int i = 0; i < 16; i++)
                {
                    m[i] = BitConverter.ToUInt32(block, i * 4);
                }
                uint[] v = new uint[16];
                Array.Copy(h, v, 8);
                Array.Copy(IV, 0, v, 8, 8);
                v[12] ^= (uint)counter;
                v[13] ^= (uint)(counter >> 32);
                if (final)
                {
                    v[14] = ~v[14];
                    if (lastNode)
                    {
                        v[15] = ~v[15];
                    }
                }
                for (int r = 0; r < 10; r++)
                {
                    G(v, m, r, 0, 0, 4, 8, 12);
                    G(v, m, r, 1, 1, 5, 9, 13);
                    G(v, m, r, 2, 2, 6, 10, 14);
                    G(v, m, r, 3, 3, 7, 11, 15);
                    G(v, m, r, 4, 0, 5, 10, 15);
                    G(v, m, r, 5, 1, 6, 11, 12);
                    G(v, m, r, 6, 2, 7, 8, 13);
                    G(v, m, r, 7, 3, 4, 9, 14);
                }
                for (int i = 0; i < 8; i++)
                {
                    h[i] ^= v[i] ^ v[i + 8];
                }
            }

            private static void G(uint[] v, uint[] m, int r, int i, int a, int b, int c, int d)
            {
                v[a] += v[b] + m[Sigma[r, 2 * i]];
                v[d] = Rotate(v[d] ^ v[a], 16);
                v[c] += v[d];
                v[b] = Rotate(v[b] ^ v[c], 12);
                v[a] += v[b] + m[Sigma[r, 2 * i + 1]];
                v[d] = Rotate(v[d] ^ v[a], 8);
                v[c] += v[d];
                v[b] = Rotate(v[b] ^ v[c], 7);
            }

            private static uint Rotate(uint x, int n)
            {
                return (x >> n) | (x << (32 - n));
            }
        }
    }
}

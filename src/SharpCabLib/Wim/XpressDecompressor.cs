using System;

namespace SharpCabLib.Wim
{
    /// <summary>
    /// Unpacks one XPRESS (LZ77 + Huffman) chunk of a WIM resource: 256 bytes of 4-bit code
    /// lengths for 512 symbols, then a bit stream of 16-bit little-endian words. Symbols below
    /// 256 are literals; the others give a match length (low 4 bits) and the bit count of its
    /// offset, with longer lengths in extra bytes between the words.
    /// </summary>
    internal static class XpressDecompressor
    {
        public static void Decompress(byte[] input, int start, int length, byte[] output, int outputLength)
        {
            byte[] lengths = new byte[512];
            for (int i = 0; i < 256; i++)
            {
                lengths[2 * i] = (byte)(input[start + i] & 0x0F);
                lengths[2 * i + 1] = (byte)(input[start + i] >> 4);
            }
            ushort[] table = BuildTable(lengths);
            int end = start + length;
            int position = start + 256;
            uint bits = ((uint)Word(input, position, end) << 16) | Word(input, position + 2, end);
            position += 4;
            int extra = 16;
            int done = 0;
            while (done < outputLength)
            {
                int symbol = table[bits >> 17];
                Consume(ref bits, ref extra, lengths[symbol], input, ref position, end);
                if (symbol < 256)
                {
                    output[done++] = (byte)symbol;
                    continue;
                }
                symbol -= 256;
                int matchLength = symbol & 0x0F;
                int offsetBits = symbol >> 4;
                if (matchLength == 15)
                {
                    matchLength = input[position++];
                    if (matchLength == 255)
                    {
                        matchLength = Word(input, position, end) - 15;
                        position += 2;
                    }
                    matchLength += 15;
                }
                matchLength += 3;
                int offset = (int)(offsetBits == 0 ? 0 : bits >> (32 - offsetBits)) + (1 << offsetBits);
                Consume(ref bits, ref extra, offsetBits, input, ref position, end);
                if (offset > done)
                {
                    throw new CabException("Bad XPRESS data.");
                }
                for (int i = 0; i < matchLength && done < outputLength; i++, done++)
                {
                    output[done] = output[done - offset];
                }
            }
        }

        private static void Consume(ref uint bits, ref int extra, int count, byte[] input, ref int position, int end)
        {
            bits <<= count;
            extra -= count;
            if (extra < 0)
            {
                bits |= (uint)Word(input, position, end) << -extra;
                position += 2;
                extra += 16;
            }
        }

        private static ushort Word(byte[] input, int position, int end)
        {
            return position + 1 < end ? (ushort)(input[position] | (input[position + 1] << 8)) : (ushort)0;
        }

        /// <summary>
        /// A 15-bit lookup table for the canonical code: codes are given out by length, then by
        /// symbol.
        /// </summary>
        private static ushort[] BuildTable(byte[] lengths)
        {
            ushort[] table = new ushort[1 << 15];
            int code = 0;
            for (int length = 1; length <= 15; length++)
            {
                for (int symbol = 0; symbol < lengths.Length; symbol++)
                {
                    if (lengths[symbol] == length)
                    {
                        int first = code << (15 - length);
                        int count = 1 << (15 - length);
                        if (first + count > table.Length)
                        {
                            throw new CabException("Bad XPRESS code lengths.");
                        }
                        for (int i = 0; i < count; i++)
                        {
                            table[first + i] = (ushort)symbol;
                        }
                        code++;
                    }
                }
                code <<= 1;
            }
            return table;
        }
    }
}

using System;
using SharpCabLib;

/// <summary>
/// One LZX Huffman tree: its code lengths, kept from block to block, and a lookup table
/// over the top 16 bits of the decoder's bit buffer. Trees other than the pretree read their
/// lengths as deltas through the pretree.
/// </summary>
internal sealed class HuffmanTable
{
	private const int LookupBits = 16;
	public readonly byte[] Lengths;
	private readonly int tableBits;
	private readonly LzxDecompressor owner;
	private readonly HuffmanTable pretree;
	private ushort[] table;

	public HuffmanTable(int symbols, int tableBits, LzxDecompressor owner, HuffmanTable pretree)
	{
		this.Lengths = new byte[symbols];
		this.tableBits = tableBits;
		this.owner = owner;
		this.pretree = pretree;
	}

	/// <summary>
	/// Clears the code lengths, as at the start of a stream.
	/// </summary>
	public void Reset()
	{
		Array.Clear(this.Lengths, 0, this.Lengths.Length);
		this.table = null;
	}

	/// <summary>
	/// Drops the lookup table at the start of a block; the lengths stay for the deltas.
	/// </summary>
	public void ClearTable()
	{
		this.table = null;
	}

	/// <summary>
	/// Reads the lengths of symbols first to last - 1: a pretree of 20 four-bit lengths, then
	/// pretree codes that change a length by a delta (0-16) or give runs (17: 4-19 zeros, 18:
	/// 20-51 zeros, 19: 4-5 times one delta).
	/// </summary>
	public void ReadLengths(int first, int last)
	{
		for (int i = 0; i < this.pretree.Lengths.Length; i++)
		{
			this.pretree.Lengths[i] = (byte)this.owner.ReadBits(4);
		}
		this.pretree.BuildTable();
		int x = first;
		while (x < last)
		{
			int z = this.pretree.DecodeSymbol(this.owner.GetBitBuffer());
			if (z == 17)
			{
				int run = this.owner.ReadBits(4) + 4;
				for (; run > 0 && x < last; run--)
				{
					this.Lengths[x++] = 0;
				}
			}
			else if (z == 18)
			{
				int run = this.owner.ReadBits(5) + 20;
				for (; run > 0 && x < last; run--)
				{
					this.Lengths[x++] = 0;
				}
			}
			else if (z == 19)
			{
				int run = this.owner.ReadBits(1) + 4;
				z = this.pretree.DecodeSymbol(this.owner.GetBitBuffer());
				byte length = (byte)((this.Lengths[x] + 17 - z) % 17);
				for (; run > 0 && x < last; run--)
				{
					this.Lengths[x++] = length;
				}
			}
			else
			{
				this.Lengths[x] = (byte)((this.Lengths[x] + 17 - z) % 17);
				x++;
			}
		}
	}

	/// <summary>
	/// Reads the aligned-offset tree: eight three-bit lengths.
	/// </summary>
	public void ReadAlignedLengths()
	{
		for (int i = 0; i < this.Lengths.Length; i++)
		{
			this.Lengths[i] = (byte)this.owner.ReadBits(3);
		}
	}

	/// <summary>
	/// Builds the lookup table from the lengths (canonical codes: by length, then by symbol).
	/// A tree without codes is allowed; one with too many codes is not.
	/// </summary>
	public void BuildTable()
	{
		this.table = new ushort[1 << LookupBits];
		int code = 0;
		for (int length = 1; length <= LookupBits; length++)
		{
			for (int symbol = 0; symbol < this.Lengths.Length; symbol++)
			{
				if (this.Lengths[symbol] == length)
				{
					int start = code << (LookupBits - length);
					int count = 1 << (LookupBits - length);
					if (start + count > this.table.Length)
					{
						throw new CabException("Bad LZX code lengths.");
					}
					for (int i = 0; i < count; i++)
					{
						this.table[start + i] = (ushort)symbol;
					}
					code++;
				}
			}
			code <<= 1;
		}
	}

	/// <summary>
	/// Decodes one symbol from the top of the bit buffer and consumes its code.
	/// </summary>
	public int DecodeSymbol(int bitBuffer)
	{
		int symbol = this.table[BitOps.ShiftRightUnsigned(bitBuffer, 32 - LookupBits)];
		this.owner.ConsumeBits(this.Lengths[symbol]);
		return symbol;
	}
}

/// <summary>
/// Bit helpers for the decoders.
/// </summary>
internal static class BitOps
{
	/// <summary>
	/// Shifts right without carrying the sign bit.
	/// </summary>
	public static int ShiftRightUnsigned(int value, int shift)
	{
		return (int)((uint)value >> shift);
	}
}

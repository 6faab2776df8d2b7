/*
 * Computes a keyed digest whose output length is configurable, on top of one shared DigestState.
 * The constructor derives the starting state, the optional key block and the output length from
 * the options, then calls Initialize. Initialize reloads that state and feeds the key block first,
 * HashCore streams data in, and HashFinal shortens the result. BigEndianBytes reads 16-, 32- and
 * 64-bit integers most-significant byte first.
 */
using System;

internal sealed class ChecksumAlgorithm : DigestAlgorithmBase
{
	private readonly ulong[] initialState;
	private readonly byte[] keyBlock;
	private readonly int outputLength;

	private readonly DigestState state = new DigestState();

	/// <summary>
	/// Initialization routine
	/// </summary>
	public ChecksumAlgorithm(DigestOptions options)
	{
		// A null options argument falls back to DefaultOptions, built with 64.
		if (options == null)
		{
			options = DefaultOptions;
		}

		initialState = KeyExpander.auc(options, null);

		byte[] key = options.aqg();
		// A null or empty key leaves keyBlock null, so Initialize feeds no key block; otherwise
		// the key is zero-padded into a 128-byte block.
		if (key != null && key.Length != 0)
		{
			keyBlock = new byte[128];
			Array.Copy(key, keyBlock, key.Length);
		}

		outputLength = options.aqh();
		// Must run last, because Initialize reads both initialState and keyBlock.
		Initialize();
	}

	private static readonly DigestOptions DefaultOptions = new DigestOptions(64);

	/// <summary>
	/// Resets the state and feeds the key block, if any
	/// </summary>
	public override void Initialize()
	{
		state.aoz(initialState);
		if (keyBlock != null) state.apa(keyBlock, 0, keyBlock.Length);
	}

	/// <summary>
	/// Returns the digest, cut to the configured output length
	/// </summary>
	public override byte[] HashFinal()
	{
		byte[] local = state.apb();
		// For example, a 64-byte state result with an outputLength of 32 returns its first 32
		// bytes.
		if (outputLength != local.Length)
		{
			byte[] result = new byte[outputLength];
			Array.Copy(local, result, result.Length);
			return result;
		}

		return local;
	}

	/// <summary>
	/// Feeds data into the state
	/// </summary>
	/// <param name="array">Data buffer</param>
	/// <param name="offset">Data offset</param>
	/// <param name="count">Length of data</param>
	public override void HashCore(byte[] array, int offset, int count)
	{
		state.apa(array, offset, count);
	}
}

internal sealed class BigEndianBytes
{
	private BigEndianBytes()
	{
	}

	public static short ReadInt16BigEndian(byte[] bytes, int offset)
	{
		return (short)((bytes[offset] << 8) | bytes[offset + 1]);
	}

	public static int ReadInt32BigEndian(byte[] bytes, int offset)
	{
		return (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
	}

	public static long ReadInt64BigEndian(byte[] bytes, int offset)
	{
		int high = (bytes[offset] << 24) | (bytes[offset + 1] << 16) | (bytes[offset + 2] << 8) | bytes[offset + 3];
		int low = (bytes[offset + 4] << 24) | (bytes[offset + 5] << 16) | (bytes[offset + 6] << 8) | bytes[offset + 7];
		// Casting low to uint stops sign extension. Without it, a low of 0x80000000 would set
		// every bit of the upper half.
		return ((long)high << 32) | (uint)low;
	}

	public static ushort ReadUInt16BigEndian(byte[] bytes, int offset)
	{
		return (ushort)ReadInt16BigEndian(bytes, offset);
	}

	public static uint ReadUInt32BigEndian(byte[] bytes, int offset)
	{
		return (uint)ReadInt32BigEndian(bytes, offset);
	}

	public static ulong ReadUInt64BigEndian(byte[] bytes, int offset)
	{
		return (ulong)ReadInt64BigEndian(bytes, offset);
	}
}

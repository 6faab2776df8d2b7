using System;

/// <summary>
/// The key stream of the hidden-string reader (<see cref="StringTable"/>). Its logic and the
/// encrypted resource it reads are not in this source, so it decodes nothing: a lookup stops at
/// the missing resource before it gets here, and this throws if it ever does.
/// </summary>
internal static class KeystreamCipher
{
	internal static byte[] ApplyKeystream(byte[] key, byte[] data)
	{
		throw new NotSupportedException("The hidden strings are not in this source.");
	}
}

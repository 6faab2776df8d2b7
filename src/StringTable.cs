using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Text;

/// <summary>
/// Resolves embedded protected strings by token, caching each result so every token is read from
/// the resource once.
/// </summary>
internal static class StringTable
{
	private const int WordCount = 11576;
	private const int s_Seed = 1706895048;
	private const string s_WordTag = "\u2000\u2003\u2002\u200B\u2005\u200B\u2007\u2006\u2002\u200B\u2004\u2002";

	private static readonly Dictionary<int, string> s_WordDictionary = new Dictionary<int, string>(WordCount);
	private static BinaryReader s_Reader;
	private static byte[] s_Key;
	private static short s_DefaultKey;
	private static bool s_Temper;
	private static byte[] s_PublicKey;
	private static bool s_WordDictionaryInitialized;

	[global::System.Runtime.CompilerServices.MethodImpl(
        global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal static string LookupString(int token)
	{
		string result;
		// Once every entry is cached the reader is closed, so this path never takes the lock; an
		// unknown token then yields null.
		if (s_WordDictionaryInitialized)
		{
			s_WordDictionary.TryGetValue(token, out result);
			return result;
		}

		// Recheck under the lock, since another thread may have cached this token after the
		// unlocked check.
		lock (s_WordDictionary)
		{
			string s;
			if (s_WordDictionary.TryGetValue(token, out s))
			{
				return s;
			}

			// The resource is opened lazily on the first miss and its header read once.
			if (s_Reader == null)
			{
				var assembly = Assembly.GetExecutingAssembly();
				s_Temper = false;

				s_Reader = new BinaryReader(assembly.GetManifestResourceStream(s_WordTag));
				short keyLength = (short)(s_Reader.ReadInt16() ^ (short)20954);

				// A zero key length means there is no shared key; a per-entry key length may
				// follow each entry instead.
				if (keyLength == 0)
				{
					s_DefaultKey = (short)(s_Reader.ReadInt16() ^ (short)27669);
				}
				else
				{
					s_Key = s_Reader.ReadBytes(keyLength);
				}

				var name = assembly.GetName();
				s_PublicKey = name.GetPublicKeyToken();

				// An empty token is treated as no token, so the extra byte mixing below is skipped
				// for unsigned assemblies.
				if (s_PublicKey != null
					&& s_PublicKey.Length == 0)
				{
					s_PublicKey = null;
				}
			}

			// The token encodes the entry's byte offset in the resource stream.
			int position = token ^ -1936646586;
			s_Reader.BaseStream.Position = position;

			byte[] key;
			if (s_Key != null)
			{
				key = s_Key;
			}
			else
			{
				short defaultKey;
				if (s_DefaultKey == -1)
				{
					defaultKey = (short)(s_Reader.ReadInt16() ^ (short)15794 ^ position);
				}
				else
				{
					defaultKey = s_DefaultKey;
				}

				if (defaultKey == 0)
				{
					key = null;
				}
				else
				{
					key = s_Reader.ReadBytes(defaultKey);
				}
			}

			int num1 = s_Reader.ReadInt32() ^ position ^ s_Seed;
			// The top bit of the length flags single-byte characters and is cleared to give the
			// real byte count.
			bool isNarrow = (num1 & int.MinValue) != 0;
			if (isNarrow)
			{
				num1 &= int.MaxValue;
			}

			byte[] buffer = KeystreamCipher.ApplyKeystream(key, s_Reader.ReadBytes(num1));
			if ((s_PublicKey != null) ^ s_Temper)
			{
				for (int index = 0; index < num1; index++)
				{
					byte b = s_PublicKey[index & 7];
					b = (byte)((b << 3) | (b >> 5));
					buffer[index] = (byte)(buffer[index] ^ b);
				}
			}

			if (isNarrow && !s_Temper)
			{
				var dest = new char[num1];
				for (int index = 0; index < num1; index++)
				{
					dest[index] = (char)buffer[index];
				}

				s = new string(dest);
			}
			else
			{
				s = Encoding.Unicode.GetString(buffer, 0, buffer.Length);
			}

			if (s_Temper)
			{
				s = ((token + num1) ^ 936568).ToString("X");
			}

			s = string.Intern(s);
			s_WordDictionary.Add(token, s);
			// When every entry has been cached, the stream and key material are released and later
			// lookups skip the lock.
			if (s_WordDictionary.Count == WordCount)
			{
				s_Reader.Close();
				s_Reader = null;
				s_Key = null;
				s_PublicKey = null;
				s_WordDictionaryInitialized = true;
			}

			return s;
		}
	}
}

/*
 * Looks up strings by integer id and decrypts each one lazily from an embedded resource stream,
 * caching the result. The first lookup opens the stream and reads a header that holds either one
 * shared key or a key-length setting; it also reads the assembly's public key token. Each id,
 * masked, is a stream position where an optional per-entry key, a masked length and the encrypted
 * bytes are stored. The bytes pass through Cipher.Decrypt and, when a token exists, a second XOR.
 * After 237 entries are cached, the reader and keys are released and later lookups only read the
 * cache.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

/// <summary>
/// 埋め込みリソースに格納された暗号化済み文字列を復号する機能
/// </summary>
internal static class ResourceStrings
{
    /// <summary>
    ///  遅延デコード時に使う一時資源（リソースの読み取り器）
    /// </summary>
    private static System.IO.BinaryReader reader;
    /// <summary>
    ///  遅延デコード時に使う一時資源（共通の鍵）
    /// </summary>
    private static byte[] sharedKey;
    /// <summary>
    ///  遅延デコード時に使う一時資源（鍵の長さ）
    /// </summary>
    private static short keyLength;
    /// <summary>
    ///  遅延デコード時に使う一時資源（数値文字列を返すフラグ）
    /// </summary>
    private static bool returnsHash;
    /// <summary>
    ///  遅延デコード時に使う一時資源（公開鍵トークン）
    /// </summary>
    private static byte[] publicKeyToken;
    /// <summary>
    ///  テーブルが解放済みの印。
    /// </summary>
    private static bool released;
    /// <summary>
    ///  キャッシュ
    /// </summary>
    private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(237);

    /// <summary>
    /// 文字列を取得する。
    /// </summary>
    /// <param name="id">識別番号</param>
    /// <returns>復号された文字列</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetString(int id)
    {
        // Once released, lookups run without the lock, and an id that was never loaded returns
        // null.
        if (released)
        {
            string cached;
            return cache.TryGetValue(id, out cached) ? cached : null;
        }

        string result;
        // The lock keeps two callers from moving the shared reader's position at the same time.
        lock (cache)
        {
            if (!cache.TryGetValue(id, out result))
            {
                if (reader == null)
                {
                    Assembly assembly = Assembly.GetExecutingAssembly();
                    returnsHash = false;
                    reader = new BinaryReader(assembly.GetManifestResourceStream("\u2007\u2003\u2002\u2000\u2004\u2006\u2007\u200B\u2009\u2005\u2005\u2001"));
                    // A masked size of zero means keys are per entry and a key-length setting
                    // follows; any other value is the length of one shared key.
                    short sz = (short)(reader.ReadInt16() ^ 0x3415);
                    if (sz == 0)
                        keyLength = (short)(reader.ReadInt16() ^ 0x2B33);
                    else
                        sharedKey = reader.ReadBytes(sz);
                    var name = assembly.GetName();
                    publicKeyToken = name.GetPublicKeyToken();
                    // An empty token is treated as no token, so the token XOR step is skipped.
                    if (publicKeyToken?.Length == 0) publicKeyToken = null;
                }
                int rkey = id ^ 0x313E7E54;
                // The masked id is the entry's absolute position in the stream.
                reader.BaseStream.Position = rkey;
                byte[] token;
                if (sharedKey != null)
                {
                    token = sharedKey;
                }
                else
                {
                    // A keyLength of -1 means each entry stores its own masked key size; a size of
                    // 0 gives a null key.
                    var keySize = keyLength == -1 ? (short)(reader.ReadInt16() ^ 0xC661 ^ rkey) : keyLength;
                    token = keySize == 0 ? null : reader.ReadBytes(keySize);
                }
                int len = reader.ReadInt32() ^ rkey ^ unchecked((int)0x81F00EEB);
                bool flag = (len & 0x80000000) != 0;
                // The high bit of the unmasked length marks single-byte characters; clearing it
                // leaves the byte count.
                if (flag) len &= 0x7FFFFFFF;
                byte[] memory = Cipher.Decrypt(token, reader.ReadBytes(len));
                if ((publicKeyToken != null) != returnsHash)
                    for (int i = 0; i < len; i++)
                    {
                        // The token is indexed with i & 7, and each byte is rotated left by 3
                        // bits: 0x81 becomes 0x0C.
                        byte rnd = publicKeyToken[i & 7];
                        rnd = (byte)((rnd << 3) | (rnd >> 5));
                        memory[i] ^= rnd;
                    }
                if (flag && !returnsHash)
                {
                    char[] chars = new char[len];
                    // Each byte is widened directly to one char.
                    for (int i = 0; i < len; i++) chars[i] = (char)memory[i];
                    result = new string(chars);
                }
                else
                {
                    // Otherwise the bytes are read as UTF-16 little-endian text.
                    result = Encoding.Unicode.GetString(memory, 0, memory.Length);
                }
                if (returnsHash) result = ((id + len) ^ 0xE4A78).ToString("X");
                result = string.Intern(result);
                cache.Add(id, result);
                // The release happens when the 237th distinct id is added, which matches the
                // dictionary's initial capacity.
                if (cache.Count == 237)
                {
                    //  使い終わった資源を解放する。
                    reader.Close();
                    reader = null;
                    publicKeyToken = null;
                    sharedKey = null;
                    released = true;
                }
            }
        }
        return result;
    }
}

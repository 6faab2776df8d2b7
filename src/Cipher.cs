/// <summary>
/// バイト列を演算するメソッドを提供します。
/// </summary>
internal static class Cipher
{
    /// <summary>
    /// バイト列を復号する。
    /// </summary>
    public static byte[] Decrypt(byte[] sliceKey, byte[] encrypted)
    {
        // Decrypts in place and returns the same array. sliceKey needs at least three bytes, and
        // the input's length seeds the state, so the same bytes at different lengths decode
        // differently.
        int slice = encrypted.Length;
        byte keyByte = sliceKey[1];
        byte last = (byte)((slice + 11) ^ (keyByte + 7));
        uint rand = (uint)(sliceKey[0] | (sliceKey[2] << 8)) + (uint)(last << 3);
        ushort helper = 0;
        for (int i = 0; i < slice; i++)
        {
            if ((i & 1) == 0)
            {
                // The state advances once for every two bytes, and its upper 16 bits supply the
                // mask for both, low byte first.
                rand = (214013 * rand) + 2531011;
                helper = (ushort)(rand >> 16);
            }
            byte helper2 = (byte)helper;
            helper >>= 8;
            byte backup = encrypted[i];
            encrypted[i] = (byte)(backup ^ keyByte ^ (last + 3) ^ helper2);
            // Chaining uses the encrypted byte, so each output depends on the byte encrypted
            // before it.
            last = backup;
        }
        return encrypted;
    }
}

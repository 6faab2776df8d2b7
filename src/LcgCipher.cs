/// <summary>
/// Decrypts the buffer in place and returns the same array. Key bytes 0 and 2, plus a byte mixed
/// from the buffer length and key byte 1, seed a linear congruential generator giving two keystream
/// bytes per step. Each output byte also XORs in key byte 1 and the previous input byte plus 3.
/// </summary>
internal static class LcgCipher
{
    public static byte[] DecryptBlock(byte[] hmacKey, byte[] buffer)
    {
        int bufferLength = buffer.Length;
        byte header = hmacKey[1];
        byte xkey = (byte)(bufferLength + 11 ^ header + 7);

        uint seed = (((uint)(hmacKey[0] | hmacKey[2] << 8)) + (uint)(xkey << 3));
        ushort next = 0;

        for (int pos = 0; pos < bufferLength; ++pos)
        {
            if ((pos & 0x1) == 0)
            {
                seed = (seed * 0x343FD + 0x269EC3);
                next = (ushort)(seed >> 16);
            }
            byte nextByte = (byte)(next);
            next >>= 8;

            byte b = buffer[pos];
            buffer[pos] = (byte)(b ^ header ^ ((xkey + 3) ^ nextByte));
            xkey = b;
        }

        return buffer;
    }
}

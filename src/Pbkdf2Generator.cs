/*
 * Derives key bytes with PBKDF2 over the given HMAC and salt. GetBytes hands out bytes from
 * _buffer, which holds one HMAC-sized block, and calls Iterate whenever it runs out. Unused bytes
 * of the last block stay in _buffer between calls, tracked by _bufferOffset and _available.
 * Iterate either starts the next numbered block or, given the last chain value kept in _b, folds
 * further HMAC rounds into the current buffer.
 */
using System;
using System.Security.Cryptography;

internal sealed class Pbkdf2Generator
{
    readonly HMAC _hmac;
    int _iterations;
    byte[] _salt;
    readonly int _nBytes;
    uint _block;
    byte[] _b;
    byte[] _buffer;
    int _bufferOffset;
    int _available;

    public Pbkdf2Generator(HMAC hmac, byte[] salt, int iterations)
    {
        if (hmac == null)
        {
            throw new ArgumentNullException("hmac", "Hmac cannot be null.");
        }

        if (salt == null)
        {
            throw new ArgumentNullException("salt", "Salt cannot be null.");
        }

        _hmac = hmac;
        _salt = salt;
        _iterations = iterations;
        // HashSize is in bits, so HMACSHA256 gives 32 bytes per block.
        _nBytes = _hmac.HashSize / 8;
        _buffer = new byte[_nBytes];
    }

    public Pbkdf2Generator(HMAC hmac, byte[] salt)
        : this(hmac, salt, 1000) //Default iterations from specification.
    {

    }

    public Pbkdf2Generator(HMAC hmac, string salt, int iterations)
        : this(hmac, System.Text.Encoding.UTF8.GetBytes(salt), iterations)
    {

    }

    public Pbkdf2Generator(HMAC hmac, string salt)
        : this(hmac, salt, 1000) //Default iterations from specification.
    {

    }

    public HMAC GetHmac()
    {
        return _hmac;
    }

    public byte[] GetSalt()
    {
        return _salt;
    }

    public int GetIterations()
    {
        return _iterations;
    }

    public void SetIterations(int iterations)
    {
        _iterations = iterations;
    }

    public byte[] GetBytes(int keyBytes, bool reset)
    {
        byte[] key = new byte[keyBytes];
        int keyOffset = 0;

        while (keyOffset < keyBytes)
        {
            //Calculate the new Buffer state
            int bufLen = _available - _bufferOffset;
            if (bufLen > 0)
            {
                // A request smaller than the leftover is served from the buffer alone, without any
                // HMAC work.
                if (keyBytes < bufLen)
                {
                    Buffer.BlockCopy(_buffer, _bufferOffset, key, 0, keyBytes);
                    _bufferOffset += keyBytes;
                    return key;
                }
                Buffer.BlockCopy(_buffer, _bufferOffset, key, 0, bufLen);
                _bufferOffset = _available = 0;
                keyOffset += bufLen;
            }

            //Calculate the new Key state
            int remaining = keyBytes - keyOffset;
            // A reset, or having already taken leftover bytes, forces a new block; otherwise the
            // chain continues from _b.
            _buffer = Iterate(reset || keyOffset > 0 ? null : _b);

            if (remaining > _nBytes)
            {
                Buffer.BlockCopy(_buffer, 0, key, keyOffset, _nBytes);
                keyOffset += _nBytes;
            }
            else
            {
                Buffer.BlockCopy(_buffer, 0, key, keyOffset, remaining);
                // The unused tail stays for the next call: with 20-byte blocks and 12 bytes taken,
                // 8 remain from offset 12.
                _bufferOffset = remaining;
                _available = _nBytes;
                return key;
            }
        }
        return key;
    }

    private byte[] Iterate(byte[] U)
    {
        int i = 0;

        byte[] result = _buffer;
        byte[] previous = U;
        if (previous == null)
        {
            // The counter rises before use, so the first block is numbered 1.
            if (++_block == uint.MaxValue) // i > (2^32 - 1)
            {
                throw new InvalidOperationException("Derived key too long.");
            }

            // Hashes the salt followed by the block number as four big-endian bytes.
            byte[] salt = new byte[_salt.Length + 4];
            Buffer.BlockCopy(_salt, 0, salt, 0, _salt.Length);
            Buffer.BlockCopy(GetBigEndianBytes(_block), 0, salt, _salt.Length, 4);

            previous = _hmac.ComputeHash(salt);

            ++i;
            result = previous;
        }

        // Starting at 1 after a fresh first round keeps the total HMAC calls per block equal to
        // _iterations.
        for (int j = i; j < _iterations; ++j)
        {
            previous = _hmac.ComputeHash(previous, 0, previous.Length);

            for (int k = 0; k < _nBytes; ++k)
            {
                result[k] ^= previous[k]; //XOR
            }
        }
        _b = previous;
        return result;
    }

    //WikiPedia: Convert an integer to a 4-octet string with the most significant byte first.
    private static byte[] GetBigEndianBytes(uint i)
    {
        byte[] bytes = BitConverter.GetBytes(i);

        // Reverses the bytes on little-endian hosts, so 1 becomes 00 00 00 01.
        if (BitConverter.IsLittleEndian)
        {
            byte[] betys = new byte[4];
            for(int j = 0; j < 4; ++j)
            {
                betys[j] = bytes[3 - j];
            }

            return betys;
        }
        return bytes;
    }
}

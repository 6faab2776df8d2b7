/// <summary>
/// ビッグエンディアンのバイト配列を数値にデコードします。
/// </summary>
internal sealed class BigEndianReader
{
    /// <summary>
    /// Private, so no instance can be made from outside; each shown member is static.
    /// </summary>
    private BigEndianReader()
    {
    }

    /// <summary>
    /// バイト配列をint16にデコードします。
    /// </summary>
    /// <param name="buffer">バイト配列</param>
    /// <param name="offset">開始オフセット</param>
    /// <returns>デコードされた値</returns>
    public static short ReadInt16(byte[] buffer, int offset)
    {
        // The byte at offset is the high byte: FF 38 gives 0xFF38, which casts to -200. It reads
        // offset and offset + 1 without bounds checks of its own.
        return (short)((buffer[offset] << 8) | buffer[offset + 1]);
    }
    /// <summary>
    /// バイト配列をint32にデコードします。
    /// </summary>
    /// <param name="buffer">バイト配列</param>
    /// <param name="offset">開始オフセット</param>
    /// <returns>デコードされた値</returns>
    public static int ReadInt32(byte[] buffer, int offset)
    {
        // Bytes are promoted to int before shifting, so a first byte of 0x80 or more sets the sign
        // bit: 80 00 00 01 gives -2147483647.
        return ((buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8)
            | buffer[offset + 3]);
    }
    /// <summary>
    /// バイト配列をint64にデコードします。
    /// </summary>
    /// <param name="buffer">バイト配列</param>
    /// <param name="offset">開始オフセット</param>
    /// <returns>デコードされた値</returns>
    public static long ReadInt64(byte[] buffer, int offset)
    {
        // The first four bytes form the high half, decoded as a signed int.
        int hiWord = (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8)
            | buffer[offset + 3];
        int loWord = (buffer[offset + 4] << 24) | (buffer[offset + 5] << 16) | (buffer[offset + 6] << 8)
            | buffer[offset + 7];
        // loWord is cast to uint so its sign bit does not spread into the upper 32 bits. A loWord
        // of -1 would otherwise sign-extend to all ones and wipe out hiWord in the OR.
        return ((long)hiWord << 32) | (uint)loWord;
    }
    /// <summary>
    /// バイト配列をuint16にデコードします。
    /// </summary>
    /// <param name="buffer">バイト配列</param>
    /// <param name="offset">開始オフセット</param>
    /// <returns>デコードされた値</returns>
    public static ushort ReadUInt16(byte[] buffer, int offset)
    {
        // This reinterprets the signed bits without a range check: FF 38 gives -200 and then
        // 65336.
        return ((ushort)BigEndianReader.ReadInt16(buffer, offset));
    }
    /// <summary>
    /// バイト配列をuint32にデコードします。
    /// </summary>
    /// <param name="buffer">バイト配列</param>
    /// <param name="offset">開始オフセット</param>
    /// <returns>デコードされた値</returns>
    public static uint ReadUInt32(byte[] buffer, int offset)
    {
        // This reinterprets the signed 32-bit result's bits, so 80 00 00 01 gives 2147483649.
        return ((uint)BigEndianReader.ReadInt32(buffer, offset));
    }
    /// <summary>
    /// バイト配列をuint64にデコードします。
    /// </summary>
    /// <param name="buffer">バイト配列</param>
    /// <param name="offset">開始オフセット</param>
    /// <returns>デコードされた値</returns>
    public static ulong ReadUInt64(byte[] buffer, int offset)
    {
        // This reinterprets the signed 64-bit bits, so a first byte of 0x80 or more gives a value
        // above long.MaxValue.
        return ((ulong)BigEndianReader.ReadInt64(buffer, offset));
    }

    /// <summary>
    /// 符号なし16bit数値配列に変換する。
    /// </summary>
    public static ushort[] ReadUInt16Array(byte[] buffer, int offset, int length)
    {
        // length is counted in bytes, and a trailing odd byte is dropped: length 5 gives two
        // values, while 0 or 1 gives an empty array.
        ushort[] values = new ushort[length / 2];
        for (int index = 0; index < values.Length; index++)
        {
            values[index] = BigEndianReader.ReadUInt16(buffer, offset);
            // offset is a local copy, so advancing it does not move the caller's position.
            offset += 2;
        }
        return values;
    }

    /// <summary>
    /// 符号あり16bit数値配列に変換する。
    /// </summary>
    public static short[] ReadInt16Array(byte[] buffer, int offset, int length)
    {
        short[] values = new short[length / 2];
        for (int index = 0; index < values.Length; index++)
        {
            values[index] = BigEndianReader.ReadInt16(buffer, offset);
            offset += 2;
        }
        return values;
    }

    /// <summary>
    /// 符号なし32bit数値配列に変換する。
    /// </summary>
    public static uint[] ReadUInt32Array(byte[] buffer, int offset, int length)
    {
        // Four bytes per element; a length of 7 yields one value and ignores three bytes.
        uint[] values = new uint[length / 4];
        for (int index = 0; index < values.Length; index++)
        {
            values[index] = BigEndianReader.ReadUInt32(buffer, offset);
            offset += 4;
        }
        return values;
    }

    /// <summary>
    /// 符号あり32bit数値配列に変換する。
    /// </summary>
    public static int[] ReadInt32Array(byte[] buffer, int offset, int length)
    {
        int[] values = new int[length / 4];
        for (int index = 0; index < values.Length; index++)
        {
            values[index] = BigEndianReader.ReadInt32(buffer, offset);
            offset += 4;
        }
        return values;
    }

    /// <summary>
    /// 符号なし64bit数値配列に変換する。
    /// </summary>
    public static ulong[] ReadUInt64Array(byte[] buffer, int offset, int length)
    {
        // Eight bytes per element, with any remainder below 8 ignored.
        ulong[] values = new ulong[length / 8];
        for (int index = 0; index < values.Length; index++)
        {
            values[index] = BigEndianReader.ReadUInt64(buffer, offset);
            offset += 8;
        }
        return values;
    }

    /// <summary>
    /// 符号あり64bit数値配列に変換する。
    /// </summary>
    public static long[] ReadInt64Array(byte[] buffer, int offset, int length)
    {
        long[] values = new long[length / 8];
        for (int index = 0; index < values.Length; index++)
        {
            values[index] = BigEndianReader.ReadInt64(buffer, offset);
            offset += 8;
        }
        return values;
    }

    /// <summary>
    /// 符号なし固定小数点数配列に変換する。
    /// </summary>
    public static FixedU16[] ReadFixedUArray(byte[] buffer, int offset, int length)
    {
        // Each 4-byte word is handed to FixedU16 as its raw value, not as a whole number.
        FixedU16[] values = new FixedU16[length / 4];
        for (int index = 0; index < values.Length; index++)
        {
            values[index] = new FixedU16(BigEndianReader.ReadUInt32(buffer, offset));
            offset += 4;
        }
        return values;
    }
    /// <summary>
    /// 固定小数点数配列に変換する。
    /// </summary>
    public static Fixed16[] ReadFixedArray(byte[] buffer, int offset, int length)
    {
        Fixed16[] values = new Fixed16[length / 4];
        for (int index = 0; index < values.Length; index++)
        {
            // The signed word becomes Fixed16's raw value, so 00 01 00 00 gives raw 65536.
            values[index] = new Fixed16(BigEndianReader.ReadInt32(buffer, offset));
            offset += 4;
        }
        return values;
    }
}

/*
 * Unsigned fixed-point number stored as a raw ushort with 8 fractional bits. FromWhole scales a
 * whole number, the operators defer to Equals, and Compare subtracts the raw values.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// 符号なし固定小数点数（符号なし16bit整数、小数部8bit）
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal partial struct FixedU8 : IComparable, IFormattable
{
    private readonly ushort rawValue;

    /// <summary>
    /// 整数値から固定小数点数を生成する。
    /// </summary>
    /// <param name="int32Value">符号なし16bit整数値</param>
    /// <returns>固定小数点数</returns>
    public static FixedU8 FromWhole(ushort int32Value)
    {
        // The cast to ushort truncates, so only whole values 0 to 255 survive: 3 becomes 768, but
        // 256 becomes 0.
        return new FixedU8((ushort)(int32Value * 256));
    }

    /// <summary>
    /// 等値判定演算子
    /// </summary>
    public static bool operator ==(FixedU8 left, FixedU8 right)
    {
        return left.Equals(right);
    }
    /// <summary>
    /// 非等値判定演算子
    /// </summary>
    public static bool operator !=(FixedU8 left, FixedU8 right)
    {
        return !left.Equals(right);
    }
    /// <summary>
    /// 大小比較
    /// </summary>
    public static int Compare(FixedU8 left, FixedU8 right)
    {
        // Both ushort values are promoted to int, so the difference cannot overflow. The result is
        // the raw gap, such as 768 - 256 = 512, not just -1, 0 or 1.
        return left.rawValue - right.rawValue;
    }
}

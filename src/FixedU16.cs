/*
 * Unsigned fixed-point number stored as a raw uint with 16 fractional bits. FromWhole scales a
 * whole number into raw form, equality defers to Equals, and Compare orders by the raw value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// 符号なし固定小数点数（符号なし32bit整数、小数部16bit）
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal partial struct FixedU16 : IComparable, IFormattable
{
    private readonly uint rawValue;

    /// <summary>
    /// 整数値から固定小数点数を生成する。
    /// </summary>
    /// <param name="numerator">整数値</param>
    /// <returns>固定小数点数</returns>
    public static FixedU16 FromWhole(uint numerator)
    {
        // Example: 2 becomes raw 131072. Whole values above 65535 do not fit in 32 bits and wrap.
        return new FixedU16(numerator * 65536u);
    }

    /// <summary>
    /// 等値判定演算子
    /// </summary>
    public static bool operator ==(FixedU16 left, FixedU16 right)
    {
        return left.Equals(right);
    }

    /// <summary>
    /// 非等値判定演算子
    /// </summary>
    public static bool operator !=(FixedU16 left, FixedU16 right)
    {
        return !left.Equals(right);
    }

    /// <summary>
    /// 大小比較
    /// </summary>
    public static int Compare(FixedU16 left, FixedU16 right)
    {
        // This uses uint.CompareTo, so only the sign of the result has meaning, not its size.
        return left.rawValue.CompareTo(right.rawValue);
    }
}

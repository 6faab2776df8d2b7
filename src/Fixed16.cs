/*
 * Signed fixed-point number stored as a raw int with 16 fractional bits. FromWhole scales a whole
 * number into the raw form; the operators defer to Equals, and Compare orders values by their raw
 * bits.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// 固定小数点数（符号あり32bit整数）
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal partial struct Fixed16 : IComparable, IFormattable
{
    private readonly int rawValue;

    /// <summary>
    /// 整数値から固定小数点数を生成する。
    /// </summary>
    /// <param name="int32Value">符号あり32bit整数値</param>
    /// <returns>固定小数点数</returns>
    public static Fixed16 FromWhole(int int32Value)
    {
        // Example: 3 becomes raw 196608. Whole values outside -32768..32767 do not fit in the raw
        // int.
        return new Fixed16(int32Value * 65536);
    }

    /// <summary>
    /// 等値判定演算子
    /// </summary>
    public static bool operator ==(Fixed16 left, Fixed16 right)
    {
        return left.Equals(right);
    }
    /// <summary>
    /// 非等値判定演算子
    /// </summary>
    public static bool operator !=(Fixed16 left, Fixed16 right)
    {
        return !left.Equals(right);
    }
    /// <summary>
    /// 大小比較
    /// </summary>
    public static int Compare(Fixed16 left, Fixed16 right)
    {
        // Both raw values share the same scale, so comparing them gives the same order as
        // comparing the real values.
        return left.rawValue.CompareTo(right.rawValue);
    }
}

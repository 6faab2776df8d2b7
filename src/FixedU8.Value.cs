using System;

/// <summary>
/// 固定小数点数（符号なし16bit整数、小数部8bit）の生の値、比較、等値、文字列化
/// </summary>
internal partial struct FixedU8
{
    /// <summary>
    /// 生の値（値 × 256）から固定小数点数を生成する。
    /// </summary>
    public FixedU8(ushort rawValue)
    {
        this.rawValue = rawValue;
    }

    public int CompareTo(object obj)
    {
        if (!(obj is FixedU8))
        {
            throw new ArgumentException("Object must be of type FixedU8.", "obj");
        }
        return rawValue.CompareTo(((FixedU8)obj).rawValue);
    }

    public override bool Equals(object obj)
    {
        return (obj is FixedU8) && ((FixedU8)obj).rawValue == rawValue;
    }

    public override int GetHashCode()
    {
        return rawValue;
    }

    public string ToString(string format, IFormatProvider formatProvider)
    {
        return (rawValue / 256.0).ToString(format, formatProvider);
    }
}

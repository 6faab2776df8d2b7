using System;

/// <summary>
/// 固定小数点数（符号なし32bit整数、小数部16bit）の生の値、比較、等値、文字列化
/// </summary>
internal partial struct FixedU16
{
    /// <summary>
    /// 生の値（値 × 65536）から固定小数点数を生成する。
    /// </summary>
    public FixedU16(uint rawValue)
    {
        this.rawValue = rawValue;
    }

    public int CompareTo(object obj)
    {
        if (!(obj is FixedU16))
        {
            throw new ArgumentException("Object must be of type FixedU16.", "obj");
        }
        return rawValue.CompareTo(((FixedU16)obj).rawValue);
    }

    public override bool Equals(object obj)
    {
        return (obj is FixedU16) && ((FixedU16)obj).rawValue == rawValue;
    }

    public override int GetHashCode()
    {
        return rawValue.GetHashCode();
    }

    public string ToString(string format, IFormatProvider formatProvider)
    {
        return (rawValue / 65536.0).ToString(format, formatProvider);
    }
}

using System;

/// <summary>
/// 固定小数点数（符号あり32bit整数、小数部16bit）の生の値、比較、等値、文字列化
/// </summary>
internal partial struct Fixed16
{
    /// <summary>
    /// 生の値（値 × 65536）から固定小数点数を生成する。
    /// </summary>
    public Fixed16(int rawValue)
    {
        this.rawValue = rawValue;
    }

    public int CompareTo(object obj)
    {
        if (!(obj is Fixed16))
        {
            throw new ArgumentException("Object must be of type Fixed16.", "obj");
        }
        return rawValue.CompareTo(((Fixed16)obj).rawValue);
    }

    public override bool Equals(object obj)
    {
        return (obj is Fixed16) && ((Fixed16)obj).rawValue == rawValue;
    }

    public override int GetHashCode()
    {
        return rawValue;
    }

    public string ToString(string format, IFormatProvider formatProvider)
    {
        return (rawValue / 65536.0).ToString(format, formatProvider);
    }
}

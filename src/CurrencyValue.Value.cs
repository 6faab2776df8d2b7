using System;

/// <summary>
/// The formatting and conversions of CurrencyValue, all through its decimal value: the stored
/// integer is the amount times 10,000, as an OLE CY.
/// </summary>
internal partial struct CurrencyValue
{
    public override int GetHashCode()
    {
        return m_value.GetHashCode();
    }

    public override string ToString()
    {
        return ToString(null, null);
    }

    public string ToString(string format, IFormatProvider formatProvider)
    {
        return decimal.FromOACurrency(m_value).ToString(format, formatProvider);
    }

    /// <summary>
    /// The general format: the digits of the amount, with only the decimals it has (at most four).
    /// </summary>
    public string GetFormatString()
    {
        return "0.####";
    }

    private decimal Value
    {
        get { return decimal.FromOACurrency(m_value); }
    }

    bool IConvertible.ToBoolean(IFormatProvider provider) { return m_value != 0; }
    byte IConvertible.ToByte(IFormatProvider provider) { return Convert.ToByte(Value, provider); }
    char IConvertible.ToChar(IFormatProvider provider) { return Convert.ToChar(Value, provider); }
    DateTime IConvertible.ToDateTime(IFormatProvider provider) { return Convert.ToDateTime(Value, provider); }
    decimal IConvertible.ToDecimal(IFormatProvider provider) { return Value; }
    double IConvertible.ToDouble(IFormatProvider provider) { return Convert.ToDouble(Value, provider); }
    short IConvertible.ToInt16(IFormatProvider provider) { return Convert.ToInt16(Value, provider); }
    int IConvertible.ToInt32(IFormatProvider provider) { return Convert.ToInt32(Value, provider); }
    long IConvertible.ToInt64(IFormatProvider provider) { return Convert.ToInt64(Value, provider); }
    sbyte IConvertible.ToSByte(IFormatProvider provider) { return Convert.ToSByte(Value, provider); }
    float IConvertible.ToSingle(IFormatProvider provider) { return Convert.ToSingle(Value, provider); }
    string IConvertible.ToString(IFormatProvider provider) { return ToString(null, provider); }
    ushort IConvertible.ToUInt16(IFormatProvider provider) { return Convert.ToUInt16(Value, provider); }
    uint IConvertible.ToUInt32(IFormatProvider provider) { return Convert.ToUInt32(Value, provider); }
    ulong IConvertible.ToUInt64(IFormatProvider provider) { return Convert.ToUInt64(Value, provider); }

    object IConvertible.ToType(Type conversionType, IFormatProvider provider)
    {
        if (conversionType == typeof(CurrencyValue))
        {
            return this;
        }
        return Convert.ChangeType(Value, conversionType, provider);
    }
}

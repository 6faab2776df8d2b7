/*
 * Stores a currency amount as one 64-bit integer holding the value times 10000, so four decimal
 * places are kept exactly. Input from strings, decimals and other objects goes through
 * decimal.ToOACurrency into that integer, and decimal.FromOACurrency or division by 10000 turns it
 * back into a number. All operators and comparisons work on the raw integer. Every
 * constructor-like method builds the struct by assigning the single field directly.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)] 
internal partial struct CurrencyValue : IComparable, IFormattable, IConvertible 
{
    /// <summary>
    /// Parses with the current culture, then scales: "12.34" becomes decimal 12.34 and then raw
    /// 123400; a value outside the currency range makes ToOACurrency throw.
    /// </summary>
    public static CurrencyValue Parse(string s)
    {
        CurrencyValue r;
        r.m_value = decimal.ToOACurrency(decimal.Parse(s));
        return r;
    }

    public static CurrencyValue Parse(string s, IFormatProvider provider)
    {
        CurrencyValue r;
        r.m_value = decimal.ToOACurrency(decimal.Parse(s, provider));
        return r;
    }

    public static CurrencyValue Parse(string s, System.Globalization.NumberStyles styles)
    {
        CurrencyValue r;
        r.m_value = decimal.ToOACurrency(decimal.Parse(s, styles));
        return r;
    }

    public static CurrencyValue Parse(string s, System.Globalization.NumberStyles styles, IFormatProvider provider)
    {
        CurrencyValue r;
        r.m_value = decimal.ToOACurrency(decimal.Parse(s, styles, provider));
        return r;
    }

    /// <summary>
    /// Any exception from parsing or scaling, including a format or overflow error, is caught, so
    /// the result is 0 with false rather than a throw.
    /// </summary>
    public static bool TryParse(string s, System.Globalization.NumberStyles styles, IFormatProvider provider, out CurrencyValue result)
    {
        try
        {
            result.m_value = decimal.ToOACurrency(decimal.Parse(s, styles, provider));
            return true;
        }
        catch (System.Exception )
        {
            result.m_value = 0;
            return false;
        }
    }

    /// <summary>
    /// The raw long minimum, which is -922337203685477.5808 in currency units.
    /// </summary>
    public static CurrencyValue MinimumValue() 
    {
        CurrencyValue r;
        r.m_value = System.Int64.MinValue;
        return r; 
    }

    public static CurrencyValue MaximumValue() 
    {
        CurrencyValue r;
        r.m_value = System.Int64.MaxValue;
        return r;
    }

    /// <summary>
    /// Takes an already scaled value: FromInt64(15000) is 1.5, not 15000.
    /// </summary>
    public static CurrencyValue FromInt64(long scaled)
    {
        CurrencyValue r;
        r.m_value = scaled;
        return r;
    }

    /// <summary>
    /// Reads the first eight bytes in the machine's byte order, so the array must hold at least
    /// eight bytes; ToBytes gives the reverse.
    /// </summary>
    public static CurrencyValue FromBytes(byte[] b)
    {
        CurrencyValue r;
        r.m_value = BitConverter.ToInt64(b, 0);
        return r;
    }

    public static byte[] ToBytes(CurrencyValue value)
    {
        return (BitConverter.GetBytes(value.m_value));
    }
    

    /// <summary>
    /// Cases are tried in order: null gives zero, a CurrencyValue is copied, a decimal is scaled,
    /// and a bool maps to raw -10000 or 0. Anything else is first turned into a string and parsed
    /// with the current culture. If that throws, Convert.ToDecimal is tried, and an error there
    /// reaches the caller.
    /// </summary>
    public static CurrencyValue FromObject(object value) 
    {
        CurrencyValue r;

        if (value == null) {
            r.m_value = 0;
            return r; 
        }

        if (value is CurrencyValue) {
            r.m_value = ((CurrencyValue)value).m_value;
            return r;
        }

        if (value is decimal) {
            r.m_value = decimal.ToOACurrency((decimal)value);
            return r;
        }

        if (value is bool) {
            if ((bool)value) {
                r.m_value = -10000;
                return r;
            } else {
                r.m_value = 0;
                return r;
            }
        }

        try 
        {
            r = Parse(Convert.ToString(value));
        }
        catch (Exception ) 
        {
            r.m_value = decimal.ToOACurrency(Convert.ToDecimal(value));
        }
        return r;          
    }

    /// <summary>
    /// Any non-CurrencyValue goes through Convert.ToDecimal, so Equals(null) is true for a zero
    /// value, and an object that cannot be converted throws instead of returning false.
    /// </summary>
    public override bool Equals(object o) 
    {
        CurrencyValue r;

        if (o is CurrencyValue) {
            r = (CurrencyValue)o; 
        } else {
            r.m_value = decimal.ToOACurrency(Convert.ToDecimal(o));
        }
        return m_value == r.m_value;
    }

    public static long ToInt64(CurrencyValue value) 
    {
        // Integer division truncates toward zero: raw -15000 (-1.5) gives -1.
        return value.m_value / 10000;
    }

    public static long RoundToInt64(CurrencyValue value) 
    {
        // Math.Round on a double rounds halves to even: 2.5 gives 2, 3.5 gives 4.
        return (long)Math.Round((double)value.m_value / 10000.0);
    }


    // Operators 

    public static CurrencyValue operator - (CurrencyValue x) 
    { 
        CurrencyValue r;
        r.m_value = -x.m_value;
        return r;
    }
    public static CurrencyValue operator + (CurrencyValue x) 
    { 
        CurrencyValue r;
        r.m_value = x.m_value;
        return r;
    }
    public static CurrencyValue operator ++ (CurrencyValue x) 
    { 
        CurrencyValue r;
        // One whole unit is 10000 in raw terms.
        r.m_value = x.m_value + 10000;
        return r;
    }
    public static CurrencyValue operator -- (CurrencyValue x) 
    { 
        CurrencyValue r;
        r.m_value = x.m_value - 10000;
        return r;
    }

    public static CurrencyValue operator + (CurrencyValue x, CurrencyValue y) 
    { 
        CurrencyValue r;
        r.m_value = x.m_value + y.m_value;
        return r;
    }

    public static CurrencyValue operator - (CurrencyValue x, CurrencyValue y) 
    {
        CurrencyValue r;
        r.m_value = x.m_value - y.m_value;
        return r;
    }

    public static CurrencyValue operator * (CurrencyValue x, CurrencyValue y) 
    {
        CurrencyValue r;
        // Both factors carry the 10000 scale, so one factor is divided out: 2.5 * 3 is 25000 *
        // 30000 / 10000 = 75000, which is 7.5. The raw product must fit in a long before the
        // division.
        r.m_value = x.m_value * y.m_value / 10000;
        return r;
    }

    public static double operator / (CurrencyValue x, CurrencyValue y) {
        // The scales cancel, giving a plain ratio: 75000 / 25000 = 3.0.
        return (double)x.m_value / (double)y.m_value;
    }

    public static double operator % (CurrencyValue x, CurrencyValue y) {
        // The remainder is taken on raw values and then rescaled: 7.5 % 2 is 75000 % 20000 =
        // 15000, giving 1.5. A zero divisor throws DivideByZeroException.
        return (double)(x.m_value % y.m_value) / 10000.0;
    }

    public static bool operator == (CurrencyValue x, CurrencyValue y) 
    { 
        return x.m_value == y.m_value;
    }
    public static bool operator != (CurrencyValue x, CurrencyValue y) 
    { 
        return x.m_value != y.m_value;
    }
    public static bool operator < (CurrencyValue x, CurrencyValue y) 
    { 
        return x.m_value < y.m_value;
    }
    public static bool operator <= (CurrencyValue x, CurrencyValue y) 
    { 
        return x.m_value <= y.m_value;
    }
    public static bool operator > (CurrencyValue x, CurrencyValue y) 
    { 
        return x.m_value > y.m_value;
    }
    public static bool operator >= (CurrencyValue x, CurrencyValue y) 
    { 
        return x.m_value >= y.m_value;
    }

    public static implicit operator CurrencyValue(int x) 
    { 
        CurrencyValue r;
        // The 10000L literal widens before multiplying, so no int overflow occurs.
        r.m_value = x * 10000L; 
        return r; 
    }

    public static implicit operator CurrencyValue(long x) 
    { 
        CurrencyValue r;
        // Only values whose magnitude is at most 922337203685477 fit after scaling.
        r.m_value = x * 10000;
        return r; 
    }

    public static implicit operator CurrencyValue(double x) 
    { 
        CurrencyValue r;
        // The double first goes to decimal, which throws for NaN, infinity or huge values, and is
        // then scaled before NumberFormatting.Truncate and Convert.ToInt64 are applied.
        r.m_value = Convert.ToInt64(NumberFormatting.Truncate((double)((decimal)x * 10000m)));
        return r; 
    }

    public static implicit operator double(CurrencyValue x) 
    {
        return (double)(x.m_value / 10000.0); 
    }

    public static implicit operator CurrencyValue(decimal x) 
    { 
        CurrencyValue r;
        r.m_value = decimal.ToOACurrency(x);
        return r; 
    }

    public static implicit operator decimal(CurrencyValue x) 
    {
        return decimal.FromOACurrency(x.m_value); 
    }

    /// <summary>
    /// As in Equals, the argument is converted through Convert.ToDecimal, and the sign follows the
    /// raw integers.
    /// </summary>
    public int CompareTo(object o) {

        CurrencyValue r;

        if (o is CurrencyValue) {
            r = (CurrencyValue)o;
        } else {
            r.m_value = decimal.ToOACurrency(Convert.ToDecimal(o));
        }

        if (r.m_value < m_value) { 
            return 1;
        } else { 
            if (r.m_value > m_value) {
                return  -1; 
            } 
            else 
            { 
                return 0; 
            }
        }
    }

    public TypeCode GetTypeCode() 
    {
        return TypeCode.Object;
    }


    /// <summary>
    /// The sole field; with sequential, pack-1 layout the struct is exactly these eight bytes.
    /// </summary>
    private long m_value;
}

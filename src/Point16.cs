using System;
using System.Runtime.InteropServices;

/// <summary>
/// Pack = 2 keeps this at 4 bytes; X is signed, Y unsigned.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct Point16
{
    public short X;
    public ushort Y;

    /// <summary>
    /// The fixed-point number as a float: X the whole part, Y the fraction in 1/65536.
    /// </summary>
    public float GetValue()
    {
        return X + Y / 65536f;
    }

    /// <summary>
    /// Sets the fixed-point number to the nearest value of a float.
    /// </summary>
    public void SetFromValue(float value)
    {
        int fixedValue = (int)Math.Round(value * 65536.0);
        X = (short)(fixedValue >> 16);
        Y = (ushort)(fixedValue & 0xFFFF);
    }
}

/*
 * Holds four float edges, left, top, right and bottom, laid out in declared order.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
sealed class FloatQuad
{
    public float Left;
    public float Top;
    public float Right;
    public float Bottom;
} 

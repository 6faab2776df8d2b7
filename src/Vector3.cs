/*
 * Holds three floats in declared order, X then Y then Z.
 */
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal sealed class Vector3
{
    public float X;
    public float Y;
    public float Z;
}

/*
 * Four 16-bit edges and inline text of at most 33 characters plus terminator, packed on 2-byte
 * boundaries.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct NativeTextRecord
{
    public short Left;
    public short Top;
    public short Right;
    public short Bottom;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 34)]
    public string Text;
}

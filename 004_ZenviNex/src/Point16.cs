using System.Runtime.InteropServices;

/// <summary>
/// Pack = 2 keeps this at 4 bytes; X is signed, Y unsigned.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct Point16
{
    public short X;
    public ushort Y;
}

/*
 * Holds four signed 16-bit edge values, laid out sequentially in declaration order for interop.
 */
using System.Runtime.InteropServices;

#nullable disable

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
internal sealed class BoundsRecord
{
    public short Left;

    public short Top;

    public short Right;

    public short Bottom;
}

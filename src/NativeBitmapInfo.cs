/*
 * Bitmap description: a native handle, 16-bit width and height, a depth and flags.
 */
using System;

internal struct NativeBitmapInfo
{
    public IntPtr Handle;
    public ushort Width;
    public ushort Height;
    public short Depth;
    public uint Flags;
}

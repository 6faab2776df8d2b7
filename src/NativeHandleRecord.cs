/*
 * A native handle with 16-bit flags, packed on 2-byte boundaries.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct NativeHandleRecord
{
    public IntPtr Handle;
    public short Flags;
}

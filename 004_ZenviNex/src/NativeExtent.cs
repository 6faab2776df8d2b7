using System;

internal partial struct NativeExtent : IDisposable
{
    public uint Flags;
    public int Count;
    public IntPtr Handle;
}

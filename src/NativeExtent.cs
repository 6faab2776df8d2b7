using System;
using System.Runtime.InteropServices;

/// <summary>
/// TW_MEMORY: a block of memory the application owns (Flags), its size (Count) and its address
/// (Handle).
/// </summary>
internal partial struct NativeExtent : IDisposable
{
    public uint Flags;
    public int Count;
    public IntPtr Handle;

    /// <summary>
    /// A new block of the size, owned by the application and given as a pointer
    /// (TWMF_APPOWNS | TWMF_POINTER).
    /// </summary>
    public NativeExtent(int size)
    {
        Flags = 0x0001 | 0x0008;
        Count = size;
        Handle = Marshal.AllocHGlobal(size);
    }

    public void Dispose()
    {
        if (Handle != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(Handle);
            Handle = IntPtr.Zero;
        }
    }
}

/*
 * Device record with a name marshaled inline in 256 characters, plus an id and kind.
 */
using System.Runtime.InteropServices;

internal struct NativeDeviceRecord
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string DeviceName;
    public ushort DeviceId;
    public short DeviceKind;
}

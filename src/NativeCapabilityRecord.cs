using System.Runtime.InteropServices;

/// <summary>
/// Pack = 2 puts the int fields right after the 2-byte Version with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct NativeCapabilityRecord
{
    public short Version;
    public int Width;
    public int Height;
    public int XResolution;
    public int YResolution;
    public int Depth;
    public int Flags;
    /// <summary>
    /// The extent is stored inline, so its layout is part of this record.
    /// </summary>
    public NativeExtent Extent;

    /// <summary>
    /// A record for a memory transfer into the extent; the source fills in the rest.
    /// </summary>
    public NativeCapabilityRecord(NativeExtent extent) : this()
    {
        Extent = extent;
    }
}

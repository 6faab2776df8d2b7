using System.Runtime.InteropServices;       // StructLayoutAttribute, LayoutKind

/// <summary>Represents a packed header record.</summary>
[StructLayout(LayoutKind.Sequential, Pack=2)]
internal sealed class PackedHeader
{
  /// <summary>
  /// The fields stay in declared order with 2-byte packing, making the record 12 bytes: four
  /// ushorts, then a uint at offset 8.
  /// </summary>
  public ushort type;
  public ushort count;
  public ushort reserved;
  public ushort flags;
  public uint length;
  
  public PackedHeader()
  {}
}

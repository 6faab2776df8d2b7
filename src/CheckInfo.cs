/// <summary>
/// Pairs an XZ check kind with a 64-bit size, both kept private.
/// </summary>
internal struct CheckInfo
{
    private SharpCabLib.Compression.XZ.CheckType checkType;
    private long size;
}

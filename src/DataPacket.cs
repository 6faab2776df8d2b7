/// <summary>
/// Pairs a byte array with a separate 16-bit length field.
/// </summary>
internal struct DataPacket
{
    public ushort Length;
    public byte[] Data;
}

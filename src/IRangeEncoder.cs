/// <summary>
/// Declares range encoding of a start, size and total, context-bound bit encoding, and flushing.
/// </summary>
internal interface IRangeEncoder
{
    void Encode(uint start, uint size, uint total);
    void EncodeBits(uint value, int count, uint context);
    void Flush();
}

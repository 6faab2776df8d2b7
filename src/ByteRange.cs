/// <summary>
/// Holds a pair of 64-bit positions, Start and End, public and unvalidated.
/// </summary>
internal struct ByteRange
{
    public long Start;
    public long End;
}

/// <summary>
/// Red, green and blue stored as full ints, so values are not limited to bytes.
/// </summary>
internal struct Triplet
{
    public int Red;
    public int Green;
    public int Blue;
}

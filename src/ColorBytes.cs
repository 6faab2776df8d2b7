/// <summary>
/// Four bytes of one color, declared blue, green, red, then alpha.
/// </summary>
internal struct ColorBytes
{
    public byte Blue;
    public byte Green;
    public byte Red;
    public byte Alpha;
}

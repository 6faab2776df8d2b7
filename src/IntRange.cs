/// <summary>
/// Two integer bounds of a range, Start and End, set directly.
/// </summary>
internal struct IntRange
{
    public int Start;
    public int End;
}

/// <summary>
/// Short selection kind codes: -1 is DontCare, and the others run from 3 to 6.
/// </summary>
internal enum SelectionKind : short
{
    DontCare = -1,
    Array = 3,
    Enum = 4,
    One = 5,
    Range = 6,
}

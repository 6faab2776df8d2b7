using System.Runtime.InteropServices;

/// <summary>
/// Pack = 2 with four Point16 values gives a 16-byte layout; field order must not change.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct PointQuad
{
    public Point16 FirstPoint;
    public Point16 SecondPoint;
    public Point16 ThirdPoint;
    public Point16 FourthPoint;
}

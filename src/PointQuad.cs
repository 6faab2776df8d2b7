using System;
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

    /// <summary>
    /// Reads the four values from native memory at the offset.
    /// </summary>
    public void GetFromPtrAt(IntPtr ptr, short byteOffset)
    {
        FirstPoint = ReadPoint(ptr, byteOffset);
        SecondPoint = ReadPoint(ptr, byteOffset + 4);
        ThirdPoint = ReadPoint(ptr, byteOffset + 8);
        FourthPoint = ReadPoint(ptr, byteOffset + 12);
    }

    /// <summary>
    /// Writes the four values to native memory at the offset.
    /// </summary>
    public void SetInPtrAt(IntPtr ptr, short byteOffset)
    {
        WritePoint(ptr, byteOffset, FirstPoint);
        WritePoint(ptr, byteOffset + 4, SecondPoint);
        WritePoint(ptr, byteOffset + 8, ThirdPoint);
        WritePoint(ptr, byteOffset + 12, FourthPoint);
    }

    public static bool operator ==(PointQuad left, PointQuad right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(PointQuad left, PointQuad right)
    {
        return !left.Equals(right);
    }

    public override bool Equals(object obj)
    {
        if (!(obj is PointQuad))
        {
            return false;
        }
        PointQuad other = (PointQuad)obj;
        return SamePoint(FirstPoint, other.FirstPoint) && SamePoint(SecondPoint, other.SecondPoint)
            && SamePoint(ThirdPoint, other.ThirdPoint) && SamePoint(FourthPoint, other.FourthPoint);
    }

    public override int GetHashCode()
    {
        return FirstPoint.X ^ (SecondPoint.X << 8) ^ (ThirdPoint.X << 16) ^ (FourthPoint.X << 24);
    }

    private static bool SamePoint(Point16 left, Point16 right)
    {
        return left.X == right.X && left.Y == right.Y;
    }

    private static Point16 ReadPoint(IntPtr ptr, int byteOffset)
    {
        Point16 point = new Point16();
        point.X = Marshal.ReadInt16(ptr, byteOffset);
        point.Y = (ushort)Marshal.ReadInt16(ptr, byteOffset + 2);
        return point;
    }

    private static void WritePoint(IntPtr ptr, int byteOffset, Point16 point)
    {
        Marshal.WriteInt16(ptr, byteOffset, point.X);
        Marshal.WriteInt16(ptr, byteOffset + 2, (short)point.Y);
    }
}

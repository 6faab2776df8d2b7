/*
 * Moves four 16.16 fixed-point values to and from unmanaged memory as one block, in Left, Top,
 * Right, Bottom order, 4 bytes apart from the given byte offset. ReadPoint and WritePoint handle
 * one point each, and equality compares every whole part and fraction exactly.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Pack = 2 with four Point16 values gives a 16-byte layout; field order must not change.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 2)]
internal struct PointQuad
{
    public Point16 Left;
    public Point16 Top;
    public Point16 Right;
    public Point16 Bottom;

    /// <summary>
    /// Reads the four values from native memory at the offset.
    /// </summary>
    public void GetFromPtrAt(IntPtr ptr, short byteOffset)
    {
        Left = ReadPoint(ptr, byteOffset);
        Top = ReadPoint(ptr, byteOffset + 4);
        Right = ReadPoint(ptr, byteOffset + 8);
        Bottom = ReadPoint(ptr, byteOffset + 12);
    }

    /// <summary>
    /// Writes the four values to native memory at the offset.
    /// </summary>
    public void SetInPtrAt(IntPtr ptr, short byteOffset)
    {
        WritePoint(ptr, byteOffset, Left);
        WritePoint(ptr, byteOffset + 4, Top);
        WritePoint(ptr, byteOffset + 8, Right);
        WritePoint(ptr, byteOffset + 12, Bottom);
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
        return SamePoint(Left, other.Left) && SamePoint(Top, other.Top)
            && SamePoint(Right, other.Right) && SamePoint(Bottom, other.Bottom);
    }

    public override int GetHashCode()
    {
        // Only the whole parts feed the hash, so quads that differ only in their fractions share a
        // hash; equal quads still always hash alike.
        return Left.X ^ (Top.X << 8) ^ (Right.X << 16) ^ (Bottom.X << 24);
    }

    private static bool SamePoint(Point16 left, Point16 right)
    {
        return left.X == right.X && left.Y == right.Y;
    }

    private static Point16 ReadPoint(IntPtr ptr, int byteOffset)
    {
        Point16 point = new Point16();
        point.X = Marshal.ReadInt16(ptr, byteOffset);
        // Marshal has no unsigned 16-bit read, so the fraction is read signed and cast back with
        // its bits kept: stored 0x8000 reads as -32768 and becomes 32768, which is 0.5.
        point.Y = (ushort)Marshal.ReadInt16(ptr, byteOffset + 2);
        return point;
    }

    private static void WritePoint(IntPtr ptr, int byteOffset, Point16 point)
    {
        Marshal.WriteInt16(ptr, byteOffset, point.X);
        // This is the reverse cast, so 32768 is written back as the same 0x8000 bits.
        Marshal.WriteInt16(ptr, byteOffset + 2, (short)point.Y);
    }
}

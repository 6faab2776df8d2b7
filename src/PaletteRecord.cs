/*
 * A 256-entry inline ColorBytes array stored with separate count and kind fields.
 */
using System.Runtime.InteropServices;

internal struct PaletteRecord
{
    public ushort Count;
    public short Kind;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public ColorBytes[] Entries;
}

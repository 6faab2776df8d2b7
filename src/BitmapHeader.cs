using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, Pack = 2, CharSet = CharSet.None)]
internal sealed class BitmapHeader : object {
	public int Id;
	public int Version;
	public int Flags;
	public int Length;
	public short Format;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
	public short[] Reserved;
	public short Channels;
	public short Depth;
	public short Planes;
	public short Compression;
	public BitmapHeader() {
	}
}

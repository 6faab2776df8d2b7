/*
 * Reads an int array from its owner's reader when Reset is called, then reports that array as text
 * to a media info sink through Apply.
 */
using System.IO;
using ZenviNex;

internal sealed class ArrayChunk : DataBlock
{
	private int[] entries;

	public ArrayChunk(ChunkReader reader, long offset, int length)
		: base(StringTable.LookupString(-1936351229), reader, offset, length)
	{
	}

	public int[] GetEntries()
	{
		return entries;
	}

	public override void Reset()
	{
		BinaryReader br = GetOwner().GetReader();
		// Each Reset replaces the previous array, and the block's flags control how ArrayCodec
		// decodes it.
		entries = ArrayCodec.ReadArrayInt(br, GetFlags());
	}

	public override void Apply(IMediaInfoSink sink)
	{
		sink.Report(StringTable.LookupString(-1936351210), string.Format(ArrayFormatInfo.CurrentInfo, StringTable.LookupString(-1936596820), new object[1] { entries }), MediaInfoType.Text, 0, -1);
	}
}

using System.IO;

internal class SubStreamSource : ChunkReader
{
	public SubStreamSource(string name, Stream stream, long offset, long length) : base(name, stream, offset, length)
	{
	}

	protected override DataBlock CreateChunk(string name, long nextOffset, int iteration)
	{
		string text = name;
		if (text != null)
		{
			if (text == StringTable.LookupString(-1936350516))
			{
				return new HeaderChunk(this, nextOffset, iteration);
			}
		}
		return base.CreateChunk(name, nextOffset, iteration);
	}
}

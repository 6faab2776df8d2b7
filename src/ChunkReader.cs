using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
internal class ChunkReader : IEnumerable {
	private readonly Stream stream;
	private BinaryReader reader;
	private readonly long startOffset;
	private readonly long length;
	private string name;
	public ChunkReader(string name, Stream stream) {
		this.name = name;
		this.stream = stream;
		length = stream.Length;
	}
	public ChunkReader(string name, Stream stream, long startOffset, long length) {
		this.name = name;
		this.stream = stream;
		this.startOffset = startOffset;
		this.length = length;
	}
	public Stream GetStream() {
		return stream;
	}
	public long GetStartOffset() {
		return startOffset;
	}
	public long GetLength() {
		return length;
	}
	public IEnumerator GetEnumerator() {
		return new ChunkEnumerator(this);
	}
	public BinaryReader GetReader() {
		if (reader == null) {
			reader = new BinaryReader(stream, Encoding.Default);
		}
		return reader;
	}
	public void Rewind() {
		stream.Seek(startOffset, SeekOrigin.Begin);
	}
	public void Skip(long count) {
		stream.Seek(count, SeekOrigin.Current);
	}
	public DataBlock ReadChunk(long position) {
		if (stream.Length < position + 8L) {
			return null;
		}
		stream.Position = position;
		BinaryReader binaryReader = GetReader();
		char[] idChars = binaryReader.ReadChars(4);
		if (idChars.Length < 4) {
			return null;
		}
		string id = new string(idChars);
		int size = binaryReader.ReadInt32();
		long dataOffset = stream.Position;
		DataBlock chunk = CreateChunk(id, dataOffset, size);
		chunk.Reset();
		return chunk;
	}
	protected virtual DataBlock CreateChunk(string id, long offset, int size) {
		if (id != null) {
			if (LookupTables.ChannelNames == null) {
				Dictionary<string, int> kinds = new Dictionary<string, int>(7);
				kinds.Add(StringTable.LookupString(-1936350516), 0);
				kinds.Add(StringTable.LookupString(-1936350696), 1);
				kinds.Add(StringTable.LookupString(-1936350509), 2);
				kinds.Add(StringTable.LookupString(-1936335685), 3);
				kinds.Add(StringTable.LookupString(-1936335538), 4);
				kinds.Add(StringTable.LookupString(-1936335531), 5);
				kinds.Add(StringTable.LookupString(-1936335528), 6);
				LookupTables.ChannelNames = kinds;
			}
			int kind;
			if (LookupTables.ChannelNames.TryGetValue(id, out kind)) {
				switch (kind) {
				case 0:
					return new HeaderChunk(this, offset, size);
				case 1:
					return new InfoBlock(this, offset, size);
				case 2:
					return new InfoChunk(this, offset, size);
				case 3:
				case 4:
					return new ListChunk(id, this, offset, size);
				}
			}
		}
		return new DataBlock(id, this, offset, size);
	}
}

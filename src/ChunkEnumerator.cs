using System.Collections;

/// <summary>
/// Walks the chunks of a reader's range in order. Each chunk is an id of four characters, a size
/// and that many bytes of data, padded to an even length, as RIFF lays them out. The walk ends at
/// the end of the range or at a chunk header that does not fit in the stream.
/// </summary>
internal sealed class ChunkEnumerator : IEnumerator
{
    private readonly ChunkReader reader;
    private DataBlock current;
    private long nextOffset;

    public ChunkEnumerator(ChunkReader reader)
    {
        this.reader = reader;
        Reset();
    }

    public object Current
    {
        get { return current; }
    }

    public bool MoveNext()
    {
        current = null;
        if (nextOffset + 8L > reader.GetStartOffset() + reader.GetLength())
        {
            return false;
        }
        current = reader.ReadChunk(nextOffset);
        if (current == null)
        {
            return false;
        }
        long size = (uint)current.GetFlags();
        nextOffset = current.GetOffset() + size + (size & 1L);
        return true;
    }

    public void Reset()
    {
        current = null;
        nextOffset = reader.GetStartOffset();
    }
}

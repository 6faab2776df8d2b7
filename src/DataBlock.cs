/*
 * Holds one parsed chunk's label, owning reader, offset and flags, and gives subclasses empty
 * virtual hooks to reset, report to a media-info sink or write text. ToString returns the label.
 */
using System.IO;

internal class DataBlock
{
    private readonly ChunkReader owner;
    private readonly string label;
    private readonly long offset;
    private readonly int flags;

    public DataBlock(string first, ChunkReader second, long third, int fourth)
    {
        owner     = second;
        label     = first;
        offset    = third;
        flags     = fourth;
    }

    public ChunkReader GetOwner()
    {
        return owner;
    }

    public string GetLabel()
    {
        return label;
    }

    public long GetOffset()
    {
        return offset;
    }

    public int GetFlags()
    {
        return flags;
    }

    /// <summary>
    /// Tests only bit 0 of the flags; for example, flags 5 gives true and 4 gives false.
    /// </summary>
    public bool IsLowBitSet()
    {
        return ((flags & 1) != 0);
    }

    public virtual void Reset() {}
    public virtual void Apply(IMediaInfoSink first) {}
    public virtual void WriteTo(System.IO.StringWriter first) {}

    public override string ToString()
    {
        return label;
    }
}

using System.IO;

// The chunk classes ChunkReader and StreamEntries create. Each takes as its label the id its
// reader matched (as PayloadStream and MediaPayloadRecord do). Which reader a container or list
// opens for its children by form or list type is not in the source: they are walked with the
// plain ChunkReader.

/// <summary>
/// The chunk ChunkReader and SubStreamSource create for their header id.
/// </summary>
internal sealed class HeaderChunk : DataBlock
{
    public HeaderChunk(ChunkReader reader, long offset, int size)
        : base(StringTable.LookupString(-1936350516), reader, offset, size)
    {
    }
}

/// <summary>
/// The chunk ChunkReader creates for its info id.
/// </summary>
internal sealed class InfoChunk : DataBlock
{
    public InfoChunk(ChunkReader reader, long offset, int size)
        : base(StringTable.LookupString(-1936350509), reader, offset, size)
    {
    }
}

/// <summary>
/// A chunk kept under the id it was read with.
/// </summary>
internal sealed class ListChunk : DataBlock
{
    public ListChunk(string id, ChunkReader reader, long offset, int size)
        : base(id, reader, offset, size)
    {
    }
}

/// <summary>
/// A list chunk: a list type of four characters, then child chunks.
/// </summary>
internal sealed class InfoBlock : DataBlock
{
    private string listType;

    public InfoBlock(ChunkReader reader, long offset, int size)
        : base(StringTable.LookupString(-1936350696), reader, offset, size)
    {
    }

    public string GetListType()
    {
        return listType;
    }

    /// <summary>
    /// The child chunks, after the list type.
    /// </summary>
    public ChunkReader GetChunks()
    {
        return new ChunkReader(listType, GetOwner().GetStream(), GetOffset() + 4L, GetFlags() - 4L);
    }

    public override void Reset()
    {
        listType = new string(GetOwner().GetReader().ReadChars(4));
    }
}

/// <summary>
/// A RIFF or RIFX chunk: a form type of four characters, then the file's chunks.
/// </summary>
internal sealed class ChunkContainer : DataBlock
{
    private string formType;

    public ChunkContainer(string id, ChunkReader reader, long offset, int size)
        : base(id, reader, offset, size)
    {
    }

    public string GetFormType()
    {
        return formType;
    }

    /// <summary>
    /// The chunks of the file, after the form type.
    /// </summary>
    public ChunkReader GetChunks()
    {
        return new ChunkReader(formType, GetOwner().GetStream(), GetOffset() + 4L, GetFlags() - 4L);
    }

    /// <summary>
    /// The frame the file's chunks give: the first of them that decodes as an image, as the
    /// frames of an animated cursor do; null when none does.
    /// </summary>
    public IImageFrame GetImage()
    {
        foreach (DataBlock chunk in GetChunks())
        {
            IImageFrame frame = FrameSequence.CreateFrame(chunk as DataEntry);
            if (frame != null)
            {
                return frame;
            }
        }
        return null;
    }

    public override void Reset()
    {
        formType = new string(GetOwner().GetReader().ReadChars(4));
    }
}

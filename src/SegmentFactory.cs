/*
 * Reads chunks from a stream region and maps known chunk identifiers to specialised block types,
 * leaving every other identifier to the base reader.
 */
using System.IO;

internal sealed class SegmentFactory: ChunkReader
{
    public SegmentFactory(Stream stream, long imageOffset, long imageSize):
        base(StringTable.LookupString(-1936350670), stream, imageOffset, imageSize)
    {
    }

    protected override DataBlock CreateChunk(string first, long second,
        int third)
    {
        // A null identifier skips every comparison and goes straight to the base reader.
        if (first != null)
        {
            if (first == StringTable.LookupString(-1936350747))
            {
                return new MediaPayloadRecord(this, second, third);
            }
            if (first == StringTable.LookupString(-1936350832))
            {
                return new PayloadStream(this, second, third);
            }
            if (first == StringTable.LookupString(-1936335295))
            {
                return new MediaInfoEntry(this, second, third);
            }
            if (first == StringTable.LookupString(-1936335130))
            {
                return new IptcSegment(this, second, third);
            }
            if (first == StringTable.LookupString(-1936497413))
            {
                // Only this case passes the identifier into the block; the other types are built
                // from owner, offset and size alone.
                return new DataEntry(first, this, second, third);
            }
        }
        return base.CreateChunk(first, second, third);
    }
}

using System;

/// <summary>
/// A section that holds the main header data of a media stream.
/// </summary>
internal sealed class MediaStream : DataBlock
{

    private ArrayCodec.MainHeader header;

    public MediaStream(ChunkReader reader, long argOffset, int marker)
        : base(StringTable.LookupString(-1936350576), reader, argOffset, marker)
    {
    }

    public ArrayCodec.MainHeader MediaInfo()
    {
        return header;
    }

    public override void Reset()
    {
        // The header is read again from the owner's reader on each Reset; Apply and MediaInfo use
        // the last value read.
        header = ArrayCodec.ReadMainHeader(GetOwner().GetReader(), GetFlags());
    }

    public override void Apply(IMediaInfoSink sink)
    {
        sink.Report(StringTable.LookupString(-1936350553), header.MicroSecondsPerFrame, ZenviNex.MediaInfoType.Media, 0, -1);
        if (header.MaxBytesPerSecond > 0)
            sink.Report(StringTable.LookupString(-1936508632), header.MaxBytesPerSecond, ZenviNex.MediaInfoType.Media, 0, -1);
        sink.Report(StringTable.LookupString(-1936509387), new System.Drawing.Size(header.Width, header.Height), ZenviNex.MediaInfoType.Media, 0, -1);
        sink.Report(StringTable.LookupString(-1936508468), header.Streams, ZenviNex.MediaInfoType.Media, 0, -1);
        if (header.Flags != 0)
        {
            sink.Report(StringTable.LookupString(-1936508442), header.Flags, ZenviNex.MediaInfoType.Media, 0, -1);
        }
        // Frame count and duration are reported only when the header gives a positive frame count,
        // since duration is derived from it.
        if (header.TotalFrames > 0)
        {
            sink.Report(StringTable.LookupString(-1936509429), header.TotalFrames, ZenviNex.MediaInfoType.Media, 0, -1);
            // Each tick is 100 ns, so microseconds times ten gives ticks: 40000 us per frame times
            // 250 frames times 10 is 100000000 ticks, or 10 seconds.
            sink.Report(StringTable.LookupString(-1936508432), TimeSpan.FromTicks((long)(header.MicroSecondsPerFrame * header.TotalFrames * 10)), ZenviNex.MediaInfoType.Media, 0, -1);
        }
    }

    public override void WriteTo(System.IO.StringWriter builder)
    {
        builder.Write(header);
    }

    public override string ToString()
    {
        return header.ToString();
    }
}

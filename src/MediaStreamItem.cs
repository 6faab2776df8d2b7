/*
 * Parses one media stream header from the owning reader and reports its fields to a sink, grouped
 * by media category. Reset reads the header into the shared info record, and Apply, WriteTo and
 * ToString only read that record. Apply branches on the header's type string. Two types report the
 * handler, frame, rate, quality, size and span values. Two other types report only the handler,
 * and any other type reports nothing.
 */
using System.IO;

#nullable disable
internal sealed class MediaStreamItem : DataBlock
{
    /// <summary>
    /// Stays null until Reset runs, so Apply, ToString and WriteDescription need Reset first.
    /// </summary>
    private ArrayCodec.MediaInfoData info;

    /// <summary>
    /// The block name comes from the string table, while the reader, offset and size pass to the
    /// base unchanged.
    /// </summary>
    public MediaStreamItem(ChunkReader reader, long offset, int size)
        : base(StringTable.LookupString(-1936350531), reader, offset, size)
    {
    }

    public ArrayCodec.MediaInfoData GetMediaInfo()
    {
        // Returns whatever the last Reset parsed, which is null before any Reset; each Reset
        // replaces the record rather than updating it.
        return info;
    }

    public override void Reset()
    {
        System.IO.BinaryReader reader = GetOwner().GetReader();
        // Parses the header at the owner's current reader position using this block's flags.
        info = ArrayCodec.ReadStreamHeader(reader, GetFlags());
    }

    public override void Apply(IMediaInfoSink sink)
    {
        string type = info.Type;
        // A header with no type string reports nothing, and the checks below are skipped.
        if (type == null)
        {
            return;
        }
        if (type == StringTable.LookupString(-1936345988))
        {
            // Handler must be non-null for every type below, because its Length is read without a
            // check.
            if (info.Handler.Length > 0)
            {
                sink.Report(StringTable.LookupString(-1936508524), info.Handler, ZenviNex.MediaInfoType.Video, 0, -1);
            }
            // Initial frames and quality are reported only when positive, while sample size, start
            // and length use a nonzero test, so negative values of those are still reported.
            if (info.InitialFrames > 0)
            {
                sink.Report(StringTable.LookupString(-1936350400), info.InitialFrames, ZenviNex.MediaInfoType.Video, 0, -1);
            }
            // A zero Scale would divide by zero, so both rates are skipped. Example: Rate 30000
            // over Scale 1001 gives about 29.97.
            if (info.Scale != 0)
            {
                sink.Report(StringTable.LookupString(-1936658412), (double)info.Rate / (double)info.Scale, ZenviNex.MediaInfoType.Video, 0, -1);
                if (info.SampleSize != 0)
                {
                    // The result is bytes per sample times samples per second. Example: 4000 × 25
                    // / 1 gives 100000.
                    sink.Report(StringTable.LookupString(-1936658378), (double)info.SampleSize * (double)info.Rate / info.Scale, ZenviNex.MediaInfoType.Video, 0, -1);
                }
            }
            if (info.Quality > 0)
            {
                sink.Report(StringTable.LookupString(-1936509342), info.Quality, ZenviNex.MediaInfoType.Video, 0, -1);
            }
            // Sample size is reported on its own even when Scale is zero, unlike the derived rate
            // inside the block above.
            if (info.SampleSize != 0)
            {
                sink.Report(StringTable.LookupString(-1936509327), info.SampleSize, ZenviNex.MediaInfoType.Video, 0, -1);
            }
            if (info.Start != 0)
            {
                sink.Report(StringTable.LookupString(-1936508509), info.Start, ZenviNex.MediaInfoType.Video, 0, -1);
            }
            if (info.Length != 0)
            {
                sink.Report(StringTable.LookupString(-1936509368), info.Length, ZenviNex.MediaInfoType.Video, 0, -1);
            }
        }
        else if (type == StringTable.LookupString(-1936346007))
        {
            if (info.Handler.Length > 0)
            {
                sink.Report(StringTable.LookupString(-1936509243), info.Handler, ZenviNex.MediaInfoType.Audio, 0, -1);
            }
            if (info.InitialFrames > 0)
            {
                sink.Report(StringTable.LookupString(-1936350375), info.InitialFrames, ZenviNex.MediaInfoType.Audio, 0, -1);
            }
            // Uses the same rate calculation as the video branch, but the derived value below is
            // scaled to bits, not bytes.
            if (info.Scale != 0)
            {
                sink.Report(StringTable.LookupString(-1936657439), (double)info.Rate / (double)info.Scale, ZenviNex.MediaInfoType.Audio, 0, -1);
                if (info.SampleSize != 0)
                {
                    // Multiplying by 8 turns bytes into bits. Example: SampleSize 4, Rate 44100,
                    // Scale 1 gives 1411200.
                    sink.Report(StringTable.LookupString(-1936657454), (double)(8 * info.SampleSize) * (double)info.Rate / info.Scale, ZenviNex.MediaInfoType.Audio, 0, -1);
                }
            }
            if (info.Quality > 0)
            {
                sink.Report(StringTable.LookupString(-1936509293), info.Quality, ZenviNex.MediaInfoType.Audio, 0, -1);
            }
            if (info.SampleSize != 0)
            {
                sink.Report(StringTable.LookupString(-1936509266), info.SampleSize, ZenviNex.MediaInfoType.Audio, 0, -1);
            }
            if (info.Start != 0)
            {
                sink.Report(StringTable.LookupString(-1936509232), info.Start, ZenviNex.MediaInfoType.Audio, 0, -1);
            }
            if (info.Length != 0)
            {
                sink.Report(StringTable.LookupString(-1936509191), info.Length, ZenviNex.MediaInfoType.Audio, 0, -1);
            }
        }
        else if (type == StringTable.LookupString(-1936349156))
        {
            // This type reports only the handler and ignores every numeric field.
            if (info.Handler.Length > 0)
            {
                sink.Report(StringTable.LookupString(-1936350338), info.Handler, ZenviNex.MediaInfoType.Text, 0, -1);
            }
        }
        else if (type == StringTable.LookupString(-1936349149) && info.Handler.Length > 0)
        {
            // The handler-length test sits in the branch condition, so this type with an empty
            // handler reports nothing.
            sink.Report(StringTable.LookupString(-1936509016), info.Handler, ZenviNex.MediaInfoType.Midi, 0, -1);
        }
    }

    public override void WriteTo(System.IO.StringWriter writer)
    {
        // Writing through the object overload emits the record's ToString text, and a null record
        // writes nothing instead of throwing as ToString does.
        writer.Write((object)info);
    }

    public override string ToString()
    {
        return info.ToString();
    }
}

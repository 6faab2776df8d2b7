/*
 * Holds one media value decoded from a data block. Reset reads it from the owner's reader using
 * the block's flags, and Apply, WriteSummary and ToString then expose it, so Reset must run before
 * the others.
 */
using System.IO;
using ZenviNex;

internal sealed class MediaPayloadRecord : DataBlock {
    /// <summary>
    /// Set only by Reset.
    /// </summary>
    private ArrayCodec.MediaValue payload;

    public MediaPayloadRecord(ChunkReader reader, long offset, int length)
        : base(StringTable.LookupString(-1936350747), reader, offset, length) {
    }

    public ArrayCodec.MediaValue GetPayload() {
        return payload;
    }

    public override void Reset() {
        BinaryReader reader = GetOwner().GetReader();
        payload = ArrayCodec.ReadValue(reader, GetFlags());
    }

    /// <summary>
    /// Reports two entries, the value and its text form, each under its own name taken from
    /// StringTable.
    /// </summary>
    public override void Apply(IMediaInfoSink sink) {
        string name = StringTable.LookupString(-1936350744);
        sink.Report(name, payload.Value, MediaInfoType.Media, 0, -1);
        sink.Report(StringTable.LookupString(-1936350844), payload.Text, MediaInfoType.Media, 0, -1);
    }

    public override void WriteSummary(StringWriter writer) {
        writer.Write(payload);
    }

    public override string ToString() {
        return payload.ToString();
    }
}

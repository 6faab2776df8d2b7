using System;
using System.IO;
using ZenviNex;

internal sealed class PayloadStream : DataBlock
{
    private ArrayCodec.MediaData _dataType;

    public PayloadStream(ChunkReader argReader, long argOffset, int argSize)
        : base(StringTable.LookupString(-1936350832), argReader, argOffset, argSize)
    {
    }

    public ArrayCodec.MediaData Payload()
    {
        return _dataType;
    }

    public override void Reset()
    {
        BinaryReader reader = this.GetOwner().GetReader();
        // The payload is decoded during Reset, so Payload, Apply and Write hold the default value
        // until Reset runs.
        this._dataType = ArrayCodec.ReadMediaData(reader, this.GetFlags());
    }

    public override void Apply(IMediaInfoSink sink)
    {
        string name = StringTable.LookupString(-1936350809);
        // Both parts are reported as objects with 0 and -1 as the last two arguments.
        sink.Report(name, this._dataType.Primary, MediaInfoType.Object, 0, -1);
        sink.Report(StringTable.LookupString(-1936350798), this._dataType.Secondary, MediaInfoType.Object, 0, -1);
    }

    public override void Write(StringWriter writer)
    {
        writer.Write(this._dataType);
    }

    public override string ToString()
    {
        return this._dataType.ToString();
    }
}

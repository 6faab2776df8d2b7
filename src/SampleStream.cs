using System.IO;
using ZenviNex;

internal sealed class SampleStream : DataBlock
{
    /// <summary>
    /// Stays null until Reset reads the array, so Samples and Apply see null before that.
    /// </summary>
    private int[] _intValues = null;

    public SampleStream(ChunkReader argReader, long argOffset, int argSize)
        : base(StringTable.LookupString(-1936351133), argReader, argOffset, argSize)
    {
    }

    public int[] Samples()
    {
        return _intValues;
    }

    public override void Reset()
    {
        BinaryReader reader = this.GetOwner().GetReader();
        this._intValues = ArrayCodec.ReadArrayInt(reader, this.GetFlags());
    }

    public override void Apply(IMediaInfoSink sink)
    {
        string name = StringTable.LookupString(-1936351114);
        ArrayFormatInfo formatInfo = ArrayFormatInfo.CurrentInfo;
        string format = StringTable.LookupString(-1936596820);
        object[] args = new object[] { this._intValues };
        // The whole array is passed as one format argument and formatted through the current array
        // format info.
        sink.Report(name, string.Format(formatInfo, format, args), MediaInfoType.Text, 0, -1);
    }
}

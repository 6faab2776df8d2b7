/*
 * Holds a raw byte payload read from its owner's stream and renders it as text.
 */
using System;
using System.IO;

internal sealed class DataEntry : DataBlock
{
    private byte[] contentBytes;

    public DataEntry(string name, ChunkReader reader, long offset, int length)
        : base(name, reader, offset, length)
    {
    }

    public byte[] GetContentBytes()
    {
        return this.contentBytes;
    }

    public override void Reset()
    {
        BinaryReader reader = this.GetOwner().GetReader();
        // The payload stays null until Reset reads it with the block's flags. ToString needs it
        // loaded, since it prints the bytes as hyphen-separated hex pairs.
        this.contentBytes = ArrayCodec.ReadBytes(reader, this.GetFlags());
    }

    public override string ToString()
    {
        string format = StringTable.LookupString(-1936520862);
        string label = this.GetLabel();
        return string.Format(format, label, BitConverter.ToString(this.contentBytes));
    }
}

using System.IO;                            // BinaryReader

/// <summary>Represents a data block holding a table of entries.</summary>
internal sealed class TableRecord : DataBlock
{
  /// <summary>
  /// This stays null until Reset runs, so GetEntries returns null before then.
  /// </summary>
  private ArrayCodec.TableEntry[] _instances;

  public TableRecord(ChunkReader reader, long streamPosition, int streamLength) : base(StringTable.LookupString(-1936351024), reader, streamPosition, streamLength)
  {}

  public ArrayCodec.TableEntry[] GetEntries() { return _instances; }

  /// <summary>Reads the table entries from the owning reader.</summary>
  public override void Reset()
  {
    BinaryReader stream = GetOwner().GetReader();
    // Each call decodes again from the owner's reader and replaces the previous entries.
    _instances = ArrayCodec.Decode(stream, GetFlags());
  }

  public override string ToString()
  {
    return _instances.ToString();
  }
}

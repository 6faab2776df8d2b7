/*
 * Loads Flash content for the base class from one of two sources and supplies a SwfReader over it.
 * OpenReader picks the source: when GetSubset returns a file set, the item is queried there;
 * otherwise _item names a stream inside the compound storage file at _fileName. Both constructors
 * assign _fileName and _item before calling LoadSwf, so any override it reaches sees them set.
 * WriteObject and ToString build their text with the same lookup format.
 */
using System;
using System.IO;                            // MemoryStream, Stream, StringWriter

using SwfDotNet.IO;                         // SwfReader

/// <summary>Represents Flash content held in a compound document stream or in a file set.</summary>
internal sealed class StorageContentView : SwfExtractorBase
{
  private readonly string _fileName;
  private readonly object _item;

  public StorageContentView(string fileName, string name, object item, ItemCallback onItem, ProcessCallback onProgress) : base(name, onItem, onProgress)
  {
    _fileName = fileName;
    _item = item;
    LoadSwf();
  }

  public StorageContentView(IFileSet fileSet, string fileName, string name, object item, ItemCallback onItem, ProcessCallback onProgress) : base(fileSet, name, onItem, onProgress)
  {
    _fileName = fileName;
    _item = item;
    LoadSwf();
  }

  protected override object GetValue()
  {
    if (_item != null)
      return _item;
    return sourceName;
  }

  /// <summary>
  /// With a file set, the item's name in that set is written; otherwise this object's ToString text
  /// is. A null value writes that text alone, any other value adds its path through the format.
  /// </summary>
  protected override void WriteObject(StringWriter writer, object value)
  {
    IFileSet fileSet = GetSubset();
    if (fileSet != null)
    {
      string name = fileSet.GetNameOf(_item);
      if (value == null)
      {
        writer.Write(name);
        return;
      }
      writer.Write(StringTable.LookupString(-1936661847), name, GetPathOf(value));
      return;
    }

    if (value == null)
    {
      writer.Write(this);
      return;
    }
    writer.Write(StringTable.LookupString(-1936661847), this, GetPathOf(value));
  }

  protected override SwfReader OpenReader()
  {
    SwfReader reader = null;

    IFileSet fileSet = GetSubset();
    if (fileSet != null)
    {
      // A query result that is not an IBlockSource gives no reader.
      IBlockSource source = fileSet.Query(_item, 0, null, GetSettings(), GetProgressHandler()) as IBlockSource;
      if (source == null)
        return null;
      Stream stream = new MemoryStream(source.GetBytes());
      return new SwfReader(stream);
    }

    ZenviNex.OleHelper.IStorage storage = ZenviNex.OleHelper.OpenStorage(_fileName, false);
    try
    {
      ZenviNex.OleHelper.OleStreamInfo info;
      // _item is either a plain stream name or an OleStreamInfo; any other type makes the cast
      // throw.
      string streamName = _item as string;
      if (streamName == null)
      {
        info = (ZenviNex.OleHelper.OleStreamInfo)_item;
        streamName = info.Name;
      }

      ZenviNex.OleHelper.IStream oleStream = ZenviNex.OleHelper.OpenStream(storage, streamName);
      if (oleStream != null)
      {
        try
        {
          MemoryStream buffer = new MemoryStream();
          ZenviNex.OleHelper.IStream target = ZenviNex.OleHelper.CreateComStream(buffer);
          // Stat fills info with the stream's size, and after Seek rewinds to the start, CopyTo
          // copies exactly that many bytes into the memory buffer.
          oleStream.Stat(out info, 0);
          long size = info.Size;
          oleStream.Seek(0, 0);
          oleStream.CopyTo(target, size, null);
          buffer.Position = 0;
          reader = new SwfReader(buffer);
        }
        finally
        {
          // Both COM objects are released in finally blocks even if copying throws; a stream that
          // fails to open leaves reader null.
          ZenviNex.OleHelper.ReleaseComObject(oleStream, false);
        }
      }
    }
    finally
    {
      ZenviNex.OleHelper.ReleaseComObject(storage, false);
    }
    return reader;
  }

  public override string ToString()
  {
    // Falls back to whichever of the two names is non-null before formatting both.
    if (_fileName == null)
      return sourceName;
    if (sourceName == null)
      return _fileName;
    return string.Format(StringTable.LookupString(-1936661847), _fileName, sourceName);
  }
}

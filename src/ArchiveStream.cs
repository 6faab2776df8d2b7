using System;
using System.IO;

/// <summary>
/// This class wraps an underlying archive stream and gives access to its
/// entries, folders and image frames.
/// </summary>
internal sealed class ArchiveStream : ICloneable, IDisposable {

  #region Private Fields

  /// <summary>
  /// The underlying data stream of the archive.
  /// </summary>
  private Stream dataStream;

  /// <summary>
  /// A constant field with the full path of original file.
  /// </summary>
  private readonly string filepath;
  #endregion

  #region Public Constructors
  /// <summary>
  /// This is the public constructor that initializes an instance of this class
  /// by reading data from the input <see cref="Stream"/>.
  /// </summary>
  /// <param name="inputStream">
  /// An instance of <see cref="Stream"/> to read the data from.
  /// </param>
  public ArchiveStream(Stream inputStream) {
    // The stream is taken over, not copied: Release and Dispose close it, and filepath stays null,
    // so Clone copies the bytes instead of reopening a file.
    this.dataStream = inputStream;
  }

  public ArchiveStream(String path) {
    this.filepath = path;
    // FileShare.Read lets other readers open the same file while this instance holds it open for
    // reading.
    this.dataStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
  }

  /// <summary>
  /// The finalizer passes false, so it never closes the stream; only Dispose or Release do that.
  /// </summary>
  ~ArchiveStream() {
    this.DisposeCore(false);
  }
  #endregion

  #region Public Methods

  public string GetFilePath() {
    return filepath;
  }

  public Stream GetStream() {
    return dataStream;
  }

  public bool ExtractEntry(string entryName, ProcessCallback progress) {
    // Rewinds first because the entry is always searched for from the start of the archive,
    // whatever an earlier read left behind.
    this.dataStream.Position = 0;
    Stream source = this.dataStream;
    return ArrayCodec.SaveToFile(source, entryName, progress);
  }

  public StreamEntries OpenReader() {
    return new StreamEntries(this.dataStream);
  }

  public DataBlock OpenFolder() {
    StreamEntries entries = OpenReader();
    // Reads the first chunk at the start offset reported by a fresh entries reader over the shared
    // stream.
    return entries.ReadChunk(entries.GetStartOffset());
  }

  public IImageFrame CreateDecoder(int width, int height) {
    ChunkContainer container = OpenFolder() as ChunkContainer;
    if (container == null) {
      return null;
    }

    IImageFrame frame = container.GetImage();
    string kind = container.GetFormType();
    if (kind != null) {
      // A known container kind picks a specific frame reader; any other kind, or none, falls back
      // to the generic sequence when a frame exists.
      if (kind == StringTable.LookupString(-1936345161)) {
        return new FrameSequence(this, frame);
      }
      if (kind == StringTable.LookupString(-1936346109)) {
        return new AviFrameReader(this, frame, width, height);
      }
    }

    if (frame != null) {
      return new FrameSequenceBase(this, frame);
    }
    // Null when the first chunk is not a container or it holds no frame.
    return null;
  }

  public void Release() {
    this.DisposeCore(true);
  }

  #endregion

  #region IDisposable Methods

  /// <summary>	
  /// This method closes the underlying stream and releases any unmanaged 
  /// resources.
  /// </summary>
  public void Dispose() {
    this.DisposeCore(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// This method closes the underlying stream and releases any unmanaged 
  /// resources.
  /// </summary>
  /// <param name="disposing">
  /// A boolean value set to <b>true</b> to release both managed and unmanaged 
  /// resources; <b>false</b> to release only unmanaged resources.
  /// </param>
  protected void DisposeCore(bool disposing) {
    if (disposing) {
      if (dataStream != null) {
        this.dataStream.Close();
        this.dataStream = null;
      }
    }
  }

  #endregion

  #region ICloneable Methods

  /// <summary>
  /// Creates a new instance with a copy of all the underlying data.
  /// </summary>
  /// <returns>
  /// A copy of this instance.
  /// </returns>
  public object Clone() {
    Stream memStream;
    // An archive opened from a stream has no path to reopen, so its bytes are copied into memory
    // and the copy is rewound before being wrapped.
    if (this.filepath == null) {
      memStream = new MemoryStream();
      this.dataStream.Position = 0;
      StreamCopier copier = new StreamCopier(this.dataStream);
      if (copier.CopyTo(memStream, null, null)) {
        memStream.Position = 0;
        return new ArchiveStream(memStream);
      }
      // If copying fails, the buffer is dropped and the path constructor is used with a null path,
      // which throws.
      memStream.Close();
    }
    return new ArchiveStream(filepath);
  }
  #endregion

  #region Overridden Methods

  /// <summary>
  /// This method is overridden to return the string representation of the
  /// entries reader of this instance.
  /// </summary>
  public override string ToString() {
    ChunkReader reader = OpenReader();
    return reader.ToString();
  }

  #endregion

}

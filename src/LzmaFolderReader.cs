/*
 * Presents a single LZMA-compressed stream as an ArchiveBase holding one entry. Refresh must run
 * first. It parses an optional leading filter byte, the 5-byte properties header and the 8-byte
 * uncompressed size, and stores them in lzmaEntry, which Search, GetMetadata, Run, TryRun and
 * GetEntryName then read. Run and TryRun rewind to the header and decode through
 * CreateDecodingStream, which adds an X86 branch decoder when the filter byte is 1. After Close,
 * IsReadable is false and Refresh, Run and TryRun return early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using SharpCabLib.Compression;
using SharpCabLib.Compression.LZMA;

internal sealed class LzmaFolderReader : ArchiveBase {

  #region Private FileEntry definition

  /// <summary>
  /// Equals and CompareTo compare Name with obj.ToString(), so an entry matches a plain string or
  /// another entry with the same name. A null argument is unequal and sorts before this entry.
  /// </summary>
  private sealed class FileEntry : IComparable {

    public readonly string Name;
    public int DictionarySize;
    public long Offset;
    public long Size;

    public FileEntry(string filename) {
      this.Name = filename;
    }

    public override string ToString() {
      return Name;
    }

    public override int GetHashCode() {
      return Name.GetHashCode();
    }

    public override bool Equals(object obj) {
      if (obj == null) {
        return false;
      }

      string objectName = obj.ToString();
      return String.Equals(Name, objectName);
    }

    public int CompareTo(object obj) {
      if (obj == null) {
        return 1;
      }

      string objectName = obj.ToString();
      return String.Compare(Name, objectName);
    }
  }

  #endregion

  #region Private Fields

  private Stream inputStream;
  private readonly string filepath;
  /// <summary>
  /// True when the stream starts with one extra byte ahead of the LZMA header, which Refresh reads
  /// into filtered and Run and TryRun skip.
  /// </summary>
  private readonly bool seekForward;
  /// <summary>
  /// Raw value from ReadByte, so -1 at end of stream. Only the value 1 turns on X86 branch decoding
  /// and the matching metadata prefix.
  /// </summary>
  private int filtered;
  private FileEntry lzmaEntry;
  private byte[] header;
  private static readonly string[] entryKeys = new string[] {
    StringTable.LookupString(-1936661973),
    StringTable.LookupString(-1936600886),
    StringTable.LookupString(-1936662425),
    StringTable.LookupString(-1936661683),
  };
  #endregion

  #region Public Methods

  public LzmaFolderReader(string filepath) {
    this.filepath = filepath;
    this.inputStream = File.OpenRead(filepath);
  }
  public LzmaFolderReader(string filepath, bool seekForward) {
    this.filepath = filepath;
    this.inputStream = File.OpenRead(filepath);
    this.seekForward = seekForward;
  }
  /// <summary>
  /// The caption is stored as filepath, and Refresh uses it only to derive the entry name without
  /// its extension.
  /// </summary>
  public LzmaFolderReader(Stream fs, string caption) {
    this.filepath = caption;
    this.inputStream = fs;
  }
  public LzmaFolderReader(Stream fs, string filepath, bool seekForward) {
    this.filepath = filepath;
    this.inputStream = fs;
    this.seekForward = seekForward;
  }
  public override void Close() {
    if (this.inputStream != null) { 
      this.inputStream.Close();
      this.inputStream = null;
    }
  }

  public string GetEntryName() {
    return this.lzmaEntry.Name;
  }
  #endregion

  #region Overridden Methods

  /// <summary>
  /// Reads the header of the compressed stream and prepares its single entry.
  /// </summary>
  public override void Refresh() {
    if (this.inputStream == null) { 
      return;
    }
    // Rewinding lets Refresh be called again and re-parse from the start whatever the stream's
    // current position.
    this.inputStream.Position = 0;
    if (this.seekForward) { 
      this.filtered = this.inputStream.ReadByte();
    }

    // A single Read returning fewer than 5 bytes counts as a truncated header and throws.
    byte[] h = new byte[5];
    if (this.inputStream.Read(h, 0, 5) != 5) { 
      throw new Exception(StringTable.LookupString(-1936485273)); 
    }

    int dictSize = LzmaUtilities.ReadDictionarySize(h);

    long outSize = 0L;
    // The size is little-endian, with byte i shifted left by 8*i. For example, bytes 00 10 00 00
    // 00 00 00 00 give 0x1000 = 4096. Eight 0xFF bytes assemble to -1, which GetMetadata treats as
    // a missing size.
    for (int i = 0; i < 8; i++) {
      int b = this.inputStream.ReadByte();
      if (b < 0) { 
        throw new Exception(StringTable.LookupString(-1936485370)); 
      }

      outSize |= ((long) (byte)b) << (8 * i);
    }

    // Everything after the 13 header bytes, or 14 with the filter byte, is compressed data. A
    // 1000-byte stream with seekForward therefore gets Size 986.
    long inSize = this.inputStream.Length - this.inputStream.Position;

    string filename = (this.filepath == null) ? null 
        : Path.GetFileNameWithoutExtension(this.filepath);

    // Offset holds the uncompressed size and Size the compressed length. Run passes Offset to
    // ExtractEntry as the length to extract.
    this.lzmaEntry = new FileEntry(filename);
    this.lzmaEntry.Offset = outSize;
    this.lzmaEntry.Size = inSize;
    this.lzmaEntry.DictionarySize = dictSize;
    this.header = h;
  }

  [System.Runtime.CompilerServices.SpecialName]
  public override string GetBasePath() {
    return StringTable.LookupString(-1936485296);
  }

  [System.Runtime.CompilerServices.SpecialName]
  public override string GetCurrentPath() {
    return null;
  }

  /// <summary>
  /// Return a collection holding the single entry of this archive.
  /// </summary>
  /// <param name="lookupFile"></param>
  /// <param name="args"></param>
  /// <returns></returns>
  public override System.Collections.ICollection Search(string lookupFile, string[] args) {
    // Both arguments are ignored. The array always has one element, which is null if Refresh has
    // not run.
    FileEntry[] ffs = new FileEntry[1];
    ffs[0] = this.lzmaEntry;
    
    return ffs;
  }

  [System.Runtime.CompilerServices.SpecialName]
  public override string[] ListEntries() {
    return entryKeys;
  }

  public override string GetDisplayName(object objInfo) {
    if (objInfo == null) {
      return null;
    }
    return ArchiveBase.GetLastSegment(objInfo.ToString(), new char[] { '/' });
  }

  public override string GetFullName(object objInfo) {
    if (objInfo == null) {
      return null;
    }
    return ArchiveBase.GetLeadingPath(objInfo.ToString(), new char[] { '/' });
  }

  /// <summary>
  /// Retrieve the metadata associated with this package.
  /// </summary>
  /// <returns></returns>
  public override IDictionary GetMetadata(object objInfo) {
    if (objInfo == null) {
      return null;
    }

    IDictionary metadata = new Hashtable();
    metadata[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(objInfo.ToString(), true);

    // An Offset of -1 comes from an all-0xFF size field. In that case the key is left out rather
    // than shown as -1.
    if (this.lzmaEntry.Offset != -1) {
      metadata[StringTable.LookupString(-1936600886)] = this.lzmaEntry.Offset.ToString(StringTable.LookupString(-1936661954));
    }
    metadata[StringTable.LookupString(-1936662425)] = this.lzmaEntry.Size.ToString(StringTable.LookupString(-1936661954));

    string dictString = String.Format(StringTable.LookupString(-1936509405), 
        StringTable.LookupString(-1936485360), SharpCabLib.Compression.LZMA.LzmaUtilities.DictionarySizeToString(this.lzmaEntry.DictionarySize));
    // A filter byte of 1 adds a prefix to the dictionary description, matching the X86 decoding
    // applied in CreateDecodingStream.
    metadata[StringTable.LookupString(-1936661683)] = (this.filtered == 1) 
        ? StringTable.LookupString(-1936485337) + dictString : dictString;

    return metadata; 
  }

  /// <summary>
  /// The entry of this format is never reported as a folder.
  /// </summary>
  public override bool IsFolder(object key) {
    return false;
  }

  /// <summary>
  /// The entry of this format is never reported as a file.
  /// </summary>
  public override bool IsFile(object key) {
    return false;
  }

  public override bool IsReadable(object key) {
    return this.inputStream != null;
  }

  /// <param name="objKey"></param>
  /// <param name="nSize"></param>
  /// <param name="farHandler"></param>
  /// <param name="interpolationOptions"></param>
  /// <param name="options"></param>
  /// <returns></returns>
  public override object Run(object objKey, int nSize, IImageLoader farHandler, 
      ItemCallback interpolationOptions, ProcessCallback options) {
    object input = null;
    if (this.inputStream == null) {
      return null;
    }
    // Skips the filter byte when present, so decoding always starts at the properties header,
    // whatever an earlier read left the position at.
    this.inputStream.Position = (this.seekForward ? 1 : 0);
    using (Stream tStream = this.CreateDecodingStream()) {
      input = ExtractEntry(new StreamCopier(tStream), 
          this.lzmaEntry.Offset, objKey.ToString(), nSize, farHandler, 
          interpolationOptions, options);
    }
    return input;
  }

  /// <param name="keys"></param>
  /// <param name="cacheFilename"></param>
  /// <param name="interpolationOptions"></param>
  /// <param name="options"></param>
  /// <returns></returns>
  public override bool TryRun(System.Collections.ICollection keys, string cacheFilename, 
      ItemCallback interpolationOptions, ProcessCallback options) {
    if (this.inputStream == null) {
      return false;
    }

    // Each key must be a FileEntry or the foreach cast throws. The stream is rewound and a fresh
    // decoder built for every entry because each extraction consumes the data. The loop stops at
    // the first failure, and an empty collection returns true.
    foreach (FileEntry entry in keys) {
      this.inputStream.Position = (this.seekForward ? 1 : 0);
      using (Stream tStream = this.CreateDecodingStream()) {
        if (!ArchiveBase.ExtractFile(tStream, entry.Name, cacheFilename, 0, 
            interpolationOptions, options)) {
          return false;
        }
      }
    }

    return true;
  }

  #endregion

  #region Private Methods

  protected Stream CreateDecodingStream() {
    Stream inFile = new LzmaInputStream(this.inputStream);
    // Filtering stacks a second stream over the LZMA decoder, so bytes pass through LZMA decoding
    // first and X86 conversion second.
    if (this.filtered == 1) {
      // The X86 filter has been applied to the stream; the branch
      // decompressor converts the byte code back to the original.
      IDecompressor uncompress = new SharpCabLib.Compression.Branch.X86Decompressor(inFile);
      inFile = new DecompressInputStream(uncompress);
    }
    return inFile;
  }
  #endregion
}

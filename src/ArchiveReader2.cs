/*
 * Reads resources out of a binary file and hands them out as bytes, wrapper objects, decoded text
 * or saved files. LoadHeaders checks an outer header, then an inner header found at the outer
 * header's Charset offset, then parses the resource table into type entries, name entries and
 * length-prefixed strings. ReadResourceData finds one entry by type and ID and reads its bytes
 * from the one open file stream. Every other public method starts from those bytes: it lists
 * entries as CellKey values, picks a wrapper or loader by alias, decodes through ResourceParser,
 * or writes to disk with progress callbacks. The constructor loads the headers, so a new reader
 * can be used at once; Dispose or CloseStream releases the stream.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text;

internal sealed class ArchiveReader2 : IPixelReader, IDisposable
{
  /// <summary>
  /// Set by the first Dispose call so that later calls return at once.
  /// </summary>
  private bool disposed;
  private readonly string libraryFile;
  /// <summary>
  /// The one stream that every read uses. Each reading method seeks to an absolute offset before it
  /// reads, because another call may have moved the position. It is null after CloseStream, and
  /// LoadHeaders reopens it.
  /// </summary>
  private Stream libraryFileStream;
  /// <summary>
  /// Left at its default, with TypeEntries null, when the inner header shows no resource table. In
  /// that case ReadResourceData returns null and ReadResourceEntries returns an empty list.
  /// </summary>
  private ArchiveReader2.ResourceTable resources;
  /// <summary>
  /// Absolute file offset of the resource table. A type or resource ID with bit 15 clear is read as
  /// an offset from here to a length-prefixed name string.
  /// </summary>
  private long resourceTableOffset;
  /// <summary>
  /// Type IDs 32769 and 32771, that is 32768 | 1 and 32768 | 3. ReadResourceEntries leaves these
  /// types out of its listing.
  /// </summary>
  private readonly ushort[] deviceIndependentBitmap = new ushort[2]
  {
    (ushort) 32769,
    (ushort) 32771
  };
  /// <summary>
  /// Resource name that LoadHeaders passes with each lookup key to GetResourceString to build its
  /// BadImageFormatException messages.
  /// </summary>
  private static readonly string imageResourcesStringSource = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));

  public ArchiveReader2(string file)
  {
    this.libraryFile = file;
    // Parsing runs here, so a file that fails the header checks throws BadImageFormatException
    // from the constructor.
    this.LoadHeaders();
  }

  /// <summary>
  /// Passes false, so the finalizer only marks the object disposed and never touches the stream
  /// object.
  /// </summary>
  ~ArchiveReader2() => this.Dispose(false);

  public void Dispose()
  {
    this.Dispose(true);
    // The stream is already closed, so the finalizer has nothing left to do.
    GC.SuppressFinalize((object) this);
  }

  private void Dispose(bool disposing)
  {
    if (this.disposed)
      return;
    if (disposing)
      this.CloseStream();
    this.disposed = true;
  }

  /// <summary>
  /// Steps must run in this order: outer header, then seek to the inner header, then seek to the
  /// resource table. Each offset comes from the step before it.
  /// </summary>
  public void LoadHeaders()
  {
    // Reuses an open stream, and reopens the file after CloseStream.
    if (this.libraryFileStream == null)
      this.libraryFileStream = (Stream) File.OpenRead(this.libraryFile);
    // The Unicode encoding affects PeekChar in ReadResourceTable. It makes PeekChar look at two
    // bytes, the same size as the TypeId word it tests.
    BinaryReader reader = new BinaryReader(this.libraryFileStream, Encoding.Unicode);
    ResourceParser.ExtendedDialogHeader mzHeader = ResourceParser.ReadExtendedDialogHeader(reader);
    // The outer header's Version word must equal 23117; otherwise the file is rejected.
    if ((int) mzHeader.Version != 23117)
      throw new BadImageFormatException(ZenviNex.ApplicationUtilities.GetResourceString(ArchiveReader2.imageResourcesStringSource, StringTable.LookupString(-1936369646)), this.libraryFile);
    // Charset holds the inner header offset. Zero is rejected, and so is an offset with fewer than
    // two bytes after it. Example: for a 100-byte file, Charset 99 gives 101 > 100, so it throws.
    if (mzHeader.Charset == 0U || (long) (ulong) (mzHeader.Charset + 2U) > this.libraryFileStream.Length)
      throw new BadImageFormatException(ZenviNex.ApplicationUtilities.GetResourceString(ArchiveReader2.imageResourcesStringSource, StringTable.LookupString(-1936369476)), this.libraryFile);
    this.libraryFileStream.Seek((long) mzHeader.Charset, SeekOrigin.Begin);
    ArchiveReader2.ImageHeader dosHeader = ArchiveReader2.ReadImageHeader(reader);
    // The inner header's first word must equal 17742.
    if ((int) dosHeader.Signature != 17742)
      throw new BadImageFormatException(ZenviNex.ApplicationUtilities.GetResourceString(ArchiveReader2.imageResourcesStringSource, StringTable.LookupString(-1936369326)), this.libraryFile);
    // When the two offsets are equal, the table is treated as absent and resources stays at its
    // default.
    if ((int) dosHeader.ResidentNameTableOffset != (int) dosHeader.ResourceTableOffset)
    {
      // Inner header offsets count from the inner header's start. Example: Charset 128 plus
      // ResourceTableOffset 96 gives 224.
      this.resourceTableOffset = (long) (mzHeader.Charset + (uint) dosHeader.ResourceTableOffset);
      this.libraryFileStream.Seek(this.resourceTableOffset, SeekOrigin.Begin);
      this.resources = ArchiveReader2.ReadResourceTable(reader);
    }
  }

  public void CloseStream()
  {
    if (this.libraryFileStream == null)
      return;
    this.libraryFileStream.Close();
    // Setting null lets LoadHeaders open the file again.
    this.libraryFileStream = (Stream) null;
  }

  /// <summary>
  /// Needs an exact match on both type and ID. Only the first type entry whose TypeId matches is
  /// searched. Returns null when the table is absent or nothing matches. The array can be shorter
  /// than the recorded length when the data runs past the end of the file.
  /// </summary>
  protected byte[] ReadResourceData(ushort type, ushort nameOrdinal)
  {
    byte[] numArray = (byte[]) null;
    if (this.resources.TypeEntries != null)
    {
      foreach (ArchiveReader2.ResourceTypeInfo resourceTypeInfo in this.resources.TypeEntries)
      {
        if ((int) resourceTypeInfo.TypeId == (int) type)
        {
          foreach (ArchiveReader2.ResourceNameInfo resourceNameInfo in resourceTypeInfo.Names)
          {
            if ((int) resourceNameInfo.ResourceId == (int) nameOrdinal)
            {
              // Offsets and lengths are stored in units of 2^AlignmentShift, and the & 31 keeps
              // the shift between 0 and 31. Example: shift 4, DataOffset 48 and DataLength 5 give
              // offset 768 and length 80.
              long unit = 1L << ((int) this.resources.AlignmentShift & 31);
              long offset = unit * (long) resourceNameInfo.DataOffset;
              long length = unit * (long) resourceNameInfo.DataLength;
              // An offset past the end of the file gives available 0, so the result is an empty
              // array, not null.
              long available = Math.Max(0L, this.libraryFileStream.Length - offset);
              // Capped at int.MaxValue because ReadBytes takes an int. ReadBytes may still return
              // fewer bytes.
              int count = (int) Math.Min(Math.Min(length, available), (long) int.MaxValue);
              this.libraryFileStream.Seek(offset, SeekOrigin.Begin);
              numArray = new BinaryReader(this.libraryFileStream, Encoding.Default).ReadBytes(count);
              break;
            }
          }
          // Stops after the first type entry with this TypeId, even if none of its IDs matched.
          break;
        }
      }
    }
    return numArray;
  }

  public byte[] ReadPixels(ushort type, ushort nameOrdinal)
  {
    // Sets bit 15 on both values, so callers pass plain numbers. Example: type 2 and ID 5 are
    // looked up as 32770 and 32773.
    return this.ReadResourceData((ushort) ((uint) type | 32768U), (ushort) ((uint) nameOrdinal | 32768U));
  }

  /// <summary>
  /// Returns one CellKey per name entry, in table order, skipping the types in
  /// deviceIndependentBitmap. Names and aliases are filled from the table where the IDs allow it.
  /// </summary>
  public IList ReadResourceEntries(string[] languages)
  {
    IList typeResources = (IList) new ArrayList();
    Encoding encoding = Encoding.Default;
    // Index into ResourceStrings. It starts at 1 because index 0 is the string compared below, and
    // it is shared by all entries, so each entry that qualifies takes the next string in turn.
    int num = 1;
    if (this.resources.TypeEntries != null)
    {
      // ArrayList over the ushort array holds boxed ushorts, so Contains matches the boxed ushort
      // TypeId.
      IList list = (IList) new ArrayList((ICollection) this.deviceIndependentBitmap);
      foreach (ArchiveReader2.ResourceTypeInfo resourceTypeInfo in this.resources.TypeEntries)
      {
        if (!list.Contains((object) resourceTypeInfo.TypeId))
        {
          foreach (ArchiveReader2.ResourceNameInfo resourceName in resourceTypeInfo.Names)
          {
            // Row holds the type ID and Column holds the resource ID.
            CellKey resourceSpecifier = new CellKey(resourceTypeInfo.TypeId, resourceName.ResourceId);
            typeResources.Add((object) resourceSpecifier);
            // Bit 15 clear means Row is an offset into the resource table. The string there is one
            // length byte followed by that many bytes in Encoding.Default. Example: Row 64 is read
            // at resourceTableOffset + 64. A length of zero leaves Name unset.
            if (((int) resourceSpecifier.Row & 32768) == 0)
            {
              this.libraryFileStream.Seek(this.resourceTableOffset + (long) resourceSpecifier.Row, SeekOrigin.Begin);
              int count = this.libraryFileStream.ReadByte();
              if (count != 0)
              {
                byte[] buffer = new byte[count];
                // Read can return fewer bytes than asked near the end of the file; only the bytes
                // read are decoded.
                int bytes = this.libraryFileStream.Read(buffer, 0, buffer.Length);
                resourceSpecifier.Name = encoding.GetString(buffer, 0, bytes);
              }
            }
            // Same rule for the resource ID: bit 15 clear means Column is a string offset, and the
            // string becomes Alias.
            if (((int) resourceSpecifier.Column & 32768) == 0)
            {
              this.libraryFileStream.Seek(this.resourceTableOffset + (long) resourceSpecifier.Column, SeekOrigin.Begin);
              int count = this.libraryFileStream.ReadByte();
              if (count != 0)
              {
                byte[] buffer = new byte[count];
                int bytes = this.libraryFileStream.Read(buffer, 0, buffer.Length);
                resourceSpecifier.Alias = encoding.GetString(buffer, 0, bytes);
              }
            }
            else if (this.resources.ResourceStrings != null && this.resources.ResourceStrings.Count > 0 && string.Compare(StringTable.LookupString(-1936369303), this.resources.ResourceStrings[0], true, CultureInfo.InvariantCulture) == 0)
            {
              // Reached only for integer IDs, and only when ResourceStrings[0] equals a looked-up
              // string, ignoring case under the invariant culture. Types 32780 and 32782 (32768 |
              // 12 and 32768 | 14) then take strings in order: the first such entry gets index 1,
              // the next gets index 2. Once the strings run out, aliases stay unset.
              switch ((int) resourceSpecifier.Row)
              {
                case 32780:
                case 32782:
                  if (num < this.resources.ResourceStrings.Count)
                  {
                    resourceSpecifier.Alias = this.resources.ResourceStrings[num++];
                    break;
                  }
                  break;
              }
            }
          }
        }
      }
    }
    return typeResources;
  }

  public byte[] ReadEntryData(CellKey icon)
  {
    // Row and Column go through unchanged. Unlike ReadPixels, bit 15 is not set here.
    return this.ReadResourceData(icon.Row, icon.Column);
  }

  public object ReadEntrySized(CellKey icon, int size)
  {
    byte[] data = this.ReadEntryData(icon);
    // Null when the entry is missing; otherwise the bytes and size go to BinaryDocumentBase.
    return data == null ? (object) null : (object) new BinaryDocumentBase(data, size);
  }

  /// <summary>
  /// Picks a result type from Name and the alias. The first matching check wins, so the order of
  /// the checks decides the result. A loader is used only when the caller passes one or no check
  /// matches.
  /// </summary>
  public object CreateResourceObject(CellKey icon, IImageLoader loader, ItemCallback callback)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    // A loader from the caller skips every check and gets the bytes directly.
    IImageLoader imageLoader = loader;
    // Quotes are trimmed from the alias before matching; Name is compared as it stands.
    string alias = FileUtilities.TrimQuotes(icon.Alias);
    string name = icon.Name;
    if (imageLoader == null)
    {
      // Name-based checks run ahead of the alias checks that could also match.
      if (name == StringTable.LookupString(-1936369444))
        return (object) new ByteArrayResource(data);
      if (FileUtilities.ContainsItemMatch(name, ResourceParser.StatusLabels))
        return (object) new TextDocument(data);
      if (FileUtilities.ContainsPatternMatch(alias, new string[1]{ StringTable.LookupString(-1936661213) }))
        return (object) new BitmapResource(data);
      if (FileUtilities.ContainsPatternMatch(alias, new string[4]
      {
        StringTable.LookupString(-1936661009),
        StringTable.LookupString(-1936661006),
        StringTable.LookupString(-1936379534),
        StringTable.LookupString(-1936661114)
      }))
        return (object) new HtmlDataResult(data);
      if (name == StringTable.LookupString(-1936497446) || FileUtilities.ContainsPatternMatch(alias, XarArchiveFactory.KnownExtensions))
        return (object) new BinaryDocument(data);
      if (name == StringTable.LookupString(-1936369426) || FileUtilities.ContainsPatternMatch(alias, SwfExtractorBase.SupportedExtensions))
        return (object) new CursorResource(data);
      if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.MarkerNames))
        return (object) new XmlResourceFile(data);
      if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.ReservedPaths))
        return (object) new TextDocument(data);
      // With no loader supplied, the loader from CreateLoader is used. Its supported extensions decide
      // whether the data goes to the loader or falls back to text.
      imageLoader = ContextFactory.CreateLoader();
      // Falls back to text only when the loader does not support the alias and the alias matches
      // ExactFileNames. Otherwise the loader gets the data even for an alias it does not list.
      if (!FileUtilities.ContainsPatternMatch(alias, imageLoader.GetSupportedExtensions()) && FileUtilities.ContainsTextMatch(alias, ResourceLoader2.ExactFileNames))
        return (object) new TextDocument(data);
    }
    // The trimmed alias is the only extra argument passed to ConvertBytes.
    return imageLoader.ConvertBytes(data, callback, new object[1]{ (object) alias });
  }

  /// <summary>
  /// Same chain as CreateResourceObject but without the Name checks, so only the alias decides.
  /// </summary>
  public object CreateResourceObjectByExtension(CellKey icon, IImageLoader loader, ItemCallback callback)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    IImageLoader imageLoader = loader;
    string alias = FileUtilities.TrimQuotes(icon.Alias);
    if (imageLoader == null)
    {
      if (FileUtilities.ContainsPatternMatch(alias, new string[1]{ StringTable.LookupString(-1936661213) }))
        return (object) new BitmapResource(data);
      if (FileUtilities.ContainsPatternMatch(alias, new string[4]
      {
        StringTable.LookupString(-1936661009),
        StringTable.LookupString(-1936661006),
        StringTable.LookupString(-1936379534),
        StringTable.LookupString(-1936661114)
      }))
        return (object) new HtmlDataResult(data);
      if (FileUtilities.ContainsPatternMatch(alias, XarArchiveFactory.KnownExtensions))
        return (object) new BinaryDocument(data);
      if (FileUtilities.ContainsPatternMatch(alias, SwfExtractorBase.SupportedExtensions))
        return (object) new CursorResource(data);
      if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.MarkerNames))
        return (object) new XmlResourceFile(data);
      if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.ReservedPaths))
        return (object) new TextDocument(data);
      imageLoader = ContextFactory.CreateLoader();
      if (!FileUtilities.ContainsPatternMatch(alias, imageLoader.GetSupportedExtensions()) && FileUtilities.ContainsTextMatch(alias, ResourceLoader2.ExactFileNames))
        return (object) new TextDocument(data);
    }
    return imageLoader.ConvertBytes(data, callback, new object[1]{ (object) alias });
  }

  /// <summary>
  /// Shorter chain. After the BinaryDocument check, the created loader is used only when it
  /// supports the alias. Any other alias becomes HtmlDataResult or TextDocument.
  /// </summary>
  public object CreateResourceObjectLegacy(CellKey icon, IImageLoader loader, ItemCallback callback)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    IImageLoader imageLoader = loader;
    string alias = FileUtilities.TrimQuotes(icon.Alias);
    if (imageLoader == null)
    {
      if (FileUtilities.ContainsPatternMatch(alias, new string[1]{ StringTable.LookupString(-1936661213) }))
        return (object) new BitmapResource(data);
      if (FileUtilities.ContainsPatternMatch(alias, new string[4]
      {
        StringTable.LookupString(-1936661009),
        StringTable.LookupString(-1936661006),
        StringTable.LookupString(-1936379534),
        StringTable.LookupString(-1936661114)
      }))
        return (object) new HtmlDataResult(data);
      if (FileUtilities.ContainsPatternMatch(alias, XarArchiveFactory.KnownExtensions))
        return (object) new BinaryDocument(data);
      imageLoader = ContextFactory.CreateLoader();
      if (!FileUtilities.ContainsPatternMatch(alias, imageLoader.GetSupportedExtensions()))
      {
        // Uses the same looked-up prefix that SaveEntryByType checks Name against.
        if (alias.StartsWith(StringTable.LookupString(-1936369420)))
          return (object) new HtmlDataResult(data);
        return (object) new TextDocument(data);
      }
    }
    return imageLoader.ConvertBytes(data, callback, new object[1]{ (object) alias });
  }

  /// <summary>
  /// Alias chain with three HTML patterns and no CursorResource check. The last fallback looks at
  /// the data's first bytes instead of the alias.
  /// </summary>
  public object CreateResourceObjectByMagic(CellKey icon, IImageLoader loader, ItemCallback callback)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    IImageLoader imageLoader = loader;
    string alias = FileUtilities.TrimQuotes(icon.Alias);
    if (imageLoader == null)
    {
      if (FileUtilities.ContainsPatternMatch(alias, new string[1]{ StringTable.LookupString(-1936661213) }))
        return (object) new BitmapResource(data);
      if (FileUtilities.ContainsPatternMatch(alias, new string[3]
      {
        StringTable.LookupString(-1936661009),
        StringTable.LookupString(-1936661006),
        StringTable.LookupString(-1936661114)
      }))
        return (object) new HtmlDataResult(data);
      if (FileUtilities.ContainsPatternMatch(alias, XarArchiveFactory.KnownExtensions))
        return (object) new BinaryDocument(data);
      if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.MarkerNames))
        return (object) new XmlResourceFile(data);
      if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.ReservedPaths))
        return (object) new TextDocument(data);
      imageLoader = ContextFactory.CreateLoader();
      // The length check keeps BitConverter from throwing on short data. The first four bytes are
      // read in the machine's byte order and compared with 809914452.
      if (!FileUtilities.ContainsPatternMatch(alias, imageLoader.GetSupportedExtensions()) && data.Length >= 4 && BitConverter.ToInt32(data, 0) == 809914452)
        return (object) new RawResourceFile(data);
    }
    return imageLoader.ConvertBytes(data, callback, new object[1]{ (object) alias });
  }

  /// <summary>
  /// The loader argument is ignored; any found entry is wrapped as text.
  /// </summary>
  public object WrapEntryAsText(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    return data == null ? (object) null : (object) new TextDocument(data);
  }

  public object DecodeEntryText(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    // Parsed with Encoding.Default.
    return data == null ? (object) null : ResourceParser.ParseStringTable(data, Encoding.Default);
  }

  public object DecodeEntryMessageTable(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    return data == null ? (object) null : ResourceParser.ParseMessageTable(data, Encoding.Default, (short) 0);
  }

  public object DecodeEntryTextWithOffset(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    // Clears bit 15 only when Column is above 32768. Example: 32775 becomes 7, 32768 stays 32768,
    // and 5 stays 5.
    int block = (int) (icon.Column > (ushort) 32768 ? (uint) icon.Column & 4294934527U : (uint) icon.Column);
    return ResourceParser.ParseStringResource(data, Encoding.Default, block, (short) 0);
  }

  public object DecodeEntryNamedText(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    string name = icon.Alias;
    // Without an alias, the name is Column with bit 15 cleared, as decimal. Example: 32769 gives
    // "1".
    if (name == null)
      name = Convert.ToString((int) icon.Column & -32769);
    return ResourceParser.ParseVersionResource(data, Encoding.Default, name);
  }

  public object DecodeEntryNamedTextAt(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    string name = icon.Alias;
    if (name == null)
      name = Convert.ToString((int) icon.Column & -32769);
    return ResourceParser.ParseAcceleratorTable(data, Encoding.Default, name, (short) 0);
  }

  public object DecodeEntryBytesAsText(CellKey icon)
  {
    byte[] data = this.ReadEntryData(icon);
    return data == null ? (object) null : ResourceParser.ParseFontDirectory(data, Encoding.Default);
  }

  public object DecodeEntryMenu(CellKey icon)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    string name = icon.Alias;
    if (name == null)
      name = Convert.ToString((int) icon.Column & -32769);
    return ResourceParser.ParseMenuResource(data, Encoding.Default, name, (short) 0);
  }

  /// <summary>
  /// Loader defaults to CreateLoader. The stream comes from CreateResourceStream, which is given
  /// this reader. The alias goes to ConvertStream untrimmed, unlike the ConvertBytes paths.
  /// </summary>
  public object ReadEntryStreamDefault(CellKey icon, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    IImageLoader imageLoader = loader ?? ContextFactory.CreateLoader();
    MemoryStream stream = StreamHelper.CreateResourceStream(this, data);
    return imageLoader.ConvertStream((Stream) stream, icon.Alias, callback, progress, new object[0]);
  }

  /// <summary>
  /// Same steps as ReadEntryStreamDefault.
  /// </summary>
  public object ReadEntryStreamAlternate(CellKey icon, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    IImageLoader imageLoader = loader ?? ContextFactory.CreateLoader();
    MemoryStream stream = StreamHelper.CreateResourceStream(this, data);
    return imageLoader.ConvertStream((Stream) stream, icon.Alias, callback, progress, new object[0]);
  }

  /// <summary>
  /// Differs from ReadEntryStreamFormat2 only in the number passed to CreateImageStream.
  /// </summary>
  public object ReadEntryStreamFormat1(CellKey icon, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    IImageLoader imageLoader = loader ?? ContextFactory.CreateLoader();
    MemoryStream stream = StreamHelper.CreateImageStream(1, data);
    return imageLoader.ConvertStream((Stream) stream, icon.Alias, callback, progress, new object[0]);
  }

  public object ReadEntryStreamFormat2(CellKey icon, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    IImageLoader imageLoader = loader ?? ContextFactory.CreateLoader();
    MemoryStream stream = StreamHelper.CreateImageStream(2, data);
    return imageLoader.ConvertStream((Stream) stream, icon.Alias, callback, progress, new object[0]);
  }

  /// <summary>
  /// Wraps as BinaryDocument whatever loader is passed.
  /// </summary>
  public object WrapEntryAsBitmap(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    return data == null ? (object) null : (object) new BinaryDocument(data);
  }

  public object WrapEntryAsBitmapAlt(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    return data == null ? (object) null : (object) new BinaryDocument(data);
  }

  public object ReadEntryFromMemory(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    object imageObject;
    // The memory stream is disposed as soon as ReadDib returns.
    using (MemoryStream stream = new MemoryStream(data))
      imageObject = StreamHelper.ReadDib(stream, loader);
    return imageObject;
  }

  public object ReadEntryTyped(CellKey icon, IImageLoader loader, ItemCallback callback)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    string alias = FileUtilities.TrimQuotes(icon.Alias);
    // No alias checks here; the bytes always go to a loader.
    IImageLoader imageLoader = loader ?? ContextFactory.CreateLoader();
    return imageLoader.ConvertBytes(data, callback, new object[1]{ (object) alias });
  }

  public object DecodeEntryWithEncoding(CellKey icon, IImageLoader loader)
  {
    byte[] data = this.ReadEntryData(icon);
    if (data == null)
      return (object) null;
    string name = icon.Alias;
    if (name == null)
      name = Convert.ToString((int) icon.Column & -32769);
    return ResourceParser.ParseDialogResource(data, Encoding.Default, name, (short) 0);
  }

  /// <summary>
  /// Chooses a save method from a type number, then returns that method's result.
  /// </summary>
  public bool SaveEntryByType(
    CellKey icon,
    string filePath,
    string imageType,
    ProcessCallback callback)
  {
    int typeId = -1;
    string name = icon.Name;
    // With a Name, the type comes from Name only if it starts with the looked-up prefix; the rest
    // is parsed as decimal, so prefix plus "4" gives 4. A failed parse or a missing prefix leaves
    // -1, so the entry is saved raw. Without a Name, Row with bit 15 cleared is used, so 32772
    // gives 4.
    if (name != null)
    {
      if (name.StartsWith(StringTable.LookupString(-1936369420)))
      {
        try
        {
          typeId = Convert.ToInt32(name.Substring(1));
        }
        catch
        {
        }
      }
    }
    else
      typeId = (int) icon.Row & -32769;
    // 1, 2, 3, 12 and 14 are written through StreamHelper streams. 4, 5, 6, 9, 11 and 16 are
    // decoded by ResourceParser and written as text. Every other number is written as raw bytes.
    switch (typeId)
    {
      case 1:
        return this.SaveEntryAsStreamFormat2(icon, filePath, imageType, callback);
      case 2:
        return this.SaveEntryAsStream(icon, filePath, imageType, callback);
      case 3:
        return this.SaveEntryAsStreamFormat1(icon, filePath, imageType, callback);
      case 4:
        return this.SaveEntryAsText(this.DecodeEntryMenu(icon), icon, filePath, imageType, callback);
      case 5:
        return this.SaveEntryAsText(this.DecodeEntryWithEncoding(icon, (IImageLoader) null), icon, filePath, imageType, callback);
      case 6:
        return this.SaveEntryAsText(this.DecodeEntryTextWithOffset(icon, (IImageLoader) null), icon, filePath, imageType, callback);
      case 9:
        return this.SaveEntryAsText(this.DecodeEntryNamedTextAt(icon, (IImageLoader) null), icon, filePath, imageType, callback);
      case 11:
        return this.SaveEntryAsText(this.DecodeEntryMessageTable(icon, (IImageLoader) null), icon, filePath, imageType, callback);
      case 12:
        return this.SaveEntryAsDecodedStreamAlt(icon, filePath, imageType, callback);
      case 14:
        return this.SaveEntryAsDecodedStream(icon, filePath, imageType, callback);
      case 16:
        return this.SaveEntryAsText(this.DecodeEntryNamedText(icon, (IImageLoader) null), icon, filePath, imageType, callback);
      default:
        return this.SaveEntryAsBinary(icon, filePath, imageType, callback);
    }
  }

  /// <summary>
  /// The save methods share one pattern. They return true when the entry is missing or no callback
  /// is given; otherwise they return the inverse of Cancel after the second callback.
  /// </summary>
  public bool SaveEntryAsBinary(
    CellKey icon,
    string filePath,
    string imageType,
    ProcessCallback callback)
  {
    bool flag = true;
    byte[] resource = this.ReadEntryData(icon);
    if (resource != null)
    {
      ExtractionProgress e = new ExtractionProgress(filePath);
      // The first callback gets a fresh progress object before any file is written.
      if (callback != null)
      {
        callback(e);
        e.ShouldContinue();
        flag = !e.Cancel;
      }
      try
      {
        e.SetCancelled(true);
        // File.Create replaces any existing file at filePath.
        using (FileStream fileStream = File.Create(filePath))
          fileStream.Write(resource, 0, resource.Length);
        // Bytes done is the written file's size, measured after the stream is closed.
        e.SetBytesDone(new FileInfo(filePath).Length);
        e.SetFinished(true);
      }
      catch (Exception ex)
      {
        // The exception is stored on the progress object instead of being thrown, so the caller
        // learns of it only through the callback.
        e.SetError(ex);
      }
      finally
      {
        // The second callback sees the finished or error state.
        if (callback != null)
        {
          callback(e);
          e.ShouldContinue();
          flag = !e.Cancel;
        }
      }
    }
    return flag;
  }

  /// <summary>
  /// Does nothing when content is null, for example when the entry was not found. Otherwise writes
  /// the object's ToString with Encoding.Default.
  /// </summary>
  public bool SaveEntryAsText(
    object content,
    CellKey icon,
    string filePath,
    string imageType,
    ProcessCallback callback)
  {
    bool flag = true;
    if (content != null)
    {
      ExtractionProgress e = new ExtractionProgress(filePath);
      if (callback != null)
      {
        callback(e);
        e.ShouldContinue();
        flag = !e.Cancel;
      }
      try
      {
        e.SetCancelled(true);
        using (FileStream fileStream = File.Create(filePath))
        {
          using (StreamWriter writer = new StreamWriter((Stream) fileStream, Encoding.Default))
            writer.Write(content);
        }
        e.SetBytesDone(new FileInfo(filePath).Length);
        e.SetFinished(true);
      }
      catch (Exception ex)
      {
        e.SetError(ex);
      }
      finally
      {
        if (callback != null)
        {
          callback(e);
          e.ShouldContinue();
          flag = !e.Cancel;
        }
      }
    }
    return flag;
  }

  /// <summary>
  /// The bytes pass through StreamHelper.CreateMemoryStream. WriteTo copies the whole memory
  /// stream, whatever its position.
  /// </summary>
  public bool SaveEntryAsStream(
    CellKey icon,
    string filePath,
    string imageType,
    ProcessCallback callback)
  {
    bool flag = true;
    byte[] resource = this.ReadEntryData(icon);
    if (resource != null)
    {
      ExtractionProgress e = new ExtractionProgress(filePath);
      if (callback != null)
      {
        callback(e);
        e.ShouldContinue();
        flag = !e.Cancel;
      }
      try
      {
        e.SetCancelled(true);
        using (MemoryStream memoryStream = StreamHelper.CreateMemoryStream(resource))
        {
          using (FileStream fileStream = File.Create(filePath))
            memoryStream.WriteTo((Stream) fileStream);
        }
        e.SetBytesDone(new FileInfo(filePath).Length);
        e.SetFinished(true);
      }
      catch (Exception ex)
      {
        e.SetError(ex);
      }
      finally
      {
        if (callback != null)
        {
          callback(e);
          e.ShouldContinue();
          flag = !e.Cancel;
        }
      }
    }
    return flag;
  }

  /// <summary>
  /// Same as SaveEntryAsStreamFormat2 except for the number passed to CreateImageStream.
  /// </summary>
  public bool SaveEntryAsStreamFormat1(
    CellKey icon,
    string filePath,
    string imageType,
    ProcessCallback callback)
  {
    bool flag = true;
    byte[] resource = this.ReadEntryData(icon);
    if (resource != null)
    {
      ExtractionProgress e = new ExtractionProgress(filePath);
      if (callback != null)
      {
        callback(e);
        e.ShouldContinue();
        flag = !e.Cancel;
      }
      try
      {
        e.SetCancelled(true);
        using (MemoryStream memoryStream = StreamHelper.CreateImageStream(1, resource))
        {
          using (FileStream fileStream = File.Create(filePath))
            memoryStream.WriteTo((Stream) fileStream);
        }
        e.SetBytesDone(new FileInfo(filePath).Length);
        e.SetFinished(true);
      }
      catch (Exception ex)
      {
        e.SetError(ex);
      }
      finally
      {
        if (callback != null)
        {
          callback(e);
          e.ShouldContinue();
          flag = !e.Cancel;
        }
      }
    }
    return flag;
  }

  public bool SaveEntryAsStreamFormat2(
    CellKey icon,
    string filePath,
    string imageType,
    ProcessCallback callback)
  {
    bool flag = true;
    byte[] resource = this.ReadEntryData(icon);
    if (resource != null)
    {
      ExtractionProgress e = new ExtractionProgress(filePath);
      if (callback != null)
      {
        callback(e);
        e.ShouldContinue();
        flag = !e.Cancel;
      }
      try
      {
        e.SetCancelled(true);
        using (MemoryStream memoryStream = StreamHelper.CreateImageStream(2, resource))
        {
          using (FileStream fileStream = File.Create(filePath))
            memoryStream.WriteTo((Stream) fileStream);
        }
        e.SetBytesDone(new FileInfo(filePath).Length);
        e.SetFinished(true);
      }
      catch (Exception ex)
      {
        e.SetError(ex);
      }
      finally
      {
        if (callback != null)
        {
          callback(e);
          e.ShouldContinue();
          flag = !e.Cancel;
        }
      }
    }
    return flag;
  }

  /// <summary>
  /// Builds the stream with CreateResourceStream, passing this reader, as
  /// SaveEntryAsDecodedStreamAlt does.
  /// </summary>
  public bool SaveEntryAsDecodedStream(
    CellKey icon,
    string filePath,
    string imageType,
    ProcessCallback callback)
  {
    bool flag = true;
    byte[] resource = this.ReadEntryData(icon);
    if (resource != null)
    {
      ExtractionProgress e = new ExtractionProgress(filePath);
      if (callback != null)
      {
        callback(e);
        e.ShouldContinue();
        flag = !e.Cancel;
      }
      try
      {
        e.SetCancelled(true);
        using (MemoryStream memoryStream = StreamHelper.CreateResourceStream(this, resource))
        {
          using (FileStream fileStream = File.Create(filePath))
            memoryStream.WriteTo((Stream) fileStream);
        }
        e.SetBytesDone(new FileInfo(filePath).Length);
        e.SetFinished(true);
      }
      catch (Exception ex)
      {
        e.SetError(ex);
      }
      finally
      {
        if (callback != null)
        {
          callback(e);
          e.ShouldContinue();
          flag = !e.Cancel;
        }
      }
    }
    return flag;
  }

  public bool SaveEntryAsDecodedStreamAlt(
    CellKey icon,
    string filePath,
    string imageType,
    ProcessCallback callback)
  {
    bool flag = true;
    byte[] resource = this.ReadEntryData(icon);
    if (resource != null)
    {
      ExtractionProgress e = new ExtractionProgress(filePath);
      if (callback != null)
      {
        callback(e);
        e.ShouldContinue();
        flag = !e.Cancel;
      }
      try
      {
        e.SetCancelled(true);
        using (MemoryStream memoryStream = StreamHelper.CreateResourceStream(this, resource))
        {
          using (FileStream fileStream = File.Create(filePath))
            memoryStream.WriteTo((Stream) fileStream);
        }
        e.SetBytesDone(new FileInfo(filePath).Length);
        e.SetFinished(true);
      }
      catch (Exception ex)
      {
        e.SetError(ex);
      }
      finally
      {
        if (callback != null)
        {
          callback(e);
          e.ShouldContinue();
          flag = !e.Cancel;
        }
      }
    }
    return flag;
  }

  /// <summary>
  /// Reads 64 bytes, little-endian, in the order the fields are declared. The stream must already
  /// be at the start of the inner header.
  /// </summary>
  private static ArchiveReader2.ImageHeader ReadImageHeader(BinaryReader reader)
  {
    ArchiveReader2.ImageHeader header = new ArchiveReader2.ImageHeader();
    header.Signature = reader.ReadUInt16();
    header.LinkerMajorVersion = reader.ReadSByte();
    header.LinkerMinorVersion = reader.ReadSByte();
    header.EntryTableOffset = reader.ReadUInt16();
    header.EntryTableSize = reader.ReadUInt16();
    header.CrcChecksum = reader.ReadUInt32();
    header.FlagsWord = reader.ReadUInt16();
    header.AutoDataSegment = reader.ReadUInt16();
    header.InitialHeapSize = reader.ReadUInt16();
    header.InitialStackSize = reader.ReadUInt16();
    header.EntryPointOffset = reader.ReadUInt32();
    header.StackPointerOffset = reader.ReadUInt32();
    header.SegmentCount = reader.ReadUInt16();
    header.ModuleReferenceCount = reader.ReadUInt16();
    header.NonResidentNameSize = reader.ReadUInt16();
    header.SegmentTableOffset = reader.ReadUInt16();
    header.ResourceTableOffset = reader.ReadUInt16();
    header.ResidentNameTableOffset = reader.ReadUInt16();
    header.ModuleReferenceTableOffset = reader.ReadUInt16();
    header.ImportNameTableOffset = reader.ReadUInt16();
    header.NonResidentNameTableOffset = reader.ReadUInt32();
    header.MovableEntryCount = reader.ReadUInt16();
    header.SegmentAlignmentShift = reader.ReadUInt16();
    header.ResourceSegmentCount = reader.ReadUInt16();
    header.TargetOperatingSystem = reader.ReadByte();
    header.AdditionalFlags = reader.ReadByte();
    header.FastLoadOffset = reader.ReadUInt16();
    header.FastLoadSize = reader.ReadUInt16();
    header.MinCodeSwapArea = reader.ReadUInt16();
    header.ExpectedWindowsVersion = reader.ReadUInt16();
    return header;
  }

  /// <summary>
  /// Reads one 12-byte name entry. DataOffset and DataLength are in alignment units, not bytes.
  /// </summary>
  private static ArchiveReader2.ResourceNameInfo ReadResourceNameInfo(BinaryReader reader)
  {
    ArchiveReader2.ResourceNameInfo nameInfo = new ArchiveReader2.ResourceNameInfo();
    nameInfo.DataOffset = reader.ReadUInt16();
    nameInfo.DataLength = reader.ReadUInt16();
    nameInfo.Flags = reader.ReadUInt16();
    nameInfo.ResourceId = reader.ReadUInt16();
    nameInfo.Handle = reader.ReadUInt16();
    nameInfo.ReservedValue = reader.ReadUInt16();
    return nameInfo;
  }

  /// <summary>
  /// A type entry is 8 bytes plus 12 bytes per name. A TypeId of zero stops the read, leaving Names
  /// null.
  /// </summary>
  private static ArchiveReader2.ResourceTypeInfo ReadResourceTypeInfo(BinaryReader reader)
  {
    ArchiveReader2.ResourceTypeInfo typeInfo = default (ArchiveReader2.ResourceTypeInfo);
    typeInfo.TypeId = reader.ReadUInt16();
    if (typeInfo.TypeId != (ushort) 0)
    {
      typeInfo.NameCount = reader.ReadUInt16();
      typeInfo.ReservedValue = reader.ReadUInt32();
      ArchiveReader2.ResourceNameInfo[] names = new ArchiveReader2.ResourceNameInfo[(int) typeInfo.NameCount];
      for (int index = 0; index < names.Length; ++index)
        names[index] = ArchiveReader2.ReadResourceNameInfo(reader);
      typeInfo.Names = names;
    }
    return typeInfo;
  }

  /// <summary>
  /// Layout: an alignment shift word, type entries up to a zero word, then length-prefixed strings
  /// ending in a zero length byte.
  /// </summary>
  private static ArchiveReader2.ResourceTable ReadResourceTable(BinaryReader reader)
  {
    ArchiveReader2.ResourceTable table = default (ArchiveReader2.ResourceTable);
    byte length = 0;
    table.AlignmentShift = reader.ReadUInt16();
    ArrayList typeList = new ArrayList();
    // PeekChar looks at the next two bytes without consuming them. A zero word, or the end of the
    // stream, ends the loop.
    while (reader.PeekChar() != 0)
      typeList.Add((object) ArchiveReader2.ReadResourceTypeInfo(reader));
    table.TypeEntries = new ArchiveReader2.ResourceTypeInfo[typeList.Count];
    typeList.CopyTo((Array) table.TypeEntries);
    // Consumes the zero word that ended the type list.
    table.TrailerValue = reader.ReadUInt16();
    Encoding encoding = Encoding.Default;
    StringCollection strings = new StringCollection();
    // ReadByte throws EndOfStreamException if the file ends before the zero length byte.
    while ((length = reader.ReadByte()) != (byte) 0)
    {
      // ReadBytes may return fewer bytes near the end of the file; the strings are decoded with
      // Encoding.Default.
      string value = encoding.GetString(reader.ReadBytes((int) length));
      strings.Add(value);
    }
    table.ResourceStrings = strings;
    return table;
  }

  public struct ResourceTypeInfo
  {
    public ushort TypeId;
    public ushort NameCount;
    public uint ReservedValue;
    public ArchiveReader2.ResourceNameInfo[] Names;
  }

  public struct ResourceNameInfo
  {
    public ushort DataOffset;
    public ushort DataLength;
    public ushort Flags;
    public ushort ResourceId;
    public ushort Handle;
    public ushort ReservedValue;
  }

  /// <summary>
  /// Fields are declared in the order ReadImageHeader reads them.
  /// </summary>
  public struct ImageHeader
  {
    public ushort Signature;
    public sbyte LinkerMajorVersion;
    public sbyte LinkerMinorVersion;
    public ushort EntryTableOffset;
    public ushort EntryTableSize;
    public uint CrcChecksum;
    public ushort FlagsWord;
    public ushort AutoDataSegment;
    public ushort InitialHeapSize;
    public ushort InitialStackSize;
    public uint EntryPointOffset;
    public uint StackPointerOffset;
    public ushort SegmentCount;
    public ushort ModuleReferenceCount;
    public ushort NonResidentNameSize;
    public ushort SegmentTableOffset;
    public ushort ResourceTableOffset;
    public ushort ResidentNameTableOffset;
    public ushort ModuleReferenceTableOffset;
    public ushort ImportNameTableOffset;
    public uint NonResidentNameTableOffset;
    public ushort MovableEntryCount;
    public ushort SegmentAlignmentShift;
    public ushort ResourceSegmentCount;
    public byte TargetOperatingSystem;
    public byte AdditionalFlags;
    public ushort FastLoadOffset;
    public ushort FastLoadSize;
    public ushort MinCodeSwapArea;
    public ushort ExpectedWindowsVersion;
  }

  /// <summary>
  /// ReadResourceData uses AlignmentShift as a power-of-two unit. ReadResourceEntries tests
  /// ResourceStrings[0] and hands out the later strings as aliases.
  /// </summary>
  public struct ResourceTable
  {
    public ushort AlignmentShift;
    public ArchiveReader2.ResourceTypeInfo[] TypeEntries;
    public ushort TrailerValue;
    public StringCollection ResourceStrings;
  }
}

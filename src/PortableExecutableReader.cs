/*
 * Opens an executable image by path, checks two signature fields in its headers, and keeps the
 * stream position and length of an entry table. Every later request then rescans that table on the
 * same open stream. Each entry is keyed by a CellKey built from a row number or name and a column
 * number or alias. ReadResourceBytes walks the table to return one entry's raw bytes, and the
 * Load, Resolve, Get and Save methods build on those bytes: Resolve picks a result type or hands
 * the bytes to an image loader, Get parses them through ResourceParser, and Save writes them to a
 * file while reporting through a progress callback. The stream, mainPosition and mainLength are
 * the shared state; once CloseStream or Dispose sets the stream to null, table lookups return null
 * until OpenAndReadHeaders runs again.
 */
using System;
using System.IO;

/// <summary>
/// Provides access to the resource entries stored in an executable image.
/// </summary>
internal sealed class PortableExecutableReader : IPixelReader, IDisposable
{
    /// <summary>
    /// Set once by Dispose(bool), so a second Dispose or the finalizer does no further work.
    /// </summary>
    private bool disposed;
    /// <summary>
    /// Kept so that OpenAndReadHeaders can reopen the file after CloseStream has released the
    /// stream.
    /// </summary>
    private readonly string filePath;
    /// <summary>
    /// The single open stream that every scan shares. Each scan seeks before reading, so no method
    /// relies on the position another one left behind. When it is null, ReadResourceBytes and
    /// ListResourceEntries return null.
    /// </summary>
    private Stream stream;
    /// <summary>
    /// Stream offset where the entry table starts, copied from the header's ClrHeaderRva; zero
    /// makes every scan return null.
    /// </summary>
    private long mainPosition;
    /// <summary>
    /// Byte length of the entry table, from ClrHeaderSize. A scan stops once the position reaches
    /// mainPosition plus this value, and zero disables scanning just as a zero start does.
    /// </summary>
    private long mainLength;

    private ushort[] header = {0xFF01, 0xFF03};
    /// <summary>
    /// Initializes a new instance of the <see
    /// cref="PortableExecutableReader"/> class.
    /// </summary>
    /// <param name="fileName">The path and filename of the executable
    /// file we want to access.</param>
    public PortableExecutableReader(string fileName)
    {
        this.filePath = fileName;
        // Opening happens in the constructor, so a missing file or a failed signature check
        // surfaces here as an exception rather than on the first lookup.
        OpenAndReadHeaders();
    }
    /// <summary>
    /// Resource name resolved once per type and passed to GetResourceString to fetch the message
    /// text of each BadImageFormatException thrown by OpenAndReadHeaders.
    /// </summary>
    private static readonly string sourceFile = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));
    /// <summary>Finalizes an instance of the <see
    /// cref="PortableExecutableReader"/> class.</summary>
    ~PortableExecutableReader()
    {
        // Called with false, so only the disposed flag is set; the stream is closed only by an
        // explicit Dispose or CloseStream.
        Dispose(false);
    }

    private void Dispose(bool disposing)
    {
        // After the first call the flag is set, so repeated calls do nothing.
        if (!this.disposed)
        {
            if (disposing)
            {
                // The managed stream is released only on the disposing path, since a finalizer
                // must not touch other managed objects that may already have been finalized.
                this.CloseStream();
            }
            this.disposed = true;
        }
    }

    /// <summary>
    /// Releases all resources used by the <see
    /// cref="PortableExecutableReader"/>.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        // Cleanup has already happened above, so the finalizer is suppressed and the object skips
        // a finalization pass.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Opens the file and reads the headers that locate the resource table.
    /// </summary>
    public void OpenAndReadHeaders()
    {
        // Reuses a stream that is still open and only opens a new one after CloseStream has set
        // the field to null, so calling this method again restores lookups.
        if (this.stream == null)
        {
            this.stream = File.OpenRead(this.filePath);
        }
        // The reader is not disposed, because disposing a BinaryReader closes the stream it wraps,
        // and every later lookup needs that stream.
        BinaryReader reader = new BinaryReader(
                                  stream, System.Text.Encoding.Default);
        // Reads the leading header from the current position, which is offset zero on a freshly
        // opened stream.
        ResourceParser.ExtendedDialogHeader fileHeader = ResourceParser.ReadExtendedDialogHeader(reader);
        // First signature check: Version must equal 23117, or the file is rejected before any
        // offset taken from that header is trusted.
        if (fileHeader.Version != 23117)
            throw new BadImageFormatException(ZenviNex.ApplicationUtilities.GetResourceString(sourceFile, StringTable.LookupString(-1936369646)), filePath);
        // Charset is used as the absolute offset of the second header, so it must be nonzero and
        // leave room for at least the two-byte Magic. With a 1000-byte file, 998 passes (998 + 2 =
        // 1000) and 999 fails.
        if ((fileHeader.Charset == 0u) ||
           (fileHeader.Charset + 2u) > stream.Length)
            throw new BadImageFormatException(ZenviNex.ApplicationUtilities.GetResourceString(sourceFile, StringTable.LookupString(-1936369623)), filePath);
        // Jumps to that offset so that ReadPeHeader reads the second header from there. If fewer
        // than 196 bytes remain, BinaryReader throws EndOfStreamException during that read.
        stream.Seek(fileHeader.Charset, SeekOrigin.Begin);
        PeHeader mainHeader = ReadPeHeader(reader);
        // Second signature check, on the Magic field read at that offset.
        if (mainHeader.Magic != 17740)
            throw new BadImageFormatException(ZenviNex.ApplicationUtilities.GetResourceString(sourceFile, StringTable.LookupString(-1936369457)), filePath);
        // Both values are stored as read and later used directly as a stream offset and a byte
        // count. If either is zero, lookups report no table instead of throwing.
        mainPosition = mainHeader.ClrHeaderRva;
        mainLength = mainHeader.ClrHeaderSize;
    }

    /// <summary>
    /// Closes the underlying file stream.
    /// </summary>
    public void CloseStream()
    {
        // The null check lets CloseStream be called any number of times. Setting the field to null
        // afterwards is what ReadResourceBytes and ListResourceEntries test to detect a closed
        // reader.
        if (this.stream != null)
        {
            this.stream.Close();
            this.stream = null;
        }
    }

    /// <summary>
    /// Scans the table from its start and returns the data of the first entry that CellKey.Equals
    /// reports equal to key. Returns null when the stream is closed, the table position or length
    /// is zero, or no entry matches. Later entries with the same key are never reached.
    /// </summary>
    protected byte[] ReadResourceBytes(CellKey key)
    {
        if (this.stream != null && mainPosition != 0 && mainLength != 0)
        {
            CellKey entry = null;
            // Always restarts at the table start, since an earlier call may have left the stream
            // anywhere.
            stream.Seek(mainPosition, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.Default);
            // Each pass consumes one whole entry: an id-or-name field, a second id-or-name field,
            // two ignored bytes, a four-byte length, and then that many data bytes.
            while (stream.Position < mainPosition + mainLength)
            {
                entry = new CellKey();
                // A 0xFF byte marks a numeric id. For bytes FF 06 00, the little-endian UInt16
                // after the marker gives Row 6.
                byte prefix = reader.ReadByte();
                if (prefix == 0xFF)
                    entry.Row = reader.ReadUInt16();
                else
                {
                    // Any other first byte belongs to a name, so the stream steps back one byte
                    // and ReadNullTerminatedString reads the name from its first character.
                    stream.Seek(-1, SeekOrigin.Current);
                    entry.Name = ResourceParser.ReadNullTerminatedString(reader);
                }
                // The second field uses the same encoding and fills Column when numeric or Alias
                // when textual.
                prefix = reader.ReadByte();
                if (prefix == 0xFF)
                    entry.Column = reader.ReadUInt16();
                else
                {
                    stream.Seek(-1, SeekOrigin.Current);
                    entry.Alias = ResourceParser.ReadNullTerminatedString(reader);
                }
                // The two bytes between the key fields and the length are read only to move past
                // them.
                reader.ReadUInt16();
                // Worked layout: FF 06 00 FF 01 00 00 00 10 00 00 00 gives Row 6, Column 1 and a
                // length of 16; the next 16 bytes are the entry's data.
                int length = reader.ReadInt32();
                // On a match the data is read and returned at once. Otherwise the data is skipped
                // by its length, so the next pass starts on the following entry header. ReadBytes
                // returns fewer than length bytes if the stream ends first.
                if (entry.Equals((object)key))
                    return reader.ReadBytes(length);
                else
                    stream.Seek(length, SeekOrigin.Current);
            }
        }
        return null;
    }

    /// <summary>
    /// Builds the key with the CellKey(row, column) constructor, so only entries that compare equal
    /// to such a numeric key are found.
    /// </summary>
    public byte[] ReadPixels(ushort row, ushort column)
    {
        return ReadResourceBytes(new CellKey(row, column));
    }

    /// <summary>
    /// Used to retrieve the keys of all the resource entries stored.
    /// </summary>
    /// <returns>A list of CellKey objects, or null if the file holds
    /// no resource table.</returns>
    public System.Collections.IList ListResourceEntries(string[] namesToObtain)
    {
        if (this.stream != null 
            && mainPosition != 0 && mainLength != 0)
        {
            CellKey entry = null;
            System.Collections.IList entryList = new System.Collections.ArrayList();
            // Like ReadResourceBytes, the scan restarts at the table start whatever position an
            // earlier call left.
            stream.Seek(mainPosition, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.Default);
            while (stream.Position < mainPosition + mainLength)
            {
                entry = new CellKey();
                byte prefix = reader.ReadByte();
                if (prefix == 0xFF)
                    entry.Row = reader.ReadUInt16();
                else
                {
                    stream.Seek(-1, SeekOrigin.Current);
                    entry.Name = ResourceParser.ReadNullTerminatedString(reader);
                }
                prefix = reader.ReadByte();
                if (prefix == 0xFF)
                    entry.Column = reader.ReadUInt16();
                else
                {
                    stream.Seek(-1, SeekOrigin.Current);
                    entry.Alias = ResourceParser.ReadNullTerminatedString(reader);
                }
                reader.ReadUInt16();
                // The length is read as unsigned and skipped, so the next pass lands on the
                // following entry header.
                uint length = reader.ReadUInt32();
                stream.Seek(length, SeekOrigin.Current);
                entryList.Add(entry);
            }
            return entryList;
        }
        return null;
    }

    /// <summary>
    /// Public pass-through to ReadResourceBytes; every loader, parser and saver below fetches its
    /// bytes through this method.
    /// </summary>
    public byte[] LoadResourceBytes(CellKey key)
    {
        return ReadResourceBytes(key);
    }

    /// <summary>
    /// Returns null when no entry matches; otherwise wraps the bytes, together with bytesCount, in
    /// a BinaryDocumentBase.
    /// </summary>
    public object LoadIndexedResource(CellKey key, int bytesCount)
    {
        byte[] bytes = LoadResourceBytes(key);
        if (bytes == null)
            return null;
        return new BinaryDocumentBase(bytes, bytesCount);
    }

    /// <summary>
    /// Chooses a result object for an entry's bytes. With a caller-supplied loader, every type test
    /// is skipped and the bytes go straight to ConvertBytes. Without one, the tests run in order
    /// and the first match decides, so an alias matching both the bitmap and the HTML lists yields
    /// a BitmapResource.
    /// </summary>
    public object ResolveResource(CellKey key, IImageLoader loader, ItemCallback callback)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        IImageLoader imageLoader = loader;
        // The alias has its quotes trimmed before every pattern test and before being passed to
        // the loader.
        string alias = FileUtilities.TrimQuotes(key.Alias);
        string name = key.Name;
        if (imageLoader == null)
        {
            // Name tests come first, and only this method uses them. When Name is null, as for a
            // numeric first field, the == comparisons are simply false.
            if (name == StringTable.LookupString(-1936369444))
                return new ByteArrayResource(data);
            if (FileUtilities.ContainsItemMatch(name, ResourceParser.StatusLabels))
                return new TextDocument(data);
            if (FileUtilities.ContainsPatternMatch(alias, new string[]
                {
                    StringTable.LookupString(-1936661213)
                }))
                return new BitmapResource(data);
            if (FileUtilities.ContainsPatternMatch(alias, new string[]
                {
                    StringTable.LookupString(-1936661009),
                    StringTable.LookupString(-1936661006),
                    StringTable.LookupString(-1936379534),
                    StringTable.LookupString(-1936661114)
                }))
                return new HtmlDataResult(data);
            // Each of these two tests accepts either a name match or an alias match against an
            // external extension list.
            if (name == StringTable.LookupString(-1936497446) || FileUtilities.ContainsPatternMatch(alias, XarArchiveFactory.KnownExtensions))
                return new BinaryDocument(data);
            if (name == StringTable.LookupString(-1936369426) || FileUtilities.ContainsPatternMatch(alias, SwfExtractorBase.SupportedExtensions))
                return new CursorResource(data);
            if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.MarkerNames))
                return new XmlResourceFile(data);
            if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.ReservedPaths))
                return new TextDocument(data);
            // A default loader is created only after all fixed tests fail, and it is also the
            // loader used for ConvertBytes below.
            imageLoader = ContextFactory.CreateLoader();
            // Text is chosen only when the alias is outside the loader's supported extensions and
            // still matches an exact file name; every other alias falls through to the loader.
            if (!FileUtilities.ContainsPatternMatch(alias, imageLoader.GetSupportedExtensions())
                && FileUtilities.ContainsTextMatch(alias, ResourceLoader2.ExactFileNames))
                return new TextDocument(data);
        }
        // The trimmed alias is passed as the single extra argument to the loader.
        return imageLoader.ConvertBytes(data, callback, new object[] { alias });
    }

    /// <summary>
    /// Same decision chain as ResolveResource, but without the two name-only tests and the name
    /// halves of the two combined tests, so the result depends on the alias alone.
    /// </summary>
    public object ResolveResourceChecked(CellKey key, IImageLoader loader, ItemCallback callback)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        IImageLoader imageLoader = loader;
        string alias = FileUtilities.TrimQuotes(key.Alias);
        if (imageLoader == null)
        {
            if (FileUtilities.ContainsPatternMatch(alias, new string[]
                {
                    StringTable.LookupString(-1936661213)
                }))
                return new BitmapResource(data);
            if (FileUtilities.ContainsPatternMatch(alias, new string[]
                {
                    StringTable.LookupString(-1936661009),
                    StringTable.LookupString(-1936661006),
                    StringTable.LookupString(-1936379534),
                    StringTable.LookupString(-1936661114)
                }))
                return new HtmlDataResult(data);
            if (FileUtilities.ContainsPatternMatch(alias, XarArchiveFactory.KnownExtensions))
                return new BinaryDocument(data);
            if (FileUtilities.ContainsPatternMatch(alias, SwfExtractorBase.SupportedExtensions))
                return new CursorResource(data);
            if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.MarkerNames))
                return new XmlResourceFile(data);
            if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.ReservedPaths))
                return new TextDocument(data);
            imageLoader = ContextFactory.CreateLoader();
            if (!FileUtilities.ContainsPatternMatch(alias, imageLoader.GetSupportedExtensions())
                && FileUtilities.ContainsTextMatch(alias, ResourceLoader2.ExactFileNames))
                return new TextDocument(data);
        }
        return imageLoader.ConvertBytes(data, callback, new object[] { alias });
    }

    /// <summary>
    /// Shorter chain than ResolveResource. After the bitmap, HTML and XarArchiveFactory tests, an
    /// alias the default loader does not support becomes an HtmlDataResult when it starts with a
    /// table string and a TextDocument otherwise. Only supported aliases, or any alias when a
    /// loader is supplied, reach ConvertBytes.
    /// </summary>
    public object ResolveResourceFallback(CellKey key, IImageLoader loader, ItemCallback callback)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        IImageLoader imageLoader = loader;
        string alias = FileUtilities.TrimQuotes(key.Alias);
        if (imageLoader == null)
        {
            if (FileUtilities.ContainsPatternMatch(alias, new string[]
                {
                    StringTable.LookupString(-1936661213)
                }))
                return new BitmapResource(data);
            if (FileUtilities.ContainsPatternMatch(alias, new string[]
                {
                    StringTable.LookupString(-1936661009),
                    StringTable.LookupString(-1936661006),
                    StringTable.LookupString(-1936379534),
                    StringTable.LookupString(-1936661114)
                }))
                return new HtmlDataResult(data);
            if (FileUtilities.ContainsPatternMatch(alias, XarArchiveFactory.KnownExtensions))
                return new BinaryDocument(data);
            imageLoader = ContextFactory.CreateLoader();
            if (!FileUtilities.ContainsPatternMatch(alias, imageLoader.GetSupportedExtensions()))
            {
                // This is a plain prefix test on the trimmed alias text, not a pattern match.
                if (alias.StartsWith(StringTable.LookupString(-1936369420)))
                    return new HtmlDataResult(data);
                return new TextDocument(data);
            }
        }
        return imageLoader.ConvertBytes(data, callback, new object[] { alias });
    }

    /// <summary>
    /// Like ResolveResourceChecked without the SwfExtractorBase test, plus a final test on the
    /// data's first bytes before ConvertBytes.
    /// </summary>
    public object ResolveRawResource(CellKey key, IImageLoader loader, ItemCallback callback)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        IImageLoader imageLoader = loader;
        string alias = FileUtilities.TrimQuotes(key.Alias);
        if (imageLoader == null)
        {
            if (FileUtilities.ContainsPatternMatch(alias, new string[]
                {
                    StringTable.LookupString(-1936661213)
                }))
                return new BitmapResource(data);
            if (FileUtilities.ContainsPatternMatch(alias, new string[]
                {
                    StringTable.LookupString(-1936661009),
                    StringTable.LookupString(-1936661006),
                    StringTable.LookupString(-1936379534),
                    StringTable.LookupString(-1936661114)
                }))
                return new HtmlDataResult(data);
            if (FileUtilities.ContainsPatternMatch(alias, XarArchiveFactory.KnownExtensions))
                return new BinaryDocument(data);
            if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.MarkerNames))
                return new XmlResourceFile(data);
            if (FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.ReservedPaths))
                return new TextDocument(data);
            imageLoader = ContextFactory.CreateLoader();
            // The length check keeps BitConverter.ToInt32 from throwing on data shorter than four
            // bytes.
            if (!FileUtilities.ContainsPatternMatch(alias, imageLoader.GetSupportedExtensions()) && data.Length >= 4)
            {
                // The first four bytes are read as one Int32 in the machine's byte order and
                // compared with 809914452; only that exact value selects RawResourceFile.
                int signature = BitConverter.ToInt32(data, 0);
                if (signature == 809914452)
                    return new RawResourceFile(data);
            }
        }
        return imageLoader.ConvertBytes(data, callback, new object[] { alias });
    }

    /// <summary>
    /// Wraps the bytes in a TextDocument, or returns null when the entry is missing.
    /// </summary>
    public object GetRawResource(CellKey key, IImageLoader loader)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        return new TextDocument(data);
    }

    /// <summary>
    /// Parses the entry with ResourceParser.ParseStringTable using the system default encoding;
    /// returns null when the entry is missing.
    /// </summary>
    public object GetStringResource(CellKey key, IImageLoader loader)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        return ResourceParser.ParseStringTable(data, System.Text.Encoding.Default);
    }

    /// <summary>
    /// Same pattern, using ParseMessageTable with 0 as its last argument.
    /// </summary>
    public object GetStringResourceWithOffset(CellKey key, IImageLoader loader)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        return ResourceParser.ParseMessageTable(data, System.Text.Encoding.Default, 0);
    }

    public object GetSizedStringResource(CellKey key, IImageLoader loader)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        // Bit 15 of Column is cleared only when Column is above 32768. 32773 (0x8005) becomes 5,
        // while 32768 itself is passed unchanged.
        int id = (int)(key.Column > 32768 ? key.Column & 0xFFFF7FFFu : key.Column);
        return ResourceParser.ParseStringResource(data, System.Text.Encoding.Default, id, 0);
    }

    public object GetEncodedStringResource(CellKey key, IImageLoader loader)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        // The alias names the item when present. Otherwise Column with bit 15 cleared is used as
        // text, so Column 32775 (0x8007) gives "7" and 32768 gives "0".
        // GetEncodedStringResourceAt, GetPlainStringResourceAt and GetStringAtOffset use the same
        // rule.
        string name = key.Alias;
        if (name == null)
            name = Convert.ToString(key.Column & -32769);
        return ResourceParser.ParseVersionResource(data, System.Text.Encoding.Default, name);
    }

    public object GetEncodedStringResourceAt(CellKey key, IImageLoader loader)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        string name = key.Alias;
        if (name == null)
            name = Convert.ToString(key.Column & -32769);
        // Parses with ParseAcceleratorTable, passing the derived name and 0.
        return ResourceParser.ParseAcceleratorTable(data, System.Text.Encoding.Default, name, 0);
    }

    public object GetPlainStringResource(CellKey key)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        // Only the bytes and the default encoding go to ParseFontDirectory; the key's name and
        // alias play no part.
        return ResourceParser.ParseFontDirectory(data, System.Text.Encoding.Default);
    }

    public object GetPlainStringResourceAt(CellKey key)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        string name = key.Alias;
        if (name == null)
            name = Convert.ToString(key.Column & -32769);
        // Parses with ParseMenuResource, passing the derived name and 0.
        return ResourceParser.ParseMenuResource(data, System.Text.Encoding.Default, name, 0);
    }

    /// <summary>
    /// Always converts through a loader, creating the default one when none is given. The input is
    /// a stream that StreamHelper.CreateResourceStream builds from this reader and the bytes. The
    /// alias is passed untrimmed.
    /// </summary>
    public object LoadStreamResource(CellKey key, IImageLoader loader, 
                                     ItemCallback callback, ProcessCallback progressCallback)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        IImageLoader imageLoader = loader;
        if (imageLoader == null)
            imageLoader = ContextFactory.CreateLoader();
        MemoryStream newStream = StreamHelper.CreateResourceStream(this, data);
        return imageLoader.ConvertStream(newStream, key.Alias, callback, progressCallback, new object[0]);
    }

    /// <summary>
    /// Identical to LoadStreamResource: same helper, same loader fallback and same untrimmed alias.
    /// </summary>
    public object LoadStreamResourceFallback(CellKey key, IImageLoader loader, 
                                             ItemCallback callback, ProcessCallback progressCallback)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        IImageLoader imageLoader = loader;
        if (imageLoader == null)
            imageLoader = ContextFactory.CreateLoader();
        MemoryStream newStream = StreamHelper.CreateResourceStream(this, data);
        return imageLoader.ConvertStream(newStream, key.Alias, callback, progressCallback, new object[0]);
    }

    /// <summary>
    /// Differs from LoadStreamResource only in building its stream with CreateImageStream and the
    /// value 1; LoadStreamResourceType2 passes 2.
    /// </summary>
    public object LoadStreamResourceType1(CellKey key, IImageLoader loader, 
                                          ItemCallback callback, ProcessCallback progressCallback)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        IImageLoader imageLoader = loader;
        if (imageLoader == null)
            imageLoader = ContextFactory.CreateLoader();
        MemoryStream newStream = StreamHelper.CreateImageStream(1, data);
        return imageLoader.ConvertStream(newStream, key.Alias, callback, progressCallback, new object[0]);
    }

    public object LoadStreamResourceType2(CellKey key, IImageLoader loader, 
                                          ItemCallback callback, ProcessCallback progressCallback)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        IImageLoader imageLoader = loader;
        if (imageLoader == null)
            imageLoader = ContextFactory.CreateLoader();
        MemoryStream newStream = StreamHelper.CreateImageStream(2, data);
        return imageLoader.ConvertStream(newStream, key.Alias, callback, progressCallback, new object[0]);
    }

    /// <summary>
    /// Reads the entry through StreamHelper.ReadDib. The loader is passed through as given,
    /// possibly null. The memory stream is disposed as soon as ReadDib returns.
    /// </summary>
    public object LoadImageResource(CellKey key, IImageLoader loader)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        object newImage;
        using (MemoryStream newStream = new MemoryStream(data))
        {
            newImage = StreamHelper.ReadDib(newStream, loader);
        }
        return newImage;
    }

    /// <summary>
    /// Skips all type tests: the bytes and the trimmed alias always go to ConvertBytes on the given
    /// or default loader.
    /// </summary>
    public object LoadNamedResource(CellKey key, IImageLoader loader, ItemCallback callback)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        string alias = FileUtilities.TrimQuotes(key.Alias);
        IImageLoader imageLoader = loader;
        if (imageLoader == null)
            imageLoader = ContextFactory.CreateLoader();
        return imageLoader.ConvertBytes(data, callback, new object[] { alias });
    }

    /// <summary>
    /// Parses with ParseDialogResource, using the same alias-or-Column name rule and 0.
    /// </summary>
    public object GetStringAtOffset(CellKey key, IImageLoader loader)
    {
        byte[] data = LoadResourceBytes(key);
        if (data == null)
            return null;
        string name = key.Alias;
        if (name == null)
            name = Convert.ToString(key.Column & -32769);
        return ResourceParser.ParseDialogResource(data, System.Text.Encoding.Default, name, 0);
    }

    /// <summary>
    /// Picks a saver from a numeric type taken from the key and returns that saver's result.
    /// </summary>
    public bool SaveData(CellKey key, string destinationFile, 
                         string itemNames, ProcessCallback progressCallback)
    {
        int resourceType = -1;
        string name = key.Name;
        // A named key yields a type only when its name starts with a table string. The text after
        // the first character is parsed, and a failed parse is swallowed, leaving -1.
        if (name != null)
        {
            if (name.StartsWith(StringTable.LookupString(-1936369420)))
            {
                // Substring(1) drops just one character, so the parse lines up with the prefix
                // only when that prefix is one character long. A name whose prefix is followed by
                // "6" gives type 6.
                try { resourceType = Convert.ToInt32(name.Substring(1)); }
                catch { }
            }
        }
        else
        {
            // A key with no name uses Row directly as the type, so Row 4 selects the
            // ParseMenuResource text save.
            resourceType = key.Row;
        }
        // Six types are parsed into text before saving, five are written through stream helpers,
        // and any other value, including -1, is written raw.
        switch (resourceType)
        {
            case 12:
                return SaveStreamResourceFallbackAlt(key, destinationFile, itemNames, progressCallback);
            case 2:
                return SaveStreamResource(key, destinationFile, itemNames, progressCallback);
            case 14:
                return SaveStreamResourceDefault(key, destinationFile, itemNames, progressCallback);
            // Type 1 uses the Type2 saver and type 3 the Type1 saver, so they write
            // CreateImageStream(2) and CreateImageStream(1) output respectively.
            case 1:
                return SaveStreamResourceType2(key, destinationFile, itemNames, progressCallback);
            case 3:
                return SaveStreamResourceType1(key, destinationFile, itemNames, progressCallback);
            case 4:
                return SaveTextResource(GetPlainStringResourceAt(key), key, destinationFile, itemNames, progressCallback);
            case 9:
                return SaveTextResource(GetEncodedStringResourceAt(key, null), key, destinationFile, itemNames, progressCallback);
            case 16:
                return SaveTextResource(GetEncodedStringResource(key, null), key, destinationFile, itemNames, progressCallback);
            case 5:
                return SaveTextResource(GetStringAtOffset(key, null), key, destinationFile, itemNames, progressCallback);
            case 6:
                return SaveTextResource(GetSizedStringResource(key, null), key, destinationFile, itemNames, progressCallback);
            case 11:
                return SaveTextResource(GetStringResourceWithOffset(key, null), key, destinationFile, itemNames, progressCallback);
            default:
                return SaveRawResource(key, destinationFile, itemNames, progressCallback);
        }
    }

    /// <summary>
    /// Writes the entry bytes unchanged to destinationFile, overwriting any existing file. Returns
    /// true without touching the disk when the entry is missing. Otherwise the result is the
    /// negation of progress.Cancel after the last callback, or true when no callback is given.
    /// </summary>
    public bool SaveRawResource(CellKey key, string destinationFile, 
                                string itemNames, ProcessCallback progressCallback)
    {
        bool succeeded = true;
        byte[] data = LoadResourceBytes(key);
        if (data != null)
        {
            ExtractionProgress progress = new ExtractionProgress(destinationFile);

            // The callback sees the progress object once before writing, and succeeded records the
            // Cancel value it left.
            if (progressCallback != null)
            {
                progressCallback.Invoke(progress);
                progress.ShouldContinue();
                succeeded = !progress.Cancel;
            }

            try
            {
                // Called before the write. Only the success path goes on to SetBytesDone and
                // SetFinished.
                progress.SetCancelled(true);

                using (FileStream fileStream = File.Create(destinationFile))
                {
                    fileStream.Write(data, 0, data.Length);
                }
                // Bytes done are taken from the file's size on disk after the using block has
                // closed it, not from data.Length.
                progress.SetBytesDone(new FileInfo(destinationFile).Length);

                progress.SetFinished(true);
            }
            catch (Exception e)
            {
                // Exceptions are recorded on the progress object and not rethrown, so callers
                // learn of a failed write only through the callback.
                progress.SetError(e);
            }
            finally
            {
                // The finally block always reports the final state, and the Cancel value it reads
                // replaces the earlier one in succeeded.
                if (progressCallback != null)
                {
                    progressCallback.Invoke(progress);
                    progress.ShouldContinue();
                    succeeded = !progress.Cancel;
                }
            }
        }
        return succeeded;
    }

    /// <summary>
    /// Same progress sequence as SaveRawResource, but writes an already parsed object as text:
    /// StreamWriter.Write(object) writes its ToString result in the default encoding. Null content,
    /// as from a missing entry, returns true and creates no file.
    /// </summary>
    public bool SaveTextResource(object content, CellKey key, string destinationFile, 
                                 string itemNames, ProcessCallback progressCallback)
    {
        bool succeeded = true;
        if (content != null)
        {
            ExtractionProgress progress = new ExtractionProgress(destinationFile);

            if (progressCallback != null)
            {
                progressCallback.Invoke(progress);
                progress.ShouldContinue();
                succeeded = !progress.Cancel;
            }

            try
            {
                progress.SetCancelled(true);

                // The writer is disposed before the FileStream, which flushes the text so that
                // FileInfo sees the complete size.
                using (FileStream fileStream = File.Create(destinationFile))
                using (StreamWriter writer = new StreamWriter(fileStream, System.Text.Encoding.Default))
                {
                    writer.Write(content);
                }
                progress.SetBytesDone(new FileInfo(destinationFile).Length);

                progress.SetFinished(true);
            }
            catch (Exception e)
            {
                progress.SetError(e);
            }
            finally
            {
                if (progressCallback != null)
                {
                    progressCallback.Invoke(progress);
                    progress.ShouldContinue();
                    succeeded = !progress.Cancel;
                }
            }
        }
        return succeeded;
    }

    /// <summary>
    /// Same progress sequence, writing the MemoryStream that StreamHelper.CreateMemoryStream builds
    /// from the entry bytes.
    /// </summary>
    public bool SaveStreamResource(CellKey key, string destinationFile, 
                                   string itemNames, ProcessCallback progressCallback)
    {
        bool succeeded = true;
        byte[] data = LoadResourceBytes(key);
        if (data != null)
        {
            ExtractionProgress progress = new ExtractionProgress(destinationFile);

            if (progressCallback != null)
            {
                progressCallback.Invoke(progress);
                progress.ShouldContinue();
                succeeded = !progress.Cancel;
            }

            try
            {
                progress.SetCancelled(true);

                using (MemoryStream newStream = StreamHelper.CreateMemoryStream(data))
                using (FileStream fileStream = File.Create(destinationFile))
                {
                    // MemoryStream.WriteTo copies the whole buffer regardless of the stream's
                    // current position.
                    newStream.WriteTo(fileStream);
                }
                progress.SetBytesDone(new FileInfo(destinationFile).Length);

                progress.SetFinished(true);
            }
            catch (Exception e)
            {
                progress.SetError(e);
            }
            finally
            {
                if (progressCallback != null)
                {
                    progressCallback.Invoke(progress);
                    progress.ShouldContinue();
                    succeeded = !progress.Cancel;
                }
            }
        }
        return succeeded;
    }

    /// <summary>
    /// Same as SaveStreamResource but with CreateImageStream(1), the stream LoadStreamResourceType1
    /// converts; SaveData routes type 3 here.
    /// </summary>
    public bool SaveStreamResourceType1(CellKey key, string destinationFile, 
                                        string itemNames, ProcessCallback progressCallback)
    {
        bool succeeded = true;
        byte[] data = LoadResourceBytes(key);
        if (data != null)
        {
            ExtractionProgress progress = new ExtractionProgress(destinationFile);

            if (progressCallback != null)
            {
                progressCallback.Invoke(progress);
                progress.ShouldContinue();
                succeeded = !progress.Cancel;
            }

            try
            {
                progress.SetCancelled(true);

                using (MemoryStream newStream = StreamHelper.CreateImageStream(1, data))
                using (FileStream fileStream = File.Create(destinationFile))
                {
                    newStream.WriteTo(fileStream);
                }
                progress.SetBytesDone(new FileInfo(destinationFile).Length);

                progress.SetFinished(true);
            }
            catch (Exception e)
            {
                progress.SetError(e);
            }
            finally
            {
                if (progressCallback != null)
                {
                    progressCallback.Invoke(progress);
                    progress.ShouldContinue();
                    succeeded = !progress.Cancel;
                }
            }
        }
        return succeeded;
    }

    /// <summary>
    /// Same as SaveStreamResource but with CreateImageStream(2); SaveData routes type 1 here.
    /// </summary>
    public bool SaveStreamResourceType2(CellKey key, string destinationFile, 
                                        string itemNames, ProcessCallback progressCallback)
    {
        bool succeeded = true;
        byte[] data = LoadResourceBytes(key);
        if (data != null)
        {
            ExtractionProgress progress = new ExtractionProgress(destinationFile);

            if (progressCallback != null)
            {
                progressCallback.Invoke(progress);
                progress.ShouldContinue();
                succeeded = !progress.Cancel;
            }

            try
            {
                progress.SetCancelled(true);

                using (MemoryStream newStream = StreamHelper.CreateImageStream(2, data))
                using (FileStream fileStream = File.Create(destinationFile))
                {
                    newStream.WriteTo(fileStream);
                }
                progress.SetBytesDone(new FileInfo(destinationFile).Length);

                progress.SetFinished(true);
            }
            catch (Exception e)
            {
                progress.SetError(e);
            }
            finally
            {
                if (progressCallback != null)
                {
                    progressCallback.Invoke(progress);
                    progress.ShouldContinue();
                    succeeded = !progress.Cancel;
                }
            }
        }
        return succeeded;
    }

    /// <summary>
    /// Same as SaveStreamResource but with CreateResourceStream(this, data); SaveData routes type
    /// 14 here.
    /// </summary>
    public bool SaveStreamResourceDefault(CellKey key, string destinationFile, 
                                          string itemNames, ProcessCallback progressCallback)
    {
        bool succeeded = true;
        byte[] data = LoadResourceBytes(key);
        if (data != null)
        {
            ExtractionProgress progress = new ExtractionProgress(destinationFile);

            if (progressCallback != null)
            {
                progressCallback.Invoke(progress);
                progress.ShouldContinue();
                succeeded = !progress.Cancel;
            }

            try
            {
                progress.SetCancelled(true);

                using (MemoryStream newStream = StreamHelper.CreateResourceStream(this, data))
                using (FileStream fileStream = File.Create(destinationFile))
                {
                    newStream.WriteTo(fileStream);
                }
                progress.SetBytesDone(new FileInfo(destinationFile).Length);

                progress.SetFinished(true);
            }
            catch (Exception e)
            {
                progress.SetError(e);
            }
            finally
            {
                if (progressCallback != null)
                {
                    progressCallback.Invoke(progress);
                    progress.ShouldContinue();
                    succeeded = !progress.Cancel;
                }
            }
        }
        return succeeded;
    }

    /// <summary>
    /// Identical to SaveStreamResourceDefault; SaveData routes type 12 here.
    /// </summary>
    public bool SaveStreamResourceFallbackAlt(CellKey key, string destinationFile, 
                                              string itemNames, ProcessCallback progressCallback)
    {
        bool succeeded = true;
        byte[] data = LoadResourceBytes(key);
        if (data != null)
        {
            ExtractionProgress progress = new ExtractionProgress(destinationFile);

            if (progressCallback != null)
            {
                progressCallback.Invoke(progress);
                progress.ShouldContinue();
                succeeded = !progress.Cancel;
            }

            try
            {
                progress.SetCancelled(true);

                using (MemoryStream newStream = StreamHelper.CreateResourceStream(this, data))
                using (FileStream fileStream = File.Create(destinationFile))
                {
                    newStream.WriteTo(fileStream);
                }
                progress.SetBytesDone(new FileInfo(destinationFile).Length);

                progress.SetFinished(true);
            }
            catch (Exception e)
            {
                progress.SetError(e);
            }
            finally
            {
                if (progressCallback != null)
                {
                    progressCallback.Invoke(progress);
                    progress.ShouldContinue();
                    succeeded = !progress.Cancel;
                }
            }
        }
        return succeeded;
    }

    /// <summary>
    /// Reads the fields strictly in declaration order, little-endian, 196 bytes in all: 12 bytes of
    /// leading fields, 20 pairs of four-byte values (160 bytes) and 12 reserved bytes. ClrHeaderRva
    /// then sits at byte 184 and ClrHeaderSize at 188 from the header start, so inserting, removing
    /// or reordering any read shifts every later field.
    /// </summary>
    private static PeHeader ReadPeHeader(BinaryReader reader)
    {
        PeHeader result;
        result.Magic = reader.ReadUInt16();
        result.MajorLinkerVersion = reader.ReadSByte();
        result.MinorLinkerVersion = reader.ReadSByte();
        result.SizeOfCode = reader.ReadUInt32();
        result.MajorOperatingSystemVersion = reader.ReadUInt16();
        result.MinorOperatingSystemVersion = reader.ReadUInt16();
        result.DataDirectory0Rva = reader.ReadUInt32();
        result.DataDirectory0Size = reader.ReadUInt32();
        result.DataDirectory1Rva = reader.ReadUInt32();
        result.DataDirectory1Size = reader.ReadUInt32();
        result.DataDirectory2Rva = reader.ReadUInt32();
        result.DataDirectory2Size = reader.ReadUInt32();
        result.DataDirectory3Rva = reader.ReadUInt32();
        result.DataDirectory3Size = reader.ReadUInt32();
        result.DataDirectory4Rva = reader.ReadUInt32();
        result.DataDirectory4Size = reader.ReadUInt32();
        result.DataDirectory5Rva = reader.ReadUInt32();
        result.DataDirectory5Size = reader.ReadUInt32();
        result.DataDirectory6Rva = reader.ReadUInt32();
        result.DataDirectory6Size = reader.ReadUInt32();
        result.DataDirectory7Rva = reader.ReadUInt32();
        result.DataDirectory7Size = reader.ReadUInt32();
        result.DataDirectory8Rva = reader.ReadUInt32();
        result.DataDirectory8Size = reader.ReadUInt32();
        result.DataDirectory9Rva = reader.ReadUInt32();
        result.DataDirectory9Size = reader.ReadUInt32();
        result.DataDirectory10Rva = reader.ReadUInt32();
        result.DataDirectory10Size = reader.ReadUInt32();
        result.DataDirectory11Rva = reader.ReadUInt32();
        result.DataDirectory11Size = reader.ReadUInt32();
        result.DataDirectory12Rva = reader.ReadUInt32();
        result.DataDirectory12Size = reader.ReadUInt32();
        result.DataDirectory13Rva = reader.ReadUInt32();
        result.DataDirectory13Size = reader.ReadUInt32();
        result.DataDirectory14Rva = reader.ReadUInt32();
        result.DataDirectory14Size = reader.ReadUInt32();
        result.DataDirectory15Rva = reader.ReadUInt32();
        result.DataDirectory15Size = reader.ReadUInt32();
        result.DataDirectory16Rva = reader.ReadUInt32();
        result.DataDirectory16Size = reader.ReadUInt32();
        result.DataDirectory17Rva = reader.ReadUInt32();
        result.DataDirectory17Size = reader.ReadUInt32();
        result.DataDirectory18Rva = reader.ReadUInt32();
        result.DataDirectory18Size = reader.ReadUInt32();
        result.DataDirectory19Rva = reader.ReadUInt32();
        result.DataDirectory19Size = reader.ReadUInt32();
        // ReadBytes may return fewer than 12 bytes at the end of the stream, in which case the
        // next ReadUInt32 throws.
        result.ClrReserved = reader.ReadBytes(12);
        result.ClrHeaderRva = reader.ReadUInt32();
        result.ClrHeaderSize = reader.ReadUInt32();
        result.Subsystem = reader.ReadUInt16();
        result.DllCharacteristics = reader.ReadUInt16();
        return result;
    }

    /// <summary>
    /// Value type filled by ReadPeHeader; OpenAndReadHeaders reads only Magic, ClrHeaderRva and
    /// ClrHeaderSize from it.
    /// </summary>
    public struct PeHeader
    {
        public ushort Magic;
        public sbyte MajorLinkerVersion;
        public sbyte MinorLinkerVersion;
        public uint SizeOfCode;
        public ushort MajorOperatingSystemVersion;
        public ushort MinorOperatingSystemVersion;
        public uint DataDirectory0Rva;
        public uint DataDirectory0Size;
        public uint DataDirectory1Rva;
        public uint DataDirectory1Size;
        public uint DataDirectory2Rva;
        public uint DataDirectory2Size;
        public uint DataDirectory3Rva;
        public uint DataDirectory3Size;
        public uint DataDirectory4Rva;
        public uint DataDirectory4Size;
        public uint DataDirectory5Rva;
        public uint DataDirectory5Size;
        public uint DataDirectory6Rva;
        public uint DataDirectory6Size;
        public uint DataDirectory7Rva;
        public uint DataDirectory7Size;
        public uint DataDirectory8Rva;
        public uint DataDirectory8Size;
        public uint DataDirectory9Rva;
        public uint DataDirectory9Size;
        public uint DataDirectory10Rva;
        public uint DataDirectory10Size;
        public uint DataDirectory11Rva;
        public uint DataDirectory11Size;
        public uint DataDirectory12Rva;
        public uint DataDirectory12Size;
        public uint DataDirectory13Rva;
        public uint DataDirectory13Size;
        public uint DataDirectory14Rva;
        public uint DataDirectory14Size;
        public uint DataDirectory15Rva;
        public uint DataDirectory15Size;
        public uint DataDirectory16Rva;
        public uint DataDirectory16Size;
        public uint DataDirectory17Rva;
        public uint DataDirectory17Size;
        public uint DataDirectory18Rva;
        public uint DataDirectory18Size;
        public uint DataDirectory19Rva;
        public uint DataDirectory19Size;
        /// <summary>
        /// The only reference-type field, so copies of the struct share this array.
        /// </summary>
        public byte[] ClrReserved;
        public uint ClrHeaderRva;
        public uint ClrHeaderSize;
        public ushort Subsystem;
        public ushort DllCharacteristics;
    }
}

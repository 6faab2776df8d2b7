/// <summary>
/// Exposes the tags of one SWF movie as items of an IFileSet. BuildTagInfos turns the parsed tag
/// list into TagInfo records whose TagIndex points back into swf.Tags, and Query, GetIndexOf,
/// GetKeyOf, GetProperties and TryApply take those records to preview, classify, describe or write
/// out single tags. The reader, the parsed movie and the first JPEG tables block are opened lazily
/// and cached in fields. CloseReader, called by Rename, Refresh and Dispose, drops all three so the
/// next access parses again. Subclasses supply OpenReader and WriteObject, and image and sound tags
/// are rebuilt into standalone files through WriteJpeg and WriteWaveHeader.
/// </summary>
internal abstract class SwfExtractorBase : IFileSet, System.IDisposable
{
    /// <summary>
    /// Resource name resolved once in the static constructor; LoadSwf uses it to look up the text
    /// of the exception it throws.
    /// </summary>
    private static readonly string resourceName;
    /// <summary>
    /// Two file extensions, filled by the static constructor from the string table.
    /// </summary>
    public static readonly string[] SupportedExtensions;
    /// <summary>
    /// Three property keys. GetFileNames returns them, and GetProperties uses them in this order as
    /// dictionary keys: tag type text, tag index, tag length.
    /// </summary>
    private static readonly string[] propertyNames;
    /// <summary>
    /// Optional owning set. Only the second constructor sets it; GetSubset returns it, and
    /// DisposeResources disposes it along with this instance.
    /// </summary>
    private readonly IFileSet parent;
    private readonly ItemCallback settings;
    private readonly ProcessCallback progressHandler;
    
    /// <summary>
    /// Name of the source. Rename replaces it after closing the reader, and GetName, GetValue and
    /// ToString return it.
    /// </summary>
    protected string sourceName;
    
    /// <summary>
    /// Created lazily by GetReader or eagerly by LoadSwf; CloseReader closes and clears it.
    /// </summary>
    private SwfDotNet.IO.SwfReader reader;
    /// <summary>
    /// Parsed movie cached by GetSwf. CloseReader clears it so that a reopened reader is parsed
    /// afresh.
    /// </summary>
    private SwfDotNet.IO.Swf swfFile;
    /// <summary>
    /// Bytes of the first JPEG tables tag, cached by GetJpegTableData. A null result is not cached,
    /// so a movie without such a tag is scanned again on each call.
    /// </summary>
    private byte[] jpegTableData;
    /// <summary>
    /// Set once DisposeResources has run, so a later call (for example from the finalizer) does
    /// nothing.
    /// </summary>
    private bool disposed;
    /// <summary>
    /// Multicast delegate of session listeners. AddSessionListener and RemoveSessionListener change
    /// it under the instance lock, and Query invokes it.
    /// </summary>
    private SessionEventHandler sessionHandler;
    
    /// <summary>
    /// Creates the reader for the source. A null result makes LoadSwf throw, while GetReader caches
    /// nothing and tries again on its next call.
    /// </summary>
    protected abstract SwfDotNet.IO.SwfReader OpenReader();
    
    /// <summary>
    /// Writes the display text of an item; GetNameOf returns exactly what this writes.
    /// </summary>
    protected abstract void WriteObject(System.IO.StringWriter writer, object item);

    # region Constructors

    /// <summary>
    /// Creates a stand-alone set with no parent. IsEmpty then reports false, and disposal touches
    /// only this instance's reader.
    /// </summary>
    protected SwfExtractorBase(string name, ItemCallback settings, ProcessCallback progressHandler)
    {
        sourceName = name;
        this.settings = settings;
        this.progressHandler = progressHandler;
    }

    /// <summary>
    /// Creates a set nested in parent. This instance takes ownership of parent, because
    /// DisposeResources disposes it.
    /// </summary>
    protected SwfExtractorBase(IFileSet parent, string name, ItemCallback settings, ProcessCallback progressHandler)
    {
        this.parent = parent;
        sourceName = name;
        this.settings = settings;
        this.progressHandler = progressHandler;
    }

    #endregion

    #region Static Constructors

    /// <summary>
    /// Looks up the resource name, the two supported extensions and the three property keys once
    /// per type, before any instance is used.
    /// </summary>
    static SwfExtractorBase()
    {
        resourceName = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));
        SupportedExtensions = new string[] { StringTable.LookupString(-1936661500), StringTable.LookupString(-1936497304) };
        propertyNames = new string[] { StringTable.LookupString(-1936661973), StringTable.LookupString(-1936661831), StringTable.LookupString(-1936600886) };
    }

    #endregion

    #region Destructors

    /// <summary>
    /// Finalizer path: passes false, so only the disposed flag is set and neither the reader nor
    /// the parent is touched from the finalizer.
    /// </summary>
    ~SwfExtractorBase()
    {
        DisposeResources(false);
    }

    #endregion

    # region Events

    /// <summary>
    /// Synchronized takes the instance lock, so concurrent add and remove calls cannot lose a
    /// listener. Delegate.Combine with a null current value simply yields handler.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddSessionListener(SessionEventHandler handler) 
    {
        sessionHandler = (SessionEventHandler)System.Delegate.Combine(sessionHandler, handler);
    }

	/// <summary>
	/// Delegate.Remove drops the last matching occurrence of handler. It yields null when none
	/// remain, and Query checks for that before invoking.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveSessionListener(SessionEventHandler handler) {
        sessionHandler = (SessionEventHandler)System.Delegate.Remove(sessionHandler, handler);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns the cached reader, opening it on first use. If OpenReader returns null, nothing is
    /// cached and the next call tries again.
    /// </summary>
    protected SwfDotNet.IO.SwfReader GetReader()
    {
        return (reader == null ? (reader = OpenReader()) : reader);
    }

    /// <summary>
    /// Returns the cached movie, parsing it through GetReader on first use. A null parse result is
    /// not cached.
    /// </summary>
    protected SwfDotNet.IO.Swf GetSwf()
    {
        return (swfFile == null ? (swfFile = ParseSwf()) : swfFile);
    }

    /// <summary>
    /// Returns the cached tables bytes, reading them through ReadJpegTableData on first use.
    /// </summary>
    protected byte[] GetJpegTableData()
    {
        return (jpegTableData == null ? (jpegTableData = ReadJpegTableData()) : jpegTableData);
    }

    /// <summary>
    /// Reads a movie from the current reader without consulting the swfFile cache; callers that
    /// want the shared result use GetSwf.
    /// </summary>
    protected SwfDotNet.IO.Swf ParseSwf()
    {
        return GetReader().ReadSwf();
    }

    /// <summary>
    /// Scans the tags in order and returns the data of the first JpegTableTag only. DefineBits tags
    /// depend on these shared tables, which WriteJpeg writes in front of their own data; null when
    /// the movie has none.
    /// </summary>
    protected byte[] ReadJpegTableData()
    {
        SwfDotNet.IO.Swf swf = GetSwf();
        if (swf == null) return null;
        foreach (SwfDotNet.IO.Tags.BaseTag swfTag in swf.Tags)
        {
            SwfDotNet.IO.Tags.JpegTableTag tagJpegTable = swfTag as SwfDotNet.IO.Tags.JpegTableTag;
            if (tagJpegTable != null)
            {
                byte[] bufferTable = tagJpegTable.GetJpegData();
                return bufferTable;
            }
        }
        return null;
    }

    # region 重要方法

    /// <summary>
    /// Opens and parses eagerly, storing both results straight into the cache fields so that later
    /// GetReader and GetSwf calls reuse them. Either step returning null raises
    /// BadImageFormatException naming sourceName.
    /// </summary>
    protected virtual void LoadSwf()
    {
        if ((reader = OpenReader()) == null)
            throw new System.BadImageFormatException(ZenviNex.ApplicationUtilities.GetResourceString(resourceName, StringTable.LookupString(-1936497565)), sourceName);
        if ((swfFile = ParseSwf()) == null)
            throw new System.BadImageFormatException(ZenviNex.ApplicationUtilities.GetResourceString(resourceName, StringTable.LookupString(-1936497565)), sourceName);
    }

    /// <summary>
    /// Returns the content of one tag for display. Mode -1 gives an image preview, falling back to
    /// converting binary or payload bytes through an image loader. Mode 0 gives a type-specific
    /// object: image, binary document, metadata text, sound, action text or the tag as indented
    /// XML. Mode 1 wraps the full raw tag data, and any other mode wraps the binary data or the
    /// trailing payload. A null tagInfo, an unparsable movie or a null tag gives null.
    /// </summary>
    protected virtual object ExtractTagContent(TagInfo tagInfo, int mode, IImageLoader loader)
    {
        if (tagInfo == null) return null;

        SwfDotNet.IO.Swf swf = GetSwf();
        if (swf == null) return null;

        SwfDotNet.IO.Tags.BaseTagCollection tags = swf.Tags;
        // TagIndex is the position BuildTagInfos assigned, so the TagInfo must come from the same
        // parse as the cached movie.
        SwfDotNet.IO.Tags.BaseTag tag = tags[tagInfo.TagIndex];
        if (tag == null) return null;

        switch (mode)
        {
            case -1:
                {
                    SwfDotNet.IO.Tags.DefineBitsJpeg2Tag jpeg2Tag = tag as SwfDotNet.IO.Tags.DefineBitsJpeg2Tag;
                    if (jpeg2Tag != null)
                    {
                        byte[] data = jpeg2Tag.GetJpegData();

                        // Reads the first eight bytes as one number in machine byte order. Data
                        // shorter than eight bytes makes ToUInt64 throw.
                        ulong head = System.BitConverter.ToUInt64(data, 0);
                        // Data whose eight leading bytes, or whose low 48 bits, match one of two
                        // fixed values is handed to ImageWrapper unchanged. Everything else is
                        // rebuilt through WriteJpeg.
                        if (head == 727905304031613065UL
                                    || (head & 0xFFFFFFFFFFFFUL) == 106898385160519UL)
                        {
                            return ImageWrapper.FromBytes(data);
                        }

                        // Jpeg2 tags are rebuilt without the shared tables. The stream is rewound
                        // because WriteJpeg leaves it positioned at the end.
                        System.IO.MemoryStream memory = new System.IO.MemoryStream();
                        WriteJpeg(memory, data, null);
                        memory.Position = 0;

                        return ImageWrapper.FromStream(memory);
                    }

                    SwfDotNet.IO.Tags.DefineBitsTag jpegBits = tag as SwfDotNet.IO.Tags.DefineBitsTag;
                    if (jpegBits != null)
                    {
                        System.IO.MemoryStream memory = new System.IO.MemoryStream();
                        // DefineBits data is joined to the movie-wide tables, fetched through the
                        // cache.
                        WriteJpeg(memory, jpegBits.GetJpegData(), GetJpegTableData());
                        memory.Position = 0;

                        return ImageWrapper.FromStream(memory);
                    }

                    SwfDotNet.IO.Tags.DefineBitsLosslessTag lossless = tag as SwfDotNet.IO.Tags.DefineBitsLosslessTag;
                    if (lossless != null)
                    {
                        return new ImageWrapper(lossless.DecompileToImage());
                    }

                    SwfDotNet.IO.Tags.DefineBitsLossless2Tag lossless2 = tag as SwfDotNet.IO.Tags.DefineBitsLossless2Tag;
                    if (lossless2 != null)
                    {
                        return new ImageWrapper(lossless2.DecompileToImage());
                    }

                    // Reached only for non-image tags. A loader supplied by the caller takes
                    // precedence over the default one.
                    if (loader == null) loader = ContextFactory.CreateLoader();

                    byte[] content = null;
                    SwfDotNet.IO.Tags.DefineBinaryDataTag binaryTag = tag as SwfDotNet.IO.Tags.DefineBinaryDataTag;
                    if (binaryTag != null)
                    {
                        content = binaryTag.GetBinaryData();
                    }

                    // Tags without dedicated binary data fall back to the trailing payload of
                    // their raw bytes; for define tags GetTagPayload also drops two more bytes.
                    if (content == null)
                    {
                        byte[] raw = tag.GetData();
                        if (raw != null)
                        {
                            content = GetTagPayload(raw, tag.TagLength, (tag is SwfDotNet.IO.Tags.IDefineTag));
                        }
                    }

                    // With no content, the case breaks out and the method returns null.
                    if (content != null)
                    {
                        return loader.ConvertBytes(content, null, new object[0]);
                    }
                }
                break;

            // Unlike mode -1, JPEG tables and binary data come back as BinaryDocumentBase instead
            // of going through a loader. The closing if/else returns for every tag that reaches
            // it, so this case never falls through.
            case 0:
                SwfDotNet.IO.Tags.DefineBitsJpeg2Tag bits = tag as SwfDotNet.IO.Tags.DefineBitsJpeg2Tag;
                if (bits != null)
                {
                    byte[] buffer = bits.GetJpegData();

                    // Same signature test as in mode -1: recognised data is wrapped as it is, and
                    // other data is rebuilt by WriteJpeg.
                    ulong head2 = System.BitConverter.ToUInt64(buffer, 0);
                    if (head2 == 727905304031613065UL
                                || (head2 & 0xFFFFFFFFFFFFUL) == 106898385160519UL)
                    {
                        return ImageWrapper.FromBytes(buffer);
                    }

                    System.IO.MemoryStream stream = new System.IO.MemoryStream();
                    WriteJpeg(stream, buffer, null);
                    stream.Position = 0;

                    return ImageWrapper.FromStream(stream);
                }

                SwfDotNet.IO.Tags.DefineBitsTag bitsTag = tag as SwfDotNet.IO.Tags.DefineBitsTag;
                if (bitsTag != null)
                {
                    System.IO.MemoryStream stream = new System.IO.MemoryStream();
                    WriteJpeg(stream, bitsTag.GetJpegData(), GetJpegTableData());
                    stream.Position = 0;

                    return ImageWrapper.FromStream(stream);
                }

                SwfDotNet.IO.Tags.DefineBitsLosslessTag losslessTag = tag as SwfDotNet.IO.Tags.DefineBitsLosslessTag;
                if (losslessTag != null)
                {
                    return new ImageWrapper(losslessTag.DecompileToImage());
                }

                SwfDotNet.IO.Tags.DefineBitsLossless2Tag lossless2Tag = tag as SwfDotNet.IO.Tags.DefineBitsLossless2Tag;
                if (lossless2Tag != null)
                {
                    return new ImageWrapper(lossless2Tag.DecompileToImage());
                }

                SwfDotNet.IO.Tags.JpegTableTag tableTag = tag as SwfDotNet.IO.Tags.JpegTableTag;
                if (tableTag != null)
                {
                    // The 1 passed here is the same value that case 1 passes for raw tag data.
                    return new BinaryDocumentBase(tableTag.GetJpegData(), 1);
                }

                SwfDotNet.IO.Tags.DefineBinaryDataTag dataTag = tag as SwfDotNet.IO.Tags.DefineBinaryDataTag;
                if (dataTag != null)
                {
                    return new BinaryDocumentBase(dataTag.GetBinaryData(), 1);
                }

                SwfDotNet.IO.Tags.MetadataTag metadataTag = tag as SwfDotNet.IO.Tags.MetadataTag;
                if (metadataTag != null)
                {
                    // Metadata is returned as the tag's string, without a wrapper.
                    return metadataTag.Metadata;
                }

                SwfDotNet.IO.Tags.DefineSoundTag soundTag = tag as SwfDotNet.IO.Tags.DefineSoundTag;
                if (soundTag != null)
                {
                    // Sound uses the media loader unless the caller gave a loader. If the sound
                    // data is null or the loader yields nothing, control continues to the action
                    // and XML checks below.
                    if (loader == null) loader = ContextFactory.CreateMediaLoader();

                    byte[] buffer = soundTag.GetSoundData();
                    if (buffer != null)
                    {
                        IImageFrame player = loader.ConvertBytes(buffer, null, new object[0]);
                        if (player != null) return player;
                    }
                }

                // Tags holding action records are turned into text by WriteActions, one action per
                // line.
                SwfDotNet.IO.Tags.IActionContainer actionTag = tag as SwfDotNet.IO.Tags.IActionContainer;
                if (actionTag != null)
                {
                    string buffer;
                    using (System.IO.StringWriter writer = new System.IO.StringWriter())
                    {
                        WriteActions(swf, actionTag, writer);
                        buffer = writer.ToString();
                    }
                    return buffer;
                }
                else
                {
                    string buffer;
                    using (System.IO.StringWriter writer = new System.IO.StringWriter())
                    {
                        // Any other tag is rendered through its own Serialize method as indented
                        // XML. The XML writer is flushed and closed before the text is read, so
                        // nothing is left buffered.
                        System.Xml.XmlTextWriter xml = new System.Xml.XmlTextWriter(writer);
                        xml.Formatting = System.Xml.Formatting.Indented;
                        tag.Serialize(xml);
                        xml.Flush();
                        xml.Close();
                        buffer = writer.ToString();
                    }
                    return buffer;
                }

            // Returns the whole raw tag data, marked with mode 1. Null data ends in a null result.
            case 1:
                byte[] smaller = tag.GetData();
                if (smaller == null) break;
                return new BinaryDocumentBase(smaller, mode);

            default:
                // Binary data tags keep their dedicated bytes; other tags fall back to the
                // trailing payload. Both are wrapped with the caller's mode value.
                SwfDotNet.IO.Tags.DefineBinaryDataTag src = tag as SwfDotNet.IO.Tags.DefineBinaryDataTag;
                if (src != null)
                {
                    return new BinaryDocumentBase(src.GetBinaryData(), mode);
                }

                byte[] large = tag.GetData();
                if (large == null) break;
                byte[] dest = GetTagPayload(large, tag.TagLength, (tag is SwfDotNet.IO.Tags.IDefineTag));
                return new BinaryDocumentBase(dest, mode);
        }
        return null;
    }

    /// <summary>
    /// Takes the last bytes of raw as the payload: tagLength, less two for define tags, clamped to
    /// 0..raw.Length. Example: raw of 50 bytes, tagLength 40, define tag: size is 38, so
    /// raw[12..49] is copied.
    /// </summary>
    private static byte[] GetTagPayload(byte[] raw, long tagLength, bool isDefine)
    {
        long size = tagLength;
        if (isDefine) size -= 2;
        if (size < 0) size = 0;
        if (size > raw.Length) size = raw.Length;
        // The cast cannot overflow, because clamping keeps size at or below raw.Length.
        int count = (int)size;
        byte[] payload = new byte[count];
        System.Array.Copy(raw, (raw.Length - count), payload, 0, count);
        return payload;
    }

    /// <summary>
    /// Returns the index of the first FF D9 FF D8 byte sequence in data[0..length), or -1. The loop
    /// ends before n = length - 4, so a sequence occupying exactly the last four bytes is not
    /// reported, and for length 4 or less nothing is scanned.
    /// </summary>
    private static int FindJpegBoundary(byte[] data, int length)
    {
        for (int n = 0; n < length - 4; n++)
        {
            if (data[n] != 0xFF) continue;
            if (data[n + 1] == 0xD9 && data[n + 2] == 0xFF && data[n + 3] == 0xD8)
                return n;
        }
        return -1;
    }

    /// <summary>
    /// Writes one image stream built from optional tables plus image data, leaving out the FF D9 FF
    /// D8 sequence wherever FindJpegBoundary finds it. When tables are given, their last two bytes
    /// are left out and the first two bytes of data are skipped.
    /// </summary>
    private static void WriteJpeg(System.IO.Stream output, byte[] data, byte[] tables)
    {
        int buffer = 0;
        if (tables != null && tables.Length >= 2)
        {
            // Example: tables of 20 bytes with the sequence at 8 write bytes 0..7 and then 12..17,
            // that is 20 - 8 - 6 = 6 bytes, leaving out the sequence and the last two bytes.
            int length = FindJpegBoundary(tables, tables.Length);
            if (length < 0) output.Write(tables, 0, tables.Length - 2);
            else
            {
                output.Write(tables, 0, length);
                output.Write(tables, length + 4, tables.Length - length - 6);
            }
            // From here on, the first two bytes of data are skipped.
            buffer = 2;
        }
        // Without tables, buffer stays 0. With tables, data shorter than two bytes is not written
        // at all.
        if (data != null && data.Length >= buffer)
        {
            // Example without tables: 20 bytes with the sequence at 6 write bytes 0..5 and then
            // 10..19, 16 bytes in all. With tables, a sequence starting at 0 or 1 lies inside the
            // skipped prefix, so the data is written from buffer + 4 instead.
            int length = FindJpegBoundary(data, data.Length);
            if (length < 0) output.Write(data, buffer, data.Length - buffer);
            else if (buffer > length) output.Write(data, buffer + 4, data.Length - buffer - 4);
            else
            {
                output.Write(data, buffer, length - buffer);
                output.Write(data, length + 4, data.Length - length - 4);
            }
        }
    }

    /// <summary>
    /// Returns the TagInfo array that BuildTagInfos produces for filters.
    /// </summary>
    public System.Collections.ICollection GetMatching(string[] filters)
    {
        return BuildTagInfos(filters);
    }

    /// <summary>
    /// Returns a size for a tag, taken from the library's GetSizeOf where one exists and otherwise
    /// a fixed or derived count. The first matching type wins, and an unlisted tag gives 0.
    /// Version-dependent sizes call GetSwf, so the movie must parse. Order matters where types
    /// relate: PlaceObject3 is tested before PlaceObject2 and is sized through its PlaceObject2
    /// form.
    /// </summary>
    protected virtual int GetTagSize(SwfDotNet.IO.Tags.BaseTag tag)
    {
        SwfDotNet.IO.Tags.DefineBitsJpeg2Tag bits2 = tag as SwfDotNet.IO.Tags.DefineBitsJpeg2Tag;
        if (bits2 != null) return bits2.GetSizeOf();

        SwfDotNet.IO.Tags.DefineBitsJpeg3Tag bits3 = tag as SwfDotNet.IO.Tags.DefineBitsJpeg3Tag;
        if (bits3 != null) return bits3.GetSizeOf();

        SwfDotNet.IO.Tags.DefineBitsJpeg4Tag bits4 = tag as SwfDotNet.IO.Tags.DefineBitsJpeg4Tag;
        if (bits4 != null) return bits4.GetSizeOf();

        SwfDotNet.IO.Tags.DefineBitsLossless2Tag lossless2 = tag as SwfDotNet.IO.Tags.DefineBitsLossless2Tag;
        if (lossless2 != null) return lossless2.GetSizeOf(0);

        SwfDotNet.IO.Tags.DefineBitsLosslessTag lossless = tag as SwfDotNet.IO.Tags.DefineBitsLosslessTag;
        if (lossless != null) return lossless.GetSizeOf(0);

        SwfDotNet.IO.Tags.DefineBitsTag bits6 = tag as SwfDotNet.IO.Tags.DefineBitsTag;
        // DefineBits is counted as its JPEG data plus two bytes.
        if (bits6 != null) return (bits6.GetJpegData().Length + 2);

        SwfDotNet.IO.Tags.DefineBinaryDataTag blob = tag as SwfDotNet.IO.Tags.DefineBinaryDataTag;
        if (blob != null) return blob.GetSizeOf();

        SwfDotNet.IO.Tags.DefineEditTextTag text = tag as SwfDotNet.IO.Tags.DefineEditTextTag;
        if (text != null) return text.GetSizeOf(GetSwf().Version);

        SwfDotNet.IO.Tags.DefineFont3Tag font = tag as SwfDotNet.IO.Tags.DefineFont3Tag;
        if (font != null) return font.GetSizeOf(GetSwf().Version);

        SwfDotNet.IO.Tags.DefineFont2Tag font2 = tag as SwfDotNet.IO.Tags.DefineFont2Tag;
        if (font2 != null) return font2.GetSizeOf(GetSwf().Version);

        SwfDotNet.IO.Tags.DefineFontTag fontDef = tag as SwfDotNet.IO.Tags.DefineFontTag;
        if (fontDef != null) return fontDef.GetSizeOf();

        SwfDotNet.IO.Tags.DefineFontNameTag fontName = tag as SwfDotNet.IO.Tags.DefineFontNameTag;
        if (fontName != null) return fontName.GetSizeOf(GetSwf().Version);

        SwfDotNet.IO.Tags.DefineShape shape = tag as SwfDotNet.IO.Tags.DefineShape;
        if (shape != null) return shape.GetSizeOf();

        SwfDotNet.IO.Tags.DefineSoundTag audio = tag as SwfDotNet.IO.Tags.DefineSoundTag;
        if (audio != null) return audio.GetSizeOf();

        SwfDotNet.IO.Tags.DefineText text2 = tag as SwfDotNet.IO.Tags.DefineText;
        if (text2 != null) return text2.GetSizeOf();

        SwfDotNet.IO.Tags.DefineVideoStreamTag video = tag as SwfDotNet.IO.Tags.DefineVideoStreamTag;
        if (video != null) return video.GetSizeOf();

        SwfDotNet.IO.Tags.EnableDebugger2Tag debug = tag as SwfDotNet.IO.Tags.EnableDebugger2Tag;
        if (debug != null) return debug.GetSizeOf();

        SwfDotNet.IO.Tags.EnableDebuggerTag debug2 = tag as SwfDotNet.IO.Tags.EnableDebuggerTag;
        // Counted as the password length only.
        if (debug2 != null) return debug2.Password.Length;

        SwfDotNet.IO.Tags.ExportAssetsTag exports = tag as SwfDotNet.IO.Tags.ExportAssetsTag;
        if (exports != null) return exports.GetSizeOf();

        SwfDotNet.IO.Tags.FrameLabelTag label = tag as SwfDotNet.IO.Tags.FrameLabelTag;
        if (label != null) return label.GetSizeOf(GetSwf().Version);

        SwfDotNet.IO.Tags.ImportAssetsTag assets = tag as SwfDotNet.IO.Tags.ImportAssetsTag;
        // URL length, plus the size of the exported characters, plus two bytes.
        if (assets != null) return assets.Url.Length + SwfDotNet.IO.Tags.Types.Assert.GetSizeOf(assets.ExportedCharacters) + 2;

        SwfDotNet.IO.Tags.PlaceObject3Tag place3 = tag as SwfDotNet.IO.Tags.PlaceObject3Tag;
        if (place3 != null) return ((SwfDotNet.IO.Tags.PlaceObject2Tag)place3).GetSizeOf(GetSwf().Version);

        SwfDotNet.IO.Tags.PlaceObject2Tag place2 = tag as SwfDotNet.IO.Tags.PlaceObject2Tag;
        if (place2 != null) return place2.GetSizeOf(GetSwf().Version);

        SwfDotNet.IO.Tags.PlaceObjectTag place = tag as SwfDotNet.IO.Tags.PlaceObjectTag;
        if (place != null) return place.GetSizeOf();

        SwfDotNet.IO.Tags.RemoveObject2Tag remove2 = tag as SwfDotNet.IO.Tags.RemoveObject2Tag;
        // Fixed sizes for these tags; their bodies are not measured.
        if (remove2 != null) return 2;

        SwfDotNet.IO.Tags.RemoveObjectTag remove = tag as SwfDotNet.IO.Tags.RemoveObjectTag;
        if (remove != null) return 4;

        SwfDotNet.IO.Tags.ScriptLimitTag limit = tag as SwfDotNet.IO.Tags.ScriptLimitTag;
        if (limit != null) return 4;

        SwfDotNet.IO.Tags.SetTabIndexTag order = tag as SwfDotNet.IO.Tags.SetTabIndexTag;
        if (order != null) return 4;

        SwfDotNet.IO.Tags.SetBackgroundColorTag back = tag as SwfDotNet.IO.Tags.SetBackgroundColorTag;
        if (back != null) return ((SwfDotNet.IO.Tags.Types.RGBColor)back.RGB).GetSizeOf();

        SwfDotNet.IO.Tags.SoundStreamHead soundHead = tag as SwfDotNet.IO.Tags.SoundStreamHead;
        if (soundHead != null) return soundHead.GetSizeOf();

        SwfDotNet.IO.Tags.SoundStreamBlockTag soundBlock = tag as SwfDotNet.IO.Tags.SoundStreamBlockTag;
        // Sound stream blocks count only their sound bytes.
        if (soundBlock != null) return soundBlock.GetSoundData().Length;

        SwfDotNet.IO.Tags.StartSoundTag sound = tag as SwfDotNet.IO.Tags.StartSoundTag;
        if (sound != null) return sound.GetSizeOf();

        SwfDotNet.IO.Tags.VideoFrameTag videoFrame = tag as SwfDotNet.IO.Tags.VideoFrameTag;
        if (videoFrame != null) return videoFrame.GetSizeOf();

        SwfDotNet.IO.Tags.DefineButton2Tag button2 = tag as SwfDotNet.IO.Tags.DefineButton2Tag;
        if (button2 != null) return button2.GetSizeOf();

        SwfDotNet.IO.Tags.DefineButtonTag button = tag as SwfDotNet.IO.Tags.DefineButtonTag;
        if (button != null) return button.GetSizeOf();

        SwfDotNet.IO.Tags.DefineButtonCxFormTag buttonTransform = tag as SwfDotNet.IO.Tags.DefineButtonCxFormTag;
        if (buttonTransform != null) return buttonTransform.GetSizeOf();

        SwfDotNet.IO.Tags.DefineButtonSoundTag buttonSound = tag as SwfDotNet.IO.Tags.DefineButtonSoundTag;
        if (buttonSound != null) return buttonSound.GetSizeOf();

        SwfDotNet.IO.Tags.DefineFontInfo2Tag fontInfo2 = tag as SwfDotNet.IO.Tags.DefineFontInfo2Tag;
        if (fontInfo2 != null) return fontInfo2.GetSizeOf(GetSwf().Version);

        SwfDotNet.IO.Tags.DefineFontInfoTag fontInfo = tag as SwfDotNet.IO.Tags.DefineFontInfoTag;
        if (fontInfo != null) return fontInfo.GetSizeOf(GetSwf().Version);

        SwfDotNet.IO.Tags.DefineMorphShapeTag morph = tag as SwfDotNet.IO.Tags.DefineMorphShapeTag;
        if (morph != null) return morph.GetSizeOf();

        SwfDotNet.IO.Tags.JpegTableTag bits5 = tag as SwfDotNet.IO.Tags.JpegTableTag;
        if (bits5 != null) return bits5.GetSizeOf();

        SwfDotNet.IO.Tags.MetadataTag metaData = tag as SwfDotNet.IO.Tags.MetadataTag;
        if (metaData != null) return metaData.GetSizeOf(GetSwf().Version);

          SwfDotNet.IO.Tags.DoAbcTag abc = tag as SwfDotNet.IO.Tags.DoAbcTag;
          if (abc != null) return abc.GetSizeOf();

        SwfDotNet.IO.Tags.DoActionTag action = tag as SwfDotNet.IO.Tags.DoActionTag;
        // Action tags count their action records; InitAction adds two bytes.
        if (action != null) return action.Actions.Length;

        SwfDotNet.IO.Tags.InitActionTag init = tag as SwfDotNet.IO.Tags.InitActionTag;
        if (init != null) return init.Actions.Length + 2;

        return 0;
    }

    /// <summary>
    /// Produces one TagInfo per tag in movie order, with TagIndex equal to the position in
    /// swf.Tags. Define tags also carry their character id; others keep 0, which TryApply turns
    /// into an index suffix. filters is not consulted here, and the result is null when the movie
    /// does not parse.
    /// </summary>
    protected virtual TagInfo[] BuildTagInfos(string[] filters)
    {
        SwfDotNet.IO.Swf swf = GetSwf();
        if (swf == null) return null;

        TagInfo[] mas = new TagInfo[swf.Tags.Count];
        int index = 0;

        foreach (SwfDotNet.IO.Tags.BaseTag swfTag in swf.Tags)
        {
            SwfDotNet.IO.Tags.IDefineTag define = swfTag as SwfDotNet.IO.Tags.IDefineTag;
            TagInfo keys = ((define == null) ? new TagInfo(index, swfTag.TagCode) : new TagInfo(index, swfTag.TagCode, define.CharacterId));

            // The length comes from the tag header, not from GetTagSize.
            keys.TagLength = swfTag.TagLength;
            mas[index++] = keys;
        }
        return mas;
    }

    /// <summary>
    /// The path text is the item's ToString, or empty for null.
    /// </summary>
    public string GetPathOf(object item)
    {
        return (item == null ? string.Empty : item.ToString());
    }

    /// <summary>
    /// Hands the name to the subclass's WriteObject and returns what it wrote.
    /// </summary>
    public string GetNameOf(object item)
    {
        using (System.IO.StringWriter writer = new System.IO.StringWriter())
        {
            WriteObject(writer, item);
            return writer.ToString();
        }
    }

    /// <summary>
    /// Maps the tag code to a fixed number shared by related tag types; for example, every
    /// DefineShape variant gives 15 and every sound tag gives 25. Non-TagInfo items give -1, and
    /// codes not listed give 0. Enum.ToObject accepts codes with no named member, which then reach
    /// the default.
    /// </summary>
    public int GetIndexOf(object item)
    {
        if (item == null) return -1;

        TagInfo info = item as TagInfo;
        if (info == null) return -1;

        SwfDotNet.IO.Tags.TagType tag = (SwfDotNet.IO.Tags.TagType)System.Enum.ToObject(typeof(SwfDotNet.IO.Tags.TagType), info.TagCode);
        switch (tag)
        {
            case SwfDotNet.IO.Tags.TagType.DefineBits:
            case SwfDotNet.IO.Tags.TagType.JPEGTables:
            case SwfDotNet.IO.Tags.TagType.DefineBitsLossless:
            case SwfDotNet.IO.Tags.TagType.DefineBitsJpeg2:
            case SwfDotNet.IO.Tags.TagType.DefineBitsJpeg3:
            case SwfDotNet.IO.Tags.TagType.DefineBitsLossless2:
            case SwfDotNet.IO.Tags.TagType.DefineBitsJpeg4:
                return 2;

            case SwfDotNet.IO.Tags.TagType.DefineFont:
            case SwfDotNet.IO.Tags.TagType.DefineFont2:
            case SwfDotNet.IO.Tags.TagType.DefineFontAlignZones:
            case SwfDotNet.IO.Tags.TagType.DefineFont3:
            case SwfDotNet.IO.Tags.TagType.DefineFont4:
                return 7;

            case SwfDotNet.IO.Tags.TagType.DefineFontInfo:
            case SwfDotNet.IO.Tags.TagType.ExternalFont:
            case SwfDotNet.IO.Tags.TagType.DefineFontInfo2:
            case SwfDotNet.IO.Tags.TagType.DefineFontName:
                return 8;

            case SwfDotNet.IO.Tags.TagType.DefineButton:
            case SwfDotNet.IO.Tags.TagType.DefineButtonSound:
            case SwfDotNet.IO.Tags.TagType.DefineButtonCxForm:
            case SwfDotNet.IO.Tags.TagType.DefineButton2:
                return 9;

            case SwfDotNet.IO.Tags.TagType.DefineShape:
            case SwfDotNet.IO.Tags.TagType.DefineShape2:
            case SwfDotNet.IO.Tags.TagType.DefineShape3:
            case SwfDotNet.IO.Tags.TagType.DefineShape4:
                return 15;

            case SwfDotNet.IO.Tags.TagType.DefineMorphShape:
            case SwfDotNet.IO.Tags.TagType.DefineMorphShape2:
                return 36;

            case SwfDotNet.IO.Tags.TagType.DefineSprite:
                return 32;

            case SwfDotNet.IO.Tags.TagType.DefineEditText:
                return 27;

            case SwfDotNet.IO.Tags.TagType.DefineText:
            case SwfDotNet.IO.Tags.TagType.DefineText2:
                return 11;

            case SwfDotNet.IO.Tags.TagType.DefineTextFormat:
            case SwfDotNet.IO.Tags.TagType.CSMTextSettings:
                return 37;

            case SwfDotNet.IO.Tags.TagType.DefineSound:
            case SwfDotNet.IO.Tags.TagType.StartSound:
            case SwfDotNet.IO.Tags.TagType.SoundStreamHead:
            case SwfDotNet.IO.Tags.TagType.SoundStreamBlock:
            case SwfDotNet.IO.Tags.TagType.SoundStreamHead2:
            case SwfDotNet.IO.Tags.TagType.StartSound2:
                return 25;

            case SwfDotNet.IO.Tags.TagType.DefineVideoStream:
            case SwfDotNet.IO.Tags.TagType.VideoFrame:
                return 26;

            case SwfDotNet.IO.Tags.TagType.SetBackgroundColor:
                return 18;

            case SwfDotNet.IO.Tags.TagType.FrameLabel:
            case SwfDotNet.IO.Tags.TagType.DefineSceneAndFrameLabels:
                return 6;

            case SwfDotNet.IO.Tags.TagType.Metadata:
                return 24;

            case SwfDotNet.IO.Tags.TagType.CharacterSet:
                return 29;

            case SwfDotNet.IO.Tags.TagType.End:
                return 20;

            case SwfDotNet.IO.Tags.TagType.Protect:
            case SwfDotNet.IO.Tags.TagType.ProductInfo:
            case SwfDotNet.IO.Tags.TagType.EnableDebugger:
            case SwfDotNet.IO.Tags.TagType.DebugId:
            case SwfDotNet.IO.Tags.TagType.EnableDebugger2:
            case SwfDotNet.IO.Tags.TagType.DefineScalingGrid:
            case SwfDotNet.IO.Tags.TagType.DefineBinaryData:
                return 10;

            case SwfDotNet.IO.Tags.TagType.ShowFrame:
            case SwfDotNet.IO.Tags.TagType.FreeCharacter:
            case SwfDotNet.IO.Tags.TagType.PlaceObject:
            case SwfDotNet.IO.Tags.TagType.RemoveObject:
            case SwfDotNet.IO.Tags.TagType.PlaceObject2:
            case SwfDotNet.IO.Tags.TagType.RemoveObject2:
            case SwfDotNet.IO.Tags.TagType.SyncFrame:
            case SwfDotNet.IO.Tags.TagType.FreeAll:
            case SwfDotNet.IO.Tags.TagType.PlaceObject3:
                return 13;

            case SwfDotNet.IO.Tags.TagType.NameCharacter:
            case SwfDotNet.IO.Tags.TagType.ExportAssets:
            case SwfDotNet.IO.Tags.TagType.SymbolClass:
                return 41;

            case SwfDotNet.IO.Tags.TagType.ImportAssets:
            case SwfDotNet.IO.Tags.TagType.ImportAssets2:
                return 30;

            case SwfDotNet.IO.Tags.TagType.ScriptLimits:
                return 19;

            case SwfDotNet.IO.Tags.TagType.FileAttributes:
                return 48;

            case SwfDotNet.IO.Tags.TagType.DoAction:
            case SwfDotNet.IO.Tags.TagType.DoInitAction:
            case SwfDotNet.IO.Tags.TagType.DoAbc:
                return 38;

            case SwfDotNet.IO.Tags.TagType.SetTabIndex:
                return 5;

            default:
                return 0;
        }
    }

    public string GetKeyOf(object item)
    {
        if (item == null) return null;

        TagInfo info = item as TagInfo;
        if (info == null) return null;

        // Formats the code as TagType text, using a format string from the string table.
        return System.Enum.Format(typeof(SwfDotNet.IO.Tags.TagType), ((object)info.TagCode), StringTable.LookupString(-1936510524));
    }

    /// <summary>
    /// Extracts the tag's content and then tells the session listeners, passing the item and the
    /// result, which may be null. The result is returned after the listeners run, and an exception
    /// from a listener reaches the caller.
    /// </summary>
    public object Query(object item, int mode, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
    {
        object buffer = ExtractTagContent((item as TagInfo), mode, loader);
        if (sessionHandler != null) sessionHandler(this, new KeyValueEventArgs(item, buffer));
        return buffer;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public object GetSource()
    {
        return GetValue();
    }

    /// <summary>
    /// Overridable source value; by default the source name.
    /// </summary>
    protected virtual object GetValue()
    {
        return sourceName;
    }

    public string GetName()
    {
        return sourceName;
    }

    /// <summary>
    /// Closes the reader and clears both caches before changing the name, so nothing parsed from
    /// the old source survives.
    /// </summary>
    public void Rename(string name)
    {
        CloseReader();
        sourceName = name;
    }

    public ItemCallback GetSettings()
    {
        return settings;
    }

    public ProcessCallback GetProgressHandler()
    {
        return progressHandler;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IFileSet GetSubset()
    {
        return this.parent;
    }

    /// <summary>
    /// Reports whether a parent set was given at construction.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public bool IsEmpty()
    {
        return this.parent != null;
    }

    public IFileSet Filter(object item, ItemCallback callback, ProcessCallback progress)
    {
        return null;
    }

    /// <summary>
    /// Writes the chosen tags as files in directory. Each name is TagInfo.ToString, plus "(index)"
    /// when the tag has no character id, plus a dot and an extension when GetExtension knows one;
    /// e.g. index 5 without an id becomes "&lt;text&gt;(5).&lt;ext&gt;". The index keeps names
    /// distinct among tags without an id. Returns false when the movie does not parse, a save
    /// reports cancel, or the callback sets Cancel; otherwise true.
    /// </summary>
    public bool TryApply(System.Collections.ICollection items, string directory, ItemCallback callback, ProcessCallback progress)
    {
        SwfDotNet.IO.Swf swf = GetSwf();
        if (swf == null) return false;

        bool action = false;
        // The foreach casts each element to TagInfo, so items must hold only TagInfo records.
        foreach (TagInfo item in items)
        {
            bool valid = true;
            SwfDotNet.IO.Tags.BaseTag swfTag = swf.Tags[item.TagIndex];
            System.Text.StringBuilder name = new System.Text.StringBuilder(item.ToString());
            if (item.CharacterId == 0)
            {
                name.Append('(');
                name.Append(item.TagIndex);
                name.Append(')');
            }

            string extension = GetExtension(swfTag);
            if (extension != null)
            {
                name.Append('.');
                name.Append(extension);
            }

            string fileName = System.IO.Path.Combine(directory, name.ToString());
            // The callback can skip this tag (ShouldContinue false) or stop the run (Cancel). When
            // Cancel is set but the tag is not skipped, the tag is still saved before the loop
            // stops.
            if (callback != null)
            {
                FileEventArgs item2 = new FileEventArgs(fileName);
                callback(item2);
                valid = item2.ShouldContinue();
                action = item2.Cancel;
            }

            // SaveTag returning false means its progress handler asked to cancel; the loop then
            // stops without touching later tags.
            if (valid && !SaveTag(swfTag, fileName, progress)) return false;
            if (action) return false;
        }
        return true;
    }

    /// <summary>
    /// Picks an extension from the tag type and, for JPEG2 and sound tags, from the data signature
    /// or the codec. It returns null for anything else, and TryApply then adds no extension. The
    /// three JPEG2 results follow the same signature test as ExtractTagContent.
    /// </summary>
    private static string GetExtension(SwfDotNet.IO.Tags.BaseTag tag)
    {
        SwfDotNet.IO.Tags.DefineBitsJpeg2Tag jpegTag = tag as SwfDotNet.IO.Tags.DefineBitsJpeg2Tag;
        if (jpegTag != null)
        {
            byte[] buffer = jpegTag.GetJpegData();
            ulong head = System.BitConverter.ToUInt64(buffer, 0);
            if (head == 727905304031613065UL) return (StringTable.LookupString(-1936497657));
            if ((head & 0xFFFFFFFFFFFFUL) == 106898385160519UL) return (StringTable.LookupString(-1936696309));
            return (StringTable.LookupString(-1936497651));
        }

        SwfDotNet.IO.Tags.DefineBitsTag jpegBitsTag = tag as SwfDotNet.IO.Tags.DefineBitsTag;
        if (jpegBitsTag != null) return (StringTable.LookupString(-1936497651));

        SwfDotNet.IO.Tags.JpegTableTag jpegTableTag = tag as SwfDotNet.IO.Tags.JpegTableTag;
        if (jpegTableTag != null) return (StringTable.LookupString(-1936497651));

        SwfDotNet.IO.Tags.DefineBitsLosslessTag losslessTag = tag as SwfDotNet.IO.Tags.DefineBitsLosslessTag;
        if (losslessTag != null) return (StringTable.LookupString(-1936497645));

        SwfDotNet.IO.Tags.DefineBitsLossless2Tag lossless2Tag = tag as SwfDotNet.IO.Tags.DefineBitsLossless2Tag;
        if (lossless2Tag != null) return (StringTable.LookupString(-1936497645));

        SwfDotNet.IO.Tags.DefineSoundTag tagSound = tag as SwfDotNet.IO.Tags.DefineSoundTag;
        if (tagSound != null)
        {
            SwfDotNet.IO.Tags.SoundCodec codecSound = tagSound.SoundFormat;
            switch (codecSound)
            {
                case SwfDotNet.IO.Tags.SoundCodec.Mp3:
                    return (StringTable.LookupString(-1936497617));
                case SwfDotNet.IO.Tags.SoundCodec.UncompressedNativeEndian:
                case SwfDotNet.IO.Tags.SoundCodec.ADPCM:
                case SwfDotNet.IO.Tags.SoundCodec.UncompressedLittleEndian:
                    return (StringTable.LookupString(-1936497611));
                case SwfDotNet.IO.Tags.SoundCodec.Speex: return (StringTable.LookupString(-1936497639));
                default: break;
            }
            // A DefineSound with another codec gets no extension; this returns at once instead of
            // trying later types.
            return null;
        }

        SwfDotNet.IO.Tags.SoundStreamHead tagStreamSound = tag as SwfDotNet.IO.Tags.SoundStreamHead;
        if (tagStreamSound != null)
        {
            // The stream compression value is reinterpreted as SoundCodec through its int value,
            // so both sound tag kinds share one mapping. An unknown codec falls through to the
            // checks below, which end in null.
            SwfDotNet.IO.Tags.SoundCodec codecSound = (SwfDotNet.IO.Tags.SoundCodec)((int)tagStreamSound.StreamSoundCompression);
            switch (codecSound)
            {
                case SwfDotNet.IO.Tags.SoundCodec.Mp3:
                    return (StringTable.LookupString(-1936497617));
                case SwfDotNet.IO.Tags.SoundCodec.UncompressedNativeEndian:
                case SwfDotNet.IO.Tags.SoundCodec.ADPCM:
                case SwfDotNet.IO.Tags.SoundCodec.UncompressedLittleEndian:
                    return (StringTable.LookupString(-1936497611));
                case SwfDotNet.IO.Tags.SoundCodec.Speex: return (StringTable.LookupString(-1936497639));
                default: break;
            }
        }

        SwfDotNet.IO.Tags.DefineBinaryDataTag rawData = tag as SwfDotNet.IO.Tags.DefineBinaryDataTag;
        if (rawData != null) return (StringTable.LookupString(-1936497605));

        SwfDotNet.IO.Tags.MetadataTag metaData = tag as SwfDotNet.IO.Tags.MetadataTag;
        if (metaData != null) return (StringTable.LookupString(-1936497471));

        return null;
    }

    /// <summary>
    /// Writes a WAVE header for dataLength bytes of sound, in this order: a tag, riffSize, two
    /// tags, fmtSize, format tag, channels, sample rate, bytes per second, block align and bits per
    /// sample. Non-PCM formats add an extra-size field, codec-specific extra bytes and a 12-byte
    /// chunk holding sampleCount, and a data tag and dataSize close the header. The caller writes
    /// the sound bytes afterwards.
    /// </summary>
    private static void WriteWaveHeader(System.IO.Stream output, SwfDotNet.IO.Tags.SoundCodec codec, uint soundRate, uint soundSize, uint soundType, uint sampleCount, int dataLength, byte[] data)
    {
        // riffSize starts at the data size plus 36, the size of the base header after its first
        // eight bytes. Each codec below adds its extra fmt bytes, plus 12 for the sample count
        // chunk.
        uint dataSize = (uint)dataLength;
        uint riffSize = dataSize + 36;
        uint fmtSize = 16;
        ushort extraSize = 0;
        ushort formatTag = 0;
        ushort bitsPerSample = 0;
        uint padding = 0;
        ushort blockAlign = 1;
        uint bytesPerSecond = 0;
        uint sampleRate = 0;
        // The two-bit rate code selects the sample rate; any other value leaves it at 0.
        switch (soundRate)
        {
            case 0:
                sampleRate = 5512;
                break;
            case 1:
                sampleRate = 11025;
                break;
            case 2:
                sampleRate = 22050;
                break;
            case 3:
                sampleRate = 44100;
                break;
        }
        ushort channels = 1;
        // Any nonzero soundType means two channels.
        if (soundType != 0) channels = 2;
        ushort samplesPerBlock = 1;
        switch (codec)
        {
            case SwfDotNet.IO.Tags.SoundCodec.ADPCM:
                bitsPerSample = 4;
                // The block size is 256, 512 or 1024 bytes per channel, depending on the rate.
                // Example, stereo at 22050: blockAlign 1024, samplesPerBlock (1024 - 8) * 8 / 8 +
                // 1 = 1017, bytesPerSecond 22050 * 1024 / 1017 = 22201. fmtSize grows by the two
                // 2-byte fields written later, and riffSize grows by those 4 bytes plus 12.
                if (sampleRate == 5512 || sampleRate == 11025) blockAlign = System.Convert.ToUInt16(channels << 8);
                else if (sampleRate == 22050) blockAlign = System.Convert.ToUInt16(channels << 9);
                else if (sampleRate == 44100) blockAlign = System.Convert.ToUInt16(channels << 10);
                formatTag = 0x11;
                riffSize += 16;
                fmtSize += 4;
                extraSize = 2;
                samplesPerBlock = System.Convert.ToUInt16((blockAlign - 4 * channels) * 8 / (bitsPerSample * channels) + 1);
                bytesPerSecond = sampleRate * blockAlign / samplesPerBlock;
                break;
            case SwfDotNet.IO.Tags.SoundCodec.Mp3:
                // fmtSize grows by 14, the 2-byte extra-size field plus the 12 bytes
                // WriteMp3Format writes; riffSize grows by 12 more for the sample count chunk.
                formatTag = 0x55;
                riffSize += 26;
                fmtSize += 14;
                extraSize = 12;
                bitsPerSample = 0;
                blockAlign = 1;
                {
                    // Without data, the frame-derived fields stay 0; this break leaves the whole
                    // switch.
                    if (data == null) break;

                    uint bitrate = 0;
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
                    {
                        // Reads the first frame header bit by bit. After 11 skipped bits come a
                        // 2-bit version, three skipped bits, the 4-bit bitrate index, two skipped
                        // bits and the padding bit; the remaining reads only advance the reader.
                        SwfDotNet.IO.Utils.BufferedBinaryReader reader = new SwfDotNet.IO.Utils.BufferedBinaryReader(stream);
                        reader.ReadUBits(0x0bu);
                        int version = (int)reader.ReadUBits(2u);
                        reader.ReadUBits(2u);
                        reader.ReadUBits(1u);
                        uint bitrateIndex = reader.ReadUBits(4u);
                        reader.ReadUBits(2u);
                        padding = reader.ReadUBits(1u);
                        reader.ReadUBits(1u);
                        reader.ReadUBits(2u);
                        reader.ReadUBits(2u);
                        ((System.IO.BinaryReader)reader).ReadBoolean();
                        ((System.IO.BinaryReader)reader).ReadBoolean();
                        reader.ReadUBits(2u);
                        // Version 3 selects the first bitrate table and factor 144; any other
                        // version selects the second table and factor 72. Example: version 3,
                        // index 9, 44100 Hz, no padding gives bitrate 128000, samplesPerBlock
                        // 128000 * 144 / 44100 + 0 - 4 = 413, and bytesPerSecond 16000.
                        if (version == 3)
                        {
                            uint[] bitrates1 = new uint[]{0, 32000, 40000, 48000, 56000, 64000, 80000, 96000, 112000, 128000, 160000, 192000, 224000, 256000, 320000, 0};
                            bitrate = bitrates1[bitrateIndex];
                            samplesPerBlock = System.Convert.ToUInt16((bitrate * 144 / sampleRate) + padding - 4);
                        }
                        else
                        {
                            uint[] bitrates2 = new uint[]{0, 8000, 16000, 24000, 32000, 40000, 48000, 56000, 64000, 80000, 96000, 112000, 128000, 144000, 160000, 0};
                            bitrate = bitrates2[bitrateIndex];
                            samplesPerBlock = System.Convert.ToUInt16((bitrate * 72 / sampleRate) + padding - 4);
                        }
                        bytesPerSecond = bitrate >> 3;
                    }
                }
                break;
            // PCM: 16-bit samples in 2-byte blocks, or 8-bit samples in 1-byte blocks when
            // soundSize is 0; stereo doubles the block. Example: 44100 Hz stereo 16-bit gives
            // blockAlign 4 and 176400 bytes per second.
            default:
                formatTag = 1;
                bitsPerSample = 0x10;
                blockAlign = 2;
                if (soundSize == 0)
                {
                    bitsPerSample = 8;
                    blockAlign = 1;
                }
                if (channels == 2) blockAlign = (ushort)(blockAlign + blockAlign);
                bytesPerSecond = sampleRate * blockAlign;
                break;
        }
        // The writer is not disposed, so output stays open for the caller to append the sound
        // data. With ASCII encoding, each tag character is written as one byte.
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(output, System.Text.Encoding.ASCII);
        writer.Write(StringTable.LookupString(-1936497449).ToCharArray());
        writer.Write(riffSize);
        writer.Write(StringTable.LookupString(-1936497446).ToCharArray());
        writer.Write(StringTable.LookupString(-1936497439).ToCharArray());
        writer.Write(fmtSize);
        writer.Write(formatTag);
        writer.Write(channels);
        writer.Write(sampleRate);
        writer.Write(bytesPerSecond);
        writer.Write(blockAlign);
        writer.Write(bitsPerSample);
        // Only non-PCM formats carry the extra-size field, the codec extras and the sample count
        // chunk, matching the size increments made above.
        if (formatTag != 1)
        {
            writer.Write(extraSize);

            switch (formatTag)
            {
                case 0x2: WriteAdpcmCoefficients(writer, samplesPerBlock); break;
                case 0x0011: WriteSamplesPerBlock(writer, samplesPerBlock); break;
                case 0x0055: WriteMp3Format(writer, padding, samplesPerBlock); break;
            }

            writer.Write(StringTable.LookupString(-1936497420).ToCharArray());
            writer.Write(4u);
            writer.Write(sampleCount);
        }
        writer.Write(StringTable.LookupString(-1936497413).ToCharArray());
        writer.Write(dataSize);
    }

    /// <summary>
    /// Writes the 12 extra bytes counted in extraSize: a 1, a 4-byte value that is 1 with padding
    /// and 2 without, the block size, another 1 and a fixed value.
    /// </summary>
    private static void WriteMp3Format(System.IO.BinaryWriter writer, uint padding, ushort blockSize)
    {
        int buffer = ((padding == 1) ? 1 : 2);
        writer.Write((ushort)1);
        // buffer is an int, so this writes four bytes; the 12-byte total depends on that.
        writer.Write(buffer);
        writer.Write(blockSize);
        writer.Write((ushort)1);
        writer.Write((ushort)0x571);
    }

    private static void WriteSamplesPerBlock(System.IO.BinaryWriter writer, ushort samplesPerBlock)
    {
        writer.Write(samplesPerBlock);
    }

    /// <summary>
    /// Writes samplesPerBlock, a count of seven, and then seven pairs of 16-bit coefficients, 32
    /// bytes in all.
    /// </summary>
    private static void WriteAdpcmCoefficients(System.IO.BinaryWriter writer, ushort samplesPerBlock)
    {
        short[,] nodes = new short[,] { 
            { 0x100, 0 }, { 0x200, -256 }, { 0, 0 }, { 0xc0, 0x40 }, 
            { 240, 0 }, { 460, -208 }, { 0x188, -232 }
         };
        writer.Write(samplesPerBlock);
        writer.Write((ushort)7);
        for (int i = 0; i < 7; i++)
        {
            writer.Write(nodes[i, 0]);
            writer.Write(nodes[i, 1]);
        }
    }

    /// <summary>
    /// Writes the tag in a media form when its type is known and returns true; false tells SaveTag
    /// to fall back to the raw tag data. When a matched type has a null data buffer, the later
    /// checks still run, and for such a tag they end in false.
    /// </summary>
    protected bool TrySaveAsMedia(SwfDotNet.IO.Tags.BaseTag tag, string fileName)
    {
        SwfDotNet.IO.Tags.DefineBitsJpeg2Tag jpegTag = tag as SwfDotNet.IO.Tags.DefineBitsJpeg2Tag;
        if (jpegTag != null)
        {
            byte[] buffer = jpegTag.GetJpegData();
            if (buffer != null)
            {
                using (System.IO.FileStream stream = System.IO.File.Create(fileName))
                {
                    // Same signature test as ExtractTagContent: matched data is written unchanged,
                    // and anything else is rebuilt without tables.
                    ulong head = System.BitConverter.ToUInt64(buffer, 0);
                    if (head == 727905304031613065UL
                                || (head & 0xFFFFFFFFFFFFUL) == 106898385160519UL)
                    {
                        stream.Write(buffer, 0, buffer.Length);
                    }
                    else
                    {
                        WriteJpeg(stream, buffer, null);
                    }
                }
                return true;
            }
        }

        SwfDotNet.IO.Tags.DefineBitsTag bits = tag as SwfDotNet.IO.Tags.DefineBitsTag;
        if (bits != null)
        {
            byte[] buffer = bits.GetJpegData();
            if (buffer != null)
            {
                using (System.IO.FileStream stream = System.IO.File.Create(fileName))
                {
                    WriteJpeg(stream, buffer, GetJpegTableData());
                }
                return true;
            }
        }

        SwfDotNet.IO.Tags.JpegTableTag jpegTableTag = tag as SwfDotNet.IO.Tags.JpegTableTag;
        if (jpegTableTag != null)
        {
            byte[] buffer = jpegTableTag.GetJpegData();
            if (buffer != null)
            {
                WriteAllBytes(fileName, buffer);
                return true;
            }
        }

        SwfDotNet.IO.Tags.DefineBitsLosslessTag losslessTag = tag as SwfDotNet.IO.Tags.DefineBitsLosslessTag;
        if (losslessTag != null)
        {
            losslessTag.DecompileToFile(fileName);
            return true;
        }

        SwfDotNet.IO.Tags.DefineBitsLossless2Tag lossless2Tag = tag as SwfDotNet.IO.Tags.DefineBitsLossless2Tag;
        if (lossless2Tag != null)
        {
            lossless2Tag.DecompileToFile(fileName);
            return true;
        }

        SwfDotNet.IO.Tags.DefineSoundTag tagSound = tag as SwfDotNet.IO.Tags.DefineSoundTag;
        if (tagSound != null)
        {
            SwfDotNet.IO.Tags.SoundCodec codecSound = tagSound.SoundFormat;
            switch (codecSound)
            {
                case SwfDotNet.IO.Tags.SoundCodec.UncompressedNativeEndian:
                case SwfDotNet.IO.Tags.SoundCodec.ADPCM:
                case SwfDotNet.IO.Tags.SoundCodec.UncompressedLittleEndian:
                    {
                        byte[] buffer = tagSound.GetSoundData();
                        if (buffer != null)
                        {
                            using (System.IO.FileStream stream = System.IO.File.Create(fileName))
                            {
                                // Uncompressed and ADPCM sound get a WAVE header ahead of the
                                // samples. The data buffer is passed along, although only the MP3
                                // branch of WriteWaveHeader reads it.
                                WriteWaveHeader(stream, codecSound, tagSound.SoundRate, tagSound.SoundSize, tagSound.SoundType, tagSound.SoundSampleCount, buffer.Length, buffer);
                                stream.Write(buffer, 0, buffer.Length);
                            }
                            return true;
                        }
                    }
                    // A null sound buffer breaks out here, and the remaining type checks follow.
                    break;
                default:
                    {
                        tagSound.DecompileToFile(fileName);
                        return true;
                    }
            }
        }

        SwfDotNet.IO.Tags.SoundStreamHead tagStreamSound = tag as SwfDotNet.IO.Tags.SoundStreamHead;
        if (tagStreamSound != null)
        {
            // The file is created before the codec is examined, so every stream head produces a
            // file and returns true. Only uncompressed and ADPCM streams get a header; others get
            // the bare concatenated block data.
            using (System.IO.FileStream stream = System.IO.File.Create(fileName))
            {
                SwfDotNet.IO.Tags.SoundCodec codecSound = (SwfDotNet.IO.Tags.SoundCodec)((int)tagStreamSound.StreamSoundCompression);
                switch (codecSound)
                {
                    case SwfDotNet.IO.Tags.SoundCodec.UncompressedNativeEndian:
                    case SwfDotNet.IO.Tags.SoundCodec.ADPCM:
                    case SwfDotNet.IO.Tags.SoundCodec.UncompressedLittleEndian:
                        {
                            // The sample total is the per-block count times the number of blocks;
                            // e.g. 1470 samples in 10 blocks give 14700. The data length is the
                            // sum of the non-null block sizes, which matches what the loop below
                            // writes.
                            uint samples = (uint)(((int)tagStreamSound.StreamSoundSampleCount) * ((System.Collections.CollectionBase)tagStreamSound.Tags).Count);
                            int length = 0;
                            foreach (SwfDotNet.IO.Tags.SoundStreamBlockTag soundBlockTag in (System.Collections.CollectionBase)tagStreamSound.Tags)
                            {
                                byte[] buffer = soundBlockTag.GetSoundData();
                                if (buffer != null)
                                    length += buffer.Length;
                            }
                            WriteWaveHeader(stream, codecSound, tagStreamSound.StreamSoundRate, tagStreamSound.StreamSoundSize, tagStreamSound.StreamSoundType, samples, length, null);
                        }
                        break;
                    default:
                        break;
                }

                foreach (SwfDotNet.IO.Tags.SoundStreamBlockTag soundBlockTag in (System.Collections.CollectionBase)tagStreamSound.Tags)
                {
                    byte[] buffer = soundBlockTag.GetSoundData();
                    if (buffer != null)
                        stream.Write(buffer, 0, buffer.Length);
                }

                return true;
            }
        }

        SwfDotNet.IO.Tags.DefineBinaryDataTag rawData = tag as SwfDotNet.IO.Tags.DefineBinaryDataTag;
        if (rawData != null)
        {
            byte[] buffer = rawData.GetBinaryData();
            if (buffer != null)
            {
                WriteAllBytes(fileName, buffer);
                return true;
            }
        }

        SwfDotNet.IO.Tags.MetadataTag metaData = tag as SwfDotNet.IO.Tags.MetadataTag;
        if (metaData != null)
        {
            // StreamWriter writes the metadata text in its default encoding.
            using (System.IO.StreamWriter stream = new System.IO.StreamWriter(fileName))
            {
                stream.Write(metaData.Metadata);
                return (true);
            }
        }

        SwfDotNet.IO.Tags.IActionContainer actionTag = tag as SwfDotNet.IO.Tags.IActionContainer;
        if (actionTag != null)
        {
            using (System.IO.StreamWriter stream = new System.IO.StreamWriter(fileName))
            {
                // The action text depends on the movie's version, so the movie must parse.
                WriteActions(GetSwf(), actionTag, stream);
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Creates fileName, or overwrites it, with exactly data.
    /// </summary>
    private static void WriteAllBytes(string fileName, byte[] data)
    {
        using (System.IO.FileStream stream = System.IO.File.Create(fileName))
        {
            stream.Write(data, 0, data.Length);
        }
    }

    /// <summary>
    /// Converts the container's action byte code, for the movie's version, into action objects and
    /// writes one line per action using each action's ToString. Null records or null byte code
    /// write nothing.
    /// </summary>
    private static void WriteActions(SwfDotNet.IO.Swf swf, SwfDotNet.IO.Tags.IActionContainer container, System.IO.TextWriter output)
    {
        SwfDotNet.IO.ByteCode.ActionRecords actionRecords = container.Actions;
        if (actionRecords == null) return;

        byte[] code = actionRecords.GetByteCode();
        if (code == null) return;

        SwfDotNet.IO.ByteCode.ActionDecompiler decomp = new SwfDotNet.IO.ByteCode.ActionDecompiler((int)swf.Version);
        System.Collections.ArrayList authors = decomp.Decompile(code);
        foreach (SwfDotNet.IO.ByteCode.Actions.BaseAction action in authors)
        {
            output.WriteLine(action);
        }
    }

    /// <summary>
    /// Saves one tag to fileName, reporting through progress before and after. It returns false
    /// only when the handler's last report sets Cancel, and true when there is no handler. Failures
    /// are not thrown; they are recorded on the progress item with SetError.
    /// </summary>
    protected bool SaveTag(SwfDotNet.IO.Tags.BaseTag tag, string fileName, ProcessCallback progress)
    {
        bool flag1 = true;
        bool flag2 = true;

        ExtractionProgress item = new ExtractionProgress(fileName);
        if (progress != null)
        {
            progress(item);
            // ShouldContinue false skips this tag, but the Cancel state is still returned.
            flag2 = item.ShouldContinue();
            flag1 = !item.Cancel;
        }

        if (flag2)
        {
            try
            {
                // The item is marked cancelled before any work, so an exception below leaves it
                // cancelled with the error attached; success then sets the finished flag.
                item.SetCancelled(true);

                string directory = System.IO.Path.GetDirectoryName(fileName);
                // Creates missing directories and removes an existing file, so the result holds
                // only this tag.
                if (!System.IO.Directory.Exists(directory)) System.IO.Directory.CreateDirectory(directory);

                FileUtilities.DeleteFileIfExists(fileName);

                // Tags without a media form are written as their raw tag data; a null buffer
                // leaves an empty file.
                if (!TrySaveAsMedia(tag, fileName))
                {
                    using (System.IO.FileStream stream = System.IO.File.Create(fileName))
                    {
                        byte[] buffer = tag.GetData();
                        if (buffer != null)
                            stream.Write(buffer, 0, buffer.Length);
                    }
                }

                if (flag2)
                {
                    // Bytes done is the actual length of the written file.
                    item.SetBytesDone(new System.IO.FileInfo(fileName).Length);
                    item.SetFinished(true);
                }
                else
                {
                    FileUtilities.DeleteFileIfExists(fileName);
                }
            }
            catch (System.Exception ex)
            {
                item.SetError(ex);
            }
            finally
            {
                // The second report carries the finished, cancelled or error state, and its Cancel
                // decides the return value.
                if (progress != null)
                {
                    progress(item);
                    flag2 = item.ShouldContinue();
                    flag1 = !item.Cancel;
                }
            }
        }

        return flag1;
    }

    [System.Runtime.CompilerServices.SpecialName]    
    public string[] GetFileNames()
    {
        // Returns the shared array itself, so callers see the same three keys that GetProperties
        // uses.
        return propertyNames;
    }

    public System.Collections.IDictionary GetProperties(object item)
    {
        if (item == null) return null;

        TagInfo info = item as TagInfo;
        if (info == null) return null;

        System.Collections.IDictionary dict = new System.Collections.Hashtable();
        dict[propertyNames[0]] = GetKeyOf(item);
        dict[propertyNames[1]] = info.TagIndex;
        // The length is formatted with a format string from the string table.
        dict[propertyNames[2]] = info.TagLength.ToString(StringTable.LookupString(-1936661954));
        return dict;
    }

    /// <summary>
    /// Dispose pattern: with disposing true, it closes the reader and disposes the owned parent;
    /// from the finalizer, only the flag is set. The flag makes later calls do nothing.
    /// </summary>
    protected virtual void DisposeResources(bool disposing)
    {
        if (!disposed)
        {
            if (disposing)
            {
                CloseReader();

                if (this.parent != null)
                {
                    this.parent.Dispose();
                }
            }

            disposed = true;
        }
    }

    /// <summary>
    /// Closes and forgets the reader and clears the parsed movie and the tables cache together, so
    /// no cache outlives the reader it came from. Rename, Refresh and DisposeResources call this,
    /// and overrides need to keep the clearing.
    /// </summary>
    protected virtual void CloseReader()
    {
        if (reader != null)
        {
            reader.Close();
            reader = null;
        }

        this.jpegTableData = null;
        this.swfFile = null;
    }

    /// <summary>
    /// Drops the cached state so the next access reopens and parses the source.
    /// </summary>
    public void Refresh()
    {
        CloseReader();
    }

    /// <summary>
    /// Suppresses finalization because the resources have already been released.
    /// </summary>
    public void Dispose()
    {
        DisposeResources(true);
        System.GC.SuppressFinalize(this);
    }

    public override string ToString()
    {
        return this.sourceName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string GetRootPath()
    {
        SwfDotNet.IO.Swf swf = GetSwf();
        // Chooses between two string-table values by comparing the header signature with a third;
        // an unparsable movie gives the first.
        return (((swf == null) || (swf.Header.Signature != StringTable.LookupString(-1936497522))) ? StringTable.LookupString(-1936497341) : StringTable.LookupString(-1936497516));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public object GetOwner()
    {
        SwfDotNet.IO.Swf swf = GetSwf();
        // The movie version, boxed, or null when parsing fails.
        return ((swf == null) ? null : ((object)swf.Version));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public int GetCount()
    {
        // Returns a fixed count that does not depend on the movie's content.
        return 8;
    }

    #endregion

    #endregion
		
	/// <summary>
	/// Small record describing one tag by its position, code, character id and header length.
	/// BuildTagInfos produces it, and it is the item type that the rest of the set accepts.
	/// </summary>
	protected sealed class TagInfo
	{
		# region 内部字段

        /// <summary>
        /// Position in swf.Tags of the parse it came from; used directly as an index.
        /// </summary>
        public int TagIndex;
        public int TagCode;
        /// <summary>
        /// 0 for tags that are not define tags.
        /// </summary>
        public ushort CharacterId;
        public long TagLength;

        # endregion
			
		# region 构造函数

        public TagInfo(int index, int tagCode)
        {
            this.TagIndex = index;
            this.TagCode = tagCode;
        }
			
        public TagInfo(int index, int tagCode, ushort characterId)
        {
            this.TagIndex = index;
            this.TagCode = tagCode;
            this.CharacterId = characterId;
        }
			
        # endregion

        # region 重写方法

		/// <summary>
		/// Uses the TagType name for defined codes and the text of TagType -1 for any other code. A
		/// nonzero character id is added through a string-table format string that takes the name
		/// and the id.
		/// </summary>
		public override string ToString()
		{
			string enumText = null;
			if (System.Enum.IsDefined(typeof(SwfDotNet.IO.Tags.TagType), this.TagCode))
			{
				enumText = System.Enum.Format(typeof(SwfDotNet.IO.Tags.TagType), this.TagCode, StringTable.LookupString(-1936510524));
			}
			else
			{
				enumText = (unchecked((SwfDotNet.IO.Tags.TagType)(-1))).ToString();
			}
			// Tags without an id give only the type text, which is why TryApply appends the index
			// for them.
			if (this.CharacterId == 0) return (enumText);

			return (string.Format(StringTable.LookupString(-1936629869), enumText, CharacterId));
		}

        #endregion
	}
}	

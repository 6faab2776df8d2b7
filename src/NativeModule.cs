using System;
using System.Collections;
using System.IO;
using System.Text;

/// <summary>
/// The resources of a PE/COFF module (a 32 or 64-bit .exe or .dll), read from the resource
/// directory in the file: a tree of types, names and languages. A subclass may load the module
/// through the system as well (LoadNativeLibrary); the data is then read through its handle.
/// </summary>
internal class NativeModule : IPixelReader, IDisposable
{
    //-------------------------
    // Public Methods 
    //-------------------------

    public NativeModule(string fileName)
    {
        this.fileName = fileName;
        this.module = this.LoadNativeLibrary(fileName);
        this.ReadHeaders();
    }

    ~NativeModule()
    { ReleaseResources(false); }

    /// <summary>
    /// Gives the handle of the module loaded by the system, or zero when the resources are read
    /// from the file.
    /// </summary>
    protected virtual IntPtr LoadNativeLibrary(string path)
    {
        return IntPtr.Zero;
    }

    /// <summary>
    /// Returns the entries of the given types ("#3" for icons, or a type name), or of all types
    /// when types is null, in the order of the directory.
    /// </summary>
    public IList BuildEntries(string[] types)
    {
        IList entries = new ArrayList();
        foreach (Resource resource in this.ReadDirectory())
        {
            if (types == null || Array.IndexOf(types, resource.Entry.TypeId) >= 0)
            {
                entries.Add(resource.Entry);
            }
        }
        return entries;
    }

    /// <summary>
    /// Returns the data of the entry in its language, or null when the module has no such entry.
    /// </summary>
    public byte[] LoadResourceBytes(ResourceEntry entry)
    {
        if (this.module != IntPtr.Zero)
        {
            return ResourceParser.LoadResourceBytesEx(this.module, entry.TypeId, entry.NameId, entry.WordLanguage);
        }
        foreach (Resource resource in this.ReadDirectory())
        {
            if (resource.Entry.TypeId == entry.TypeId && resource.Entry.NameId == entry.NameId && resource.Entry.WordLanguage == entry.WordLanguage)
            {
                return this.ReadData(resource);
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the data of the resource of the given type and number in the first language found,
    /// as the images of a group icon or group cursor are read.
    /// </summary>
    public byte[] ReadPixels(ushort type, ushort id)
    {
        string typeId = "#" + type;
        string nameId = "#" + id;
        if (this.module != IntPtr.Zero)
        {
            return ResourceParser.LoadResourceBytes(this.module, typeId, nameId);
        }
        foreach (Resource resource in this.ReadDirectory())
        {
            if (resource.Entry.TypeId == typeId && resource.Entry.NameId == nameId)
            {
                return this.ReadData(resource);
            }
        }
        return null;
    }

    public virtual object GetCursorResourceWithOptions(ResourceEntry entry, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        return this.ConvertImage(entry, 0, loader, itemCallback, processCallback);
    }

    public virtual object GetIconResourceWithOptions(ResourceEntry entry, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        return this.ConvertImage(entry, 0, loader, itemCallback, processCallback);
    }

    public virtual object LoadIconData(ResourceEntry entry, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        return this.ConvertImage(entry, 1, loader, itemCallback, processCallback);
    }

    public virtual object LoadCursorData(ResourceEntry entry, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        return this.ConvertImage(entry, 2, loader, itemCallback, processCallback);
    }

    /// <summary>
    /// An animated cursor is a RIFF file as it stands.
    /// </summary>
    public virtual object GetCursorResource(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : new BinaryDocument(data);
    }

    public virtual object GetAnimatedIconResource(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : new BinaryDocument(data);
    }

    public virtual object LoadBitmapData(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        if (data == null)
        {
            return null;
        }
        using (MemoryStream stream = new MemoryStream(data))
        {
            return StreamHelper.ReadDib(stream, loader);
        }
    }

    public virtual object LoadDialogPreview(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : (object)ResourceParser.ParseDialogResource(data, Encoding.Unicode, GetEntryName(entry), entry.WordLanguage);
    }

    public object DecodeStringWithEncoding(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : (object)ResourceParser.ParseMenuResource(data, Encoding.Unicode, GetEntryName(entry), entry.WordLanguage);
    }

    /// <summary>
    /// The face names in a font directory are ANSI text.
    /// </summary>
    public object DecodeFontDirectory(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : ResourceParser.ParseFontDirectory(data, Encoding.Default);
    }

    public object DecodeResourceStringWithOptions(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : (object)ResourceParser.ParseAcceleratorTable(data, Encoding.Unicode, GetEntryName(entry), entry.WordLanguage);
    }

    public object DecodeResourceString(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : (object)ResourceParser.ParseVersionResource(data, Encoding.Unicode, GetEntryName(entry));
    }

    /// <summary>
    /// A string table resource numbered n holds the strings 16 * (n - 1) to 16 * n - 1.
    /// </summary>
    public object DecodeCodePageText(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        int block;
        int.TryParse(GetEntryName(entry), out block);
        return data == null ? null : (object)ResourceParser.ParseStringResource(data, Encoding.Unicode, block, entry.WordLanguage);
    }

    public object DecodeUnicodeText(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : (object)ResourceParser.ParseMessageTable(data, Encoding.Unicode, entry.WordLanguage);
    }

    public object CreateTextPayload(ResourceEntry entry, IImageLoader loader)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : new TextDocument(data);
    }

    public object CreateResourceBytes(ResourceEntry entry, int format)
    {
        byte[] data = this.LoadResourceBytes(entry);
        return data == null ? null : new BinaryDocumentBase(data, format);
    }

    /// <summary>
    /// Any resource, through the loader (the default one when none is given).
    /// </summary>
    public object DecodeWithDefaultHandler(ResourceEntry entry, IImageLoader loader, ItemCallback callback)
    {
        byte[] data = this.LoadResourceBytes(entry);
        if (data == null)
        {
            return null;
        }
        if (loader == null)
        {
            loader = ContextFactory.CreateLoader();
        }
        return loader.ConvertBytes(data, callback, new object[] { FileUtilities.TrimQuotes(entry.NameId) });
    }

    /// <summary>
    /// A resource of a named type: the type name and then the resource name decide the kind of
    /// document.
    /// </summary>
    public object DecodeResource(ResourceEntry entry, IImageLoader loader, ItemCallback callback)
    {
        return this.ConvertData(entry, entry.TypeId, 0, loader, callback);
    }

    /// <summary>
    /// A resource of a numbered type with no decoder of its own: its name decides.
    /// </summary>
    public object DecodeResourceWithHandler(ResourceEntry entry, IImageLoader loader, ItemCallback callback)
    {
        return this.ConvertData(entry, null, 0, loader, callback);
    }

    /// <summary>
    /// An HTML resource: what the loader cannot open is HTML when it has a number, else text.
    /// </summary>
    public object DecodeStringResource(ResourceEntry entry, IImageLoader loader, ItemCallback callback)
    {
        return this.ConvertData(entry, null, 1, loader, callback);
    }

    /// <summary>
    /// Raw data (fonts, RCDATA and the like): what the loader cannot open is shown as a raw
    /// resource file when it carries that file's signature.
    /// </summary>
    public object DecodeIntResource(ResourceEntry entry, IImageLoader loader, ItemCallback callback)
    {
        return this.ConvertData(entry, null, 2, loader, callback);
    }

    /// <summary>
    /// Saves an entry to a file: icons and cursors as .ico and .cur files, the text resources as
    /// text and all else as it stands. Returns false once the callback cancels.
    /// </summary>
    public bool SaveResource(ResourceEntry entry, string path, string folder, ProcessCallback callback)
    {
        int type = -1;
        if (entry.TypeId.StartsWith("#"))
        {
            int.TryParse(entry.TypeId.Substring(1), out type);
        }
        switch (type)
        {
            case (int)ZenviNex.ResourceTypes.rtCursor:
                return this.SaveVersionResource(entry, path, folder, callback);
            case (int)ZenviNex.ResourceTypes.rtIcon:
                return this.SaveGroupResource(entry, path, folder, callback);
            case (int)ZenviNex.ResourceTypes.rtGroupCursor:
                return this.SaveManifestResource(entry, path, folder, callback);
            case (int)ZenviNex.ResourceTypes.rtGroupIcon:
                return this.SaveDefaultResource(entry, path, folder, callback);
            case (int)ZenviNex.ResourceTypes.rtMenu:
                return SaveText(this.DecodeStringWithEncoding(entry, null), path, callback);
            case (int)ZenviNex.ResourceTypes.rtDialog:
                return SaveText(this.LoadDialogPreview(entry, null), path, callback);
            case (int)ZenviNex.ResourceTypes.rtString:
                return SaveText(this.DecodeCodePageText(entry, null), path, callback);
            case (int)ZenviNex.ResourceTypes.rtAccelerator:
                return SaveText(this.DecodeResourceStringWithOptions(entry, null), path, callback);
            case (int)ZenviNex.ResourceTypes.rtVersion:
                return SaveText(this.DecodeResourceString(entry, null), path, callback);
            case (int)ZenviNex.ResourceTypes.rtMessageTable:
                return SaveText(this.DecodeUnicodeText(entry, null), path, callback);
            default:
                return this.SaveRawResource(entry, path, folder, callback);
        }
    }

    public virtual bool SaveRawResource(ResourceEntry entry, string path, string folder, ProcessCallback callback)
    {
        return this.SaveData(entry, -1, path, callback);
    }

    /// <summary>
    /// Saves an icon image as an icon file.
    /// </summary>
    public virtual bool SaveGroupResource(ResourceEntry entry, string path, string folder, ProcessCallback callback)
    {
        return this.SaveData(entry, 1, path, callback);
    }

    /// <summary>
    /// Saves a cursor image as a cursor file.
    /// </summary>
    public virtual bool SaveVersionResource(ResourceEntry entry, string path, string folder, ProcessCallback callback)
    {
        return this.SaveData(entry, 2, path, callback);
    }

    /// <summary>
    /// Saves a group cursor as a cursor file holding its images.
    /// </summary>
    public virtual bool SaveManifestResource(ResourceEntry entry, string path, string folder, ProcessCallback callback)
    {
        return this.SaveData(entry, 0, path, callback);
    }

    /// <summary>
    /// Saves a group icon as an icon file holding its images.
    /// </summary>
    public virtual bool SaveDefaultResource(ResourceEntry entry, string path, string folder, ProcessCallback callback)
    {
        return this.SaveData(entry, 0, path, callback);
    }

    public void Dispose()
    {
        this.ReleaseResources(true);
        GC.SuppressFinalize(this);
    }

    //-------------------------
    // Private Methods 
    //-------------------------

    /// <summary>
    /// Finds the resource directory through the headers: the DOS header points to the PE header,
    /// whose optional header (PE32 or PE32+) holds the directory's RVA as data directory 2; the
    /// section table maps RVAs to file offsets.
    /// </summary>
    private void ReadHeaders()
    {
        this.stream = File.OpenRead(this.fileName);
        BinaryReader reader = new BinaryReader(this.stream);
        if (this.stream.Length < 0x40 || reader.ReadUInt16() != 0x5A4D)
        {
            throw new BadImageFormatException(null, this.fileName);
        }
        this.stream.Position = 0x3C;
        long header = reader.ReadUInt32();
        if (header + 24 > this.stream.Length)
        {
            throw new BadImageFormatException(null, this.fileName);
        }
        this.stream.Position = header;
        if (reader.ReadUInt32() != 0x4550)
        {
            throw new BadImageFormatException(null, this.fileName);
        }
        this.stream.Position = header + 6;
        int sectionCount = reader.ReadUInt16();
        this.stream.Position = header + 20;
        int optionalSize = reader.ReadUInt16();
        long optional = header + 24;
        this.stream.Position = optional;
        int directories = reader.ReadUInt16() == 0x20B ? 108 : 92;
        this.stream.Position = optional + directories;
        if (optional + directories + 28 > this.stream.Length || reader.ReadUInt32() < 3)
        {
            return;
        }
        this.stream.Position = optional + directories + 4 + 2 * 8;
        uint rva = reader.ReadUInt32();
        this.sections = new uint[sectionCount, 3];
        for (int i = 0; i < sectionCount; i++)
        {
            this.stream.Position = optional + optionalSize + i * 40 + 8;
            uint virtualSize = reader.ReadUInt32();
            this.sections[i, 0] = reader.ReadUInt32();
            uint rawSize = reader.ReadUInt32();
            this.sections[i, 1] = Math.Max(virtualSize, rawSize);
            this.sections[i, 2] = reader.ReadUInt32();
        }
        this.root = rva == 0 ? -1 : this.ToFileOffset(rva);
    }

    private long ToFileOffset(uint rva)
    {
        for (int i = 0; i < this.sections.GetLength(0); i++)
        {
            if (rva >= this.sections[i, 0] && rva - this.sections[i, 0] < this.sections[i, 1])
            {
                return rva - this.sections[i, 0] + this.sections[i, 2];
            }
        }
        return -1;
    }

    /// <summary>
    /// Walks the three levels of the directory (type, name, language). Each directory is a 16-byte
    /// header, whose last two words count the named and the numbered entries, followed by 8-byte
    /// entries: a name (a number, or with the high bit an offset to a counted UTF-16 string) and
    /// an offset (with the high bit to a directory of the next level, else to the data entry:
    /// RVA and size of the data). Offsets are from the start of the directory.
    /// </summary>
    private IList ReadDirectory()
    {
        IList resources = new ArrayList();
        if (this.stream == null || this.root < 0)
        {
            return resources;
        }
        BinaryReader reader = new BinaryReader(this.stream);
        foreach (DictionaryEntry type in this.ReadLevel(reader, 0))
        {
            foreach (DictionaryEntry name in this.ReadLevel(reader, (uint)type.Value))
            {
                foreach (DictionaryEntry language in this.ReadLevel(reader, (uint)name.Value))
                {
                    uint offset = (uint)language.Value;
                    ushort id;
                    if ((offset & 0x80000000) == 0 && this.root + offset + 8 <= this.stream.Length
                        && ((string)language.Key).StartsWith("#") && ushort.TryParse(((string)language.Key).Substring(1), out id))
                    {
                        Resource resource = new Resource();
                        resource.Entry = new ResourceEntry((string)type.Key, (string)name.Key, (short)id);
                        this.stream.Position = this.root + offset;
                        resource.Rva = reader.ReadUInt32();
                        resource.Size = reader.ReadUInt32();
                        resources.Add(resource);
                    }
                }
            }
        }
        return resources;
    }

    /// <summary>
    /// Returns the entries of one directory as pairs of name and offset; those that point to a
    /// directory have the high bit cleared. At the top, an offset of 0 is the root.
    /// </summary>
    private IList ReadLevel(BinaryReader reader, uint offset)
    {
        IList entries = new ArrayList();
        long start = this.root + (offset & 0x7FFFFFFF);
        if ((offset != 0 && (offset & 0x80000000) == 0) || start + 16 > this.stream.Length)
        {
            return entries;
        }
        this.stream.Position = start + 12;
        int count = reader.ReadUInt16() + reader.ReadUInt16();
        for (int i = 0; i < count && start + 24 + i * 8 <= this.stream.Length; i++)
        {
            this.stream.Position = start + 16 + i * 8;
            uint name = reader.ReadUInt32();
            uint target = reader.ReadUInt32();
            string key = "#" + name;
            if ((name & 0x80000000) != 0)
            {
                this.stream.Position = this.root + (name & 0x7FFFFFFF);
                key = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadUInt16() * 2));
            }
            entries.Add(new DictionaryEntry(key, target));
        }
        return entries;
    }

    private byte[] ReadData(Resource resource)
    {
        long offset = this.ToFileOffset(resource.Rva);
        if (offset < 0 || offset + resource.Size > this.stream.Length)
        {
            return null;
        }
        this.stream.Position = offset;
        return new BinaryReader(this.stream).ReadBytes((int)resource.Size);
    }

    /// <summary>
    /// The resource name as the decoders take it, without the mark of a number.
    /// </summary>
    private static string GetEntryName(ResourceEntry entry)
    {
        return entry.NameId.StartsWith("#") ? entry.NameId.Substring(1) : entry.NameId;
    }

    /// <summary>
    /// Makes an image of a group (kind 0), an icon (1) or a cursor (2) through the loader.
    /// </summary>
    private object ConvertImage(ResourceEntry entry, int kind, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        byte[] data = this.LoadResourceBytes(entry);
        if (data == null)
        {
            return null;
        }
        if (loader == null)
        {
            loader = ContextFactory.CreateLoader();
        }
        MemoryStream stream = kind == 0 ? StreamHelper.CreateResourceStream(this, data) : StreamHelper.CreateImageStream(kind, data);
        return loader.ConvertStream(stream, entry.NameId, itemCallback, processCallback, new object[0]);
    }

    /// <summary>
    /// Picks the document for data by the type name (variant 0 only) and the resource name; with
    /// none found, the loader converts it. Variant 1 (HTML) makes what the loader cannot open HTML
    /// or text, variant 2 (raw data) a raw resource file when it has that signature.
    /// </summary>
    private object ConvertData(ResourceEntry entry, string typeName, int variant, IImageLoader loader, ItemCallback callback)
    {
        byte[] data = this.LoadResourceBytes(entry);
        if (data == null)
        {
            return null;
        }
        string alias = FileUtilities.TrimQuotes(entry.NameId);
        if (loader == null)
        {
            if (typeName == StringTable.LookupString(-1936369444))
                return new ByteArrayResource(data);
            if (FileUtilities.ContainsItemMatch(typeName, ResourceParser.StatusLabels))
                return new TextDocument(data);
            if (FileUtilities.ContainsPatternMatch(alias, new string[] { StringTable.LookupString(-1936661213) }))
                return new BitmapResource(data);
            if (FileUtilities.ContainsPatternMatch(alias, new string[]
                {
                    StringTable.LookupString(-1936661009),
                    StringTable.LookupString(-1936661006),
                    StringTable.LookupString(-1936379534),
                    StringTable.LookupString(-1936661114)
                }))
                return new HtmlDataResult(data);
            if (typeName == StringTable.LookupString(-1936497446) || FileUtilities.ContainsPatternMatch(alias, XarArchiveFactory.KnownExtensions))
                return new BinaryDocument(data);
            if (variant == 0 && (typeName == StringTable.LookupString(-1936369426) || FileUtilities.ContainsPatternMatch(alias, SwfExtractorBase.SupportedExtensions)))
                return new CursorResource(data);
            if (variant != 1 && FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.MarkerNames))
                return new XmlResourceFile(data);
            if (variant != 1 && FileUtilities.ContainsPatternMatch(alias, ResourceLoader2.ReservedPaths))
                return new TextDocument(data);
            loader = ContextFactory.CreateLoader();
            if (!FileUtilities.ContainsPatternMatch(alias, loader.GetSupportedExtensions()))
            {
                if (variant == 0 && FileUtilities.ContainsTextMatch(alias, ResourceLoader2.ExactFileNames))
                    return new TextDocument(data);
                if (variant == 1)
                    return alias.StartsWith("#") ? (object)new HtmlDataResult(data) : new TextDocument(data);
                if (variant == 2 && data.Length >= 4 && BitConverter.ToInt32(data, 0) == 809914452)
                    return new RawResourceFile(data);
            }
        }
        return loader.ConvertBytes(data, callback, new object[] { alias });
    }

    /// <summary>
    /// Writes the data of an entry to a file: as it stands (kind -1), as the file of a group
    /// (0), of an icon (1) or of a cursor (2).
    /// </summary>
    private bool SaveData(ResourceEntry entry, int kind, string path, ProcessCallback callback)
    {
        byte[] data = this.LoadResourceBytes(entry);
        if (data == null)
        {
            return true;
        }
        return WriteFile(path, callback, delegate(Stream output)
        {
            MemoryStream stream = kind < 0 ? StreamHelper.CreateMemoryStream(data) : kind == 0 ? StreamHelper.CreateResourceStream(this, data) : StreamHelper.CreateImageStream(kind, data);
            stream.WriteTo(output);
        });
    }

    /// <summary>
    /// Writes a decoded resource as its text in the ANSI code page.
    /// </summary>
    private static bool SaveText(object content, string path, ProcessCallback callback)
    {
        if (content == null)
        {
            return true;
        }
        return WriteFile(path, callback, delegate(Stream output)
        {
            using (StreamWriter writer = new StreamWriter(output, Encoding.Default))
            {
                writer.Write(content);
            }
        });
    }

    /// <summary>
    /// The callback is asked before the write, which it may skip, and told after it; a failed
    /// write is reported to it and not thrown. Returns false when the callback cancels.
    /// </summary>
    private static bool WriteFile(string path, ProcessCallback callback, Action<Stream> write)
    {
        bool result = true;
        bool proceed = true;
        ExtractionProgress args = new ExtractionProgress(path);
        if (callback != null)
        {
            callback(args);
            proceed = args.ShouldContinue();
            result = !args.Cancel;
        }
        if (proceed)
        {
            try
            {
                args.SetCancelled(true);
                using (FileStream output = File.Create(path))
                {
                    write(output);
                }
                args.SetBytesDone(new FileInfo(path).Length);
                args.SetFinished(true);
            }
            catch (Exception ex)
            {
                args.SetError(ex);
            }
            finally
            {
                if (callback != null)
                {
                    callback(args);
                    result = !args.Cancel;
                }
            }
        }
        return result;
    }

    protected virtual void ReleaseResources(bool itIsSafeToAlsoFreeManagedObjects)
    {
        if (!this.disposed)
        {
            if (itIsSafeToAlsoFreeManagedObjects && this.stream != null)
            {
                this.stream.Close();
                this.stream = null;
            }
            if (this.module != IntPtr.Zero)
            {
                NativeMethods.FreeLibrary(this.module);
                this.module = IntPtr.Zero;
            }
            this.disposed = true;
        }
    }

    /// <summary>
    /// An entry with where its data lies.
    /// </summary>
    private sealed class Resource
    {
        public ResourceEntry Entry;
        public uint Rva;
        public uint Size;
    }

    //-------------------------
    // Private Fields 
    //-------------------------
    private readonly string fileName;
    private IntPtr module;
    private Stream stream;
    private long root = -1;
    private uint[,] sections;
    private bool disposed;
}

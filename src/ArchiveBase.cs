/*
 * Serves as the base for archive readers: subclasses supply listing, metadata, search, extraction
 * and closing through abstract members, and the base adds disposal, decoding of entries, writing
 * entries to disk, and path helpers. ExtractEntry reads an entry into memory with ReadAllBytes and
 * passes the bytes to DecodeContent, which may hand them to an image loader or to
 * CreateKnownDocument's name-based choice. ExtractFile writes one entry under a target directory,
 * consulting the item and progress callbacks before, during and after the copy. OpenArchive and
 * SniffText read a stream's leading bytes to pick a reader, rewinding the stream to position 0
 * before passing it on. Handlers added with AddItemListener are invoked by OnExtracting.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

/// <summary>
/// Follows the dispose pattern: Close runs only on an explicit Dispose, never from the finalizer.
/// </summary>
internal abstract class ArchiveBase : IDisposable, IDirectoryWalker
{
    static ArchiveBase()
    {
        // The Kind of this value is Unspecified, which ToLocalTime in ExtractFile treats as UTC.
        UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
    }
    /// <summary>
    /// Set once Dispose(bool) has run, so a second Dispose or a later finalizer does not call Close
    /// again.
    /// </summary>
    private bool disposed;
    protected ArchiveBase()
    {
    }
    /// <summary>
    /// Passes false so that finalization only marks the object disposed without calling Close.
    /// </summary>
    ~ArchiveBase() { Dispose(false); }
    [SpecialName]
    public abstract string GetBasePath();
    [SpecialName]
    public abstract string GetCurrentPath();
    [SpecialName]
    public abstract string[] ListEntries();
    public abstract string GetDisplayName(object entry);
    public abstract string GetFullName(object entry);
    public abstract System.Collections.IDictionary GetMetadata(object entry);
    public abstract bool IsFolder(object entry);
    public abstract bool IsFile(object entry);
    public abstract bool IsReadable(object entry);
    public abstract System.Collections.ICollection Search(string path, string[] patterns);
    public abstract object Run(object entry, int kind, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progress);
    public abstract bool TryRun(System.Collections.ICollection entries, string targetDirectory, ItemCallback itemCallback, ProcessCallback progress);
    public abstract void Refresh();
    public abstract void Close();
    /// <summary>
    /// Close is reached only when disposing is true and the object has not been disposed before;
    /// the flag is set either way.
    /// </summary>
    private void Dispose(bool disposing) {
        if (!this.disposed)
        {
            if (disposing)
            {
                this.Close();
            }
            this.disposed = true;
        }
    }
    /// <summary>
    /// The finalizer is suppressed after Close has run, since there is nothing left for it to do.
    /// </summary>
    public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
    private static string systemDirectoryName;
    /// <summary>
    /// Computes the shell display name of the system directory on first call and returns the cached
    /// string afterwards; a null result is not cached and would be computed again on the next call.
    /// </summary>
    public static string GetSystemDirectory() {
        if (systemDirectoryName == null)
            {
                systemDirectoryName = FileUtilities.GetShellDisplayName(Environment.SystemDirectory, false);
            }
        return systemDirectoryName;
    }
    /// <summary>
    /// Returns null when ReadAllBytes returns null, that is when the progress callback declined the
    /// entry or the copy stopped; otherwise the decoded object from DecodeContent, which may itself
    /// be null.
    /// </summary>
    protected virtual object ExtractEntry(StreamCopier source, long size, string name, int kind, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progress) {
        byte[] data = ReadAllBytes(source, size, name, progress); if (data == null)
            {
                return null;
            }
        return this.DecodeContent(data, name, kind, loader, itemCallback);
    }
    /// <summary>
    /// Kind -1 always goes through an image loader, creating the default one when none is passed.
    /// Kind 0 with no loader first tries CreateKnownDocument and creates the default loader only
    /// when that returns null; with a loader given, that loader is used directly and
    /// CreateKnownDocument is skipped. Any other kind wraps the bytes in a BinaryDocumentBase
    /// carrying that kind.
    /// </summary>
    protected virtual object DecodeContent(byte[] data, string name, int kind, IImageLoader loader, ItemCallback itemCallback) {
        object result = null;IImageLoader imageLoader = loader;
        if (kind == -1)
            {
                if (imageLoader == null)
                {
                    imageLoader = ContextFactory.CreateDefaultLoader();
                }
                result = imageLoader.ConvertBytes(data, itemCallback, new object[] { name });
            }
        else if (kind == 0)
            {
                if (imageLoader == null)
                {
                    result = this.CreateKnownDocument(data, name); if (result == null)
                    {
                        imageLoader = ContextFactory.CreateDefaultLoader();
                    }
                }
                // After a successful CreateKnownDocument imageLoader is still null, so this branch
                // is skipped and the known document is returned.
                if (imageLoader != null)
                {
                    result = imageLoader.ConvertBytes(data, itemCallback, new object[] { name });
                }
            }
        else
            {
                result = new BinaryDocumentBase(data, kind);
            }
        return result;
    }
    /// <summary>
    /// Tests the name against pattern lists in order and returns on the first match, so an earlier
    /// list wins when a name matches several. A match on ImageUtilities.Labels returns null on
    /// purpose, which makes DecodeContent fall back to the default loader before the
    /// exact-file-name test below is reached. Null is also returned when nothing matches.
    /// </summary>
    protected virtual object CreateKnownDocument(byte[] data, string name) {
        if (FileUtilities.ContainsPatternMatch(name, new[] { StringTable.LookupString(-1936661213) }))
            {
                return new BitmapResource(data);
            } else if (FileUtilities.ContainsPatternMatch(name, ResourceEntry2.SupportedTypeNames)) {
                return new DocumentLoader(data);
            } else if (FileUtilities.ContainsPatternMatch(name, new[] { StringTable.LookupString(-1936661194) })) {
                return new TextDocument(data);
            } else if (FileUtilities.ContainsPatternMatch(name, new[] { StringTable.LookupString(-1936661190) })) {
                return new ResourceLoader3(data);
            } else if (FileUtilities.ContainsPatternMatch(name, new[] { StringTable.LookupString(-1936661045) })) {
                return new SerializedObject(data);
            } else if (FileUtilities.ContainsPatternMatch(name, new[] { StringTable.LookupString(-1936661029) })) {
                return new EncodedArchive(data);
            } else if (FileUtilities.ContainsPatternMatch(name, new[] { StringTable.LookupString(-1936661009), StringTable.LookupString(-1936661006), StringTable.LookupString(-1936661114) })) {
                return new HtmlDataResult(data);
            } else if (FileUtilities.ContainsPatternMatch(name, new[] { StringTable.LookupString(-1936661110), StringTable.LookupString(-1936661103) })) {
                return new BinaryImage(data);
            } else if (FileUtilities.ContainsPatternMatch(name, XarArchiveFactory.KnownExtensions)) {
                return new BinaryDocument(data);
            } else if (FileUtilities.ContainsPatternMatch(name, SwfExtractorBase.SupportedExtensions)) {
                return new CursorResource(data);
            } else if (FileUtilities.ContainsPatternMatch(name, BlobResource.SupportedExtensions)) {
                return new LocatedArchive(data, name);
            } else if (FileUtilities.ContainsPatternMatch(name, ResourceLoader2.MarkerNames)) {
                return new XmlResourceFile(data);
            } else if (FileUtilities.ContainsPatternMatch(name, ResourceLoader2.ReservedPaths)) {
                return new TextDocument(data);
            } else if (FileUtilities.ContainsPatternMatch(name, ImageUtilities.Labels)) {
                return null;
            } else if (FileUtilities.ContainsTextMatch(Path.GetFileName(name), ResourceLoader2.ExactFileNames)) {
                return new TextDocument(data);
            } else {
                return null;
            }
    }
    /// <summary>
    /// Returns false only when a callback set Cancel; a skipped entry, a failed copy or an
    /// exception (recorded on the progress object through SetError) still returns true. The loop
    /// body always ends in return or break, so it runs once for a non-empty name; an empty name
    /// returns true with nothing written.
    /// </summary>
    protected static bool ExtractFile(Stream source, string entryName, string targetDirectory, int timestamp, ItemCallback itemCallback, ProcessCallback progress) {
        bool cancelled = false;string relativePath = entryName;
        while (relativePath.Length > 0)
            {
                string root = Path.GetPathRoot(relativePath);
                // Path.Combine returns its second argument unchanged when that argument is rooted,
                // so the root is removed first to keep the entry under targetDirectory. For
                // example, C:\a\b.txt becomes a\b.txt, rebuilt from its directory and the original
                // file name.
                if (Path.IsPathRooted(relativePath))
                {
                    if (root != null)
                    {
                        relativePath = relativePath.Substring(root.Length);relativePath = Path.Combine(Path.GetDirectoryName(relativePath), Path.GetFileName(entryName));
                    }
                }
                // Alternate separators are turned into the platform separator so that the combined
                // path uses one kind of separator.
                var targetPath = Path.Combine(targetDirectory, relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
                    var proceed = true;
                // The item callback sees the full target path and can skip this entry
                // (ShouldContinue false) or cancel the whole extraction (Cancel).
                if (itemCallback != null)
                    {
                        var itemArgs = new FileEventArgs(targetPath);
                        itemCallback(itemArgs);
                        proceed = itemArgs.ShouldContinue();
                        cancelled = itemArgs.Cancel;
                    }
                if (proceed)
                    {
                        // The progress callback is told about the entry before anything is written
                        // and can skip or cancel it at this point.
                        var extraction = new ExtractionProgress(targetPath);
                        if (progress != null)
                        {
                            progress(extraction);
                            proceed = extraction.ShouldContinue(); cancelled = extraction.Cancel;
                        }
                        if (proceed)
                        {
                            try
                            {
                                extraction.SetCancelled(true);
                                // An entry whose resolved path leaves targetDirectory, for example
                                // one containing ..\ segments, throws here; the catch below
                                // records the exception on the progress object and no file is
                                // created.
                                if (!IsInsideDirectory(targetPath, targetDirectory))
                                {
                                    throw new IOException("Entry path lies outside the target directory: " + entryName);
                                }
                                var directory = Path.GetDirectoryName(Path.GetFullPath(targetPath));
                                if (directory != null && !Directory.Exists(directory))
                                {
                                    Directory.CreateDirectory(directory);
                                }
                                // Any existing file at the target is removed before File.Create
                                // opens a new one.
                                FileUtilities.DeleteFileIfExists(targetPath);
                                using (var output = File.Create(targetPath))
                                {
                                    StreamCopier copier = new StreamCopier(source);
                                    // CopyTo returns false when the progress callback stops the
                                    // copy; the partly written file is then deleted below.
                                    proceed = copier.CopyTo(output, extraction, progress);
                                }
                                if (proceed)
                                {
                                    // The timestamp counts seconds from UnixEpoch, and 0 leaves
                                    // the write time as set by the copy. For example 86400 gives
                                    // the epoch plus one day, converted to local time.
                                    if (timestamp != 0)
                                    {
                                        DateTime lastWrite = (UnixEpoch + new TimeSpan(0, 0, 0, timestamp, 0)).ToLocalTime();File.SetLastWriteTime(targetPath, lastWrite);
                                    }
                                    // Records the size of the file now on disk as the byte count
                                    // for the final progress report.
                                    extraction.SetBytesDone(new FileInfo(targetPath).Length);
                                } else
                                    {
                                        FileUtilities.DeleteFileIfExists(targetPath);
                                    }
                                extraction.SetFinished(true);
                            } catch (Exception ex) {
                                extraction.SetError(ex);
                            } finally {
                                // Runs after success, stop and exception alike, so the progress
                                // callback always gets a final report, and a Cancel set in this
                                // report makes the method return false.
                                if (progress != null)
                                {
                                    progress(extraction);
                                    proceed = extraction.ShouldContinue(); cancelled = extraction.Cancel;
                                }
                            }
                        }
                    }if (cancelled)
                {
                    return false;
                }
                break;
            }
        return true;
    }
    /// <summary>
    /// Both paths are made absolute, and a single separator is appended to the directory so that
    /// C:\out does not match C:\output\x. A null or empty directory means the current directory.
    /// The comparison is ordinal and ignores case. The directory itself, without a name after it,
    /// is not counted as inside.
    /// </summary>
    protected static bool IsInsideDirectory(string path, string directory) {
        string basePath = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// Clamps the buffer's starting capacity: a negative size gives 0, a size below int.MaxValue is
    /// used as is, and larger sizes stay at int.MaxValue. Returns null when the first progress
    /// report declines the entry or when CopyTo stops; otherwise all copied bytes.
    /// </summary>
    protected static byte[] ReadAllBytes(StreamCopier source, long size, string name, ProcessCallback progress) {
        bool proceed = true;int capacity = int.MaxValue;if (size < capacity)
            {
                capacity = size < 0 ? 0 : (int)size;
            }
        var extraction = new ExtractionProgress(name);if (progress != null)
            {
                progress(extraction);proceed = extraction.ShouldContinue();
            }
        byte[] data = null;if (proceed)
            {
                extraction.SetCancelled(true);
                using (var buffer = new System.IO.MemoryStream(capacity))
                {
                    proceed = source.CopyTo(buffer, extraction, progress); if (proceed)
                    {
                        data = buffer.ToArray();
                    }
                    extraction.SetFinished(true);
                }
                // The returned array is already settled by the copy; this report only gives the
                // callback the finished state.
                if (progress != null)
                {
                    progress(extraction);
                    proceed = extraction.ShouldContinue();
                }
            }
        return data;
    }
    /// <summary>
    /// Trailing separators are trimmed before searching, so a/b/ gives b, a name without separators
    /// is returned whole, and a path made only of separators gives an empty string.
    /// </summary>
    protected static string GetLastSegment(string path, char[] separators) {
        if (path == null)
            {
                return null;
            }string trimmed = path.TrimEnd(separators); var index = trimmed.LastIndexOfAny(separators);if (index < 0)
            {
                return trimmed;
            }
        return trimmed.Substring(index + 1);
    }
    /// <summary>
    /// Keeps the trailing separator of the parent part, so a/b/c/ gives a/b/; a name with no
    /// separator after trimming gives null.
    /// </summary>
    protected static string GetLeadingPath(string path, char[] separators) {
        if (path == null)
            {
                return null;
            }string trimmed = path.TrimEnd(separators); var index = trimmed.LastIndexOfAny(separators);if (index < 0)
            {
                return null;
            }
        return trimmed.Substring(0, index + 1);
    }
    /// <summary>
    /// Returns path unchanged when basePath is null; otherwise path must not be null. The result is
    /// the part after basePath and one separator, or null when path is not longer than basePath or
    /// does not start with it. For example, base a/b with path a/b/c: path[2] is b, so path[3] must
    /// be a separator, and c is returned. With a/bc, path[3] is c, giving null.
    /// </summary>
    protected static string GetRelativePath(string basePath, string path) {
        if (basePath == null)
            {
                return path;
            }
        var length = basePath.Length;if (path.Length <= length)
            {
                return null;
            }
        if (path.StartsWith(basePath))
            {
                // When basePath already ends with a separator, the remainder starts right after
                // it; otherwise the next character must be a separator and is skipped by the
                // length++.
                var separator = path[length - 1];if (separator != System.IO.Path.DirectorySeparatorChar && separator != System.IO.Path.AltDirectorySeparatorChar)
                {
                    separator = path[length++]; if (separator != System.IO.Path.DirectorySeparatorChar && separator != System.IO.Path.AltDirectorySeparatorChar)
                    {
                        return null;
                    }
                }
                return path.Substring(length);
            }
        return null;
    }
    /// <summary>
    /// Both StreamReader constructors used here detect byte order marks, so a marked stream is
    /// decoded by its mark even when an encoding is passed; with no encoding and no mark, UTF-8 is
    /// used.
    /// </summary>
    protected static string DecodeText(byte[] data, System.Text.Encoding encoding) {
        string text = null;
        using (var stream = new System.IO.MemoryStream(data))
            {
                System.IO.StreamReader reader = (encoding != null ? new System.IO.StreamReader(stream, encoding) : new System.IO.StreamReader(stream));
                text = reader.ReadToEnd();
            }
        return text;
    }
    /// <summary>
    /// Reads the first two bytes from the stream's current position as a little-endian UInt16 and,
    /// when a branch's further checks pass, opens the matching reader over the rewound stream and
    /// returns its GetCurrentPath. Returns null for a null stream, one shorter than two bytes, or
    /// no match; in that case the position is left where the reads stopped. The BinaryReader is not
    /// disposed, so it does not close the caller's stream.
    /// </summary>
    public static String SniffText(System.IO.Stream stream) {
        String type = null;
        if (stream != null && stream.Length >= 2)
            {
                var reader = new System.IO.BinaryReader(stream);
                UInt16 value = reader.ReadUInt16();
                switch (value)
                {
                case 19280:
                // Two different leading values lead to the same ZipFileSystem probe.
                case 23117: {
                        stream.Position = 0;
                        using (var zipReader = new ZipFileSystem(stream, null))
                        {
                            type = zipReader.GetCurrentPath();
                        }
                    }
                    break;
                case 21325: {
                        // Requires more than eight bytes so that the following UInt16 and UInt32
                        // reads stay inside the stream.
                        if (stream.Length > 8)
                        {
                            UInt16 number1 = reader.ReadUInt16();
                            if (number1 == 18775 && reader.ReadUInt32() == 77)
                            {
                                stream.Position = 0;
                                using (var wimReader = new WimArchive(stream, null))
                                {
                                    type = wimReader.GetCurrentPath();
                                }
                            }
                        }
                    }
                    break;
                case 24914: {
                        // Bytes two to five must match as an Int32, then a sub-type byte decides.
                        // Sub-type 1 also needs the next byte to be 0; on a stream of exactly
                        // seven bytes ReadByte returns -1 there, so that case fails.
                        if (stream.Length >= 7 && reader.ReadInt32() == 119153010)
                        {
                            byte subType = reader.ReadByte();
                            if (subType == 0)
                            {
                                stream.Position = 0;
                                using (var rarReader = new RarArchive(stream, null))
                                {
                                    // This branch calls Refresh before GetCurrentPath, unlike the
                                    // other probes in this method.
                                    rarReader.Refresh();
                                    type = rarReader.GetCurrentPath();
                                }
                            }
                            else if (subType == 1 && stream.ReadByte() == 0)
                            {
                                stream.Position = 0;
                                using (var rarReader = new RarArchive(stream, null))
                                {
                                    rarReader.Refresh();
                                    type = rarReader.GetCurrentPath();
                                }
                            }
                        }
                    }
                    break;
                case 24952: {
                        if (stream.Length > 8)
                        {
                            UInt16 number1 = reader.ReadUInt16();
                            if (number1 == 8562 && reader.ReadInt16() == 7168)
                            {
                                stream.Position = 0;
                                using (var xarReader = new XarArchive(stream, null))
                                {
                                    type = xarReader.GetCurrentPath();
                                }
                            }
                        }
                    }
                    break;
                case 35615: {
                        stream.Position = 0;
                        using (var gzReader = new ZipFileEntry(stream, null))
                        {
                            type = gzReader.GetCurrentPath();
                        }
                    }
                    break;
                default:
                    break;
                }
            }
        return type;
    }
    /// <summary>
    /// Returns null only for a null stream; every other stream yields a reader, with ArchiveReader3
    /// over the rewound stream as the fallback when no signature or name test matches. Streams
    /// shorter than two bytes go to ArchiveReader3 without rewinding. Each branch that accepts
    /// rewinds to 0 first, because the signature reads have moved the position.
    /// </summary>
    public static IDirectoryWalker OpenArchive(System.IO.Stream stream, string fileName) {
        if (stream == null)
            {
                return null;
            }
        if (stream.Length < 2)
            {
                return new ArchiveReader3(stream, fileName);
            }
        var reader = new System.IO.BinaryReader(stream);
        var signature = reader.ReadUInt16();
        switch (signature)
            {
            case 23106: {
                    // The third byte must match, and the fourth must lie strictly between 48 and
                    // 64, that is 49 to 63.
                    if (reader.ReadByte() == 104)
                    {
                        var blockSize = reader.ReadByte(); if (blockSize > 48 && blockSize < 64)
                        {
                            stream.Position = 0; return new Bzip2FileSource(stream, fileName);
                        }
                    }
                }
                break;
            case 23117: // 'MZ'
                {
                    // Tries CabArchive.Open, then SevenZipArchive.FindEmbedded, then
                    // RarArchive.FindEmbedded, each from position 0, and opens ZipFileSystem with
                    // the extra true argument when none returns a reader, so this case never
                    // reaches the ArchiveReader3 fallback.
                    stream.Position = 0; var embedded = CabArchive.Open(stream, fileName); if (embedded != null)
                    {
                        return embedded;
                    }
                    stream.Position = 0; embedded = SevenZipArchive.FindEmbedded(stream, fileName); if (embedded != null)
                    {
                        return embedded;
                    }
                    stream.Position = 0; embedded = RarArchive.FindEmbedded(stream, fileName); if (embedded != null)
                    {
                        return embedded;
                    }
                    stream.Position = 0; return new ZipFileSystem(stream, fileName, true);
                }
            case 21325: {
                    // The next two bytes choose between CabArchive and, with a further UInt32
                    // check, WimArchive; neither match falls through to the fallback.
                    var subSignature = reader.ReadUInt16();
                    if (subSignature == 17987)
                    {
                        stream.Position = 0; return new CabArchive(stream, fileName);
                    }
                    if (subSignature == 18775 && reader.ReadUInt32() == 77)
                    {
                        stream.Position = 0; return new WimArchive(stream, fileName);
                    }
                }
                break;
            case 40223: {
                    // Accepted on the two-byte signature alone, with no further check.
                    stream.Position = 0; return new ZCompressedFile(stream, fileName);
                }
            case 35615: {
                    stream.Position = 0; return new ZipFileEntry(stream, fileName);
                }
            case 24914: {
                    if (stream.Length >= 7 && reader.ReadInt32() == 119153010)
                    {
                        var subType = reader.ReadByte(); if (subType == 0)
                        {
                            stream.Position = 0; return new RarArchive(stream, fileName);
                        } if (subType == 1 && stream.ReadByte() == 0)
                        {
                            stream.Position = 0; return new RarArchive(stream, fileName);
                        }
                    }
                }
                break;
            case 31287: {
                    // Needs six bytes so that the Int32 after the signature can be read.
                    if (stream.Length >= 6 && reader.ReadInt32() == 472362940)
                    {
                        stream.Position = 0; return new SevenZipArchive(stream, fileName);
                    }
                }
                break;
            case 24952: {
                    if (stream.Length > 8 && reader.ReadUInt16() == 8562 && reader.ReadInt16() == 7168)
                    {
                        stream.Position = 0; return new XarArchive(stream, fileName);
                    }
                }
                break;
            case 44943: {
                    if (reader.ReadUInt16() == 33964)
                    {
                        stream.Position = 0; return new PpmdArchive(stream, fileName);
                    }
                }
                break;
            case 15393: {
                    if (stream.Length >= 8 && reader.ReadInt32() == 1751347809 && reader.ReadInt16() == 2622)
                    {
                        stream.Position = 0; return new ArchiveReader(stream, fileName);
                    }
                }
                break;
            case 14333: {
                    if (stream.Length >= 6 && reader.ReadInt32() == 5920890)
                    {
                        stream.Position = 0; return new ImageStoreArchive(stream, fileName);
                    }
                }
                break;
            case 19280: {
                    stream.Position = 0; return new ZipFileSystem(stream, fileName);
                }
            default:
                // Streams with no known signature are matched by file name, each test with its own
                // minimum length: over 13 bytes, over 14, over 512, and over 32775.
                if (stream.Length > 13)
                    {
                        if (FileUtilities.ContainsPatternMatch(fileName, new[] { StringTable.LookupString(-1936661084), StringTable.LookupString(-1936661080) }))
                        {
                            stream.Position = 0; return new LzmaFolderReader(stream, fileName);
                        }
                        if (stream.Length > 14 && FileUtilities.ContainsPatternMatch(fileName, new[] { StringTable.LookupString(-1936661064) }))
                        {
                            stream.Position = 0; return new LzmaFolderReader(stream, fileName, true);
                        }
                        if (stream.Length > 512 && FileUtilities.ContainsPatternMatch(fileName, new[] { StringTable.LookupString(-1936661942), StringTable.LookupString(-1936661935), StringTable.LookupString(-1936661915), StringTable.LookupString(-1936661912), StringTable.LookupString(-1936661889), StringTable.LookupString(-1936662014), StringTable.LookupString(-1936662008) })) {
                            // A null result from CreateReader breaks out of the switch to the
                            // ArchiveReader3 fallback instead of trying the later name tests.
                            stream.Position = 0; var discReader = DiscFileSystemBase.CreateReader(stream, fileName);
                            if (discReader == null)
                            {
                                break;
                            } return discReader;
                        }if (stream.Length > 32775 && FileUtilities.ContainsPatternMatch(fileName, new[] { StringTable.LookupString(-1936661985) }))
                        {
                            // CreateFileSystemReader is tried first. When it returns null, a
                            // UInt32 and two bytes are read from offset 32769; the length test
                            // above keeps these six bytes inside the stream. IsoFileSystemReader
                            // is used only when the UInt32 matches, the first byte equals 49 and
                            // the second is at most 2.
                            stream.Position = 0; var fileSystem = DiscFileSystemBase.CreateFileSystemReader(stream, fileName); if (fileSystem != null)
                            {
                                return fileSystem;
                            }
                            stream.Position = 32769; var identifier = reader.ReadUInt32();
                            if (identifier == 808469571 && reader.ReadByte() == 49 && reader.ReadByte() <= 2)
                            {
                                stream.Position = 0; return new IsoFileSystemReader(stream, fileName);
                            }
                        }
                    }
                break;
            }
        // Rewinds the stream after any signature or name reads before handing it to the fallback
        // reader.
        stream.Position = 0;
        return new ArchiveReader3(stream, fileName);
    }
    /// <summary>
    /// Invokes every registered handler with this instance as sender; nothing happens when none is
    /// registered.
    /// </summary>
    protected virtual void OnExtracting(FileEventArgs args) { if (this.itemHandler != null) { this.itemHandler(this, args); } }
    /// <summary>
    /// Multicast delegate built by AddItemListener and RemoveItemListener.
    /// </summary>
    private ItemEventHandler itemHandler;
    /// <summary>
    /// Synchronized locks on this instance, so concurrent add and remove calls do not lose each
    /// other's changes to itemHandler.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    [SpecialName]
    public void AddItemListener(ItemEventHandler handler) { this.itemHandler = (ItemEventHandler)Delegate.Combine(this.itemHandler, handler); }
    [MethodImpl(MethodImplOptions.Synchronized)]
    [SpecialName]
    public void RemoveItemListener(ItemEventHandler handler) { this.itemHandler = (ItemEventHandler)Delegate.Remove(this.itemHandler, handler); }
	/// <summary>
	/// Start of the seconds count that ExtractFile's timestamp argument uses; assigned in the
	/// static constructor.
	/// </summary>
	protected static readonly DateTime UnixEpoch;
}

/*
 * Opens disc images as browsable, extractable archives on top of DiscUtils file systems. Static
 * factories probe a stream: CreateFileSystemReader tries UDF and then ISO 9660 detection, while
 * CreateReader chooses a reader from the kind DetectFormat reads at fixed header offsets, and
 * CreateFileSystem builds a DiscUtils file system for a kind the caller supplies. Each instance
 * wraps one DiscFileSystem in a protected field that Close disposes and clears, after which
 * several members return null or false. Search lists directories before files, each group sorted.
 * TryRun and CopyEntry walk those listings recursively to write entries into a local folder,
 * raising item and progress callbacks that can skip an entry or cancel the whole run.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using DiscUtils;
using DiscUtils.Ext;
using DiscUtils.Fat;
using DiscUtils.HfsPlus;
using DiscUtils.Iso9660;
using DiscUtils.Ntfs;
using DiscUtils.SquashFs;
using DiscUtils.Udf;

/// <summary>
/// Base for archive views over a DiscUtils file system; derived classes supply the file system
/// through the protected constructor.
/// </summary>
internal abstract class DiscFileSystemBase : ArchiveBase
{
    /// <summary>
    /// Checks UDF before ISO 9660 and takes the first match. The stream is rewound to position 0
    /// before the reader is built, so the reader starts at the image start wherever detection left
    /// the position. Returns null when neither format matches.
    /// </summary>
    public static IDirectoryWalker CreateFileSystemReader(Stream stream, string name)
    {
        if (stream == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936661619));
        }

        if (UdfReader.Detect(stream))
        {
            stream.Position = 0L;
            return new UdfFileReader(stream, name);
        }

        if (CDReader.Detect(stream))
        {
            stream.Position = 0L;
            return new IsoFileSystemReader(stream, name);
        }

        return null;
    }

    /// <summary>
    /// Uses DetectFormat rather than the UDF and ISO 9660 checks; Unknown and any unlisted kind
    /// produce null.
    /// </summary>
    public static IDirectoryWalker CreateReader(Stream stream, string name)
    {
        if (stream == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936661619));
        }

        var kind = DetectFormat(stream);
        // Rewinds unconditionally, because DetectFormat resets the position only when it finds a
        // match and otherwise leaves it where its last read ended.
        stream.Position = 0L;
        switch (kind)
        {
            case FileSystemKind.Fat:
                {
                    return new FatDiskFile(stream, name);
                }

            case FileSystemKind.Ntfs:
                {
                    return new FileSystemImage(stream, name);
                }

            case FileSystemKind.Ext:
                {
                    return new ExtFileSystemReader(stream, name);
                }

            case FileSystemKind.SquashFs:
                {
                    return new SquashFsArchive(stream, name);
                }

            case FileSystemKind.HfsPlus:
                {
                    return new HfsPlusFileSystemReader(stream, name);
                }

            default:
                {
                    return null;
                }
        }
    }

    /// <summary>
    /// Does no probing and no null check: the kind is taken on trust and the stream goes straight
    /// to the chosen constructor. Unknown returns null.
    /// </summary>
    public static DiscFileSystem CreateFileSystem(FileSystemKind kind, Stream stream)
    {
        switch (kind)
        {
            case FileSystemKind.Fat:
                {
                    return new FatFileSystem(stream);
                }

            case FileSystemKind.Ntfs:
                {
                    return new NtfsFileSystem(stream);
                }

            case FileSystemKind.Ext:
                {
                    return new ExtFileSystem(stream);
                }

            case FileSystemKind.SquashFs:
                {
                    return new SquashFileSystemReader(stream);
                }

            case FileSystemKind.HfsPlus:
                {
                    return new HfsPlusFileSystem(stream);
                }

            default:
                {
                    return null;
                }
        }
    }

    /// <summary>
    /// Reads a few values at fixed offsets and compares them with fixed constants. Streams shorter
    /// than 512 bytes return Unknown without any read. BinaryReader reads multi-byte values
    /// little-endian.
    /// </summary>
    public static FileSystemKind DetectFormat(Stream stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936661619));
        }

        if (stream.Length >= 512)
        {
            var reader = new BinaryReader(stream);
            // The first byte decides which group of checks runs; only one group runs per call.
            var firstByte = reader.ReadByte();
            switch (firstByte)
            {
                // The reader has consumed offset 0, so skipping two bytes makes the Int64 cover
                // offsets 3 to 10. The check word is then read from offsets 510 and 511.
                case 233:
                case 235:
                    {
                        stream.Seek(2, SeekOrigin.Current);
                        var oemId = reader.ReadInt64();
                        stream.Position = 510;
                        var bootSignature = reader.ReadUInt16();
                        // The check word must match before the Int64 is consulted; it tells NTFS
                        // from FAT, and any other value means FAT. If the word does not match, the
                        // break leaves the switch and the result is Unknown, so the HFS+ and ext
                        // probes in the default branch never run for this first byte.
                        if (bootSignature == 43605)
                        {
                            stream.Position = 0;
                            if (oemId == 2314885531676595278L)
                            {
                                return FileSystemKind.Ntfs;
                            }
                            else
                            {
                                return FileSystemKind.Fat;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }

                // Steps back one byte so the Int32 covers offsets 0 to 3, including the byte
                // already read.
                case 104:
                    {
                        stream.Seek(-1, SeekOrigin.Current);
                        var magic = reader.ReadInt32();
                        if (magic == 1936814952)
                        {
                            stream.Position = 0;
                            return FileSystemKind.SquashFs;
                        }
                        else
                        {
                            break;
                        }
                    }

                // Every other first byte gets two probes in order: a UInt16 at offset 1024 for
                // HFS+, then a UInt16 at offset 1080 for ext.
                default:
                    {
                        stream.Position = 1024;
                        var signature = reader.ReadUInt16();
                        if (signature == 11080)
                        {
                            stream.Position = 0;
                            return FileSystemKind.HfsPlus;
                        }
                        else
                        {
                            stream.Position = 1080;
                            signature = reader.ReadUInt16();
                            if (signature == 61267)
                            {
                                stream.Position = 0;
                                return FileSystemKind.Ext;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
            }
        }

        // Reached on a short stream or when a probe fails. The position is not reset here.
        return FileSystemKind.Unknown;
    }

    /// <summary>
    /// Owned by this instance: Close disposes it and sets it to null. Most members test it for null
    /// before use.
    /// </summary>
    protected DiscFileSystem fileSystem;

    /// <summary>
    /// Column names shared by every instance; GetMetadata uses the same lookup ids as its
    /// dictionary keys.
    /// </summary>
    private static readonly string[] propertyNames;

    protected DiscFileSystemBase(DiscFileSystem discFileSystem)
    {
        fileSystem = discFileSystem;
    }
    /// <summary>
    /// The order here is the column order that ListEntries exposes.
    /// </summary>
    static DiscFileSystemBase()
    {
        propertyNames = new string[]
        {
            StringTable.LookupString(-1936661973), StringTable.LookupString(-1936600886),
            StringTable.LookupString(-1936661635), StringTable.LookupString(-1936661817),
            StringTable.LookupString(-1936661745), StringTable.LookupString(-1936661734)
        };
    }

    /// <summary>
    /// Left empty: nothing is cached, so there is nothing to reload.
    /// </summary>
    public override void Refresh()
    {
    }

    /// <summary>
    /// Safe to call twice, because the second call finds the field already null.
    /// </summary>
    public override void Close()
    {
        if (fileSystem != null)
        {
            fileSystem.Dispose();
            fileSystem = null;
        }
    }

    /// <summary>
    /// Reports the file system's FriendlyName, or null once Close has run.
    /// </summary>
    public override string GetBasePath()
    {
        if (fileSystem != null)
        {
            return fileSystem.FriendlyName;
        }
        else
        {
            return null;
        }
    }

    public override string GetCurrentPath()
    {
        return null;
    }

    /// <summary>
    /// Returns the shared static array itself, not a copy.
    /// </summary>
    public override string[] ListEntries()
    {
        return propertyNames;
    }

    /// <summary>
    /// Hands the item's string form to ArchiveBase.GetLastSegment with both the platform separator
    /// and the alternate separator.
    /// </summary>
    public override string GetDisplayName(object item)
    {
        if (item == null)
        {
            return null;
        }
        else
        {
            var path = item.ToString();
            var separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            return ArchiveBase.GetLastSegment(path, separators);
        }
    }

    /// <summary>
    /// Takes the leading path from ArchiveBase.GetLeadingPath and maps the root's FullName to null,
    /// so top-level entries report no parent. After Close the leading path is returned without that
    /// check.
    /// </summary>
    public override string GetFullName(object item)
    {
        if (item == null)
        {
            return null;
        }
        else
        {
            var path = item.ToString();
            var separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            var leadingPath = ArchiveBase.GetLeadingPath(path, separators);
            if (fileSystem != null && leadingPath == fileSystem.Root.FullName)
            {
                return null;
            }
            else
            {
                return leadingPath;
            }
        }
    }

    /// <summary>
    /// Keys come from the same lookups as propertyNames. The first key gets a different value
    /// depending on IsFile, and the second key (the length) is filled only in the branch where
    /// IsFile is false. The three timestamps are always added.
    /// </summary>
    public override IDictionary GetMetadata(object item)
    {
        if (item == null)
        {
            return null;
        }
        else
        {
            var path = item.ToString();
            IDictionary metadata = new Hashtable();
            if (IsFile(item) == true)
            {
                metadata[StringTable.LookupString(-1936661973)] = ArchiveBase.GetSystemDirectory();
            }
            else
            {
                metadata[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(GetDisplayName(item), true);
                metadata[StringTable.LookupString(-1936600886)] = fileSystem.GetFileLength(path).ToString(StringTable.LookupString(-1936661954));
            }

            metadata[StringTable.LookupString(-1936661635)] = fileSystem.GetCreationTime(path);
            metadata[StringTable.LookupString(-1936661817)] = fileSystem.GetLastWriteTime(path);
            metadata[StringTable.LookupString(-1936661745)] = fileSystem.GetLastAccessTime(path);
            var attributes = fileSystem.GetAttributes(path);
            // Zero attributes leave the key absent rather than storing a zero value.
            if (attributes != 0)
            {
                metadata[StringTable.LookupString(-1936661734)] = attributes;
            }

            return metadata;
        }
    }

    /// <summary>
    /// Always false, whatever the item.
    /// </summary>
    public override bool IsFolder(object item)
    {
        return (false);
    }

    /// <summary>
    /// Returns true without any lookup when the path ends in either separator, for example "docs/".
    /// Otherwise it asks DirectoryExists; an empty path goes straight to that call. A null item
    /// throws on ToString.
    /// </summary>
    public override bool IsFile(object item)
    {
        var path = item.ToString();
        var length = path.Length;
        if (length > 0)
        {
            if (path[length - 1] == Path.DirectorySeparatorChar || path[length - 1] == Path.AltDirectorySeparatorChar)
            {
                return (true);
            }
        }

        return (fileSystem.DirectoryExists(path));
    }

    /// <summary>
    /// Reflects only whether Close has run.
    /// </summary>
    public override bool IsReadable(object item)
    {
        if (fileSystem != null)
        {
            return (true);
        }
        else
        {
            return (false);
        }
    }

    /// <summary>
    /// Returns null when closed, when IsFile is true, when the path is not an existing file, or
    /// when the item callback declines. Otherwise it opens the entry read-only, passes it to
    /// ExtractEntry through a StreamCopier together with its length, and returns what ExtractEntry
    /// returns. The stream is disposed only after ExtractEntry finishes.
    /// </summary>
    public override object Run(object item, int index, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progressCallback)
    {
        object result = null;
        if (fileSystem == null)
        {
            return null;
        }

        if (IsFile(item))
        {
            return null;
        }

        var path = item.ToString();
        if (fileSystem.FileExists(path))
        {
            var accepted = true;
            if (itemCallback != null)
            {
                IDictionary metadata = null;
                // The item callback gets null metadata for this entry.
                var args = new FileEventArgs(path, false, metadata);
                itemCallback(args);
                accepted = args.ShouldContinue();
            }

            if (accepted == true)
            {
                using (var stream = fileSystem.OpenFile(path, FileMode.Open, FileAccess.Read))
                {
                    result = ExtractEntry(new StreamCopier(stream), stream.Length, path, index, loader, itemCallback, progressCallback);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Sorts the items into folders and files, then copies all folders before any files. The first
    /// failed or cancelled copy returns false and stops the run; true means every copy went
    /// through.
    /// </summary>
    public override bool TryRun(ICollection items, string targetFolder, ItemCallback itemCallback, ProcessCallback progressCallback)
    {
        var folders = new StringCollection();
        var files = new StringCollection();
        // The loop casts each element to string, so a collection holding anything else throws
        // InvalidCastException.
        foreach (string item in items)
        {
            if (fileSystem.DirectoryExists(item))
            {
                folders.Add(item);
            }

            // Uses a separate if rather than else, so an item for which both checks pass is queued
            // twice.
            if (fileSystem.FileExists(item))
            {
                files.Add(item);
            }
        }

        var cancelled = false;
        foreach (string folder in folders)
        {
            var accepted = true;
            var target = Path.Combine(targetFolder, folder.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
            if (itemCallback != null)
            {
                var args = new FileEventArgs(target, true);
                itemCallback(args);
                accepted = args.ShouldContinue();
                // Cancel is checked only after the copy step, so the copy still runs for this
                // folder when ShouldContinue is true.
                cancelled = args.Cancel;
            }

            if (accepted && CopyEntry(folder, targetFolder, itemCallback, progressCallback) == false)
            {
                return (false);
            }

            if (cancelled == true)
            {
                return (false);
            }
        }

        foreach (string file in files)
        {
            if (CopyEntry(file, targetFolder, itemCallback, progressCallback) == false)
            {
                return (false);
            }
        }

        return (true);
    }

    /// <summary>
    /// Copies one entry, recursing into directories. Returns false when closed, when the path does
    /// not exist, or on cancellation. Entries that are skipped, declined or empty count as success.
    /// </summary>
    protected bool CopyEntry(string path, string targetFolder, ItemCallback itemCallback, ProcessCallback progressCallback)
    {
        if (fileSystem == null)
        {
            return false;
        }

        var cancelled = false;
        if (fileSystem.Exists(path) == false)
        {
            return (false);
        }

        var relativePath = path;
        // Drops the root so the entry lands under targetFolder. On Windows, for example,
        // "\docs\a.txt" has root "\", which leaves "docs\a.txt"; the directory part "docs" is
        // joined with "a.txt", giving "docs\a.txt".
        if (Path.IsPathRooted(relativePath))
        {
            var root = Path.GetPathRoot(relativePath);
            var withoutRoot = relativePath.Substring(root.Length);
            relativePath = Path.Combine(Path.GetDirectoryName(withoutRoot), Path.GetFileName(relativePath));
        }

        // An empty relative path writes nothing and returns true.
        if (relativePath.Length > 0)
        {
            var target = Path.Combine(targetFolder, relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
            // A target that IsInsideDirectory rejects is skipped but reported as success, so the
            // parent loop and TryRun carry on.
            if (!IsInsideDirectory(target, targetFolder))
            {
                return (true);
            }

            if (fileSystem.DirectoryExists(path))
            {
                var accepted = true;
                if (itemCallback != null)
                {
                    var args = new FileEventArgs(target, true);
                    itemCallback(args);
                    accepted = args.ShouldContinue();
                    cancelled = args.Cancel;
                }

                if (accepted == true)
                {
                    // Children are copied before the directory's own timestamps are applied, so
                    // writing the children afterwards cannot change those timestamps. Each child
                    // file creates its own parent directory.
                    var children = Search(path, null);
                    foreach (string child in children)
                    {
                        if (CopyEntry(child, targetFolder, itemCallback, progressCallback) == false)
                        {
                            return (false);
                        }
                    }

                    var progress = new ExtractionProgress(target, true);
                    if (progressCallback != null)
                    {
                        progressCallback(progress);
                        accepted = progress.ShouldContinue();
                        cancelled = progress.Cancel;
                    }

                    try
                    {
                        // The progress is flagged cancelled before the work and marked finished
                        // only after it succeeds. An exception is recorded with SetError instead
                        // of propagating, and the finally block reports the final state to the
                        // callback in every case.
                        progress.SetCancelled(true);
                        if (!Directory.Exists(target))
                        {
                            Directory.CreateDirectory(target);
                        }

                        CopyTimestamps(path, target);
                        progress.SetFinished(true);
                    }
                    catch (Exception ex)
                    {
                        progress.SetError(ex);
                    }
                    finally
                    {
                        if (progressCallback != null)
                        {
                            progressCallback(progress);
                            accepted = progress.ShouldContinue();
                            cancelled = progress.Cancel;
                        }
                    }
                }

                // A cancel from either callback returns false, which stops every caller up the
                // recursion.
                if (cancelled == true)
                {
                    return (false);
                }
            }
            else
            {
                var accepted = true;
                if (itemCallback != null)
                {
                    IDictionary metadata = null;
                    var args = new FileEventArgs(target, false, metadata);
                    itemCallback(args);
                    accepted = args.ShouldContinue();
                    cancelled = args.Cancel;
                }

                if (accepted)
                {
                    var progress = new ExtractionProgress(target);
                    if (progressCallback != null)
                    {
                        progressCallback(progress);
                        accepted = progress.ShouldContinue();
                        cancelled = progress.Cancel;
                    }

                    if (accepted)
                    {
                        try
                        {
                            progress.SetCancelled(true);
                            // Resolves to a full path first so that a relative target still yields
                            // a parent directory to create.
                            var targetDirectory = Path.GetDirectoryName(Path.GetFullPath(target));
                            if (targetDirectory != null && !Directory.Exists(targetDirectory))
                            {
                                Directory.CreateDirectory(targetDirectory);
                            }

                            using (var source = fileSystem.OpenFile(path, FileMode.Open, FileAccess.Read))
                            {
                                // Any existing file at the target is deleted before File.Create
                                // writes a new one.
                                FileUtilities.DeleteFileIfExists(target);
                                using (var destination = File.Create(target))
                                {
                                    var copier = new StreamCopier(source);
                                    // A false result from CopyTo means the copy stopped early; the
                                    // partial file is then deleted below.
                                    accepted = copier.CopyTo(destination, progress, progressCallback);
                                }
                            }

                            if (accepted)
                            {
                                File.SetCreationTime(target, fileSystem.GetCreationTime(path));
                                File.SetLastWriteTime(target, fileSystem.GetLastWriteTime(path));
                                File.SetLastAccessTime(target, fileSystem.GetLastAccessTime(path));
                                var attributes = fileSystem.GetAttributes(path);
                                // Keeps only four flags; for example, ReadOnly plus System becomes
                                // ReadOnly alone.
                                attributes = attributes & (FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive |
                                             FileAttributes.Normal);
                                File.SetAttributes(target, attributes);
                                // Bytes done are set from the written file's size on disk.
                                progress.SetBytesDone(new FileInfo(target).Length);
                            }
                            else
                            {
                                FileUtilities.DeleteFileIfExists(target);
                            }

                            progress.SetFinished(true);
                        }
                        catch (Exception ex)
                        {
                            progress.SetError(ex);
                        }
                        finally
                        {
                            if (progressCallback != null)
                            {
                                progressCallback(progress);
                                accepted = progress.ShouldContinue();
                                cancelled = progress.Cancel;
                            }
                        }
                    }
                }

                if (cancelled == true)
                {
                    return (false);
                }
            }
        }

        return (true);
    }

    /// <summary>
    /// Each of the three times is set only when it differs from the directory's current value,
    /// through the Try helpers. Despite the parameter name, the caller passes the created target
    /// directory itself.
    /// </summary>
    protected virtual void CopyTimestamps(string path, string targetFolder)
    {
        var source = fileSystem;
        var sourcePath = path;
        var creationTime = source.GetCreationTime(sourcePath);
        var currentCreationTime = Directory.GetCreationTime(targetFolder);
        if (currentCreationTime != creationTime)
        {
            FileUtilities.TrySetCreationTime(targetFolder, creationTime);
        }

        var lastWriteTime = fileSystem.GetLastWriteTime(path);
        var currentLastWriteTime = Directory.GetLastWriteTime(targetFolder);
        if (currentLastWriteTime != lastWriteTime)
        {
            FileUtilities.TrySetLastWriteTime(targetFolder, lastWriteTime);
        }

        var lastAccessTime = fileSystem.GetLastAccessTime(path);
        var currentLastAccessTime = Directory.GetLastAccessTime(targetFolder);
        if (currentLastAccessTime != lastAccessTime)
        {
            FileUtilities.TrySetLastAccessTime(targetFolder, lastAccessTime);
        }
    }

    /// <summary>
    /// Returns null when closed. With extensions, one pass runs per extension using a looked-up
    /// prefix joined to the extension, and directories are filtered by the same pattern. The result
    /// is grouped by extension, with directories before files in each group, so repeated extensions
    /// repeat entries.
    /// </summary>
    public override ICollection Search(string folder, string[] extensions)
    {
        if (fileSystem == null)
        {
            return null;
        }

        var entries = new StringCollection();
        if (extensions != null)
        {
            foreach (var extension in extensions)
            {
                CollectEntries(folder, entries, StringTable.LookupString(-1936661605) + extension);
            }
        }
        else
        {
            CollectEntries(folder, entries, null);
        }

        return entries;
    }

    /// <summary>
    /// A null folder becomes the empty string before the DiscUtils calls. Each batch is sorted with
    /// the default string comparison before being appended, which keeps directories ahead of files.
    /// </summary>
    private void CollectEntries(string folder, StringCollection entries, string pattern)
    {
        var searchFolder = folder;
        if (folder == null)
        {
            searchFolder = string.Empty;
        }

        string[] found = null;
        if (pattern == null)
        {
            found = fileSystem.GetDirectories(searchFolder);
        }
        else
        {
            found = fileSystem.GetDirectories(searchFolder, pattern);
        }

        Array.Sort(found);
        entries.AddRange(found);
        if (pattern == null)
        {
            found = fileSystem.GetFiles(searchFolder);
        }
        else
        {
            found = fileSystem.GetFiles(searchFolder, pattern);
        }

        Array.Sort(found);
        entries.AddRange(found);
    }
}

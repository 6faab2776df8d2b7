/*
 * Presents a ZIP archive, opened through SharpZipLib, as a browsable and extractable file system
 * on top of ArchiveBase. Search lists one folder level at a time: direct children come back as
 * ZipEntryInfo items, and deeper entries collapse into folder items. GetMetadata turns those items
 * into a table whose keys match the ones ListEntries reports. Run hands a single file entry to the
 * base extractor. TryRun, ExtractDirectory and ExtractEntry write entries under a target
 * directory, reporting each step through item and process callbacks that can skip or cancel. Once
 * Close nulls the archive, most operations return null or false.
 */
using ICSharpCode.SharpZipLib.Zip;

using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;

internal sealed class ZipFileSystem : ArchiveBase
{
    /// <summary>
    /// The open archive, or null after Close; almost every method checks this before touching
    /// entries.
    /// </summary>
    private ZipFile archive;

    private string fileName;

    private readonly bool useAlternateBasePath;

    /// <summary>
    /// Set once the item callback has been asked for a password and one has been applied to the
    /// archive. ExtractEntry asks only while this is false, so a batch prompts at most once; TryRun
    /// and Close reset it.
    /// </summary>
    private bool passwordSet;

    /// <summary>
    /// Column keys shared with GetMetadata: each slot is looked up with the same id that
    /// GetMetadata uses for one of its values.
    /// </summary>
    private static readonly string[] metadataKeys;
    /// <summary>
    /// Each constructor opens the archive immediately and records a name. The stream overloads take
    /// the name from FileStream.Name or from the caller.
    /// </summary>
    public ZipFileSystem(string path)
    {
        this.fileName = path;
        this.archive = new ZipFile(path);
    }

    public ZipFileSystem(FileStream stream)
    {
        this.fileName = stream.Name;
        this.archive = new ZipFile(stream);
    }

    public ZipFileSystem(Stream stream, string name)
    {
        this.fileName = name;
        this.archive = new ZipFile(stream);
    }

    public ZipFileSystem(string path, bool alternateBasePath)
    {
        this.fileName = path;
        this.archive = new ZipFile(path);
        this.useAlternateBasePath = alternateBasePath;
    }

    public ZipFileSystem(FileStream stream, bool alternateBasePath)
    {
        this.fileName = stream.Name;
        this.archive = new ZipFile(stream);
        this.useAlternateBasePath = alternateBasePath;
    }

    public ZipFileSystem(Stream stream, string name, bool alternateBasePath)
    {
        this.fileName = name;
        this.archive = new ZipFile(stream);
        this.useAlternateBasePath = alternateBasePath;
    }

    /// <summary>
    /// Fills the eleven metadata keys in a fixed order; ListEntries returns this array as is.
    /// </summary>
    static ZipFileSystem()
    {
        string[] keys = new string[11];
        keys[0] = StringTable.LookupString(-1936661973);
        keys[1] = StringTable.LookupString(-1936600886);
        keys[2] = StringTable.LookupString(-1936662425);
        keys[3] = StringTable.LookupString(-1936661817);
        keys[4] = StringTable.LookupString(-1936662505);
        keys[5] = StringTable.LookupString(-1936661683);
        keys[6] = StringTable.LookupString(-1936661734);
        keys[7] = StringTable.LookupString(-1936662336);
        keys[8] = StringTable.LookupString(-1936679544);
        keys[9] = StringTable.LookupString(-1936662466);
        keys[10] = StringTable.LookupString(-1936662416);
        ZipFileSystem.metadataKeys = keys;
    }
    public override void Refresh()
    {
    }

    /// <summary>
    /// Closing twice is harmless because the null check skips the second call. Clearing passwordSet
    /// means a password is requested again if extraction resumes on a new instance.
    /// </summary>
    public override void Close()
    {
        if (this.archive != null)
        {
            this.archive.Close();
            this.passwordSet = false;
            this.archive = null;
        }
    }

    /// <summary>
    /// The flag given at construction picks one of two fixed lookup strings; nothing else about the
    /// archive affects the result.
    /// </summary>
    public override string GetBasePath()
    {
        if (this.useAlternateBasePath)
        {
            return StringTable.LookupString(-1936371279);
        }
        return StringTable.LookupString(-1936372157);
    }

    /// <summary>
    /// Returns the archive-level ZIP comment, not a path inside the archive, or null once closed.
    /// </summary>
    public override string GetCurrentPath()
    {
        if (this.archive == null)
        {
            return null;
        }
        return this.archive.ZipFileComment;
    }

    public override string[] ListEntries()
    {
        return ZipFileSystem.metadataKeys;
    }

    /// <summary>
    /// Trims the item's text and passes it to the base helper with both separator characters, so
    /// "/" and "\" both count as separators. A null item gives null.
    /// </summary>
    public override string GetDisplayName(object item)
    {
        if (item == null)
        {
            return null;
        }
        string len = item.ToString().Trim();
        char[] chrArray = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
        return ArchiveBase.GetLastSegment(len, chrArray);
    }

    /// <summary>
    /// Same input handling as GetDisplayName but goes through GetLeadingPath, so the two methods
    /// split one name between them.
    /// </summary>
    public override string GetFullName(object item)
    {
        if (item == null)
        {
            return null;
        }
        string len = item.ToString().Trim();
        char[] chrArray = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
        return ArchiveBase.GetLeadingPath(len, chrArray);
    }

    /// <summary>
    /// Only ZipEntryInfo items produce metadata; any other object, including a plain string,
    /// returns null. Directories get the system directory value under the first key, while files
    /// get a shell display name and, when known, formatted sizes.
    /// </summary>
    public override IDictionary GetMetadata(object item)
    {
        IDictionary hashtables;
        ZipFileSystem.ZipEntryInfo info = item as ZipFileSystem.ZipEntryInfo;
        if (info == null)
        {
            return null;
        }
        IDictionary hashtables1 = new Hashtable();
        if (info.IsDirectory)
        {
            hashtables1[StringTable.LookupString(-1936661973)] = ArchiveBase.GetSystemDirectory();
        }
        else
        {
            hashtables1[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(this.GetDisplayName(item), true);
            // A value of -1 means unknown. Folders synthesized by Search keep the -1 defaults, and
            // those keys are simply left out.
            if (info.Size != (long)-1)
            {
                hashtables1[StringTable.LookupString(-1936600886)] = info.Size.ToString(StringTable.LookupString(-1936661954));
            }
            if (info.CompressedSize != (long)-1)
            {
                hashtables1[StringTable.LookupString(-1936662425)] = info.CompressedSize.ToString(StringTable.LookupString(-1936661954));
            }
        }
        hashtables1[StringTable.LookupString(-1936661817)] = info.LastWriteTime;
        // Stored as a single '+' or '-' character rather than a bool.
        hashtables1[StringTable.LookupString(-1936662505)] = (char)(info.IsEncrypted ? '+' : '-');
        hashtables1[StringTable.LookupString(-1936661683)] = info.Method;
        hashtables1[StringTable.LookupString(-1936662466)] = info.Version;
        // Attributes are shown only for these host systems, whose external attributes follow the
        // DOS layout. Other hosts, such as Unix, keep a different layout in those bits.
        switch ((HostSystemID)info.HostSystem)
        {
            case HostSystemID.Msdos:
            case HostSystemID.WindowsNT:
            case HostSystemID.MVS:
            {
                if (info.Attributes != 0)
                {
                    // Masking with 32767 keeps the low 15 bits. For example, 0x81A40020 becomes
                    // 0x20, which is Archive. A synthesized folder has Attributes 16 and host 0,
                    // which shows as Directory.
                    hashtables1[StringTable.LookupString(-1936661734)] = Enum.ToObject(typeof(FileAttributes), info.Attributes & 32767);
                }
                break;
            }
        }
        hashtables1[StringTable.LookupString(-1936662336)] = (HostSystemID)info.HostSystem;
        hashtables1[StringTable.LookupString(-1936679544)] = info.Comment;
        // The check compares against -1. Synthesized folders keep the field default of 0, so they
        // still get a CRC entry. A different format string is used here than for the sizes.
        if (info.Crc != (long)-1)
        {
            hashtables1[StringTable.LookupString(-1936662416)] = info.Crc.ToString(StringTable.LookupString(-1936488857));
        }
        hashtables = hashtables1;
        return hashtables;
    }
    /// <summary>
    /// Always false, whatever the item.
    /// </summary>
    public override bool IsFolder(object item)
    {
        return false;
    }

    /// <summary>
    /// Returns true for directories. A ZipEntryInfo answers with its IsDirectory flag; any other
    /// item is judged by its text ending in "/" or "\". An empty string gives false, and a null
    /// non-ZipEntryInfo item throws when ToString is called.
    /// </summary>
    public override bool IsFile(object item)
    {
        ZipFileSystem.ZipEntryInfo info = item as ZipFileSystem.ZipEntryInfo;
        if (info != null)
        {
            return info.IsDirectory;
        }
        string str = item.ToString();
        int length = str.Length;
        if (length > 0)
        {
            char chr = str[length - 1];
            return (chr == Path.DirectorySeparatorChar || chr == Path.AltDirectorySeparatorChar);
        }
        return false;
    }

    /// <summary>
    /// Entries that use any method other than Stored or Deflated are refused up front. Strings and
    /// other items are readable whenever the archive is open.
    /// </summary>
    public override bool IsReadable(object item)
    {
        ZipFileSystem.ZipEntryInfo info = item as ZipFileSystem.ZipEntryInfo;
        if (info != null && info.Method != CompressionMethod.Stored && info.Method != CompressionMethod.Deflated)
        {
            return false;
        }
        return this.archive != null;
    }

    /// <summary>
    /// Extracts one file entry through the base ExtractEntry and returns whatever it produces.
    /// Directories, a closed archive, a name that is not found (matched without regard to case) and
    /// unsupported methods all give null.
    /// </summary>
    public override object Run(object item, int index, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        object result = null;
        if (this.IsFile(item))
        {
            return null;
        }
        if (this.archive == null)
        {
            return null;
        }
        string str = item.ToString();
        int num = this.archive.FindEntry(str, true);
        if (num >= 0)
        {
            ZipEntry entryByIndex = this.archive[num];
            if (entryByIndex.IsCompressionMethodSupported())
            {
                bool flag = true;
                if (itemCallback != null)
                {
                    IDictionary hashtables = null;
                    // For an encrypted entry, the callback receives a dictionary with one empty
                    // key to fill. Whatever string it stores there becomes the archive password
                    // before the stream is opened. Unlike ExtractEntry, Run asks again on every
                    // call, even when passwordSet is already true.
                    if (entryByIndex.IsCrypted)
                    {
                        hashtables = new Hashtable();
                        hashtables.Add(StringTable.LookupString(-1936697105), null);
                    }
                    FileEventArgs entryOpeningEventArg = new FileEventArgs(str, false, hashtables);
                    itemCallback(entryOpeningEventArg);
                    flag = entryOpeningEventArg.ShouldContinue();
                    if (hashtables != null)
                    {
                        this.archive.Password = hashtables[StringTable.LookupString(-1936697105)] as string;
                        this.passwordSet = true;
                    }
                }
                if (flag)
                {
                    // The input stream is disposed once the base extractor returns, so the copier
                    // must not keep using it afterwards.
                    using (Stream inputStream = this.archive.GetInputStream((long)num))
                    {
                        result = base.ExtractEntry(new StreamCopier(inputStream), entryByIndex.Size, str.Trim(), index, loader, itemCallback, processCallback);
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Writes each selected item under targetDirectory. Directory items go through
    /// ExtractDirectory, and everything else through ExtractEntry. The foreach casts every item to
    /// ZipEntryInfo, so any other element throws InvalidCastException. It returns false on the
    /// first failed extraction or cancellation, and true once all items are processed.
    /// </summary>
    public override bool TryRun(ICollection items, string targetDirectory, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        bool flag = false;
        // Cleared so that the first encrypted entry in this batch asks for a password again.
        this.passwordSet = false;
        foreach (ZipFileSystem.ZipEntryInfo entryInfo in items)
        {
            string str = entryInfo.ToString();
            // Separators are normalized to the platform character before combining. This path is
            // used only for the callback's event, not for writing.
            string str1 = Path.Combine(targetDirectory, str.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
            if (!this.IsFile(entryInfo))
            {
                if (this.ExtractEntry(str, targetDirectory, itemCallback, processCallback))
                {
                    continue;
                }
                return false;
            }
            else
            {
                bool flag1 = true;
                if (itemCallback != null)
                {
                    FileEventArgs entryOpeningEventArg = new FileEventArgs(str1, true);
                    itemCallback(entryOpeningEventArg);
                    flag1 = entryOpeningEventArg.ShouldContinue();
                    // The callback can skip the folder (ShouldContinue false) and can also cancel.
                    // A cancel stops the batch even when the folder itself was skipped.
                    flag = entryOpeningEventArg.Cancel;
                }
                if (flag1 && !this.ExtractDirectory(str, targetDirectory, itemCallback, processCallback))
                {
                    return false;
                }
                if (flag)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Extracts the directory's own entry first, then every entry whose name begins with
    /// directoryName and is longer, so nested subfolders and their files are included. For example,
    /// "docs/" also covers "docs/img/" and "docs/img/a.png".
    /// </summary>
    protected bool ExtractDirectory(string directoryName, string targetDirectory, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        if (this.archive == null)
        {
            return false;
        }
        if (!this.ExtractEntry(directoryName, targetDirectory, itemCallback, processCallback))
        {
            return false;
        }
        // Names are gathered in a full pass over the archive before any extraction starts.
        // Extraction then looks each name up again by FindEntry.
        StringCollection stringCollection = new StringCollection();
        foreach (ZipEntry zipEntry in this.archive)
        {
            string name = zipEntry.Name;
            if (!name.StartsWith(directoryName) || name.Length <= directoryName.Length)
            {
                continue;
            }
            stringCollection.Add(name);
        }
        foreach (string str in stringCollection)
        {
            if (this.ExtractEntry(str, targetDirectory, itemCallback, processCallback))
            {
                continue;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Writes one entry to disk under targetDirectory. The result is false only when the archive is
    /// closed or the last callback asked to cancel. A missing entry, an empty name or a path
    /// outside the target are all skipped and still count as success, so a batch goes on.
    /// </summary>
    protected bool ExtractEntry(string entryName, string targetDirectory, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        if (this.archive == null)
        {
            return false;
        }
        bool flag = false;
        ZipFile zipFile = this.archive;
        int num = zipFile.FindEntry(entryName, true);
        if (num >= 0)
        {
            ZipEntry entryByIndex = zipFile[num];
            string name = entryByIndex.Name;
            // Removes a drive or root so the entry lands under the target. For example,
            // "C:\a\b.txt" has root "C:\", leaves "a\b.txt", and is rebuilt as "a" plus "b.txt".
            if (Path.IsPathRooted(name))
            {
                string pathRoot = Path.GetPathRoot(name);
                if (pathRoot != null)
                {
                    pathRoot = name.Substring(pathRoot.Length);
                }
                name = Path.Combine(Path.GetDirectoryName(pathRoot), Path.GetFileName(name));
            }
            if (name.Length > 0)
            {
                string str = Path.Combine(targetDirectory, name.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar));
                // Entries whose combined path falls outside targetDirectory are not written.
                // Returning true skips them without stopping the caller's loop.
                if (!IsInsideDirectory(str, targetDirectory))
                {
                    return true;
                }
                if (entryByIndex.IsDirectory)
                {
                    // flag1 carries the skip decision and flag the cancel request. Each callback
                    // overwrites them, so the last callback to run decides.
                    bool flag1 = true;
                    if (itemCallback != null)
                    {
                        FileEventArgs entryOpeningEventArg = new FileEventArgs(str, true);
                        itemCallback(entryOpeningEventArg);
                        flag1 = entryOpeningEventArg.ShouldContinue();
                        flag = entryOpeningEventArg.Cancel;
                    }
                    if (flag1)
                    {
                        ExtractionProgress directoryCreatingEventArg = new ExtractionProgress(str, true);
                        if (processCallback != null)
                        {
                            processCallback(directoryCreatingEventArg);
                            flag1 = directoryCreatingEventArg.ShouldContinue();
                            flag = directoryCreatingEventArg.Cancel;
                        }
                        try
                        {
                            try
                            {
                                // Cancelled is set before the work begins. An exception before
                                // SetFinished leaves it set, together with the error recorded in
                                // the catch.
                                directoryCreatingEventArg.SetCancelled(true);
                                if (!Directory.Exists(str))
                                {
                                    Directory.CreateDirectory(str);
                                }
                                DateTime lastWriteTime = Directory.GetLastWriteTime(str);
                                // The timestamp is written only when it differs from the entry's
                                // time, which avoids an extra write for existing folders.
                                if (lastWriteTime != entryByIndex.DateTime)
                                {
                                    FileUtilities.TrySetLastWriteTime(str, entryByIndex.DateTime);
                                }
                                directoryCreatingEventArg.SetFinished(true);
                            }
                            catch (Exception exception1)
                            {
                                Exception exception = exception1;
                                directoryCreatingEventArg.SetError(exception);
                            }
                        }
                        finally
                        {
                            if (processCallback != null)
                            {
                                processCallback(directoryCreatingEventArg);
                                flag1 = directoryCreatingEventArg.ShouldContinue();
                                flag = directoryCreatingEventArg.Cancel;
                            }
                        }
                    }
                }
                else
                {
                    bool labelFlag = true;
                    if (itemCallback != null)
                    {
                        IDictionary hashtables = null;
                        // The password is requested only for the first encrypted entry after
                        // passwordSet was cleared. Later entries reuse the archive's password.
                        if (!this.passwordSet && entryByIndex.IsCrypted)
                        {
                            hashtables = new Hashtable();
                            hashtables.Add(StringTable.LookupString(-1936697105), null);
                        }
                        FileEventArgs entryOpeningEventArg1 = new FileEventArgs(str, false, hashtables);
                        itemCallback(entryOpeningEventArg1);
                        labelFlag = entryOpeningEventArg1.ShouldContinue();
                        flag = entryOpeningEventArg1.Cancel;
                        if (hashtables != null)
                        {
                            this.archive.Password = hashtables[StringTable.LookupString(-1936697105)] as string;
                            this.passwordSet = true;
                        }
                    }
                    if (labelFlag)
                    {
                        ExtractionProgress fileCreatingEventArg = new ExtractionProgress(str);
                        if (processCallback != null)
                        {
                            processCallback(fileCreatingEventArg);
                            labelFlag = fileCreatingEventArg.ShouldContinue();
                            flag = fileCreatingEventArg.Cancel;
                        }
                        if (labelFlag)
                        {
                            try
                            {
                                try
                                {
                                    fileCreatingEventArg.SetCancelled(true);
                                    // The parent folder comes from the full path and is created
                                    // when missing, so file entries extract even when the archive
                                    // has no separate entries for their folders.
                                    string directoryName = Path.GetDirectoryName(Path.GetFullPath(str));
                                    if (directoryName != null && !Directory.Exists(directoryName))
                                    {
                                        Directory.CreateDirectory(directoryName);
                                    }
                                    using (Stream inputStream = this.archive.GetInputStream((long)num))
                                    {
                                        // Any existing file is deleted before File.Create, so an
                                        // old file is never partly overwritten.
                                        FileUtilities.DeleteFileIfExists(str);
                                        using (FileStream fileStream = File.Create(str))
                                        {
                                            // The copier gets the entry's stored CRC, narrowed to
                                            // int. Its CopyTo result tells whether the copy ran to
                                            // the end or was stopped through the progress
                                            // callback.
                                            StreamCopier copier = new CrcSlicedStream(inputStream, (int)entryByIndex.Crc);
                                            labelFlag = copier.CopyTo(fileStream, fileCreatingEventArg, processCallback);
                                        }
                                    }
                                    // A stopped copy deletes the partial file. A finished copy
                                    // sets the entry's time and, for DOS entries, the attributes.
                                    if (labelFlag)
                                    {
                                        File.SetLastWriteTime(str, entryByIndex.DateTime);
                                        if (entryByIndex.IsDOSEntry && entryByIndex.ExternalFileAttributes != -1)
                                        {
                                            FileAttributes externalFileAttributes = (FileAttributes)entryByIndex.ExternalFileAttributes;
                                            // Only ReadOnly, Hidden, Archive and Normal are
                                            // applied from the stored attributes. Bits such as
                                            // Directory or System are dropped.
                                            externalFileAttributes = externalFileAttributes & (FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive | FileAttributes.Normal);
                                            File.SetAttributes(str, externalFileAttributes);
                                        }
                                        // Bytes done is set from the length of the file on disk,
                                        // not from the entry header.
                                        fileCreatingEventArg.SetBytesDone((new FileInfo(str)).Length);
                                    }
                                    else
                                    {
                                        FileUtilities.DeleteFileIfExists(str);
                                    }
                                    fileCreatingEventArg.SetFinished(true);
                                }
                                catch (Exception exception3)
                                {
                                    Exception exception2 = exception3;
                                    fileCreatingEventArg.SetError(exception2);
                                }
                            }
                            finally
                            {
                                if (processCallback != null)
                                {
                                    processCallback(fileCreatingEventArg);
                                    labelFlag = fileCreatingEventArg.ShouldContinue();
                                    flag = fileCreatingEventArg.Cancel;
                                }
                            }
                        }
                    }
                }
                // Checked after either branch, so a cancel from any callback in this call,
                // including the post-work one, makes the caller stop.
                if (flag)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Lists one level below path, or returns null once closed. Entries directly under path that
    /// match a pattern become file items. Deeper entries collapse into their first folder: with
    /// path "docs/", "docs/img/a.png" gives the folder key "docs/img/". Folders come back first,
    /// ordered by SortedList key, and files after them, ordered by ZipEntryInfo.CompareTo.
    /// </summary>
    public override ICollection Search(string path, string[] patterns)
    {
        if (this.archive == null)
        {
            return null;
        }
        ArrayList arrayLists = new ArrayList();
        IDictionary sortedLists = new SortedList();
        foreach (ZipEntry zipEntry in this.archive)
        {
            string name = zipEntry.Name;
            string str = ArchiveBase.GetRelativePath(path, name);
            // A null or empty relative name means the entry is outside path or is path itself, so
            // it is skipped.
            if (str == null || str.Length <= 0)
            {
                continue;
            }
            int num = str.IndexOfAny(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
            if (num < 0)
            {
                if (!FileUtilities.ContainsPatternMatch(str, patterns))
                {
                    continue;
                }
                arrayLists.Add(ZipFileSystem.CreateEntryInfo(zipEntry));
            }
            else
            {
                string str1 = path + str.Substring(0, num + 1);
                // The same length means this entry is exactly the folder named by the key, so its
                // real info replaces any placeholder. For "docs/img/" under "docs/", both lengths
                // are 9.
                if (str1.Length == name.Length && zipEntry.IsDirectory)
                {
                    sortedLists[name] = ZipFileSystem.CreateEntryInfo(zipEntry);
                }
                else if (!sortedLists.Contains(str1))
                {
                    // A placeholder folder with no sizes and a default CRC is created for folders
                    // known only from deeper entries; duplicates are suppressed by the key check.
                    sortedLists[str1] = new ZipFileSystem.ZipEntryInfo(str1, true);
                }
            }
        }
        arrayLists.Sort();
        ArrayList arrayLists1 = new ArrayList(sortedLists.Values);
        arrayLists1.AddRange(arrayLists);
        return arrayLists1;
    }

    /// <summary>
    /// Copies source to destination in bufferSize chunks, updating a CRC-32 and the progress byte
    /// count for each chunk. A stop from the progress object, before or during the copy, returns
    /// false with no CRC check. A full copy whose CRC differs from expectedCrc throws ZipException,
    /// with both values passed to the message format.
    /// </summary>
    public static bool CopyWithCrc(Stream source, Stream destination, ExtractionProgress progress, ProcessCallback callback, long bufferSize,
    long expectedCrc)
    {
        if (!progress.ShouldContinue())
        {
            return false;
        }
        else
        {
            int num = 0;
            ICSharpCode.SharpZipLib.Checksum.Crc32 crc32 = new
            ICSharpCode.SharpZipLib.Checksum.Crc32();
            byte[] numArray = new byte[bufferSize];
            while (true)
            {
                // Read returning 0 is the end-of-stream signal; partial reads are handled by
                // passing num to the CRC update and the write.
                if ((num = source.Read(numArray, 0, numArray.Length)) == 0)
                    break;
                // Only the num bytes just read are hashed, so data left over in the buffer from an
                // earlier, longer read is not counted.
                crc32.Update(new ArraySegment<byte>(numArray, 0, num));
                destination.Write(numArray, 0, num);
                progress.SetBytesDone(progress.GetBytesDone() + (long)num);
                if (callback != null)
                {
                    callback(progress);
                    if (!progress.ShouldContinue())
                    {
                        return false;
                    }
                }
            }
            if (crc32.Value != expectedCrc)
            {
                throw new ZipException(string.Format(StringTable.LookupString(-1936372151),
                expectedCrc, crc32.Value));
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Copies header fields into a ZipEntryInfo. A DosTime of 0 becomes a null LastWriteTime rather
    /// than a date.
    /// </summary>
    private static ZipFileSystem.ZipEntryInfo CreateEntryInfo(ZipEntry entry)
    {
        return new ZipFileSystem.ZipEntryInfo(entry.Name)
        {
            IsDirectory = entry.IsDirectory,
            Method = entry.CompressionMethod,
            IsEncrypted = entry.IsCrypted,
            Size = entry.Size,
            CompressedSize = entry.CompressedSize,
            LastWriteTime = (entry.DosTime == 0L ? null : (object)entry.DateTime),
            Attributes = entry.ExternalFileAttributes,
            Version = new decimal(entry.Version, 0, 0, false, 1),
            HostSystem = entry.HostSystem,
            Comment = entry.Comment,
            Crc = entry.Crc
        };
    }

    /// <summary>
    /// Lightweight entry record returned by Search and read by GetMetadata, IsFile and IsReadable.
    /// Equality, hashing and ordering all use Name, so items compare against plain strings with the
    /// same text.
    /// </summary>
    private sealed class ZipEntryInfo : IComparable
    {
        public readonly string Name;

        public bool IsDirectory;
        public CompressionMethod Method;
        public bool IsEncrypted;

        /// <summary>
        /// A value of -1 means unknown. GetMetadata leaves a key out while a size still holds this
        /// value.
        /// </summary>
        public long Size = (long)-1;

        public long CompressedSize = (long)-1;

        /// <summary>
        /// Holds a DateTime, or null when the entry has no DOS time.
        /// </summary>
        public object LastWriteTime;

        public int Attributes;
        public decimal Version;
        public int HostSystem;

        public string Comment;

        public long Crc;
        public ZipEntryInfo(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Placeholder folders get attribute 16, the Directory flag, and keep all other fields at
        /// their defaults.
        /// </summary>
        public ZipEntryInfo(string name, bool isDirectory)
        {
            this.Name = name;
            if (isDirectory)
            {
                this.IsDirectory = true;
                this.Attributes = 16;
            }
        }

        public override string ToString()
        {
            return this.Name;
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }

        /// <summary>
        /// Compares Name with other.ToString(), so an item equals any object whose text matches,
        /// and not only other ZipEntryInfo instances.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return string.Equals(this.Name, other.ToString());
            }
        }

        /// <summary>
        /// Null sorts first. The comparison is culture-sensitive string.Compare on the text, which
        /// sets the file order that Search returns.
        /// </summary>
        public int CompareTo(object other)
        {
            if (other == null)
            {
                return 1;
            }
            else
            {
                return string.Compare(this.Name, other.ToString());
            }
        }
    }
}

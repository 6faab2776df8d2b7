/*
 * Collects static helpers for drag-and-drop paths, binary record parsing, shell file information,
 * filename checks and escaping, progress-reporting stream, file and directory copies, and
 * temporary file names. The binary readers share one layout: fixed little-endian integers,
 * length-prefixed packets and zero-terminated packet lists, and the writers mirror that layout.
 * The copy and read helpers report through ExtractionProgress or FileEventArgs objects and call
 * back before, during and after the work. After each callback they re-check ShouldContinue or
 * Cancel to decide whether to go on. Shell queries first check IsWindowsPlatform and return
 * defaults or fallbacks elsewhere.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Contains the static (shared in Visual Basic) helper methods used by the application.
/// </summary>
internal sealed partial class FileUtilities {

    /// <summary>
    /// Being private, this constructor keeps any code outside the class from creating an instance,
    /// so every member is reached statically.
    /// </summary>
    private FileUtilities() {
    }

    // returns the list of files/folders from the HDROP packet.
    internal static string[] GetDroppedFilePaths(IntPtr hDrop) {
        // Stays null when the drop holds no entries, so callers must handle a null result rather
        // than an empty array.
        string[] dropped = null;
        // One 260-character buffer is reused for every index; each successful query overwrites it
        // before ToString copies it out.
        StringBuilder dragQueryFileName   = new StringBuilder(260);
        // find out how many files we have to process.
        int fileCount                     = NativeMethods.DragQueryFile(hDrop, -1, null, 0);
        // Passing -1 as the index asks DragQueryFile for the entry count rather than a name.
        if (fileCount <= 0) {
            return dropped;
        }
        dropped = new string[fileCount];
        for(int i = 0; i < fileCount; i++) {
            // A zero return means no characters were copied, and that slot of the array is left
            // null.
            if (NativeMethods.DragQueryFile(hDrop, i , dragQueryFileName, dragQueryFileName.Capacity) != 0) {
                // put the filename into our array
                dropped[i] = dragQueryFileName.ToString();
            }
        }

        return dropped;
    }

    /// <summary>
    /// Reads two consecutive Int32 values, low half first, which ToDateTimeFromFileTime later joins
    /// into one 64-bit file time.
    /// </summary>
    internal static IntRange ReadFileTime(BinaryReader reader) {
        IntRange record = new IntRange();

        record.Start = reader.ReadInt32();
        record.End   = reader.ReadInt32();

        return record;
    }

    internal static DateTime ToDateTimeFromFileTime(IntRange record) {
        // The cast to uint keeps the low half from sign-extending. For example, Start = -1 and End
        // = 0 gives 4294967295 here, while an int cast would fill the upper bits and give -1.
        long fileTime = (((long) record.End) << 32 | (uint) record.Start);
        // Negative values would make FromFileTimeUtc throw, so they are clamped to MinValue
        // instead.
        if (fileTime < 0)
            return DateTime.MinValue;
        // Values above this bound return MaxValue instead of being passed to FromFileTimeUtc.
        if (fileTime > 2650467743999999999)
            return DateTime.MaxValue;
        return DateTime.FromFileTimeUtc(fileTime);
    }

    /// <summary>
    /// The same decoding, converted from UTC to the machine's local time zone.
    /// </summary>
    internal static DateTime ToLocalDateTimeFromFileTime(IntRange record) {
        return FileUtilities.ToDateTimeFromFileTime(record).ToLocalTime();
    }

    private static DataPacket ReadDataPacket(BinaryReader reader) {
        DataPacket packet = new DataPacket();

        packet.Length = reader.ReadUInt16();
        // Length counts its own two-byte field, so a Length of 10 reads 8 data bytes. A Length
        // below 2 gives a negative count, which ReadBytes rejects with an exception.
        packet.Data   = reader.ReadBytes(packet.Length - 2);

        return packet;
    }

    private static void WriteDataPacket(BinaryWriter writer, DataPacket packet) {
        writer.Write(packet.Length);
        writer.Write(packet.Data);
    }

    private static IList ReadDataPackets(BinaryReader reader) {
        IList list = new ArrayList();

        while(true) {
            // A zero character where a packet's length would begin ends the list, so a packet
            // whose first decoded character is zero can't be stored. At end of stream PeekChar
            // returns -1, not zero, and the next ReadDataPacket then fails.
            if (reader.PeekChar() == 0x00) {
                // Consumes the terminator so the reader is left just past the list.
                reader.ReadChar();
                break;
            }
            list.Add(FileUtilities.ReadDataPacket(reader));
        }

        return list;
    }

    private static void WriteDataPackets(BinaryWriter writer, IList list) {
        // Walks the enumerator by hand and disposes it in finally when it supports IDisposable,
        // matching what foreach does.
        IEnumerator enumerator = list.GetEnumerator();
        try {
            while(enumerator.MoveNext()) {
                DataPacket packet = (DataPacket) enumerator.Current;
                FileUtilities.WriteDataPacket(writer, packet);
            }
        } finally {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null) {
                disposable.Dispose();
            }
        }

        // Writes the zero terminator in the writer's encoding, which ReadDataPackets looks for
        // when reading the list back.
        writer.Write((char) '\0');
    }

    /// <summary>
    /// Reads eight Int32 values (32 bytes) in field order Cell0 through Cell7.
    /// </summary>
    private static MatrixRecord ReadMatrixRecord(BinaryReader reader) {
        MatrixRecord record = new MatrixRecord();

        record.Cell0 = reader.ReadInt32();
        record.Cell1 = reader.ReadInt32();
        record.Cell2 = reader.ReadInt32();
        record.Cell3 = reader.ReadInt32();
        record.Cell4 = reader.ReadInt32();
        record.Cell5 = reader.ReadInt32();
        record.Cell6 = reader.ReadInt32();
        record.Cell7 = reader.ReadInt32();

        return record;
    }

    // used when we pass in an inline byte array
    internal static ICollection ReadTrimmedLines(byte[] decompressBuffer) {
        // A null buffer yields null, not an empty collection.
        if (decompressBuffer == null) {
            return null;
        }

        // Decodes with the system's default ANSI code page.
        string description = Encoding.Default.GetString(decompressBuffer);
        // Trailing NULs are removed first so that a buffer like "a\0b\0\0" splits into ["a","b"]
        // without empty trailing entries.
        description = description.TrimEnd('\0');

        ZenviNex.CollectionFormatInfo formatInfo = ZenviNex.CollectionFormatInfo.CurrentInfo;
        formatInfo.Prefix    = null;
        formatInfo.Postfix   = null;
        // With no prefix or postfix and a newline separator, each entry appears on its own line
        // when the list is turned into text.
        formatInfo.Separator = Environment.NewLine;
        return new FormattedList(description.Split('\0'), formatInfo);
    }

    internal static IList ReadSegmentList(Stream stream, uint offset) {
        // The offset is absolute from the start of the stream, so the stream must be seekable.
        stream.Seek((long) offset, SeekOrigin.Begin);
        // UTF-16 decoding means each PeekChar in ReadDataPackets inspects two bytes, so the list
        // terminator is a two-byte zero.
        BinaryReader reader = new BinaryReader(stream, Encoding.Unicode);
        return FileUtilities.ReadDataPackets(reader);
    }

    internal static string ToString(IList list) {
        return new FormattedList(list).ToString();
    }

    /// <summary>
    /// Entries of first come before entries of second. A null argument makes AddRange throw.
    /// </summary>
    internal static IList CombineLists(IList first, IList second) {
        ArrayList combined = new ArrayList();
        combined.AddRange(first);
        combined.AddRange(second);
        return combined;
    }

    #region environment shims
    // Checks to see if the platform is a Windows system.
    internal static bool IsWindowsPlatform() {
        // Only the four Win32 family values count as Windows; Unix, MacOSX and other values return
        // false.
        PlatformID OS = Environment.OSVersion.Platform;
        switch (OS) {
            case PlatformID.Win32S:
            case PlatformID.Win32Windows:
            case PlatformID.Win32NT:
            case PlatformID.WinCE:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Characters the ANSI code page cannot encode come back as fallback characters, so the result
    /// shows how the string survives an ANSI round trip.
    /// </summary>
    internal static string RoundTripDefaultEncoding(string oldString) {
        Encoding ANSI = Encoding.Default;
        return ANSI.GetString(ANSI.GetBytes(oldString));
    }

    // convert from a shell-normalized string to WIN32 shortpath
    internal static string GetShortPathName(string path) {
        // The first call passes no buffer and only asks for the required size. Zero means the path
        // could not be resolved, and null is returned.
        int pbufSize = NativeMethods.GetShortPathName(path, null, 0);
        if (pbufSize == 0) {
            return null;
        }

        StringBuilder buffer = new StringBuilder(pbufSize);
        // The second call fills the buffer. A zero here is also a failure and returns null.
        pbufSize = NativeMethods.GetShortPathName(path, buffer, pbufSize);
        if (pbufSize == 0) {
            return null;
        }

        return buffer.ToString();
    }

    /// <summary>
    /// Fields are read in this layout: a 32-bit handle, icon index, attributes, then 260 and 80
    /// characters whose byte width follows the reader's encoding, with NUL padding trimmed off.
    /// </summary>
    private static NativeMethods.ShellFileInfo ReadShellFileInfo(BinaryReader reader) {
        NativeMethods.ShellFileInfo shinfo = new NativeMethods.ShellFileInfo();

        shinfo.hIcon         = new IntPtr(reader.ReadInt32());
        shinfo.iIcon         = reader.ReadInt32();
        shinfo.dwAttributes  = reader.ReadInt32();
        shinfo.szDisplayName = new string(reader.ReadChars(260)).TrimEnd('\0');
        shinfo.szTypeName    = new string(reader.ReadChars(80)).TrimEnd('\0');

        return shinfo;
    }

    private static NativeMethods.ShellFileInfo GetShellFileInfo(string path, FileAttributes dwFileAttributes, int flags) {
        NativeMethods.ShellFileInfo shinfo = new NativeMethods.ShellFileInfo();
        // Off Windows the struct is returned with default fields, so its string members are null.
        if (!FileUtilities.IsWindowsPlatform()) {
            return shinfo;
        }

        // The return value is ignored; callers only see whatever fields the call filled in.
        NativeMethods.SHGetFileInfo(
            path,
            (int) dwFileAttributes,
            ref shinfo,
            Marshal.SizeOf(shinfo),
            flags
        );
        return shinfo;
    }

    internal static string GetShellDisplayName(string path, bool useFileAttributes) {
        // The flag value depends on useFileAttributes, and only the szTypeName field of the result
        // is returned.
        return FileUtilities.GetShellFileInfo(path, FileAttributes.Normal, (useFileAttributes ? 0x410 : 0x400)).szTypeName;
    }

    internal static string GetShellTypeName(string path, bool useFileAttributes) {
        // The flag value depends on useFileAttributes, and only the szDisplayName field of the
        // result is returned.
        return FileUtilities.GetShellFileInfo(path, FileAttributes.Normal, (useFileAttributes ? 0x210 : 0x200)).szDisplayName;
    }

    internal static string GetFileTypeDescription(string filename) {

        NativeMethods.ShellFileInfo shinfo = new NativeMethods.ShellFileInfo();

        IntPtr hSuccess = NativeMethods.SHGetFileInfo(filename,
            0x80, ref shinfo,
            Marshal.SizeOf(shinfo), 0x2000);

        // A zero handle means the query failed, and null is returned.
        if (hSuccess.Equals(IntPtr.Zero)) {
            return null;
        }

        // The handle is used as packed data: its high word and low word are split apart below.
        int exeInfo   = hSuccess.ToInt32();
        // The mask is a long, so the sign-extended value keeps only bits 16 to 31, and the shift
        // leaves a value from 0 to 65535.
        int hiWord    = (int)((exeInfo & 0xFFFF0000L) >> 16);
        short loWord  = (short)(exeInfo & 0x0000FFFF);

        // BitConverter writes the low byte first on little-endian machines, so the two bytes
        // become a two-character ASCII string in that order.
        string exeType      = Encoding.ASCII.GetString(BitConverter.GetBytes(loWord));
        string resourceName = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936339128));
        // The high word selects the format string. A zero high word takes one of two formats,
        // depending on whether exeType equals a table string.
        if (hiWord == 0) {
            if (exeType == StringTable.LookupString(-1936339094)) {
                return ZenviNex.ApplicationUtilities.FormatResourceString(resourceName, StringTable.LookupString(-1936339085), new object[] { exeType });
            }
            return ZenviNex.ApplicationUtilities.FormatResourceString(resourceName, StringTable.LookupString(-1936339079), new object[] { exeType });
        } else {
            return ZenviNex.ApplicationUtilities.FormatResourceString(resourceName, StringTable.LookupString(-1936339189), new object[] { exeType });
        }
    }

    // small helpers to compare strings, in array
    internal static bool ContainsItemMatch(string filename, string[] fileformat) {
        // A null filename never matches, while a null pattern array matches everything, so an
        // absent filter accepts all names.
        if (filename == null) {
            return false;
        }
        if (fileformat == null) {
            return true;
        }
        // True when Find returns a non-null element for the ItemMatcher built from the filename.
        return ZenviNex.CollectionUtilities.Find(fileformat, new ItemMatcher(filename)) != null;
    }

    internal static bool ContainsTextMatch(string filename, string[] fileformat) {
        if (filename == null) {
            return false;
        }
        if (fileformat == null) {
            return true;
        }
        // Same null rules as ContainsItemMatch, using a PrefixPredicate built from the filename.
        return ZenviNex.CollectionUtilities.Find(fileformat, new PrefixPredicate(filename)) != null;
    }

    internal static bool ContainsPatternMatch(string filename, string[] fileformat) {
        if (filename == null) {
            return false;
        }
        if (fileformat == null) {
            return true;
        }
        // Same null rules, using a SuffixPredicate built from the filename.
        return ZenviNex.CollectionUtilities.Find(fileformat, new SuffixPredicate(filename)) != null;
    }

    internal static char[] GetInvalidPathChars() {
        return Path.InvalidPathChars;
    }

    internal static char[] GetInvalidSearchChars() {
        char[] invalidChars;
        char[] illegal           = FileUtilities.GetInvalidPathChars();
        // On Windows five extra characters lead the array; elsewhere only '/'. With n path-invalid
        // characters the result has n+5 or n+1 entries.
        if (FileUtilities.IsWindowsPlatform()) {
            invalidChars     = new char[illegal.Length + 5];
            invalidChars[0]  = ':';
            invalidChars[1]  = '*';
            invalidChars[2]  = '?';
            invalidChars[3]  = '\\';
            invalidChars[4]  = '/';
            Array.Copy(illegal, 0, invalidChars, 5, illegal.Length);
        } else {
            invalidChars     = new char[illegal.Length + 1];
            invalidChars[0]  = '/';
            Array.Copy(illegal, 0, invalidChars, 1, illegal.Length);
        }

        return invalidChars;
    }
    #endregion
    #region filename pattern matching
    /// <summary>
    /// Each character found in badChars is rewritten; all others are copied unchanged. The five
    /// markup characters get fixed table strings, path separators, wildcards and control characters
    /// are formatted with their byte value, and any other bad character is kept as is.
    /// </summary>
    internal static string EscapeInvalidChars(string str, char[] badChars) {
        string invalidChars = new String(badChars);
        StringBuilder sb    = new StringBuilder();
        int q               = 0;
        while(q < str.Length) {
            char c = str[q];
            if (invalidChars.IndexOf(c) < 0) {
                sb.Append(c);
            } else {
                switch(c) {
                    case '<':
                        sb.Append(StringTable.LookupString(-1936339171));
                        break;

                    case '>':
                        sb.Append(StringTable.LookupString(-1936339168));
                        break;

                    case '"':
                        sb.Append(StringTable.LookupString(-1936339145));
                        break;

                    case '\'':
                        sb.Append(StringTable.LookupString(-1936339144));
                        break;

                    case '&':
                        sb.Append(StringTable.LookupString(-1936338995));
                        break;

                    case ':':
                    case '*':
                    case '?':
                    case '/':
                    case '\\':
                    case '|':
                        // The char is cast to byte for the format argument, for example '*' passes
                        // 42.
                        sb.AppendFormat(StringTable.LookupString(-1936338991), (byte) c);
                        break;

                    default:
                        if (char.IsControl(c)) {
                            // Control characters take the same byte-value form as the separators
                            // above; a bad character that isn't a control character is copied
                            // unchanged.
                            sb.AppendFormat(StringTable.LookupString(-1936338991), (byte) c);
                        } else {
                            sb.Append(c);
                        }
                        break;
                }
            }
            q++;
        }

        return sb.ToString();
    }


    internal static string TrimQuotes(string directory) {
        if (directory == null) {
            return null;
        }

        int length = (directory.Length - 1);
        // Only one outer pair is removed, and only when both ends are quotes. A lone quote (length
        // 1) is returned as is, and a string of two quotes becomes empty.
        if ((directory.Length > 1) && (directory[0] == '"') && (directory[length] == '"')) {
            return directory.Substring(1, length - 1);
        }

        return directory;
    }

    /// <summary>
    /// Sums file lengths depth-first through every subdirectory. Any access error from GetFiles or
    /// GetDirectories propagates and aborts the whole total.
    /// </summary>
    internal static long GetDirectorySize(DirectoryInfo di) {
        long DirSize = 0;

        // process each directory recursively, compute size
        FileInfo[] DirFiles = di.GetFiles();
        foreach(FileInfo fi in DirFiles) {
            DirSize += fi.Length;
        }

        DirectoryInfo[] DirChildren = di.GetDirectories();
        foreach(DirectoryInfo dcd in DirChildren) {
            DirSize += GetDirectorySize(dcd);
        }

        return DirSize;
    }
    #endregion
    #region file io

    internal static byte[] ReadStreamWithProgress(Stream stream, string statusText, ProcessCallback progressCallback) {
        byte[] bytes    = null;
        bool success    = true;
        ExtractionProgress progress = new ExtractionProgress(statusText);
        // The first callback runs before any bytes are read, and a stop here returns null without
        // touching the stream.
        if (progressCallback != null) {
            progressCallback.Invoke(progress);
            success = progress.ShouldContinue();
        }
        if (success) {
            progress.SetCancelled(true);
            // A MemoryStream source is copied with ToArray without reading through it, and the
            // byte count is reported in one step.
            MemoryStream dest = stream as MemoryStream;
            if (dest == null) {
                using (dest = new MemoryStream()) {
                    if (stream.CanSeek) {
                        // A seekable stream is copied with one block as large as the whole stream.
                        // A zero-length stream gives an empty buffer, the first Read returns 0,
                        // and an empty array results.
                        success = FileUtilities.CopyStreamWithProgress(stream, dest, progress, progressCallback, stream.Length);
                    } else {
                        // Non-seekable streams are read in 256-byte blocks.
                        success = FileUtilities.CopyStreamWithProgress(stream, dest, progress, progressCallback, 0x100L);
                    }
                    // If the copy was stopped midway, bytes stays null.
                    if (success) {
                        bytes = dest.ToArray();
                    }
                }
            } else {
                bytes = dest.ToArray();
                progress.SetBytesDone(bytes.LongLength);
            }
            progress.SetFinished(true);
            if (progressCallback != null) {
                // The final callback still sees the finished state, but its answer no longer
                // changes the returned bytes.
                progressCallback.Invoke(progress);
                success = progress.ShouldContinue();
            }
        }
        return bytes;
    }

    internal static bool CopyStreamWithProgress(Stream source, Stream dest, ExtractionProgress progress, ProcessCallback progressCallback, long blockSize) {
        int bytesRead;
        // The progress object is checked before the first read, so a stop requested earlier ends
        // the copy at once.
        if (!progress.ShouldContinue()) {
            return false;
        }
        byte[] buffer = new byte[blockSize];
        while ((bytesRead = source.Read(buffer, 0, buffer.Length)) > 0) {
            // A null dest lets the loop count bytes without storing them.
            if (dest != null) {
                dest.Write(buffer, 0, bytesRead);
            }
            // The byte count accumulates on the progress object, so counts carried in from earlier
            // work are added to rather than reset.
            progress.SetBytesDone(progress.GetBytesDone() + bytesRead);
            if (progressCallback != null) {
                progressCallback.Invoke(progress);
                if (!progress.ShouldContinue()) {
                    return false;
                }
            }
        }
        return true;
    }

    internal static bool DeleteFileIfExists(string path) {
        if (File.Exists(path)) {
            FileAttributes attributes1 = File.GetAttributes(path);
            // The read-only flag is cleared first because File.Delete refuses read-only files.
            if ((attributes1 & FileAttributes.ReadOnly) != 0) {
                File.SetAttributes(path, attributes1 & ~FileAttributes.ReadOnly);
            }
            File.Delete(path);
            // True means a file existed and was deleted; false means nothing was at that path.
            return true;
        }
        return false;
    }

    internal static bool CopyFileWithProgress(string source, string dest, ItemCallback statusCallback, ProcessCallback progressCallback) {
        bool cancel       = false;
        bool success      = true;

        // The status callback runs first and can skip the copy; its Cancel value is remembered as
        // the result if no later callback changes it.
        if (statusCallback != null) {
            FileEventArgs e = new FileEventArgs(dest);
            statusCallback.Invoke(e);
            success  = e.ShouldContinue();
            cancel   = e.Cancel;
        }

        if (success) {
            ExtractionProgress args2 = new ExtractionProgress(dest);

            if (progressCallback != null) {
                progressCallback.Invoke(args2);
                success  = args2.ShouldContinue();
                cancel   = args2.Cancel;
            }

            if (success) {
                try {

                    args2.SetCancelled(true);

                    // An existing file at dest is overwritten.
                    File.Copy(source, dest, true);

                    FileInfo info = new FileInfo(dest);
                    // The reported size is read from the copied file, not the source.
                    args2.SetBytesDone(info.Length);
                    args2.SetFinished(true);

                } catch(Exception e) {
                    // Copy errors are stored on the progress object and not rethrown, so the final
                    // callback is the only place they surface.
                    args2.SetError(e);
                } finally {
                    if (progressCallback != null) {
                        // This callback runs whether the copy succeeded or failed, and its Cancel
                        // value decides the return.
                        progressCallback.Invoke(args2);
                        success   = args2.ShouldContinue();
                        cancel    = args2.Cancel;
                    }
                }
            }
        }

        // Only Cancel returns false. A callback that merely declines to continue skips this file,
        // but the method still returns true so the caller goes on.
        if (cancel) {
            return false;
        }

        return true;
    }

    internal static bool CopyDirectoryWithProgress(string source, string dest, ItemCallback statusCallback, ProcessCallback progressCallback) {
        string[] directories;
        string[] files;

        bool cancel            = false;
        bool success           = true;

        // Subdirectories are copied before this directory's own files, depth-first, each announced
        // with a directory-flagged FileEventArgs.
        directories            = Directory.GetDirectories(source);
        foreach(string directory in directories) {
            success            = true;
            string destDir     = Path.Combine(dest, Path.GetFileName(directory));

            if (statusCallback != null) {
                FileEventArgs e = new FileEventArgs(destDir, true);
                statusCallback.Invoke(e);
                success         = e.ShouldContinue();
                cancel          = e.Cancel;
            }

            // A declined subdirectory is skipped while the loop continues; a cancel, or a failed
            // recursive copy, stops the whole copy.
            if (success) {
                if (!CopyDirectoryWithProgress(directory, destDir, statusCallback, progressCallback)) {
                    return false;
                }
            }

            if (cancel) {
                return false;
            }
        }

        files                  = Directory.GetFiles(source);
        ExtractionProgress args2 = new ExtractionProgress(dest, true);

        if (progressCallback != null) {
            progressCallback.Invoke(args2);
            success  = args2.ShouldContinue();
            cancel   = args2.Cancel;
        }

        try {
            args2.SetCancelled(true);

            // CreateDirectory also creates missing parent folders, which covers a subdirectory
            // copied before its parent's own pass.
            if (!Directory.Exists(dest)) {
                Directory.CreateDirectory(dest);
            }

            DateTime dateTime1 = Directory.GetLastWriteTime(source);
            DateTime dateTime2 = Directory.GetLastWriteTime(dest);
            // The source's last write time is copied to dest only when they differ, and a failure
            // to set it is ignored.
            if (dateTime2 != dateTime1) {
                FileUtilities.TrySetLastWriteTime(dest, dateTime1);
            }

            args2.SetFinished(true);

        } catch(Exception e) {
            args2.SetError(e);
        } finally {
            if (progressCallback != null) {
                progressCallback.Invoke(args2);
                success   = args2.ShouldContinue();
                cancel    = args2.Cancel;
            }
        }

        if (cancel) {
            return false;
        }

        foreach(string file in files) {
            string destFile    = Path.Combine(dest, Path.GetFileName(file));
            // Each file goes through CopyFileWithProgress, and the first one that returns false
            // ends the copy with false.
            if (!CopyFileWithProgress(file, destFile, statusCallback, progressCallback)) {
                return false;
            }
        }

        return true;
    }
    #endregion
    #region directory io

    // set various timestamp attributes for a directory (create, modify, etc)
    internal static bool TrySetCreationTime(string path, DateTime creationTime) {
        // These setters swallow every exception and report only success or failure, so callers get
        // no reason for a failure.
        try {
            Directory.SetCreationTime(path, creationTime);
            return true;
        } catch {
        }
        return false;
    }

    internal static bool TrySetLastWriteTime(string path, DateTime lastWriteTime) {
        try {
            Directory.SetLastWriteTime(path, lastWriteTime);
            return true;
        } catch {
        }
        return false;
    }

    internal static bool TrySetLastAccessTime(string path, DateTime lastAccessTime) {
        try {
            Directory.SetLastAccessTime(path, lastAccessTime);
            return true;
        } catch {
        }
        return false;
    }

    #endregion

    #region misc tasks

    internal static uint GetPageSize() {
        // Page size comes from GetSystemInfo on Windows; elsewhere 1 is returned.
        if (IsWindowsPlatform()) {
            NativeMethods.SystemInfo sysinfo;
            NativeMethods.GetSystemInfo(out sysinfo);
            return sysinfo.dwPageSize;
        }

        return 0x1;
    }

    // builds a unique file name in the given (or temporary) directory
    internal static string CreateUniqueTempFileName(string directory, string prefix, string tempSuffix, bool keepFile) {
        string outputDirectory  = directory;
        if (outputDirectory == null) {
            // A null directory falls back to the system temporary folder.
            outputDirectory     = Path.GetTempPath();
        }
        // GetTempFileName creates a real empty file, whose base name and extension seed the new
        // name; this placeholder is moved or deleted below.
        string randomFilename   = Path.GetTempFileName();
        string baseName         = Path.GetFileNameWithoutExtension(randomFilename);
        string suffix   = tempSuffix;
        if (suffix == null) {
            suffix              = Path.GetExtension(randomFilename);
        }

        Random rand     = new Random();
        string outputPath  = null;

        // Candidates join prefix, base name, a formatted random number and the suffix, and the
        // loop repeats until no file with that name exists.
        do {
            outputPath      = Path.Combine(outputDirectory, prefix + baseName + rand.Next().ToString(StringTable.LookupString(-1936488857)) + suffix);
        } while(File.Exists(outputPath));

        try {
            // With keepFile the placeholder is moved to the chosen path so that a file already
            // exists there; otherwise it is deleted and only the name is returned.
            if (keepFile) {
                File.Move(randomFilename, outputPath);
            } else {
                File.Delete(randomFilename);
            }
        } catch (Exception e) {
            // On failure the placeholder is deleted and a new IOException carrying only the
            // original message is thrown.
            File.Delete(randomFilename);
            throw new System.IO.IOException(e.Message);
        }

        return outputPath;
    }
    #endregion
}

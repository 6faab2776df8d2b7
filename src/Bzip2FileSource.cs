/*
 * Presents one bzip2-compressed stream as an archive whose only entry is named after the archive
 * path. Refresh derives that name by dropping the last extension and appending ".tar" when the
 * path matches either of two looked-up patterns. Run and TryRun share the one underlying stream.
 * Each pass rewinds it and wraps it in a new BZip2InputStream that does not own it, so the stream
 * survives for the next pass. After Close nulls the stream, IsReadable is false and Run and TryRun
 * return null and false.
 */
using System.Collections;
using System.IO;

using ICSharpCode.SharpZipLib.BZip2;

sealed class Bzip2FileSource : ArchiveBase
{
    #region Variable Declaration
    /// <summary>
    /// Null after Close, which disables every extraction path.
    /// </summary>
    private Stream archiveStream;
    private readonly string archiveFilePath;
    /// <summary>
    /// Set only by Refresh; Search returns it as the single entry.
    /// </summary>
    private string fileName;

    /// <summary>
    /// ListEntries hands out this same array instance.
    /// </summary>
    private static readonly string[] FILENAME_EXTENSIONS = new[] { ".bz2" };
    #endregion

    public Bzip2FileSource(string archivePath)
    {
        this.archiveFilePath = archivePath;
        // Opens the file at once, so a missing path throws here rather than later.
        this.archiveStream   = File.OpenRead(archivePath);
    }

    public Bzip2FileSource(Stream inputStream, string archivePath)
    {
        this.archiveFilePath = archivePath;
        // The caller's stream is adopted, and Close will close it.
        this.archiveStream = inputStream;
    }

    public override void Close()
    {
        if (archiveStream != null)
        {
            archiveStream.Close();
            archiveStream = null;
        }
    }

    public string GetDisplayName()
    {
        return this.fileName;
    }

    public override string GetBasePath()
    {
        return StringTable.LookupString(-1936392176);
    }

    public override string GetCurrentPath()
    {
        return null;
    }

    public override ICollection Search(string pattern, string[] extensions)
    {
        // Ignores both arguments; the one-element result holds null until Refresh has run.
        return new string[] { this.fileName };
    }

    public override void Refresh()
    {
        if (this.archiveFilePath == null)
        {
            this.fileName = null;
            return;
        }

        // For example, "logs.bz2" becomes "logs", and ".tar" is appended only on a pattern match.
        this.fileName = Path.GetFileNameWithoutExtension(this.archiveFilePath);
        if (FileUtilities.ContainsPatternMatch(this.archiveFilePath, new[] { StringTable.LookupString(-1936486324), StringTable.LookupString(-1936392156) }))
        {
            this.fileName += ".tar";
        }
    }

    public override string[] ListEntries()
    {
        return FILENAME_EXTENSIONS;
    }

    public override string GetDisplayName(object entry)
    {
        if (entry == null)
        {
            return null;
        }
        // '/' is the only separator passed to the helper.
        return ArchiveBase.GetLastSegment(entry.ToString(), new[] { '/' });
    }

    public override string GetFullName(object entry)
    {
        if (entry == null)
        {
            return null;
        }
        return ArchiveBase.GetLeadingPath(entry.ToString(), new[] { '/' });
    }

    public override IDictionary GetMetadata(object entry)
    {
        if (entry == null)
        {
            return null;
        }

        IDictionary metadata = new Hashtable();
        metadata[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(entry.ToString(), true);
        return metadata;
    }

    public override bool IsFolder(object entry)
    {
        // No entry is reported as a folder, and IsFile below reports none as a file.
        return false;
    }

    public override bool IsFile(object entry)
    {
        return false;
    }

    public override bool IsReadable(object entry)
    {
        // Depends only on whether the stream is still open, not on the entry.
        return (this.archiveStream != null);
    }

    public override object Run(object file, int maxSize, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        object result = null;
        if (this.archiveStream == null)
        {
            return null;
        }

        // Earlier passes leave the stream past the compressed data, so it must be seekable for
        // this rewind.
        this.archiveStream.Position = 0L;
        using (BZip2InputStream inputStream = new BZip2InputStream(this.archiveStream))
        {
            // Otherwise disposing the decompressor would close archiveStream and break later
            // calls.
            inputStream.IsStreamOwner = false;

            // The entry is cast to string, so a non-string entry throws InvalidCastException.
            result = ExtractEntry(
                new StreamCopier(inputStream), inputStream.Length, (string)file,
                maxSize, loader, itemCallback, processCallback);
        }

        return result;
    }

    public override bool TryRun(ICollection files, string canonicalRoot, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        if (this.archiveStream == null)
        {
            return false;
        }

        // Each requested name decompresses the whole stream again from the start.
        foreach (string fileName in files)
        {
            this.archiveStream.Position = 0L;
            using (BZip2InputStream input = new BZip2InputStream(this.archiveStream))
            {
                input.IsStreamOwner = false;
                // Returns at the first failure, and files already extracted stay as they are.
                if (!ExtractFile(input, fileName, canonicalRoot, 0, itemCallback, processCallback))
                {
                    return false;
                }
            }
        }
        return true;
    }
}

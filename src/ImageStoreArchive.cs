using System.Collections;
using System.IO;

using SharpCompress.Compressors.Xz;

/// <summary>
/// Presents one xz-compressed file as an archive holding a single entry, decompressed afresh
/// from the start of the stream on each extraction.
/// </summary>
sealed class ImageStoreArchive : ArchiveBase
{
    #region Variable Declaration
    private Stream archiveStream;
    private readonly string archiveFilePath;
    private string fileName;

    private static readonly string[] FILENAME_EXTENSIONS = new[] { ".xz" };
    #endregion

    /// <summary>
    /// The caller's stream is adopted as is; Close will close it.
    /// </summary>
    public ImageStoreArchive(Stream inputStream, string archivePath)
    {
        this.archiveFilePath = archivePath;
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

    public override string GetBasePath()
    {
        return "xz";
    }

    public override string GetCurrentPath()
    {
        return null;
    }

    public override ICollection Search(string pattern, string[] extensions)
    {
        return new string[] { this.fileName };
    }

    /// <summary>
    /// The entry name is the file name minus its last extension.
    /// </summary>
    public override void Refresh()
    {
        this.fileName = this.archiveFilePath == null ? null : Path.GetFileNameWithoutExtension(this.archiveFilePath);
    }

    public override string[] ListEntries()
    {
        return FILENAME_EXTENSIONS;
    }

    public override string GetDisplayName(object entry)
    {
        return entry == null ? null : ArchiveBase.GetLastSegment(entry.ToString(), new[] { '/' });
    }

    public override string GetFullName(object entry)
    {
        return entry == null ? null : ArchiveBase.GetLeadingPath(entry.ToString(), new[] { '/' });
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
        return false;
    }

    public override bool IsFile(object entry)
    {
        return false;
    }

    public override bool IsReadable(object entry)
    {
        return (this.archiveStream != null);
    }

    /// <summary>
    /// The decompressor is not disposed, since that would close the shared archive stream.
    /// </summary>
    public override object Run(object file, int maxSize, IImageLoader loader, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        if (this.archiveStream == null)
        {
            return null;
        }
        this.archiveStream.Position = 0L;
        return ExtractEntry(new StreamCopier(new XZStream(this.archiveStream)), -1L, (string)file, maxSize, loader, itemCallback, processCallback);
    }

    public override bool TryRun(ICollection files, string canonicalRoot, ItemCallback itemCallback, ProcessCallback processCallback)
    {
        if (this.archiveStream == null)
        {
            return false;
        }
        foreach (string fileName in files)
        {
            this.archiveStream.Position = 0L;
            if (!ExtractFile(new XZStream(this.archiveStream), fileName, canonicalRoot, 0, itemCallback, processCallback))
            {
                return false;
            }
        }
        return true;
    }
}

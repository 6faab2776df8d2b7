/*
 * Presents a Z-compressed stream as an archive that holds one entry, which is decompressed on
 * demand through ZInputStream. Refresh must run before Search, because Refresh derives the entry
 * name from the file name. Run and TryRun rewind the shared stream and start a fresh, non-owning
 * decompressor on every call. This lets one stream serve repeated extractions until Close disposes
 * it.
 */
using System.Collections.Generic;
using System.IO;
using ZenviNex;

#nullable disable
internal sealed class ZCompressedFile : ArchiveBase
{
    /// <summary>
    /// Holds the compressed data and becomes null after Close; every reading method checks for
    /// null. It must be seekable, because reads reset Position.
    /// </summary>
    private System.IO.Stream stream;

    private readonly string fileName;

    /// <summary>
    /// Null until Refresh runs, and set back to null there when no file name was given.
    /// </summary>
    private string entryName;

    /// <summary>
    /// A single shared array that ListEntries returns on every call.
    /// </summary>
    private static readonly string[] entries;

    public ZCompressedFile(string path)
    {
        fileName = path;
        stream = System.IO.File.OpenRead(path);
    }

    public ZCompressedFile(System.IO.Stream source, string path)
    {
        fileName = path;
        stream = source;
    }

    static ZCompressedFile()
    {
        string[] names = new string[1] { StringTable.LookupString(-1936661973) };
        entries = names;
    }

    public override void Close()
    {
        if (stream != null)
        {
            stream.Close();
            // Clearing the field makes repeated Close calls harmless and makes IsReadable, Run and
            // TryRun treat the archive as closed.
            stream = null;
        }
    }

    public string GetEntryName()
    {
        return entryName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetBasePath()
    {
        return StringTable.LookupString(-1936619760);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetCurrentPath()
    {
        return null;
    }

    public override System.Collections.ICollection Search(string path, string[] patterns)
    {
        // Ignores path and patterns and returns the one entry, which is null if Refresh has not
        // run.
        string[] result = new string[1] { entryName };
        return result;
    }

    public override void Refresh()
    {
        if (fileName != null)
        {
            // For example, photo.tar.Z gives photo.tar, because only the last extension is
            // dropped.
            entryName = System.IO.Path.GetFileNameWithoutExtension(fileName);
            string path = fileName;
            string[] patterns = new string[1] { StringTable.LookupString(-1936486394) };
            // When the path matches the looked-up pattern, a looked-up suffix is appended to the
            // entry name.
            if (FileUtilities.ContainsPatternMatch(path, patterns))
            {
                entryName += StringTable.LookupString(-1936662285);
            }
        }
        else
        {
            entryName = null;
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string[] ListEntries()
    {
        return entries;
    }

    public override string GetDisplayName(object entry)
    {
        if (entry == null)
        {
            return null;
        }
        string text = entry.ToString();
        char[] separators = new char[1] { '/' };
        return ArchiveBase.GetLastSegment(text, separators);
    }

    public override string GetFullName(object entry)
    {
        if (entry == null)
        {
            return null;
        }
        string text = entry.ToString();
        char[] separators = new char[1] { '/' };
        return ArchiveBase.GetLeadingPath(text, separators);
    }

    public override System.Collections.IDictionary GetMetadata(object entry)
    {
        if (entry == null)
        {
            return null;
        }
        System.Collections.IDictionary metadata = new System.Collections.Hashtable();
        string key = StringTable.LookupString(-1936661973);
        metadata[key] = FileUtilities.GetShellDisplayName(entry.ToString(), true);
        return metadata;
    }

    public override bool IsFolder(object entry)
    {
        // Neither IsFolder nor IsFile reports true for any entry.
        return false;
    }

    public override bool IsFile(object entry)
    {
        return false;
    }

    public override bool IsReadable(object entry)
    {
        // Ignores the entry, so every entry is readable exactly while the stream is open.
        return stream != null;
    }

    public override object Run(object entry, int index, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progress)
    {
        object result = null;
        if (stream != null)
        {
            // A previous read leaves the position at the end, so decompression must restart from
            // offset 0.
            stream.Position = 0;
            using (SharpCabLib.Compression.Z.ZInputStream input = new SharpCabLib.Compression.Z.ZInputStream(stream))
            {
                // Turning off ownership keeps the underlying stream open when the decompressor is
                // disposed, so later calls can read it again.
                input.IsStreamOwner = false;
                // The entry is cast to string, so a non-string entry throws InvalidCastException.
                result = ExtractEntry(new StreamCopier(input), input.Length, (string)entry, index, loader, itemCallback, progress);
            }
        }
        return result;
    }

    public override bool TryRun(System.Collections.ICollection items, string targetFolder, ItemCallback itemCallback, ProcessCallback progress)
    {
        if (stream != null)
        {
            foreach (string item in items)
            {
                // Every item restarts decompression from the beginning, because all items come
                // from the same compressed payload.
                stream.Position = 0;
                using (SharpCabLib.Compression.Z.ZInputStream input = new SharpCabLib.Compression.Z.ZInputStream(stream))
                {
                    input.IsStreamOwner = false;
                    if (!ArchiveBase.ExtractFile(input, item, targetFolder, 0, itemCallback, progress))
                    {
                        // Stops at the first failed extraction; items processed earlier are not
                        // undone.
                        return false;
                    }
                }
            }
        }
        else
        {
            // A closed archive extracts nothing and reports failure, while an open one given an
            // empty collection reports success.
            return false;
        }
        return true;
    }
}

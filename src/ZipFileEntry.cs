/*
 * Exposes a single gzip-compressed stream through the ArchiveBase interface as an archive of one
 * entry. Refresh parses the gzip header and trailer into a ZipEntryInfo, which Search,
 * GetMetadata, GetEntryName and GetCurrentPath then read, so Refresh must run before them. Run and
 * TryRun rewind the stream and decompress it with GZipInputStream, leaving the underlying stream
 * open so it can be read again. Close releases the stream, after which Refresh, Run and TryRun
 * return early.
 */
#region

using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;

#endregion

internal sealed class ZipFileEntry : ArchiveBase
{
    ///-------------------------------------------------------------------------------------------------
    // summary:	The stream.

    private Stream stream;

    ///-------------------------------------------------------------------------------------------------
    // summary:	Filename of the file.

    private readonly string fileName;

    ///-------------------------------------------------------------------------------------------------
    // summary:	The file entry.

    private ZipEntryInfo entry;

    /// <summary>
    /// Eight metadata key names, built once from the string table in the same order as the keys
    /// GetMetadata fills, and returned by ListEntries.
    /// </summary>
    private static readonly string[] metadataKeys;

    static ZipFileEntry()
    {
        string[] keys = new string[8];
        keys[0] = StringTable.LookupString(-1936661973);
        keys[1] = StringTable.LookupString(-1936600886);
        keys[2] = StringTable.LookupString(-1936662425);
        keys[3] = StringTable.LookupString(-1936661817);
        keys[4] = StringTable.LookupString(-1936661683);
        keys[5] = StringTable.LookupString(-1936662336);
        keys[6] = StringTable.LookupString(-1936679544);
        keys[7] = StringTable.LookupString(-1936662416);
        ZipFileEntry.metadataKeys = (string[])keys;
    }

    public ZipFileEntry(string path)
    {
        this.fileName = (string)path;
        // The entry opens and owns this file stream; Close disposes it.
        this.stream = (Stream)File.OpenRead(path);
    }
    public ZipFileEntry(Stream source, string name)
    {
        this.fileName = (string)name;
        // The caller's stream is taken over too: Close closes it.
        this.stream = (Stream)source;
    }

    /// <summary> Dispose. This method can be recalled multiple times. </summary>
    public override void Close()
    {
        // Nulling the field makes repeat calls harmless and turns IsReadable false.
        if (this.stream != null)
        {
            this.stream.Close();
            this.stream = null;
        }
    }

    /// <summary> Gets the entry. </summary>
    /// <returns> The entry. </returns>
    public string GetEntryName()
    {
        // Throws if Refresh has not yet built the entry.
        return this.entry.name;
    }

    [SpecialName]
    public override string GetBasePath()
    {
        return StringTable.LookupString(-1936369649);
    }

    [SpecialName]
    public override string GetCurrentPath()
    {
        return this.entry.comment;
    }
    public override ICollection Search(string pattern, string[] extensions)
    {
        // The result always holds exactly one element, the current entry, which is null before
        // Refresh.
        ZipEntryInfo[] entries = new ZipEntryInfo[1];
        {
            int index = 0;
            entries[index] = this.entry;
        }
        return (ICollection)entries;
    }

    /// <summary>
    /// Reads the gzip header from the stream's current position, so the stream must sit at its
    /// first byte and be seekable; it finishes at the stream's end, and Run and TryRun rewind
    /// before decompressing.
    /// </summary>
    public override void Refresh()
    {
        if (this.stream == null)
            return;

        // The reader is left undisposed, since disposing a BinaryReader closes the stream it
        // wraps.
        BinaryReader reader = new BinaryReader(stream);

        // signature
        reader.ReadUInt16();

        // Fixed header after the two magic bytes: compression method, flag byte, four-byte
        // modification time, extra flags and operating system.
        byte method = reader.ReadByte();
        byte field = reader.ReadByte();
        int time = reader.ReadInt32();
        byte extraFlags = reader.ReadByte();
        byte host = reader.ReadByte();

        ushort extLen = 0;
        byte[] extBuffer = null;
        // Flag 0x04 marks an extra field: a two-byte length followed by that many bytes.
        if ( (field & 0x04) != 0 )
        {
            extLen = reader.ReadUInt16();
            ushort extTypeLen = extLen;
            extBuffer = reader.ReadBytes(extTypeLen);
        }

        // file name
        string nameSugestion = null;

        // Flag 0x08 marks a zero-terminated original name; when it is absent or empty, the name is
        // the file name without its extension, plus a suffix when the file name matches either
        // table pattern.
        if ( (field & 0x08) != 0 )
        {
            nameSugestion = ResourceParser.ReadNullTerminatedString(reader);
            if ( nameSugestion.Length == 0 )
            {
                nameSugestion = Path.GetFileNameWithoutExtension(fileName);
                if (FileUtilities.ContainsPatternMatch(fileName, new string[] { StringTable.LookupString(-1936486285), StringTable.LookupString(-1936486394) }))
                    nameSugestion += StringTable.LookupString(-1936662285);
            }
        }
        else
        {
            nameSugestion = Path.GetFileNameWithoutExtension(fileName);
            if (FileUtilities.ContainsPatternMatch(fileName, new string[] { StringTable.LookupString(-1936486285), StringTable.LookupString(-1936486394) }))
                nameSugestion += StringTable.LookupString(-1936662285);
        }
            
        // file comment
        string comment = null;

        // Flag 0x10 marks a zero-terminated comment; without it the comment stays null.
        if ( (field & 0x10) != 0 )
            comment = ResourceParser.ReadNullTerminatedString(reader);

        // head crc
        if ( (field & 0x2) != 0 )
        	reader.ReadInt32();
        
        // The last eight bytes are the gzip trailer, a CRC-32 then the uncompressed length modulo
        // 2^32, and the compressed data lies between the header end and that trailer. For a
        // 100-byte stream with a 20-byte header, the seek lands at 92 and compressedSize is 72.
        long posStart = stream.Position;
        stream.Seek(-8, SeekOrigin.End);
        long compressedSize = stream.Position - posStart;
        uint crc = reader.ReadUInt32();            
        uint uncompressedSize = reader.ReadUInt32();
            
        entry = new ZipEntryInfo(nameSugestion);
        entry.crc = (long)uncompressedSize;
        entry.compressedSize = compressedSize;
        entry.method = method;
        entry.dosTime = time;
        entry.versionMadeBy = extraFlags;
        entry.hostSystem = host;

        entry.extraLength = extLen;
        entry.extra = extBuffer;

        entry.comment = comment;
        entry.size = crc;
        return;
    }
    
    [SpecialName]
    public override string[] ListEntries()
    {
        return ZipFileEntry.metadataKeys;
    }

    public override string GetDisplayName(object overlord)
    {
        // A null item yields null; otherwise its text form goes to ArchiveBase.GetLastSegment with
        // '/' as the only separator.
        if (overlord == null)
            return null;

        string @string = overlord.ToString();
        char[] separators = new char[1];
        separators[0] = '/';
        return ArchiveBase.GetLastSegment(@string, separators);
    }

    public override string GetFullName(object overlord)
    {
        if (overlord == null)
            return null;

        string @string = overlord.ToString();
        char[] separators = new char[1];
        separators[0] = '/';
        return ArchiveBase.GetLeadingPath(@string, separators);
    }

    public override IDictionary GetMetadata(object overlord)
    {
        // Null until Refresh has built the entry; the stream need not still be open.
        if (entry == null)
            return null;

        IDictionary dictionary = new Hashtable();
        {
            string key = StringTable.LookupString(-1936661973);
            dictionary[key] = (object)FileUtilities.GetShellDisplayName(this.GetDisplayName(overlord), true);
        }
        dictionary[StringTable.LookupString(-1936600886)] = (object)entry.crc.ToString(StringTable.LookupString(-1936661954));
        dictionary[StringTable.LookupString(-1936662425)] = (object)entry.compressedSize.ToString(StringTable.LookupString(-1936661954));
        if (entry.dosTime != 0)
        {
            // The stored header time is read as Unix seconds from the epoch and shown in local time.
            // A zero time means it is unknown and is reported as null.
            dictionary[StringTable.LookupString(-1936661817)] = (ArchiveBase.UnixEpoch + TimeSpan.FromSeconds(entry.dosTime)).ToLocalTime();
        }
        else
        {
            dictionary[StringTable.LookupString(-1936661817)] = (object)null;
        }
        // Method and host codes are returned as SharpZipLib enum values, so callers get named
        // members for known codes.
        dictionary[StringTable.LookupString(-1936661683)] = (CompressionMethod)entry.method;
        dictionary[StringTable.LookupString(-1936662336)] = (ICSharpCode.SharpZipLib.Zip.HostSystemID)entry.hostSystem;
        dictionary[StringTable.LookupString(-1936679544)] = (object)entry.comment;
        dictionary[StringTable.LookupString(-1936662416)] = (object)entry.size.ToString(StringTable.LookupString(-1936488857));
        return dictionary;
    }

    public override bool IsFolder(object overlord)
    {
        return false;
    }

    public override bool IsFile(object overlord)
    {
        return false;
    }

    public override bool IsReadable(object overlord)
    {
        return this.stream != null;
    }

    /// <summary>
    /// Decompresses from the start on each call; the item's text form is passed on as the entry
    /// name, so overlord must not be null.
    /// </summary>
    public override object Run(object overlord, int index, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progress)
    {
        object @object = null;

        if (this.stream == null)
            return null;

        stream.Position = 0;
        using (GZipInputStream inputStream = new GZipInputStream(stream))
        {
            inputStream.IsStreamOwner = false;
            // GZipInputStream.Length throws (SharpZipLib 1.x); the size is only a capacity hint.
            @object = this.ExtractEntry(new StreamCopier((Stream)inputStream), -1L, overlord.ToString(), index, loader, itemCallback, progress);
        }
        return @object;
    }

    public override bool TryRun(ICollection entries, string targetPath, ItemCallback itemCallback, ProcessCallback progress)
    {
        if (this.stream == null)
            return false;

        // Every element must be a ZipEntryInfo. Each one re-reads the whole stream from the start,
        // and the first failed extraction ends the loop with false.
        foreach (ZipEntryInfo info in entries)
        {
            stream.Position = 0;
            using (GZipInputStream inputStream = new GZipInputStream(stream))
            {
                inputStream.IsStreamOwner = false;
                if (!ArchiveBase.ExtractFile(inputStream, info.name, targetPath, info.dosTime, itemCallback, progress))
                    return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Describes the one gzip member; equality, hashing and ordering use only the name.
    /// </summary>
    private sealed class ZipEntryInfo : IComparable
    {
        public readonly String name;

        public Byte method;

        public Int64 crc;

        public Int64 compressedSize;

        public Int32 dosTime;

        public Byte versionMadeBy;

        public ushort extraLength;

        public byte[] extra;

        public int hostSystem;

        public string comment;

        public long size;

        public ZipEntryInfo(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return (string)this.name;
        }

        public override int GetHashCode()
        {
            return this.name.GetHashCode();
        }

        /// <summary>
        /// Compares the name ordinally with the other object's ToString, so an entry also equals a
        /// plain string of the same text.
        /// </summary>
        public override bool Equals(object overlord)
        {
            if (overlord == null)
                return false;

            string ownName = (string)this.name;
            return string.Equals((string)ownName, (string)overlord.ToString());
        }

        /// <summary>
        /// Non-null objects compare by ToString with culture-sensitive string.Compare; null sorts
        /// before any entry.
        /// </summary>
        public int CompareTo(object overlord)
        {
            if (overlord == null)
                return 1;

            string ownName = (string)this.name;
            return string.Compare((string)ownName, (string)overlord.ToString());
        }
    }
}

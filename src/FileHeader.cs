using System;
using System.Drawing;

/// <summary>
/// A file-descriptor record as FileUtilities.ReadFileHeader reads it: the fixed header and the two
/// strings its offsets point to.
/// </summary>
internal struct FileHeader
{
    public HeaderInfo NameValueHeader;
    public string Comments;
    public string Filename;
}

/// <summary>
/// The fixed part of a file-descriptor record, in the order it is stored.
/// </summary>
internal struct HeaderInfo
{
    public int RecordId;
    public Guid DirectoryEntry;
    public int DisplayIcon;
    public Size DisplayPosition;
    public Point EntryAttributes;
    public int ItemStart;
    public int NameValuePair1Offset;
    public int NameValuePair2Offset;
}

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;

/// <summary>
/// The part of FileUtilities that reads the clipboard's and the shell's record formats and tells a
/// file's kind by its name: it names the resource parser, the row collection and the file sets
/// and walkers of every kind, so it comes into the build with them.
/// </summary>
internal sealed partial class FileUtilities {
    private static FileInfoRecord ReadFileInfoRecord(BinaryReader reader, bool unicode) {
        FileInfoRecord record = new FileInfoRecord();

        record.Flags      = reader.ReadInt32();
        record.ClassId    = new Guid(reader.ReadBytes(0x10));
        record.Size       = new Size(reader.ReadInt32(), reader.ReadInt32());
        record.Position   = new Point(reader.ReadInt32(), reader.ReadInt32());
        record.Attributes = reader.ReadInt32();

        record.CreateTime = FileUtilities.ToLocalDateTimeFromFileTime(FileUtilities.ReadFileTime(reader));
        record.AccessTime = FileUtilities.ToLocalDateTimeFromFileTime(FileUtilities.ReadFileTime(reader));
        record.WriteTime  = FileUtilities.ToLocalDateTimeFromFileTime(FileUtilities.ReadFileTime(reader));

        // 32-bit values.
        record.SizeHigh = reader.ReadUInt32();
        record.SizeLow  = reader.ReadUInt32();

        if (unicode) {
            record.Name = FileUtilities.DecodeStringFromBytes(reader.ReadBytes(520), Encoding.Unicode);
        } else {
            record.Name = FileUtilities.DecodeStringFromBytes(reader.ReadBytes(260), Encoding.Default);
        }

        return record;
    }

    internal static ICollection ReadItemCollection(Stream stream, bool unicode) {
        IList list = null;

        using (BinaryReader reader = new BinaryReader(stream)) {
            int headerCount = reader.ReadInt32();
            list = new ArrayList();
            for(int i = 0; i < headerCount; i++) {
                list.Add(FileUtilities.ReadFileInfoRecord(reader, unicode));
            }
        }

        ZenviNex.CollectionFormatInfo formatInfo = ZenviNex.CollectionFormatInfo.CurrentInfo;
        formatInfo.Prefix    = null;
        formatInfo.Postfix   = null;
        formatInfo.Separator = Environment.NewLine;

        return new FormattedList(list, formatInfo);
    }

    // handles encoding depending on whether its unicode or ansi.
    internal static string DecodeStringFromBytes(byte[] bytes, Encoding encoding) {
        string str = null;
        using (MemoryStream ms = new MemoryStream(bytes)) {
            using (BinaryReader reader = new BinaryReader(ms, encoding)) {
                str = ResourceParser.ReadNullTerminatedString(reader);
            }
        }
        return str;
    }

    internal static FileHeader ReadFileHeader(Stream stream) {
        // the Stream is expected to already be placed at the beginning of the header.
        FileHeader record;
        record = new FileHeader();

        using (BinaryReader reader = new BinaryReader(stream, Encoding.Unicode)) {
            long offsetStart = stream.Position;
            record.NameValueHeader = FileUtilities.ReadHeaderInfo(reader);

            if (record.NameValueHeader.NameValuePair1Offset != 0) {
                stream.Position = (offsetStart + record.NameValueHeader.NameValuePair1Offset);
                record.Comments = ResourceParser.ReadNullTerminatedString(reader);
            }

            if (record.NameValueHeader.NameValuePair2Offset != 0) {
                stream.Position = (offsetStart + record.NameValueHeader.NameValuePair2Offset);
                record.Filename = ResourceParser.ReadNullTerminatedString(reader);
            }
        }

        return record;
    }

    private static HeaderInfo ReadHeaderInfo(BinaryReader reader) {
        HeaderInfo entryHeader = new HeaderInfo();

        entryHeader.RecordId        = reader.ReadInt32();
        entryHeader.DirectoryEntry  = new Guid(reader.ReadBytes(0x10));
        entryHeader.DisplayIcon     = reader.ReadInt32();
        entryHeader.DisplayPosition = new Size(reader.ReadInt32(), reader.ReadInt32());
        entryHeader.EntryAttributes = new Point(reader.ReadInt32(), reader.ReadInt32());
        entryHeader.ItemStart       = reader.ReadInt32();
        entryHeader.NameValuePair1Offset = reader.ReadInt32();
        entryHeader.NameValuePair2Offset = reader.ReadInt32();

        return entryHeader;
    }

    internal static ICollection ReadEntryCollection(Stream sMatch) {
        ObjectRecord[] entries;
        using(BinaryReader reader = new BinaryReader(sMatch, Encoding.Unicode)) {
            uint itemCount              = reader.ReadUInt32();
            IList headercollection      = new ArrayList();

            for(uint i = 0; i < itemCount; i++) {
                headercollection.Add(FileUtilities.ReadMatrixRecord(reader));
            }

            entries = new ObjectRecord[headercollection.Count];
            for(int i = 0; i < headercollection.Count; i++) {
                MatrixRecord header = (MatrixRecord) headercollection[i];
                entries[i].Id       = header.Cell0;
                entries[i].Kind     = header.Cell1;
                entries[i].Size     = header.Cell2;
                entries[i].Offset   = header.Cell3;

                if (header.Cell4 != 0) {
                    sMatch.Seek((long) header.Cell4, SeekOrigin.Begin);
                    entries[i].Comment = ResourceParser.ReadNullTerminatedString(reader);
                }

                if (header.Cell5 != 0) {
                    sMatch.Seek((long) header.Cell5, SeekOrigin.Begin);
                    entries[i].Description = ResourceParser.ReadNullTerminatedString(reader);
                }

                if (header.Cell6 != 0) {
                    sMatch.Seek((long) header.Cell6, SeekOrigin.Begin);
                    entries[i].TempDirectory = ResourceParser.ReadNullTerminatedString(reader);
                }

                if (header.Cell7 != 0) {
                    sMatch.Seek((long) header.Cell7, SeekOrigin.Begin);
                    entries[i].Drive = ResourceParser.ReadNullTerminatedString(reader);
                }
            }
        }

        ZenviNex.CollectionFormatInfo formatInfo = ZenviNex.CollectionFormatInfo.CurrentInfo;
        formatInfo.Prefix    = null;
        formatInfo.Postfix   = null;
        formatInfo.Separator = Environment.NewLine;
        return new FormattedList(entries, formatInfo);
    }

    internal static ICollection ReadTableCollection(Stream stream) {
        IList rows = new ArrayList();

        using (BinaryReader reader = new BinaryReader(stream, Encoding.Unicode)) {
            uint rowCount   = reader.ReadUInt32();
            if (stream.CanSeek && rowCount >= (stream.Length - stream.Position) / 4) {
                throw new EndOfStreamException();
            }
            uint[] offsets  = new uint[rowCount + 1];
            for(int i = 0; i <= rowCount; i++) {
                offsets[i] = reader.ReadUInt32();
            }

            IList header = FileUtilities.ReadSegmentList(stream, offsets[0]);
            for(int i = 1; i <= rowCount; i++) {
                rows.Add(FileUtilities.CombineLists(header, FileUtilities.ReadSegmentList(stream, offsets[i])));
            }
        }

        return new ReadOnlyRowCollection(rows);
    }

    internal static int GetFileKind(string filename) {
        if (filename == null) {
            return 15;
        }
        if (ContainsPatternMatch(filename, new string[] {
                StringTable.LookupString(-1936338962), StringTable.LookupString(-1936338955),
                StringTable.LookupString(-1936338952), StringTable.LookupString(-1936339057),
                StringTable.LookupString(-1936339054), StringTable.LookupString(-1936339047),
                StringTable.LookupString(-1936339028), StringTable.LookupString(-1936339021) })) {
            return 7;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936391253), StringTable.LookupString(-1936339898) })) {
            return 8;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936469487) })) {
            return 12;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936511483) })) {
            return 14;
        }
        if (ContainsPatternMatch(filename, ImageUtilities.Labels)) {
            return 2;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936339891), StringTable.LookupString(-1936339888), StringTable.LookupString(-1936350633) })) {
            return 18;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936376002) })) {
            return 19;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936391286) })) {
            return 20;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936461254) })) {
            return 21;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936661009), StringTable.LookupString(-1936661006), StringTable.LookupString(-1936661114) })) {
            return 23;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936381352), StringTable.LookupString(-1936376533) })) {
            return 24;
        }
        if (ContainsPatternMatch(filename, ImageUtilities.Tags)) {
            return 25;
        }
        if (ContainsPatternMatch(filename, ImageUtilities.Messages)) {
            return 26;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936661213) })) {
            return 27;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936375924) })) {
            return 30;
        }
        if (ContainsPatternMatch(filename, ImageTypes.SupportedExtensions)) {
            return 31;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936380518), StringTable.LookupString(-1936380511) })) {
            return 36;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936380352) })) {
            return 37;
        }
        if (ContainsPatternMatch(filename, new string[] {
                StringTable.LookupString(-1936380329), StringTable.LookupString(-1936380296),
                StringTable.LookupString(-1936380130), StringTable.LookupString(-1936379582),
                StringTable.LookupString(-1936380401) })) {
            return 38;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936376540) })) {
            return 39;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936380491) })) {
            return 40;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936381386) })) {
            return 41;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936339865) })) {
            return 15;
        }
        if (ContainsPatternMatch(filename, new string[] {
                StringTable.LookupString(-1936377582), StringTable.LookupString(-1936379148),
                StringTable.LookupString(-1936661110), StringTable.LookupString(-1936661103) })) {
            return 5;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936519629), StringTable.LookupString(-1936519482) })) {
            return 44;
        }
        if (ContainsPatternMatch(filename, FileSystemEntry.SupportedExtensions)) {
            return 42;
        }
        if (ContainsPatternMatch(filename, BlobResource.SupportedExtensions)) {
            return 45;
        }
        if (ContainsPatternMatch(filename, new string[] {
                StringTable.LookupString(-1936371036), StringTable.LookupString(-1936371029),
                StringTable.LookupString(-1936371010), StringTable.LookupString(-1936370875),
                StringTable.LookupString(-1936370872), StringTable.LookupString(-1936370849) })) {
            return 46;
        }
        if (ContainsPatternMatch(filename, BlobResource.AlternateExtensions)) {
            return 47;
        }
        if (ContainsPatternMatch(filename, SwfExtractorBase.SupportedExtensions)) {
            return 20;
        }
        if (ContainsPatternMatch(filename, ResourceEntry2.SupportedTypeNames)) {
            return 43;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936339864) })) {
            return 50;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936661762) })) {
            return 49;
        }
        if (ContainsPatternMatch(filename, VirtualDiskSource.Extensions)) {
            return 49;
        }
        if (ContainsPatternMatch(filename, new string[] { StringTable.LookupString(-1936509693) })) {
            return 35;
        }
        if (ContainsPatternMatch(filename, ResourceLoader2.MarkerNames)) {
            return 35;
        }
        if (ContainsPatternMatch(filename, ResourceLoader2.ReservedPaths)) {
            return 11;
        }
        if (filename.IndexOfAny(GetInvalidPathChars()) < 0 && ContainsTextMatch(Path.GetFileName(filename), ResourceLoader2.ExactFileNames)) {
            return 11;
        }
        return 10;
    }
}

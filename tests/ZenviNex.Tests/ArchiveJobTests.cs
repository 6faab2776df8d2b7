using System;
using System.Collections;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.Checksum;
using Xunit;

// The archive jobs through ArchiveBase.OpenArchive and ResourceEntry2.
public class ArchiveJobTests
{
    // The browse dialog opens an archive through ResourceEntry2, whose list of nested-archive
    // names is read from hidden strings when the class is first used: the run stops there.
    [Fact]
    public void BrowsingAnArchiveStopsAtTheHiddenNameList()
    {
        using (var folder = new TempFolder())
        {
            string path = Path.Combine(folder.Path, "notes.txt.bz2");
            File.WriteAllBytes(path, Bzip2(Encoding.ASCII.GetBytes("notes")));
            var error = Assert.Throws<TypeInitializationException>(() => new ResourceEntry2(path, null));
            Assert.Equal("ResourceEntry2", error.TypeName);
            Assert.IsType<ArgumentNullException>(error.InnerException);
        }
    }

    // OpenArchive picks the walker by the leading bytes. Most walkers read their column names
    // from hidden strings when first used, so the run stops in that walker's type initializer;
    // the bzip2 and xz walkers are made; data with no signature stops at the name tests.
    [Theory]
    [InlineData("504B030414000000080000000000", "ZipFileSystem")]
    [InlineData("1F8B08000000000000030300000000000000000000", "ZipFileEntry")]
    [InlineData("1F9D90000000000000000000000000", "ZCompressedFile")]
    [InlineData("4D5343460000000000000000000000", "CabArchive")]
    [InlineData("4D5357494D0000000000000000000000", "WimArchive")]
    [InlineData("526172211A07000000000000000000", "RarArchive")]
    [InlineData("377ABCAF271C00040000000000000000", "SevenZipArchive")]
    [InlineData("78617221001C00010000000000000000", "XarArchive")]
    [InlineData("8FAFAC840000000000000000000000", "PpmdArchive")]
    [InlineData("213C617263683E0A0000000000000000", "ArchiveReader")]
    [InlineData("FD377A585A0000016922DE36", "ImageStoreArchive")]
    [InlineData("425A683931415926535900000000000000", "Bzip2FileSource")]
    [InlineData("6E6F74657300000000000000000000000000", "ArgumentNullException")]
    public void OpenArchivePicksTheWalkerBySignature(string leadingBytes, string reached)
    {
        byte[] data = new byte[leadingBytes.Length / 2];
        for (int i = 0; i < data.Length; i++)
        {
            data[i] = Convert.ToByte(leadingBytes.Substring(i * 2, 2), 16);
        }
        IDirectoryWalker walker = null;
        Exception error = Record.Exception(() => walker = ArchiveBase.OpenArchive(new MemoryStream(data), null));
        string name = walker != null ? walker.GetType().Name
            : error is TypeInitializationException ? ((TypeInitializationException)error).TypeName : error.GetType().Name;
        Assert.Equal(reached, name);
    }

    // The walkers that reach no hidden string on the way: an xz file lists its one entry (the
    // file name without its extension) and extracts it to a folder, as ResourceEntry2 drives a
    // walker (Refresh, Search, TryRun).
    [Fact]
    public void XzEntryIsListedAndExtracted()
    {
        using (var folder = new TempFolder())
        {
            byte[] content = Encoding.ASCII.GetBytes("packed with xz");
            IDirectoryWalker walker = ArchiveBase.OpenArchive(new MemoryStream(Xz(content)), Path.Combine(folder.Path, "notes.txt.xz"));
            walker.Refresh();
            var entries = walker.Search(null, null);
            Assert.Equal("notes.txt", Assert.Single(entries));
            Assert.True(walker.TryRun(entries, folder.Path, null, null));
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(folder.Path, "notes.txt")));
        }
    }

    // A bzip2 file's entry is extracted inside the target folder; an entry name that climbs out
    // of it is refused and written nowhere, the refusal reported to the progress callback.
    [Fact]
    public void EntryLeavingTheTargetFolderIsNotWrittenOutsideIt()
    {
        using (var folder = new TempFolder())
        {
            byte[] content = Encoding.ASCII.GetBytes("packed with bzip2");
            IDirectoryWalker walker = ArchiveBase.OpenArchive(new MemoryStream(Bzip2(content)), null);
            string target = Path.Combine(folder.Path, "out");
            var errors = new ArrayList();
            ProcessCallback progress = delegate (ExtractionProgress extraction)
            {
                if (extraction.GetError() != null)
                {
                    errors.Add(extraction.GetError());
                }
            };
            Assert.True(walker.TryRun(new[] { "notes.txt" }, target, null, progress));
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(target, "notes.txt")));
            Assert.Empty(errors);

            Assert.True(walker.TryRun(new[] { "../escaped.txt" }, target, null, progress));
            Assert.False(File.Exists(Path.Combine(folder.Path, "escaped.txt")));
            Assert.IsType<IOException>(Assert.Single(errors));
        }
    }

    private static byte[] Bzip2(byte[] content)
    {
        var packed = new MemoryStream();
        using (var output = new BZip2OutputStream(packed))
        {
            output.Write(content, 0, content.Length);
        }
        return packed.ToArray();
    }

    /// <summary>
    /// An xz file of one block holding one stored LZMA2 chunk, with CRC-32 checks; the content is
    /// under 100 bytes so that every size fits one byte.
    /// </summary>
    private static byte[] Xz(byte[] content)
    {
        var result = new MemoryStream();
        result.Write(new byte[] { 0xFD, 0x37, 0x7A, 0x58, 0x5A, 0x00 }, 0, 6);
        WriteChecked(result, new byte[] { 0x00, 0x01 });
        WriteChecked(result, new byte[] { 0x02, 0x00, 0x21, 0x01, 0x0C, 0x00, 0x00, 0x00 });
        int packed = content.Length + 4;
        result.Write(new byte[] { 0x01, 0x00, (byte)(content.Length - 1) }, 0, 3);
        result.Write(content, 0, content.Length);
        result.Write(new byte[] { 0x00, 0, 0, 0 }, 0, 1 + (4 - packed % 4) % 4);
        result.Write(BitConverter.GetBytes(Crc(content)), 0, 4);
        WriteChecked(result, new byte[] { 0x00, 0x01, (byte)(12 + packed + 4), (byte)content.Length });
        byte[] footer = { 0x01, 0x00, 0x00, 0x00, 0x00, 0x01 };
        WriteChecked(result, footer, true);
        result.Write(new byte[] { 0x59, 0x5A }, 0, 2);
        return result.ToArray();
    }

    private static void WriteChecked(Stream output, byte[] data, bool crcFirst = false)
    {
        if (!crcFirst)
        {
            output.Write(data, 0, data.Length);
        }
        output.Write(BitConverter.GetBytes(Crc(data)), 0, 4);
        if (crcFirst)
        {
            output.Write(data, 0, data.Length);
        }
    }

    private static uint Crc(byte[] data)
    {
        var crc = new Crc32();
        crc.Update(data);
        return (uint)crc.Value;
    }
}

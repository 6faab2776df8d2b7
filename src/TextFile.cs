/*
 * Wraps a file path and renders the file as text according to a mode number chosen at
 * construction. ToString picks a reader that decodes the whole file with one encoding, formats it
 * as a hex dump, or lets an archive stream render it. The static creators first copy a stream or
 * byte array to a unique temporary file and then wrap that file. GetBytes reads the whole file for
 * every encoding reader and for the hex dump, and Load, SaveAs and GetPath work on the same path.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

#region TextFile Class

/// <summary>
/// Provides a file whose content is shown as text in a chosen encoding or as a hex dump.
/// </summary>
internal sealed class TextFile : IBlockSource, IAssetSource
{
    private readonly string fileName;

    /// <summary>
    /// The one-argument constructor leaves this at zero; zero, like any value outside 1 to 7, makes
    /// ToString use the archive reader.
    /// </summary>
    private readonly int textMode;

    #region Constructors and Destructor

    public TextFile(string fileName)
    {
        this.fileName = fileName;
    }

    public TextFile(string fileName, int textMode)
    {
        this.fileName = fileName;
        this.textMode = textMode;
    }

    public static TextFile CreateFromStream(Stream stream, string fileName, ProcessCallback callback)
    {
        string tempFileName = FileUtilities.CreateUniqueTempFileName(null, null, fileName, true);

        // A TextFile is returned only when SaveToFile reports success; otherwise the result is
        // null.
        if (ArrayCodec.SaveToFile(stream, tempFileName, callback))
        {
            return new TextFile(tempFileName);
        }
        return null;
    }

    public static TextFile CreateFromBytes(byte[] data, string fileName)
    {
        string tempFileName = FileUtilities.CreateUniqueTempFileName(null, null, fileName, true);

        using (Stream stream = File.Create(tempFileName))
        {
            stream.Write(data, 0, data.Length);
        }
        return new TextFile(tempFileName);
    }

    #endregion

    #region Operations

    public string GetPath()
    {
        return fileName;
    }

    /// <summary>
    /// The archive is released here only when it yields no frame; when a frame is returned, the
    /// archive is left open.
    /// </summary>
    public IImageFrame Load()
    {
        ArchiveStream archive = new ArchiveStream(fileName);
        IImageFrame frame = archive.CreateDecoder(-1, -1);

        if (frame == null)
        {
            archive.Release();
        }
        return frame;
    }

    public byte[] GetBytes()
    {
        byte[] data = null;

        using (Stream stream = File.OpenRead(fileName))
        {
            data = new byte[stream.Length];
            stream.Read(data, 0, data.Length);
        }
        return data;
    }

    /// <summary>
    /// Overwrites an existing destination file. A failure surfaces as an exception, so the result
    /// is true whenever the method returns.
    /// </summary>
    public bool SaveAs(string destFileName)
    {
        File.Copy(fileName, destFileName, true);
        return true;
    }

    public int GetLength()
    {
        return textMode;
    }

    public override string ToString()
    {
        switch (textMode)
        {
            case 1:
                return ReadHexDump();
            case 2:
                return ReadDefaultText();
            case 3:
                return ReadUnicodeText();
            case 4:
                return ReadBigEndianUnicodeText();
            case 5:
                return ReadOemText();
            case 6:
                return ReadUtf7Text();
            case 7:
                return ReadUtf8Text();
            default:
                return ReadArchiveText();
        }
    }

    #endregion

    #region Text Readers

    /// <summary>
    /// Ownership of the file stream moves to the archive once the archive is built. The stream
    /// variable is then set to null, so the finally block closes the stream only when the archive
    /// constructor threw.
    /// </summary>
    protected string ReadArchiveText()
    {
        string text = null;
        Stream stream = null;

        try
        {
            stream = File.OpenRead(fileName);

            using (ArchiveStream archive = new ArchiveStream(stream))
            {
                text = archive.ToString();
                stream = null;
            }
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
            }
        }
        return text;
    }

    protected string ReadDefaultText()
    {
        byte[] data = GetBytes();

        if (data == null)
        {
            return null;
        }
        return Encoding.Default.GetString(data, 0, data.Length);
    }

    protected string ReadOemText()
    {
        // Uses the OEM code page of the current culture, so the same bytes can decode differently
        // under another culture.
        Encoding encoding = Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage);
        byte[] data = GetBytes();

        if (data == null)
        {
            return null;
        }
        return encoding.GetString(data, 0, data.Length);
    }

    protected string ReadUtf7Text()
    {
        byte[] data = GetBytes();

        if (data == null)
        {
            return null;
        }
        return Encoding.UTF7.GetString(data, 0, data.Length);
    }

    protected string ReadUtf8Text()
    {
        byte[] data = GetBytes();

        if (data == null)
        {
            return null;
        }
        return Encoding.UTF8.GetString(data, 0, data.Length);
    }

    protected string ReadUnicodeText()
    {
        byte[] data = GetBytes();

        if (data == null)
        {
            return null;
        }
        return Encoding.Unicode.GetString(data, 0, data.Length);
    }

    protected string ReadBigEndianUnicodeText()
    {
        byte[] data = GetBytes();

        if (data == null)
        {
            return null;
        }
        return Encoding.BigEndianUnicode.GetString(data, 0, data.Length);
    }

    /// <summary>
    /// The loop writes full 16-byte lines while more than 16 bytes remain past the offset, and the
    /// last line takes the rest, so for non-empty data it holds 1 to 16 bytes. For 40 bytes the
    /// limit is 24: lines start at 0 and 16, and the last line holds bytes 32 to 39. For 32 bytes
    /// the second half becomes the final line.
    /// </summary>
    protected string ReadHexDump()
    {
        byte[] data = GetBytes();

        if (data == null)
        {
            return null;
        }

        int offset = 0;
        string line;

        using (StringWriter writer = new StringWriter())
        {
            for (int limit = data.Length - 16; offset < limit; offset += 16)
            {
                line = BitConverter.ToString(data, offset, 16);
                // BitConverter joins the bytes with hyphens, which are replaced here by spaces.
                writer.WriteLine(line.Replace('-', ' '));
            }

            line = BitConverter.ToString(data, offset);
            writer.WriteLine(line.Replace('-', ' '));

            return writer.ToString();
        }
    }

    #endregion
}

#endregion

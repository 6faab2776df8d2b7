using System;
using System.IO;
using System.Text;

/// <summary>
/// Reads the structures of RIFF files (animated cursors, AVI video) from their chunks and format
/// buffers, converts four-character codes, and copies a stream to a file. All values are
/// little-endian, as RIFF stores them. The size passed to the chunk readers is the chunk's data
/// size.
/// </summary>
internal static class ArrayCodec
{
    #region Structures

    /// <summary>
    /// The animated cursor header (ANIHEADER, the "anih" chunk).
    /// </summary>
    internal struct HeaderInfo
    {
        public int Size;
        public int Frames;
        public int Steps;
        public int Width;
        public int Height;
        public int BitCount;
        public int Planes;
        /// <summary>
        /// The default display rate, in sixtieths of a second.
        /// </summary>
        public int DisplayRate;
        /// <summary>
        /// Bit 0: the frames are icon or cursor data; bit 1: a sequence chunk is present.
        /// </summary>
        public int Flags;
    }

    /// <summary>
    /// The AVI main header (AVIMAINHEADER, the "avih" chunk).
    /// </summary>
    internal struct MainHeader
    {
        public int MicroSecondsPerFrame;
        public int MaxBytesPerSecond;
        public int PaddingGranularity;
        public int Flags;
        public int TotalFrames;
        public int InitialFrames;
        public int Streams;
        public int SuggestedBufferSize;
        public int Width;
        public int Height;
    }

    /// <summary>
    /// The AVI stream header (AVISTREAMHEADER, the "strh" chunk); the two codes as text, with no
    /// trailing zero characters.
    /// </summary>
    internal struct MediaInfoData
    {
        public string Type;
        public string Handler;
        public int Flags;
        public short Priority;
        public short Language;
        public int InitialFrames;
        public int Scale;
        public int Rate;
        public int Start;
        public int Length;
        public int SuggestedBufferSize;
        public int Quality;
        public int SampleSize;
    }

    /// <summary>
    /// An audio format (WAVEFORMATEX) with the bytes that follow it.
    /// </summary>
    internal struct ImageHeader
    {
        public short FormatTag;
        public short Channels;
        public int SamplesPerSec;
        public int AvgBytesPerSec;
        public short BlockAlign;
        public short BitsPerSample;
        public byte[] ExtraData;
    }

    #endregion

    #region Four-character codes

    /// <summary>
    /// The code of four characters, the first in the low byte. For example, "RIFF" gives
    /// 0x46464952.
    /// </summary>
    public static int FourCCToInt(string code)
    {
        int value = 0;
        for (int i = 0; i < 4 && i < code.Length; i++)
        {
            value |= (code[i] & 0xFF) << (i * 8);
        }
        return value;
    }

    /// <summary>
    /// The four characters of a code, the low byte first.
    /// </summary>
    public static string FourCCToString(int code)
    {
        char[] chars = new char[4];
        for (int i = 0; i < 4; i++)
        {
            chars[i] = (char)((code >> (i * 8)) & 0xFF);
        }
        return new string(chars);
    }

    /// <summary>
    /// The four characters of a code for display, the low byte first; a character that does not
    /// print is shown as its value in brackets. For example, 0x55 gives "U[0][0][0]".
    /// </summary>
    public static string FourCCToDisplayString(int code)
    {
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < 4; i++)
        {
            int c = (code >> (i * 8)) & 0xFF;
            if (c >= ' ' && c <= '~')
            {
                builder.Append((char)c);
            }
            else
            {
                builder.AppendFormat("[{0}]", c);
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// The name of a compression or format code: its four characters when all are printable,
    /// otherwise null (a numbered code such as BI_RGB has no name).
    /// </summary>
    public static string GetCodecName(int code)
    {
        string name = FourCCToString(code);
        foreach (char c in name)
        {
            if (c < ' ' || c > '~')
            {
                return null;
            }
        }
        return name;
    }

    #endregion

    #region Chunk data

    public static byte[] ReadBytes(BinaryReader reader, int size)
    {
        return reader.ReadBytes(size);
    }

    /// <summary>
    /// The chunk's data as 32-bit integers; a trailing part shorter than four bytes is not read.
    /// </summary>
    public static int[] ReadArrayInt(BinaryReader reader, int size)
    {
        int[] values = new int[size / 4];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = reader.ReadInt32();
        }
        return values;
    }

    public static HeaderInfo Create(BinaryReader reader, int size)
    {
        HeaderInfo header = new HeaderInfo();
        header.Size        = reader.ReadInt32();
        header.Frames      = reader.ReadInt32();
        header.Steps       = reader.ReadInt32();
        header.Width       = reader.ReadInt32();
        header.Height      = reader.ReadInt32();
        header.BitCount    = reader.ReadInt32();
        header.Planes      = reader.ReadInt32();
        header.DisplayRate = reader.ReadInt32();
        header.Flags       = reader.ReadInt32();
        return header;
    }

    public static MainHeader ReadMainHeader(BinaryReader reader, int size)
    {
        MainHeader header = new MainHeader();
        header.MicroSecondsPerFrame = reader.ReadInt32();
        header.MaxBytesPerSecond    = reader.ReadInt32();
        header.PaddingGranularity   = reader.ReadInt32();
        header.Flags                = reader.ReadInt32();
        header.TotalFrames          = reader.ReadInt32();
        header.InitialFrames        = reader.ReadInt32();
        header.Streams              = reader.ReadInt32();
        header.SuggestedBufferSize  = reader.ReadInt32();
        header.Width                = reader.ReadInt32();
        header.Height               = reader.ReadInt32();
        return header;
    }

    public static MediaInfoData ReadStreamHeader(BinaryReader reader, int size)
    {
        MediaInfoData header = new MediaInfoData();
        header.Type                = FourCCToString(reader.ReadInt32()).TrimEnd('\0');
        header.Handler             = FourCCToString(reader.ReadInt32()).TrimEnd('\0');
        header.Flags               = reader.ReadInt32();
        header.Priority            = reader.ReadInt16();
        header.Language            = reader.ReadInt16();
        header.InitialFrames       = reader.ReadInt32();
        header.Scale               = reader.ReadInt32();
        header.Rate                = reader.ReadInt32();
        header.Start               = reader.ReadInt32();
        header.Length              = reader.ReadInt32();
        header.SuggestedBufferSize = reader.ReadInt32();
        header.Quality             = reader.ReadInt32();
        header.SampleSize          = reader.ReadInt32();
        return header;
    }

    #endregion

    #region Format buffers

    /// <summary>
    /// Reads a WAVEFORMATEX at the offset. A 16-byte WAVEFORMAT has no size field and gets no
    /// extra bytes; the extra bytes stop at the end of the buffer.
    /// </summary>
    public static ImageHeader ReadWaveFormat(byte[] data, int offset)
    {
        ImageHeader header = new ImageHeader();
        header.FormatTag      = BitConverter.ToInt16(data, offset);
        header.Channels       = BitConverter.ToInt16(data, offset + 2);
        header.SamplesPerSec  = BitConverter.ToInt32(data, offset + 4);
        header.AvgBytesPerSec = BitConverter.ToInt32(data, offset + 8);
        header.BlockAlign     = BitConverter.ToInt16(data, offset + 12);
        header.BitsPerSample  = BitConverter.ToInt16(data, offset + 14);
        int extraSize = 0;
        if (data.Length >= offset + 18)
        {
            extraSize = Math.Min(BitConverter.ToUInt16(data, offset + 16), data.Length - offset - 18);
        }
        header.ExtraData = new byte[extraSize];
        Array.Copy(data, offset + 18, header.ExtraData, 0, extraSize);
        return header;
    }

    /// <summary>
    /// Reads the BITMAPINFOHEADER at the offset.
    /// </summary>
    public static StreamHelper.BitmapInfoHeader ReadBitmapInfoHeader(byte[] data, int offset)
    {
        StreamHelper.BitmapInfoHeader header = new StreamHelper.BitmapInfoHeader();
        header.Size          = BitConverter.ToInt32(data, offset);
        header.Width         = BitConverter.ToInt32(data, offset + 4);
        header.Height        = BitConverter.ToInt32(data, offset + 8);
        header.Planes        = BitConverter.ToInt16(data, offset + 12);
        header.BitCount      = BitConverter.ToInt16(data, offset + 14);
        header.Compression   = BitConverter.ToInt32(data, offset + 16);
        header.SizeImage     = BitConverter.ToInt32(data, offset + 20);
        header.XPelsPerMeter = BitConverter.ToInt32(data, offset + 24);
        header.YPelsPerMeter = BitConverter.ToInt32(data, offset + 28);
        header.ClrUsed       = BitConverter.ToInt32(data, offset + 32);
        header.ClrImportant  = BitConverter.ToInt32(data, offset + 36);
        return header;
    }

    #endregion

    #region Files

    /// <summary>
    /// Copies the stream from its position to the end into a new file at the path, reporting the
    /// bytes to the callback. False when the callback stops the copy; the file is left as it is.
    /// </summary>
    public static bool SaveToFile(Stream stream, string path, ProcessCallback callback)
    {
        ExtractionProgress progress = callback == null ? null : new ExtractionProgress(path);
        using (Stream output = File.Create(path))
        {
            return new StreamCopier(stream).CopyTo(output, progress, callback);
        }
    }

    #endregion
}

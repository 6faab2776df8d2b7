/*
 * Represents a media file on disk that can be opened through native FFmpeg format calls for
 * streams, properties and decoders, or read as raw bytes or text. Every stream or property
 * accessor calls Clear first, which opens the native context on first need, so callers need no
 * separate open step. CloseInput releases that context and, for instances built from a stream or
 * byte array, deletes the temporary file. ToString picks a rendering from the output format code.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using ZenviNex;

internal sealed class MediaFile : IBlockSource, IRecordCollection, ICloneable, IDisposable, IAssetSource
{
    /// <summary>
    /// Set only by the constructor used for temporary files; when true, CloseInput deletes the file
    /// and clears the path.
    /// </summary>
    private readonly bool _deleteAfterDispose;
    private bool _disposed;
    /// <summary>
    /// Native format context; IntPtr.Zero means not yet opened or already closed, and Clear reopens
    /// it from the path when needed.
    /// </summary>
    private IntPtr _nativeContext;
    private string _fileName;
    /// <summary>
    /// Selects the ToString rendering; zero, the default left by the first two constructors, falls
    /// through to the format description.
    /// </summary>
    private readonly int _outputFormat;

    public MediaFile(string fileName)
    {
        _fileName = fileName;
    }

    public MediaFile(string fileName, bool deleteAfterDispose)
    {
        _fileName = fileName;
        _deleteAfterDispose = deleteAfterDispose;
    }

    public MediaFile(string fileName, int outputFormat)
    {
        _fileName = fileName;
        _outputFormat = outputFormat;
    }

    private static readonly string SResourcePrefix = ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));

    /// <summary>
    /// The finalizer passes false, so it neither closes the native context nor deletes the
    /// temporary file; only an explicit Dispose does that.
    /// </summary>
    ~MediaFile()
    {
        Dispose(false);
    }

    #region IDisposable Members

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    #region ICloneable Members

    /// <summary>
    /// The clone shares only the path: it opens its own context lazily, has output format zero and
    /// never deletes the file.
    /// </summary>
    public object Clone()
    {
        return new MediaFile(_fileName);
    }

    #endregion

    /// <summary>
    /// Can be called more than once, since each resource is reset after release: the context to
    /// IntPtr.Zero and, after deletion, the path to null.
    /// </summary>
    public void CloseInput()
    {
        if (_nativeContext != IntPtr.Zero)
        {
            AvFormat.av_close_input_file(_nativeContext);
            _nativeContext = IntPtr.Zero;
        }
        if (_deleteAfterDispose && _fileName != null)
        {
            FileUtilities.DeleteFileIfExists(_fileName);
            _fileName = null;
        }
    }

    private void Dispose(bool disposing)
    {
        if (_disposed)
            return;
        if (disposing)
        {
            this.CloseInput();
        }
        _disposed = true;
    }

    /// <summary>
    /// Copies the stream into a new unique temporary file and returns an instance that owns it and
    /// deletes it on close; returns null when ArrayCodec.SaveToFile reports failure.
    /// </summary>
    public static MediaFile FromStream(Stream stream, string fileExtension, ProcessCallback callback)
    {
        const string value = null;
        const string directory = null;
        string tempFileName = FileUtilities.CreateUniqueTempFileName(directory, value, fileExtension, true);
        if (ArrayCodec.SaveToFile(stream, tempFileName, callback))
        {
            return new MediaFile(tempFileName, true);
        }
        return null;
    }

    public static MediaFile FromBytes(byte[] data, string fileExtension)
    {
        const string value = null;
        const string directory = null;
        string tempFileName = FileUtilities.CreateUniqueTempFileName(directory, value, fileExtension, true);
        using (Stream stream = System.IO.File.Create(tempFileName))
        {
            stream.Write(data, 0, data.Length);
        }
        return new MediaFile(tempFileName, true);
    }

    /// <summary>
    /// Returns the raw native context without opening it, so the result is IntPtr.Zero until some
    /// accessor has called Clear.
    /// </summary>
    public IntPtr GetCount()
    {
        return _nativeContext;
    }

    public string GetFilePath()
    {
        return _fileName;
    }

    public IImageFrame Load()
    {
        return GetFirstView();
    }

    public IList GetItems()
    {
        this.Clear();
        return ImageInfoUpdater.GetStreams(_nativeContext);
    }

    public VideoReader GetFirstView()
    {
        this.Clear();
        return new VideoReader(this);
    }

    public AudioDecoder GetFirstRegion()
    {
        this.Clear();
        return new AudioDecoder(this);
    }

    public VideoReader GetViewAt(int index, int count)
    {
        this.Clear();
        return new VideoReader(this, index, count);
    }

    public AudioDecoder GetRegionAt(int index, int count)
    {
        this.Clear();
        return new AudioDecoder(this, index, count);
    }

    public void AddInfo(ImageInfoDataSet dataSet)
    {
        this.Clear();
        ImageInfoDataSet.MediaPropertiesDataTable mediaProperties = dataSet.MediaProperties;
        ImageInfoUpdater.FillMediaProperties(mediaProperties, _nativeContext);
    }

    /// <summary>
    /// Allocates a format context, opens the file and reads its stream information. The status
    /// variable drives cleanup: the finally block closes the context only when opening or probing
    /// returned a negative code, so a successful result stays open for the caller.
    /// </summary>
    private static IntPtr __OpenInputWithStreamInfoInternal(string fileName)
    {
        int num = 0;
        FfmpegHelper.RegisterFormats();
        IntPtr intPtr = AvFormat.av_alloc_format_context();
        IntPtr result;
        try
        {
            if (intPtr == IntPtr.Zero)
            {
                throw new OutOfMemoryException();
            }
            num = AvFormat.av_open_input_file(ref intPtr, fileName, IntPtr.Zero, 0, IntPtr.Zero);
            if (num < 0)
            {
                throw new InvalidOperationException(ApplicationUtilities.FormatResourceString(SResourcePrefix, StringTable.LookupString(-1936657970), fileName));
            }
            num = AvFormat.av_find_stream_info(intPtr);
            if (num < 0)
            {
                throw new InvalidOperationException(ApplicationUtilities.GetResourceString(SResourcePrefix, StringTable.LookupString(-1936658019)));
            }
            result = intPtr;
        }
        finally
        {
            if (num < 0 && IntPtr.Zero != intPtr)
            {
                AvFormat.av_close_input_file(intPtr);
            }
        }
        return result;
    }

    public byte[] GetBytes()
    {
        byte[] array = null;
        using (Stream stream = File.OpenRead(_fileName))
        {
            Stream stream2 = stream;
            array = new byte[stream2.Length];
            Stream stream3 = stream;
            stream3.Read(array, 0, array.Length);
        }
        return array;
    }

    public void Clear()
    {
        if (_nativeContext == IntPtr.Zero)
        {
            _nativeContext = __OpenInputWithStreamInfoInternal(_fileName);
        }
    }

    protected string GetFormatName()
    {
        this.Clear();
        return ImageInfoUpdater.DescribeFormat(_nativeContext);
    }

    protected string DecodeDefault()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        Encoding @default = Encoding.Default;
        return @default.GetString(array, 0, array.Length);
    }

    protected string DecodeOem()
    {
        // Uses the OEM code page of the current culture, so the same bytes can decode differently
        // under other regional settings.
        Encoding encoding = Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage);
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        return encoding.GetString(array, 0, array.Length);
    }

    protected string DecodeUtf7()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        Encoding uTF = Encoding.UTF7;
        return uTF.GetString(array, 0, array.Length);
    }

    protected string DecodeUtf8()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        Encoding uTF = Encoding.UTF8;
        return uTF.GetString(array, 0, array.Length);
    }

    protected string DecodeUnicode()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        Encoding unicode = Encoding.Unicode;
        return unicode.GetString(array, 0, array.Length);
    }

    protected string DecodeBigEndianUnicode()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        Encoding bigEndianUnicode = Encoding.BigEndianUnicode;
        return bigEndianUnicode.GetString(array, 0, array.Length);
    }

    /// <summary>
    /// Prints sixteen bytes per line as space-separated hex pairs, with the last row, partial or
    /// full, written after the loop.
    /// </summary>
    protected string FormatHexDump()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        int num = 0;
        // The loop stops while bytes remain for the tail call. With 40 bytes the limit is 24, rows
        // start at 0 and 16, and the tail prints bytes 32 to 39; with 32 bytes only row 0 loops
        // and the tail prints 16 to 31.
        int num2 = array.Length - 16;
        StringWriter stringWriter = new StringWriter();
        try
        {
            while (num < num2)
            {
                string text = BitConverter.ToString(array, num, 16);
                stringWriter.WriteLine(text.Replace('-', ' '));
                num += 16;
            }
            string text2 = BitConverter.ToString(array, num);
            stringWriter.WriteLine(text2.Replace('-', ' '));
            return stringWriter.ToString();
        }
        finally
        {
            if (stringWriter != null)
            {
                stringWriter.Dispose();
            }
        }
    }

    public bool SaveAs(string fileName)
    {
        return Contains(fileName);
    }

    /// <summary>
    /// Copies the current file to the given path, overwriting an existing file; returns true
    /// whenever File.Copy does not throw.
    /// </summary>
    public bool Contains(string fileName)
    {
        string fileName2 = _fileName;
        File.Copy(fileName2, fileName, true);
        return true;
    }

    /// <summary>
    /// Returns the output format code passed to the constructor, not a file or stream length.
    /// </summary>
    public int GetLength()
    {
        return _outputFormat;
    }

    /// <summary>
    /// Codes 1 to 7 select the hex dump or a text decoding, for example 7 decodes as UTF-8; any
    /// other value, including zero, opens the native context and returns its format description.
    /// </summary>
    public override string ToString()
    {
        int outputFormat = _outputFormat;
        switch (outputFormat)
        {
            case 1:
                return this.FormatHexDump();
            case 2:
                return DecodeDefault();
            case 3:
                return this.DecodeUnicode();
            case 4:
                return this.DecodeBigEndianUnicode();
            case 5:
                return DecodeOem();
            case 6:
                return this.DecodeUtf7();
            case 7:
                return DecodeUtf8();
            default:
                return this.GetFormatName();
        }
    }
}

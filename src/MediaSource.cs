/*
 * Holds an audio/video file as an in-memory byte buffer and opens it on demand as a native
 * libavformat format context. The bytes live in BinaryDocumentBase. Clear opens the context from
 * them when none is open, and each accessor that needs the context calls Clear first. CloseInput
 * releases the handle and is reached from both Dispose and the finalizer; a later accessor call
 * opens a new one. The static factories read a stream or file fully into memory before
 * constructing the source.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;

using ZenviNex;

internal sealed class MediaSource : BinaryDocumentBase, IRecordCollection, ICloneable, IDisposable, IAssetSource
{
    private bool disposed;                      // To detect redundant calls
    private IntPtr formatContext;              // Video file information (AVFormatContext *)

    /// <summary>
    /// Used as the probe file name and in error messages. It is null when the source comes from the
    /// buffer-only constructor or from Open(Stream).
    /// </summary>
    private readonly string legacyFilePath;

    /// <summary>
    /// Resolved once when the type loads and used by every error message in OpenFileStream.
    /// </summary>
    private static readonly string resourceName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));

    public MediaSource(byte[] buffer) : base(buffer, 0)
    {
    }

    public MediaSource(string filePath, byte[] buffer) : base(buffer, 0)
    {
        legacyFilePath = filePath;
    }

    /// <summary>
    /// Calls Dispose(false), which still closes the native context because that context is
    /// unmanaged.
    /// </summary>
    ~MediaSource()
    {
        this.Dispose(false);
    }

    #region IDispose Method Implementations

    /// <summary>
    /// This code added to correctly implement the disposable pattern.
    /// </summary>
    public void Dispose()
    {
        // Do not change the code. Put cleanup code in Dispose(bool disposing) below.
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    #region ICloneable Method Implementations

    public object Clone()
    {
        // The copy gets the same path and the bytes from GetBytes but no native context; it opens
        // its own the first time Clear runs.
        return new MediaSource(this.legacyFilePath, base.GetBytes());
    }

    #endregion

    #region Input Methods

    /// <summary>
    /// This method is used to close the opened input format context.
    /// </summary>
    public void CloseInput()
    {
        // Zeroing the field makes repeated calls no-ops and lets Clear open the context again
        // later.
        if (IntPtr.Zero != formatContext)
        {
            AvFormat.av_close_input_file(formatContext);
            formatContext = IntPtr.Zero;
        }
    }

    #endregion

    #region IDisposable Member

    // Dispose(bool disposing) executes in two distinct scenarios.
    // If disposing equals true, the method has been called directly
    // or indirectly by a user's code.
    // If disposing equals false, the method has been called by the
    // runtime from inside the finalizer.
    // The native input context is closed in both.
    private void Dispose(bool disposing)
    {
        // Check to see if Dispose has already been called.
        if (!this.disposed)
        {
            CloseInput();
        }
        // Only Dispose(bool) reads this flag, so a later accessor can still reopen the context
        // through Clear.
        this.disposed = true;
    }

    #endregion

    /// <summary>
    /// Passes null as the name, so the source has no file path for probing or messages.
    /// </summary>
    public static MediaSource Open(Stream stream)
    {
        return FromStream(stream, null, null);
    }

    /// <summary>
    /// Opens an audio/video file for reading.
    /// </summary>
    public static MediaSource FromStream(Stream stream, string formatName, ProcessCallback utility)
    {
        // Reads the whole stream into memory; a null buffer makes this method return null instead
        // of throwing.
        byte[] buffer = FileUtilities.ReadStreamWithProgress(stream, formatName, utility);

        if (buffer == null)
        {
            return null;
        }

        // formatName becomes the legacy path; FromFile passes the real file name here.
        return new MediaSource(formatName, buffer);
    }

    public static MediaSource OpenFile(string fileName)
    {
        return FromFile(fileName, null);
    }

    /// <summary>
    /// Opens an audio/video file for reading.
    /// </summary>
    public static MediaSource FromFile(string fileName, ProcessCallback utility)
    {
        MediaSource file = null;
        // The file is closed as soon as its bytes are in memory, and the source keeps only the
        // buffer and the name.
        using (Stream stream = File.OpenRead(fileName))
        {
            file = MediaSource.FromStream(stream, fileName, utility);
        }
        return file;
    }


    #region Public Properties

    /// <summary>
    /// Returns the raw context pointer, which is IntPtr.Zero before Clear has opened it and after
    /// CloseInput.
    /// </summary>
    public IntPtr GetCount()
    {
        return formatContext;
    }

    public IImageFrame Load()
    {
        return GetFirstView();
    }

    public IList GetItems()
    {
        Clear();

        return ImageInfoUpdater.GetStreams(formatContext);
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Acts as the on-demand opener: it builds the native context from the buffer only when none is
    /// open, so repeated calls do no native work.
    /// </summary>
    public void Clear()
    {
        if (formatContext == IntPtr.Zero)
        {
            formatContext = OpenFileStream(legacyFilePath, GetBytes());
        }
    }

    public VideoReader GetFirstView()
    {
        Clear();

        return new VideoReader(this);
    }

    public AudioDecoder GetFirstRegion()
    {
        Clear();

        return new AudioDecoder(this);
    }

    public VideoReader GetViewAt(int streamIndex, int frameIndex)
    {
        Clear();

        return new VideoReader(this, streamIndex, frameIndex);
    }

    public AudioDecoder GetRegionAt(int streamIndex, int frameIndex)
    {
        Clear();

        return new AudioDecoder(this, streamIndex, frameIndex);
    }

    public void AddInfo(ImageInfoDataSet info)
    {
        Clear();

        ImageInfoUpdater.FillMediaProperties(info.MediaProperties, formatContext);
    }

    #endregion

    #region Utility implementation Methods

    /// <summary>
    /// Builds the context over the buffer in four steps: wrap the buffer as an IO context, detect
    /// the format, allocate and open the format context on that IO, then read stream info. A
    /// negative return from any native call counts as failure. A null buffer throws before anything
    /// native is created.
    /// </summary>
    static IntPtr OpenFileStream(string fileName, byte[] buffer)
    {
        if (buffer == null)
        {
            throw new ArgumentNullException(StringTable.LookupString(-1936521004));
        }

        int errorCode = 0;

        FfmpegHelper.RegisterFormats();

        IntPtr formatContext = IntPtr.Zero;
        IntPtr ioFile = IntPtr.Zero;

        try
        {
            errorCode = AvFormat.url_open_buf(out ioFile, buffer, buffer.Length, 0);

            if (errorCode < 0)
            {
                throw new InvalidOperationException(ApplicationUtilities.FormatResourceString(resourceName, StringTable.LookupString(-1936657970), new object[] { fileName }));
            }

            // Probe data points at the IO context's own buffer, so detection examines the bytes
            // that layer holds.
            AvFormat.AVProbeData probe = new AvFormat.AVProbeData();
            probe.filename = String.Empty;
            if (fileName != null)
            {
                probe.filename = fileName;
            }

            AvUtil.AVIOContext ioContext = (AvUtil.AVIOContext) Marshal.PtrToStructure(ioFile, typeof (AvUtil.AVIOContext));

            probe.buf_size = ioContext.buffer_size;
            probe.buf = ioContext.buffer;

            // A zero pointer means no format matched the probe data, so av_probe_input_buffer
            // below tries again through the IO context.
            IntPtr pInputFormat = AvFormat.av_probe_input_format(ref probe, 0);

            // Prepare for detection
            if (pInputFormat == IntPtr.Zero)
            {
                errorCode = AvFormat.av_probe_input_buffer(ioFile, ref pInputFormat, fileName, IntPtr.Zero, 0, 0);
                if (errorCode < 0)
                {
                    throw new InvalidOperationException(ApplicationUtilities.GetResourceString(resourceName, StringTable.LookupString(-1936657970)));
                }
            }

            formatContext = AvFormat.av_alloc_format_context();

            if (formatContext == IntPtr.Zero)
            {
                // Making errorCode negative before throwing lets the finally block close the IO
                // context that was already opened.
                errorCode = -1;
                throw new OutOfMemoryException();
            }

            errorCode = AvFormat.av_open_input_stream(ref formatContext, ioFile, fileName, pInputFormat, IntPtr.Zero);
            
            if (errorCode < 0)
            {
                throw new InvalidOperationException(ApplicationUtilities.GetResourceString(resourceName, StringTable.LookupString(-1936657970)));
            }

            errorCode = AvFormat.av_find_stream_info(formatContext);
            
            if (errorCode < 0)
            {
                throw new InvalidOperationException(ApplicationUtilities.GetResourceString(resourceName, StringTable.LookupString(-1936658019)));
            }
        }
        finally
        {
            // Cleanup runs only on failure. On success, the caller receives both native objects
            // through the returned context, which CloseInput later closes.
            if (errorCode < 0)
            {
                if (IntPtr.Zero != formatContext)
                {
                    AvFormat.av_close_input_file(formatContext);
                }
                if (IntPtr.Zero != ioFile)
                {
                    AvFormat.url_fclose(ioFile);
                }
            }
        }
        return formatContext;
    }

    protected override string ReadText()
    {
        Clear();

        return ImageInfoUpdater.DescribeFormat(formatContext);
    }

    /// <summary>
    /// Writes the raw buffer to filePath through Contains, creating or overwriting the file. It
    /// returns true once the write finishes, and I/O failures surface as exceptions.
    /// </summary>
    public bool SaveAs(string filePath)
    {
        return Contains(filePath);
    }

    public bool Contains(string filePath)
    {
        using (Stream stream = File.Create(filePath))
        {
            stream.Write(GetBytes(), 0, GetBytes().Length);
        }
        return true;
    }

    #endregion
}

/*
 * Presents one video stream of a media container as a sequence of still frames, using the
 * FFmpeg-style native bindings AvFormat, AvCodec and SwScale. The constructor reads container
 * metadata and the stream's timing, opens the stream's decoder and decodes a first picture into a
 * native buffer kept in _pictFrame. Navigation methods turn a frame index into a stream timestamp,
 * seek backward, flush the decoder and decode forward to the target. They then swap in the new
 * picture and record the stream position. Image queries convert the held picture to a bitmap once
 * and cache it in _cachedFrame until the next move releases it. Dispose(true) frees the native
 * picture, closes the codec and disposes the source.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using ZenviNex;

[DefaultMember("Item")]
internal sealed class VideoReader : IEnumerable, ICloneable, IDisposable, IImageFrame, ISheetCollection {
    /// <summary>
    /// Flag value for av_seek_frame: 1 asks for the nearest key frame at or before the target
    /// timestamp, so decoding can run forward from there.
    /// </summary>
    private const int SeekFlagBackward = 1;
    /// <summary>
    /// Flag value for av_seek_frame: 4 lets the seek land on a non-key frame. IsIndexed uses it
    /// when rewinding.
    /// </summary>
    private const int SeekFlagAny = 4;

    private bool disposed;
    private string _name;
    private string _creator;
    private string _longName;
    private long _fileSize;
    private long _videoDuration;
    /// <summary>
    /// Length of one stream tick as a rational. Frame indices and microsecond values are converted
    /// through it; a zero denominator makes the microsecond getters return raw ticks.
    /// </summary>
    private AvUtil.Rational _timebase;
    /// <summary>
    /// Frame rate of the stream (r_frame_rate). Together with _timebase it converts between frame
    /// numbers and ticks.
    /// </summary>
    private AvUtil.Rational _framebase;
    /// <summary>
    /// Stream start in ticks. It stays 0 when neither the stream nor the container gives one, and
    /// every frame-to-timestamp conversion is offset by it.
    /// </summary>
    private long _startTime;
    /// <summary>
    /// Stays -1 unless a video decoder was opened; SeekFrame and the packet filter in
    /// DecodeImageBuffer rely on it.
    /// </summary>
    private int _streamNo = -1;
    private int _audioStreamNo = -1;
    private string _title;
    private string _artist;
    private string _copyright;
    private string _comment;
    /// <summary>
    /// Frame count from the stream header, or derived from the duration when the header gives 0; it
    /// may still be 0 when neither is known.
    /// </summary>
    private long _totalFrames;
    /// <summary>
    /// Index of the picture held in _pictFrame. It starts at 0 because the constructor decodes the
    /// first picture.
    /// </summary>
    private int _currFrame;
    /// <summary>
    /// cur_dts of the video stream right after the held picture was decoded. IsReadOnly compares it
    /// with the live value to notice that something else has moved the stream.
    /// </summary>
    private long _streamPosition;
    private int _bpp;
    private int _pixelFmt = -1;
    private string _codecVideoName;
    private int _width;
    private int _height;
    /// <summary>
    /// Bitmap built from _pictFrame on first demand. Each navigation method disposes it before it
    /// replaces the picture.
    /// </summary>
    private IImageFrame _cachedFrame;
    private IImageFactory _factory;
    /// <summary>
    /// Native picture owned by this reader: a frame struct plus separately allocated planes. Both
    /// are freed in SetPictFrame and FreeNativeHandles.
    /// </summary>
    private IntPtr _pictFrame;
    /// <summary>
    /// Codec context of the opened video stream. It is set only after avcodec_open succeeds, so
    /// FreeNativeHandles closes only a codec that was actually opened.
    /// </summary>
    private IntPtr _pCodecCtx;
    /// <summary>
    /// Source of the native format context (through GetCount) and of the cloned views. The reader
    /// disposes it in FreeNativeHandles.
    /// </summary>
    private IRecordCollection _frameSource;

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="VideoReader"/> class.
    /// </summary>
    /// <param name="frameSource">The source.</param>
    public VideoReader(IRecordCollection frameSource)
        : this(frameSource, -1, -1) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="VideoReader"/> class.
    /// </summary>
    /// <param name="frameSource">The source.</param>
    /// <param name="videoStreamIndex">Index of the video stream.</param>
    /// <param name="audioStreamIndex">Index of the audio stream.</param>
    public VideoReader(IRecordCollection frameSource, int videoStreamIndex, int audioStreamIndex) {
        // Must be assigned before initialization, because InitializeFormatContext reaches the
        // format context through GetFormatContext, which reads this field.
        _frameSource = frameSource;
        InitializeFormatContext(videoStreamIndex, audioStreamIndex);
    }

    /// <summary>
    /// Resource name under which all error messages thrown here are looked up.
    /// </summary>
    private static readonly string resourceName = ResourceHelper.GetResourceName("MediaFile");

    /// <summary>
    /// Names of pixel formats that CreateFrame converts to its 24-bit target. They are compared
    /// against FfmpegHelper.GetPixelFormatName of the stream format, and the last entry is the same
    /// lookup used as the 24-bit target name.
    /// </summary>
    private static readonly string[] Rgb24Formats = {
        StringTable.LookupString(-1936658781), StringTable.LookupString(-1936658761),
        StringTable.LookupString(-1936660205), StringTable.LookupString(-1936660186),
        StringTable.LookupString(-1936660179), StringTable.LookupString(-1936660163),
        StringTable.LookupString(-1936659347), StringTable.LookupString(-1936658757),
        StringTable.LookupString(-1936660103), StringTable.LookupString(-1936660212),
        StringTable.LookupString(-1936658607), StringTable.LookupString(-1936660001),
        StringTable.LookupString(-1936660289), StringTable.LookupString(-1936658573)
    };

    /// <summary>
    /// Pixel format names converted to a 16-bit 555 bitmap. The second entry doubles as the
    /// conversion target name.
    /// </summary>
    private static readonly string[] Rgb555Formats = {
        StringTable.LookupString(-1936660761), StringTable.LookupString(-1936658610),
        StringTable.LookupString(-1936660456), StringTable.LookupString(-1936660760),
        StringTable.LookupString(-1936660474), StringTable.LookupString(-1936660437)
    };

    /// <summary>
    /// Pixel format names converted to a 16-bit 565 bitmap. The second entry doubles as the
    /// conversion target name.
    /// </summary>
    private static readonly string[] Rgb565Formats = {
        StringTable.LookupString(-1936660739), StringTable.LookupString(-1936658592),
        StringTable.LookupString(-1936660422), StringTable.LookupString(-1936660850),
        StringTable.LookupString(-1936660471), StringTable.LookupString(-1936660275)
    };

    /// <summary>
    /// Pixel format names converted to a 32-bit bitmap, with ARGB chosen only when the picture
    /// reports alpha. The first entry is the conversion target name.
    /// </summary>
    private static readonly string[] Rgb32Formats = {
        StringTable.LookupString(-1936658681), StringTable.LookupString(-1936660845),
        StringTable.LookupString(-1936659354), StringTable.LookupString(-1936660322),
        StringTable.LookupString(-1936660312), StringTable.LookupString(-1936660315),
        StringTable.LookupString(-1936660260), StringTable.LookupString(-1936660887),
        StringTable.LookupString(-1936660241), StringTable.LookupString(-1936660872)
    };

    /// <summary>
    /// Pixel format names converted to a 48-bit bitmap. The first entry is the conversion target
    /// name.
    /// </summary>
    private static readonly string[] Rgb48Formats = {
        StringTable.LookupString(-1936658677), StringTable.LookupString(-1936660825),
        StringTable.LookupString(-1936660019), StringTable.LookupString(-1936660823)
    };

    /// <summary>
    /// Initializes the format context. Reads the container details, opens the decoder
    /// of the video stream and decodes the first frame.
    /// </summary>
    private void InitializeFormatContext(int videoStreamIndex, int audioStreamIndex) {
        IntPtr source = GetFormatContext();
        // The native structs are copied into managed values, so any change made here does not
        // reach native memory unless it is written back.
        AvFormat.FormatContext ctx = (AvFormat.FormatContext)Marshal.PtrToStructure(source, typeof(AvFormat.FormatContext));
        AvFormat.FormatInfo info = (AvFormat.FormatInfo)Marshal.PtrToStructure(ctx.iformat, typeof(AvFormat.FormatInfo));
        _creator = info.long_name;
        _name = info.name;
        _longName = info.isj;

        // Metadata fields arrive as fixed byte buffers. Trailing NUL padding is trimmed after
        // UTF-8 decoding, and fields that are null leave their string field null.
        Encoding encoding = Encoding.UTF8;
        if (ctx.title != null)
            _title = encoding.GetString(ctx.title).TrimEnd('\0');
        if (ctx.author != null)
            _artist = encoding.GetString(ctx.author).TrimEnd('\0');
        if (ctx.iul != null)
            _copyright = encoding.GetString(ctx.iul).TrimEnd('\0');
        if (ctx.comment != null)
            _comment = encoding.GetString(ctx.comment).TrimEnd('\0');

        _fileSize = ctx.file_size;

        // A negative index asks for automatic selection of the video stream.
        if (videoStreamIndex < 0)
            videoStreamIndex = FfmpegHelper.FindVideoStreamIndex(ref ctx);

        if (videoStreamIndex >= 0) {
            if (ctx.streams[videoStreamIndex] != IntPtr.Zero) {
                AvFormat.StreamInfo stream = (AvFormat.StreamInfo)Marshal.PtrToStructure(ctx.streams[videoStreamIndex], typeof(AvFormat.StreamInfo));
                _totalFrames = stream.nb_frames;
                // long.MinValue marks a missing timestamp in these structs, so the start time is
                // left at 0 in that case.
                if (stream.start_time != long.MinValue)
                    _startTime = stream.start_time;

                _videoDuration = stream.duration;
                _timebase = stream.time_base;
                _framebase = stream.r_frame_rate;

                // Without a stream duration, the container's start and duration are used; they are
                // in microseconds. Each value v becomes v * den / (1000000 * num). For example,
                // 2,000,000 µs at 1/90000 gives 180000 ticks, and a known container start replaces
                // the stream start.
                if (_videoDuration == long.MinValue) {
                    if (ctx.start_time != long.MinValue && _timebase.num != 0)
                        _startTime = AvUtil.av_rescale(ctx.start_time, _timebase.den, 1000000L * _timebase.num);
                    if (ctx.duration != long.MinValue && _timebase.num != 0)
                        _videoDuration = AvUtil.av_rescale(ctx.duration, _timebase.den, 1000000L * _timebase.num);
                }

                // Frame count from duration: duration * (timebase.num * framebase.num) /
                // (timebase.den * framebase.den). 180000 ticks at 1/90000 and 25/1 gives 180000 *
                // 25 / 90000 = 50 frames.
                if (_totalFrames == 0L && _videoDuration != long.MinValue && _timebase.den != 0 && _framebase.den != 0) {
                    _totalFrames = AvUtil.av_rescale(_videoDuration, (long)_timebase.num * _framebase.num, (long)_timebase.den * _framebase.den);
                }

                // Without a codec context the method returns with _streamNo still -1 and no
                // decoded picture.
                if (stream.codec != IntPtr.Zero) {
                    AvCodec.CodecContext codecCtx = (AvCodec.CodecContext)Marshal.PtrToStructure(stream.codec, typeof(AvCodec.CodecContext));

                    // Find the decoder for the video stream
                    if (codecCtx.codec_type == 0) {
                        _streamNo = videoStreamIndex;
                        _width = codecCtx.width;
                        _height = codecCtx.height;
                        _pixelFmt = (int)codecCtx.pix_fmt;
                        _bpp = codecCtx.bits_per_coded_sample;

                        // Streams that report no coded sample depth fall back to the bit count of
                        // their pixel format.
                        if (_bpp == 0)
                            _bpp = FfmpegHelper.GetBitsPerPixel(_pixelFmt);

                        if (codecCtx.codec_tag != 0)
                            _codecVideoName = ArrayCodec.FourCCToDisplayString(codecCtx.codec_tag);

                        IntPtr pCodec = AvCodec.avcodec_find_decoder(codecCtx.codec_id);
                        if (pCodec != IntPtr.Zero) {
                            int ret = AvCodec.avcodec_open(stream.codec, pCodec);
                            // A decoder that exists but fails to open is reported as
                            // NotSupportedException, unlike a missing decoder, which is reported
                            // as NotImplementedException.
                            if (ret < 0)
                                throw new NotSupportedException(
                                    ApplicationUtilities.GetResourceString(resourceName, "UnknownError"));

                            _pCodecCtx = stream.codec;
                            _audioStreamNo = audioStreamIndex;
                            // Audio stream lookup order: the index passed in, then an audio stream
                            // tied to the same program as the video, then any audio stream.
                            if (_audioStreamNo < 0)
                                _audioStreamNo = FfmpegHelper.FindProgramAudioStream(source, _streamNo);
                            if (_audioStreamNo < 0)
                                _audioStreamNo = FfmpegHelper.FindAudioStreamIndex(ref ctx);

                            // long.MinValue as lower bound accepts the first picture the decoder
                            // produces, so the reader starts on frame 0.
                            _pictFrame = DecodeImageBuffer(long.MinValue);
                            // Taken after the decode so that IsReadOnly sees the stream as still
                            // sitting at the current frame.
                            _streamPosition = GetStreamPosition();
                            return;
                        }

                        string format = ApplicationUtilities.FormatResourceString(resourceName,
                                                                                  "FormatNotSupported",
                                                                                  _codecVideoName);
                        throw new NotImplementedException(format);
                    }

                    // A stream at the chosen index that is not a video stream ends construction
                    // with InvalidOperationException.
                    throw new InvalidOperationException(
                        ApplicationUtilities.GetResourceString(resourceName, "InitializeFailed"));
                }
            }
        }
        else {
            // With no video stream, the default stream is only inspected to pick the error. A
            // video codec without a decoder throws NotImplementedException; every other case
            // reaches the InvalidOperationException below.
            videoStreamIndex = AvFormat.av_find_default_stream_index(source);
            if (videoStreamIndex >= 0 && ctx.streams[videoStreamIndex] != IntPtr.Zero) {
                AvFormat.StreamInfo stream = (AvFormat.StreamInfo)Marshal.PtrToStructure(ctx.streams[videoStreamIndex], typeof(AvFormat.StreamInfo));
                if (stream.codec != IntPtr.Zero) {
                    AvCodec.CodecContext codecCtx = (AvCodec.CodecContext)Marshal.PtrToStructure(stream.codec, typeof(AvCodec.CodecContext));

                    // Find the decoder for the video stream
                    if (codecCtx.codec_type == 0) {
                        if (codecCtx.codec_tag != 0) {
                            _codecVideoName = ArrayCodec.FourCCToDisplayString(codecCtx.codec_tag);
                        }

                        IntPtr pCodec = AvCodec.avcodec_find_decoder(codecCtx.codec_id);
                        if (pCodec == IntPtr.Zero) {
                            string format = ApplicationUtilities.FormatResourceString(resourceName,
                                                                                      "FormatNotSupported",
                                                                                      _codecVideoName);
                            throw new NotImplementedException(format);
                        }
                    }
                }
            }

            throw new InvalidOperationException(
                ApplicationUtilities.GetResourceString(resourceName, "InitializeFailed"));
        }
    }

    #endregion
    #region Finalizer & Dispose

    /// <summary>
    /// Releases unmanaged resources and performs other cleanup operations before the
    /// <see cref="VideoReader"/> is reclaimed by garbage collection.
    /// </summary>
    ~VideoReader() {
        // The finalizer passes false, so it frees no native handles and only marks the instance
        // disposed.
        Dispose(false);
    }

    /// <summary>
    /// Loads a video from a stream.
    /// </summary>
    /// <param name="stream">The <see cref="System.IO.Stream"/> containing the video data.</param>
    /// <param name="fileName">Name of the file.</param>
    /// <param name="callback">The progress callback.</param>
    /// <returns></returns>
    public static VideoReader FromStream(Stream stream, string fileName, ProcessCallback callback) {
        // The whole stream is read into memory first; a null result is passed on as a null reader.
        byte[] data = FileUtilities.ReadStreamWithProgress(stream, fileName, callback);

        if (data == null)
            return null;

        return FromBytes(data, fileName);
    }

    /// <summary>
    /// Loads a video from a file.
    /// </summary>
    /// <param name="path">A string that contains the name of the file from which to create the <see cref="VideoReader"/>.</param>
    /// <returns></returns>
    public static VideoReader FromFile(string path) {
        // The reader returned is the first view the file source produces.
        MediaFile source = new MediaFile(path);
        return source.GetFirstView();
    }

    /// <summary>
    /// Loads the video from the buffer.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="name">The name.</param>
    /// <returns></returns>
    public static VideoReader FromBytes(byte[] data, string name) {
        // The data and name are wrapped in an in-memory source, and its first view becomes the
        // reader.
        MediaSource source = new MediaSource(name, data);
        return source.GetFirstView();
    }

    /// <summary>
    /// Turns a GDI+ image into a reader by saving it as BMP in memory and loading that through
    /// FromStream; a null image gives null.
    /// </summary>
    public static VideoReader FromImage(Image image) {
        if (image == null) {
            return null;
        }

        VideoReader reader = null;

        int bpp = Image.GetPixelFormatSize(image.PixelFormat);

        using (MemoryStream ms = new MemoryStream()) {
            // 48-bit and 64-bit images are converted down to 24-bit RGB and 32-bit ARGB before
            // saving; other depths are saved as they are.
            switch (bpp) {
            case 48:
                using (Bitmap bitmap48 = ImageUtilities.CreateBitmapWithFormat(image, PixelFormat.Format24bppRgb)) {
                    // save to memory using the Bmp image format
                    ImageUtilities.SaveWithFormat(ms, bitmap48, ImageFormat.Bmp);
                }
                break;

            case 64:
                using (Bitmap bitmap64 = ImageUtilities.CreateBitmapWithFormat(image, PixelFormat.Format32bppArgb)) {
                    ImageUtilities.SaveWithFormat(ms, bitmap64, ImageFormat.Bmp);
                }
                break;

            default:
                ImageUtilities.SaveWithFormat(ms, image, ImageFormat.Bmp);
                break;
            }

            ms.Flush();
            // reset to beginning of stream
            ms.Position = 0;

            // No file name or progress callback exists for an in-memory image.
            reader = FromStream(ms, null, null);
        }

        return reader;
    }

    private void Dispose(bool disposeManagedResources) {
        // Only the first call with true frees anything. disposed is set even on the finalizer
        // path, so a later Dispose(true) after finalization frees nothing.
        if (!this.disposed) {
            if (disposeManagedResources) {
                FreeNativeHandles();
            }
        }
        disposed = true;
    }

    /// <summary>
    /// Disposes the instance of <see cref="VideoReader"/>.
    /// </summary>
    /// <remarks>Releases unmanaged and - optionally - managed resources.</remarks>
    public void Dispose() {
        Dispose(true);
        // tell the GC not to finalize
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Frees the decoded picture, closes the codec and disposes the source.
    /// </summary>
    public void FreeNativeHandles() {
        // Each handle is zeroed or nulled after release, so a second call skips what is already
        // freed.
        ReleaseCachedFrame();

        if (this._pictFrame != IntPtr.Zero) {
            // avpicture_free releases the pixel planes and av_free the frame struct itself,
            // matching the two allocations in GetDecompressedPicture.
            AvCodec.avpicture_free(this._pictFrame);
            AvUtil.av_free(_pictFrame);
            _pictFrame = IntPtr.Zero;
        }

        if (this._pCodecCtx != IntPtr.Zero) {
            AvCodec.avcodec_close(_pCodecCtx);
            _pCodecCtx = IntPtr.Zero;
        }

        if (this._frameSource != null) {
            this._frameSource.Dispose();
            this._frameSource = null;
        }
    }

    #endregion
    #region Helpers

    /// <summary>
    /// Disposes the bitmap built from the previous picture so the next query converts the new one.
    /// </summary>
    private void ReleaseCachedFrame() {
        if (_cachedFrame != null) {
            _cachedFrame.Dispose();
            _cachedFrame = null;
        }
    }

    private int SeekFrame(long timestamp, int flags) {
        IntPtr source = GetFormatContext();
        // The timestamp is in ticks of the video stream, because _streamNo is passed as the stream
        // index.
        return AvFormat.av_seek_frame(source, _streamNo, timestamp, flags);
    }

    /// <summary>
    /// Converts a decoded picture into a bitmap based frame.
    /// </summary>
    /// <param name="picture">The decoded picture.</param>
    /// <returns></returns>
    private IImageFrame CreateFrame(IntPtr picture) {
        // Builds a new bitmap from a native picture without taking ownership of it; callers still
        // free the picture themselves.
        if (picture == IntPtr.Zero) {
            return null;
        }

        int pixelFormat = _pixelFmt;
        int width = _width;
        int height = _height;

        // The alpha check decides between ARGB and RGB for 32-bit formats, and picks the 32-bit
        // ARGB fallback for formats found in none of the lists.
        int hasAlpha = AvCodec.img_get_alpha_info(picture, pixelFormat, width, height);
        string targetFormat;
        PixelFormat bitmapFormat;

        // The stream format name picks both the FFmpeg target format and the matching GDI+ pixel
        // format, so that sws_scale writes exactly the layout the bitmap expects.
        string formatName = FfmpegHelper.GetPixelFormatName(pixelFormat);
        if (Array.IndexOf(Rgb24Formats, formatName) >= 0) {
            targetFormat = StringTable.LookupString(-1936658573);
            bitmapFormat = PixelFormat.Format24bppRgb;
        }
        else if (Array.IndexOf(Rgb555Formats, formatName) >= 0) {
            targetFormat = StringTable.LookupString(-1936658610);
            bitmapFormat = PixelFormat.Format16bppRgb555;
        }
        else if (Array.IndexOf(Rgb565Formats, formatName) >= 0) {
            targetFormat = StringTable.LookupString(-1936658592);
            bitmapFormat = PixelFormat.Format16bppRgb565;
        }
        else if (Array.IndexOf(Rgb32Formats, formatName) >= 0) {
            targetFormat = StringTable.LookupString(-1936658681);
            bitmapFormat = hasAlpha != 0 ? PixelFormat.Format32bppArgb : PixelFormat.Format32bppRgb;
        }
        else if (Array.IndexOf(Rgb48Formats, formatName) >= 0) {
            targetFormat = StringTable.LookupString(-1936658677);
            bitmapFormat = PixelFormat.Format48bppRgb;
        }
        else if (hasAlpha != 0) {
            targetFormat = StringTable.LookupString(-1936658681);
            bitmapFormat = PixelFormat.Format32bppArgb;
        }
        else {
            targetFormat = StringTable.LookupString(-1936658573);
            bitmapFormat = PixelFormat.Format24bppRgb;
        }

        AvCodec.PictureInfo pict = (AvCodec.PictureInfo)Marshal.PtrToStructure(picture, typeof(AvCodec.PictureInfo));
        int targetPixelFormat = FfmpegHelper.GetPixelFormatByName(targetFormat);
        // Source and target sizes are the same, so the context only converts the pixel format. A
        // null context makes the method return null before any bitmap is created.
        IntPtr swsCtx = SwScale.sws_getContext(width, height, pixelFormat, width, height, targetPixelFormat, 1,
                                               IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        if (swsCtx == IntPtr.Zero) {
            return null;
        }

        Bitmap bitmap = new Bitmap(width, height, bitmapFormat);
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmapFormat);

        // The GDI+ bitmap is a single packed plane, so only the first destination slot is used.
        // Its stride comes from the locked bitmap, which may include row padding.
        IntPtr[] dstSlice = new IntPtr[] { data.Scan0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero };
        int[] dstStrides = new int[] { data.Stride, 0, 0, 0 };

        // All rows from 0 to height are converted in one call.
        SwScale.sws_scale(swsCtx, pict.data, pict.linesize, 0, height, dstSlice, dstStrides);
        // The scaling context is built and freed on every conversion; none is kept between frames.
        SwScale.sws_freeContext(swsCtx);

        // The pixels are unlocked before the bitmap is wrapped; the wrapper returned holds the
        // bitmap.
        bitmap.UnlockBits(data);

        return new ImageWrapper((Image)bitmap);
    }

    /// <summary>
    /// Reads packets of the video stream until a picture with a time stamp of at least
    /// <paramref name="minPts"/> has been decoded.
    /// </summary>
    /// <param name="minPts">The lowest accepted time stamp.</param>
    /// <returns>The decoded picture or <see cref="IntPtr.Zero"/>.</returns>
    private IntPtr DecodeImageBuffer(long minPts) {
        // Reads packets until it has a picture whose estimated time reaches minPts, and returns a
        // native picture the caller must free. Zero means no picture could be decoded.
        int bytesDecoded = 0;
        int gotPicture = 0;
        long pts = long.MinValue;
        IntPtr buffer = IntPtr.Zero;

        IntPtr source = GetFormatContext();
        AvCodec.CodecContext context = (AvCodec.CodecContext)Marshal.PtrToStructure(_pCodecCtx, typeof(AvCodec.CodecContext));
        // One zeroed packet struct is reused for every read; its payload is released after each
        // iteration and the struct itself in the finally block.
        IntPtr packet = AvUtil.av_mallocz(Marshal.SizeOf(typeof(AvFormat.PacketInfo)));
        try {
            // With long.MinValue the first picture ends the loop. With long.MaxValue (IsAnimated)
            // the loop runs to the end of the stream and keeps only the last picture.
            while (buffer == IntPtr.Zero || pts < minPts) {
                // A negative result means no more packets could be read, which ends the loop.
                bytesDecoded = AvFormat.av_read_frame(source, packet);
                if (bytesDecoded < 0)
                    break;

                AvFormat.PacketInfo pack = (AvFormat.PacketInfo)Marshal.PtrToStructure(packet, typeof(AvFormat.PacketInfo));
                // Packets of other streams are skipped, but their payloads are still freed below.
                if (pack.stream_index == _streamNo) {

                    // The estimate is the end time of the packet: dts 3600 with duration 3600
                    // gives 7200, and a missing duration gives dts + 1. Packets with no dts keep
                    // the previous estimate.
                    if (pack.dts != long.MinValue) {
                        pts = pack.dts;
                        if (pack.duration > 0)
                            pts += pack.duration;
                        else
                            pts++;
                    }

                    IntPtr frame = AvCodec.avcodec_alloc_frame();
                    // The packet pts is stored in the native context before decoding, and the
                    // decoder passes it on to the picture it outputs. GetPresentationTime later
                    // reads it back from the held picture.
                    context.reordered_opaque = pack.pts;
                    Marshal.StructureToPtr(context, _pCodecCtx, false);

                    bytesDecoded = AvCodec.avcodec_decode_video(_pCodecCtx, frame, ref gotPicture, pack.data, pack.size);

                    if (bytesDecoded >= 0) {
                        // The decoder changes native context fields. The context is reread so that
                        // the write before the next packet does not overwrite them with the stale
                        // copy.
                        context = (AvCodec.CodecContext)Marshal.PtrToStructure(_pCodecCtx, typeof(AvCodec.CodecContext));

                        if (gotPicture != 0) {
                            // Only the newest picture is kept; an earlier one decoded in the same
                            // call is freed.
                            if (buffer != IntPtr.Zero) {
                                AvCodec.avpicture_free(buffer);
                                AvUtil.av_free(buffer);
                            }

                            // The decoded frame's planes belong to the decoder and can be reused
                            // by the next decode, so the picture is copied into a buffer this
                            // reader owns.
                            buffer = GetDecompressedPicture(frame, _pixelFmt, _width, _height);
                            AvUtil.av_free(frame);

                            // A picture without any dts counts as reaching the target, which stops
                            // the loop.
                            if (pts == long.MinValue)
                                pts = minPts;
                        }
                        else
                            AvUtil.av_free(frame);
                    }
                    else {
                        // On a decode error the frame and packet payload are freed before
                        // throwing. The finally block still frees the packet struct.
                        AvUtil.av_free(frame);
                        AvCodec.av_free_packet(packet);
                        throw new InvalidOperationException(
                            ApplicationUtilities.GetResourceString(resourceName, "FrameGetFailed"));
                    }
                }

                AvCodec.av_free_packet(packet);
            }
        }
        finally {
            if (packet != IntPtr.Zero)
                AvUtil.av_free(packet);
        }

        // When the packets ran out without a picture, an empty packet drains a picture the decoder
        // may still be holding back.
        if (buffer == IntPtr.Zero) {
            IntPtr frame = AvCodec.avcodec_alloc_frame();
            bytesDecoded = AvCodec.avcodec_decode_video(_pCodecCtx, frame, ref gotPicture, IntPtr.Zero, 0);
            if (bytesDecoded >= 0) {
                if (gotPicture != 0) {
                    buffer = GetDecompressedPicture(frame, _pixelFmt, _width, _height);
                    AvUtil.av_free(frame);
                }
                else {
                    AvUtil.av_free(frame);
                }
            }
            else {
                AvUtil.av_free(frame);
                throw new InvalidOperationException(
                    ApplicationUtilities.GetResourceString(resourceName, "FrameGetFailed"));
            }
        }

        return buffer;
    }

    /// <summary>
    /// Gets the decompressed picture from the frame.
    /// </summary>
    /// <param name="pFrame">The decoded frame.</param>
    /// <param name="fmt">The pixel format.</param>
    /// <param name="width">The width.</param>
    /// <param name="height">The height.</param>
    /// <returns></returns>
    private static IntPtr GetDecompressedPicture(IntPtr pFrame, int fmt, int width, int height) {
        // Allocates a new frame struct and planes in the stream's format. The frame is
        // deinterlaced into them, and a plain copy is made if deinterlacing returns a negative
        // value.
        IntPtr frameBuffer = AvCodec.avcodec_alloc_frame();
        AvCodec.avpicture_alloc(frameBuffer, fmt, width, height);
        if (AvCodec.avpicture_deinterlace(frameBuffer, pFrame, fmt, width, height) < 0)
            AvCodec.av_picture_copy(frameBuffer, pFrame, fmt, width, height);

        // Copying planes does not carry frame metadata, so fields such as pict_type, pts,
        // reordered_opaque and key_frame are copied by hand and written back. GetFrameCount and
        // GetPresentationTime read these fields from the held picture.
        AvCodec.PictureInfo frame = (AvCodec.PictureInfo)Marshal.PtrToStructure(pFrame, typeof(AvCodec.PictureInfo));
        AvCodec.PictureInfo buffer = (AvCodec.PictureInfo)Marshal.PtrToStructure(frameBuffer, typeof(AvCodec.PictureInfo));
        buffer.pict_type = frame.pict_type;
        buffer.bay = frame.bay;
        buffer.baz = frame.baz;
        buffer.pts = frame.pts;
        buffer.reordered_opaque = frame.reordered_opaque;
        buffer.quality = frame.quality;
        buffer.bbo = frame.bbo;
        buffer.bbp = frame.bbp;
        buffer.key_frame = frame.key_frame;
        Marshal.StructureToPtr(buffer, frameBuffer, false);
        return frameBuffer;
    }

    /// <summary>
    /// Returns a new bitmap on every call, unlike GetCachedFrame; the caller owns the result.
    /// </summary>
    protected IImageFrame ReadCurrentFrame() {
        return CreateFrame(_pictFrame);
    }

    protected IImageFrame GetCachedFrame() {
        // The first query after a move converts the held picture. Later queries share the same
        // instance until ReleaseCachedFrame runs.
        if (_cachedFrame == null)
            _cachedFrame = ReadCurrentFrame();

        return _cachedFrame;
    }

    /// <summary>
    /// Takes ownership of the new picture and frees the old one. It does not touch the cached
    /// bitmap, so callers release that first.
    /// </summary>
    private void SetPictFrame(IntPtr picture) {
        if (_pictFrame != IntPtr.Zero) {
            AvCodec.avpicture_free(_pictFrame);
            AvUtil.av_free(_pictFrame);
        }

        _pictFrame = picture;
    }

    /// <summary>
    /// Gets the current position of the video stream.
    /// </summary>
    private long GetStreamPosition() {
        AvFormat.FormatContext ctx = (AvFormat.FormatContext)Marshal.PtrToStructure(GetFormatContext(), typeof(AvFormat.FormatContext));
        // The stream is read only if the index is below the stream count and its pointer is set;
        // otherwise the position reported is 0.
        if (_streamNo < ctx.nb_streams && ctx.streams[_streamNo] != IntPtr.Zero) {
            return ((AvFormat.StreamInfo)Marshal.PtrToStructure(ctx.streams[_streamNo], typeof(AvFormat.StreamInfo))).cur_dts;
        }

        return 0L;
    }

    #endregion
    #region Details

    public void FillInfo(ImageInfoDataSet dataSet) {
        ImageInfoExtractor.AddImageInfo(dataSet, this);
    }

    /// <summary>
    /// Works on a clone of the source, so the new view gets its own native state and does not move
    /// this reader's stream.
    /// </summary>
    public IImageFrame GetImageAt(int videoStreamIndex, int audioStreamIndex) {
        IRecordCollection source = _frameSource.Clone() as IRecordCollection;
        return source.GetViewAt(videoStreamIndex, audioStreamIndex);
    }

    public IImageStream GetColorProfile() {
        // Any exception from the source is swallowed and reported as null. The audio stream is
        // used when one was found, otherwise the source's first region.
        try {
            if (_audioStreamNo >= 0)
                return _frameSource.GetRegionAt(_audioStreamNo, _streamNo);

            return _frameSource.GetFirstRegion();
        }
        catch {
        }

        return null;
    }

    /// <summary>
    /// Gets the settings of the audio and video streams.
    /// </summary>
    /// <returns></returns>
    public MediaSettings GetMediaSettings() {
        // Fills the settings from the audio stream, then the video stream, then picks a Title.
        // Values go to the properties assigned below whatever their names, for example the audio
        // codec id to Width.
        MediaSettings settings = new MediaSettings();
        AvFormat.FormatContext ctx = (AvFormat.FormatContext)Marshal.PtrToStructure(GetFormatContext(), typeof(AvFormat.FormatContext));

        int index = _audioStreamNo;
        if (index < 0)
            index = FfmpegHelper.FindAudioStreamIndex(ref ctx);

        if (index >= 0 && ctx.streams[index] != IntPtr.Zero) {
            AvFormat.StreamInfo stream = (AvFormat.StreamInfo)Marshal.PtrToStructure(ctx.streams[index], typeof(AvFormat.StreamInfo));
            AvCodec.CodecContext codecCtx = (AvCodec.CodecContext)Marshal.PtrToStructure(stream.codec, typeof(AvCodec.CodecContext));
            if (codecCtx.codec_id != 0) {
                settings.Width = (int)codecCtx.codec_id;
                // An audio codec tag of 65534 leaves Height unset.
                if (codecCtx.codec_tag != 65534)
                    settings.Height = codecCtx.codec_tag;
                settings.Author = FfmpegHelper.GetEncoderName(stream.codec);
            }

            settings.BitRate = codecCtx.bit_rate;
            settings.SampleRate = codecCtx.sample_rate;
            // Assigned as shown: sample format to Channels, channel count to BitDepth, channel
            // layout to Duration.
            settings.Channels = (int)codecCtx.sample_fmt;
            settings.BitDepth = codecCtx.channels;
            settings.Duration = codecCtx.channel_layout;
        }

        index = _streamNo;
        if (index < 0)
            index = FfmpegHelper.FindVideoStreamIndex(ref ctx);

        if (index >= 0 && ctx.streams[index] != IntPtr.Zero) {
            AvFormat.StreamInfo stream = (AvFormat.StreamInfo)Marshal.PtrToStructure(ctx.streams[index], typeof(AvFormat.StreamInfo));
            AvCodec.CodecContext codecCtx = (AvCodec.CodecContext)Marshal.PtrToStructure(stream.codec, typeof(AvCodec.CodecContext));
            if (codecCtx.codec_id != 0) {
                // Video codec id and tag are stored in Bitrate and Profile; the Title choice below
                // tests those two properties.
                settings.Bitrate = (int)codecCtx.codec_id;
                settings.Profile = codecCtx.codec_tag;
                settings.Language = FfmpegHelper.GetEncoderName(stream.codec);
            }

            settings.BufferSize = codecCtx.bit_rate;
            settings.FrameRate = new SRational(stream.r_frame_rate.num, stream.r_frame_rate.den);
            settings.FrameSize = new Size(codecCtx.width, codecCtx.height);

            AvUtil.Rational aspect = default(AvUtil.Rational);
            // Display aspect is width * sar.num over height * sar.den, reduced with terms capped
            // at 1048576. For example, 720x576 with SAR 16/15 gives 11520/8640, which reduces to
            // 4/3.
            AvUtil.av_reduce(ref aspect.num, ref aspect.den, codecCtx.width * codecCtx.sample_aspect_ratio.num, codecCtx.height * codecCtx.sample_aspect_ratio.den, 1048576L);
            settings.AspectRatio = new SRational(aspect.num, aspect.den);
            settings.Encoder = FfmpegHelper.GetPixelFormatName((int)codecCtx.pix_fmt);
            settings.Level = codecCtx.has_b_frames;
        }

        // Title depends on the container name and, for some containers, on the video codec id held
        // in Bitrate or the tag held in Profile. Other container names use the name itself.
        string name = _name;
        if (name == StringTable.LookupString(-1936658454)) {
            // The raw codec id values 2 and 146 are tested as they are.
            settings.Title = settings.Bitrate == 2 ? StringTable.LookupString(-1936658553) : _name;
        }
        else if (name == StringTable.LookupString(-1936509776)) {
            settings.Title = settings.Bitrate == 2 ? StringTable.LookupString(-1936660487) : StringTable.LookupString(-1936660504);
        }
        else if (name == StringTable.LookupString(-1936509632)) {
            settings.Title = settings.Bitrate == 146 ? StringTable.LookupString(-1936660624) : StringTable.LookupString(-1936660639);
        }
        else if (name == StringTable.LookupString(-1936509604)) {
            string matching = StringTable.LookupString(-1936660783);
            string other = StringTable.LookupString(-1936660717);
            // For this container, each listed codec matches when its tag in Profile equals one
            // expected value; MPEG-2 accepts tags 97 through 101. H.263 and H.264 get fixed
            // titles, and other codecs get the non-matching title.
            switch ((AvCodec.CodecId)settings.Bitrate) {
            case AvCodec.CodecId.CODEC_ID_MJPEG:
                settings.Title = settings.Profile == 108 ? matching : other;
                break;
            case AvCodec.CodecId.CODEC_ID_PNG:
                settings.Title = settings.Profile == 109 ? matching : other;
                break;
            case AvCodec.CodecId.CODEC_ID_JPEG2000:
                settings.Title = settings.Profile == 110 ? matching : other;
                break;
            case AvCodec.CodecId.CODEC_ID_VC1:
                settings.Title = settings.Profile == 163 ? matching : other;
                break;
            case AvCodec.CodecId.CODEC_ID_DIRAC:
                settings.Title = settings.Profile == 164 ? matching : other;
                break;
            case AvCodec.CodecId.CODEC_ID_MPEG1VIDEO:
                settings.Title = settings.Profile == 106 ? matching : other;
                break;
            case AvCodec.CodecId.CODEC_ID_MPEG2VIDEO:
                settings.Title = settings.Profile > 96 && settings.Profile <= 101 ? matching : other;
                break;
            case AvCodec.CodecId.CODEC_ID_MPEG4:
                settings.Title = settings.Profile == 32 ? matching : other;
                break;
            case AvCodec.CodecId.CODEC_ID_H263:
                settings.Title = StringTable.LookupString(-1936660952);
                break;
            case AvCodec.CodecId.CODEC_ID_H264:
                settings.Title = StringTable.LookupString(-1936660790);
                break;
            default:
                settings.Title = other;
                break;
            }
        }
        else {
            settings.Title = _name;
        }

        return settings;
    }

    public string GetCodecLongName() {
        return _codecVideoName;
    }

    /// <summary>
    /// Create a new <see cref="VideoReader"/> clone instance of this file.
    /// </summary>
    /// <returns></returns>
    public object Clone() {
        // Returns what GetImageAt yields for the current video and audio stream pair, built from a
        // cloned source.
        return GetImageAt(_streamNo, _audioStreamNo);
    }

    public int GetPageCount() {
        // Returns the video stream index, or -1 when no decoder was opened.
        return _streamNo;
    }

    public int GetSheetCount() {
        // Returns the audio stream index, or -1 when none was found.
        return _audioStreamNo;
    }

    public IList GetSheets() {
        return _frameSource.GetItems();
    }

    public IRecordCollection GetContainer() {
        return _frameSource;
    }

    public IntPtr GetFormatContext() {
        // Every native call in this class gets the format context pointer through this source
        // call.
        return _frameSource.GetCount();
    }

    public IntPtr GetFrameBuffer() {
        return _pictFrame;
    }

    public int GetPixelFormatId() {
        return _pixelFmt;
    }

    /// <summary>
    /// Gets the count of frames in this stream.
    /// </summary>
    public int GetTotalFrameCount() {
        // Counts above int.MaxValue are clamped instead of overflowing in Convert.ToInt32.
        if (_totalFrames > int.MaxValue)
            return int.MaxValue;

        return Convert.ToInt32(_totalFrames);
    }

    public int GetHeight() {
        // Returns the index of the held frame.
        return _currFrame;
    }

    public void SetIndex(int index) {
        // Moves to the frame and ignores whether the move succeeded.
        IsFrameValid(index);
    }

    public int GetBitsPerPixel() {
        return _bpp;
    }

    public long GetFileSize() {
        return _fileSize;
    }

    public string GetFileName() {
        // Runs the full GetMediaSettings on every call just to get the Title for the MIME lookup.
        MediaSettings settings = GetMediaSettings();
        return FfmpegHelper.GetFormatMimeType(settings.Title);
    }

    public string GetCreator() {
        return _creator;
    }

    public string GetFormatName() {
        // The long name read from the format info may be null. It is then derived once from the
        // settings Title and kept.
        if (_longName == null) {
            MediaSettings settings = GetMediaSettings();
            _longName = FfmpegHelper.GetFormatLongName(settings.Title);
        }

        return _longName;
    }

    public Size GetSize() {
        return new Size(_width, _height);
    }

    public Point GetOffset() {
        // Delegating queries like this one convert the held picture on first use. With no picture,
        // or a failed conversion, they return a neutral value.
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return Point.Empty;

        return frame.GetOffset();
    }

    public Image GetThumbnail() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return null;

        return frame.GetThumbnail();
    }

    public Icon GetIconImage() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return null;

        return frame.GetIconImage();
    }

    public string GetCaption() {
        return FfmpegHelper.GetPixelFormatName(_pixelFmt);
    }

    public int GetXResolution() {
        // Returns -1 for one specific container name and 0 for all others.
        if (_name == StringTable.LookupString(-1936509570))
            return -1;

        return 0;
    }

    public int GetYResolution() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return -1;

        return frame.GetYResolution();
    }

    public ImageFormat GetImageFormat() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return null;

        return frame.GetImageFormat();
    }

    public IImageFrame Duplicate() {
        return ReadCurrentFrame();
    }

    public IImageFactory GetFactory() {
        if (_factory == null)
            _factory = new ImageOperations(this);

        return _factory;
    }

    public string GetMake() {
        return _title;
    }

    public string GetModel() {
        return _comment;
    }

    public string GetSoftware() {
        return _artist;
    }

    public string GetArtist() {
        return _copyright;
    }

    public string GetCopyright() {
        return null;
    }

    public byte[] GetRawData() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return null;

        return frame.GetRawData();
    }

    public IImageFrame GetCopy() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return null;

        return frame.GetCopy();
    }

    public int GetOrientation() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return 0;

        return frame.GetOrientation();
    }

    public SRational GetExposure() {
        // The frame rate inverted gives the duration of one frame: 25/1 fps becomes 1/25.
        return new SRational(_framebase.den, _framebase.num);
    }

    /// <summary>
    /// Gets the stream position in microseconds.
    /// </summary>
    public long GetTimestamp() {
        // Ticks are scaled to microseconds as ticks * 1000000 * num / den. For example, 180000 at
        // 1/90000 gives 2,000,000 µs. The value is not offset by the start time.
        long position = _streamPosition;
        if (_timebase.den == 0)
            return position;

        return AvUtil.av_rescale(position, 1000000L * _timebase.num, _timebase.den);
    }

    /// <summary>
    /// Gets the presentation time of the current picture in microseconds.
    /// </summary>
    public long GetPresentationTime() {
        long pts = 0L;
        if (_pictFrame != IntPtr.Zero) {
            // reordered_opaque carries the pts of the packet that produced the picture. An unknown
            // value is returned as long.MinValue.
            pts = ((AvCodec.PictureInfo)Marshal.PtrToStructure(_pictFrame, typeof(AvCodec.PictureInfo))).reordered_opaque;
            if (pts == long.MinValue)
                return long.MinValue;

            // The start time is subtracted before scaling. For example, pts 93600 with start 3600
            // at 1/90000 gives 90000 ticks, or 1,000,000 µs.
            if (_startTime != long.MinValue)
                pts -= _startTime;
        }

        if (_timebase.den == 0)
            return pts;

        return AvUtil.av_rescale(pts, 1000000L * _timebase.num, _timebase.den);
    }

    public int GetFrameCount() {
        // Returns the pict_type copied into the held picture, or 0 when there is none.
        if (_pictFrame != IntPtr.Zero)
            return ((AvCodec.PictureInfo)Marshal.PtrToStructure(_pictFrame, typeof(AvCodec.PictureInfo))).pict_type;

        return 0;
    }

    #endregion
    #region Frame-Seek

    /// <summary>
    /// Decodes the frame with the given index without changing the current frame.
    /// </summary>
    /// <param name="index">Index of the frame.</param>
    /// <returns></returns>
    public IImageFrame GetFrame(int index) {
        IntPtr buffer = IntPtr.Zero;
        long frameNo = index;
        // Frame index to stream time: index * (timebase.den * framebase.den) / (timebase.num *
        // framebase.num), offset by the start time. With a 1/90000 time base and 25/1 frames,
        // frame 10 maps to 10 * 90000 / 25 = 36000 ticks after the start.
        long ts = _startTime + AvUtil.av_rescale(frameNo, (long)_timebase.den * _framebase.den, (long)_timebase.num * _framebase.num);
        long seekTs = ts;
        // If nothing can be decoded from a seek point, the seek target steps back one frame at a
        // time while the required time stays at the original target. It stops when the frame
        // number drops below 0.
        while (frameNo >= 0L) {
            // A failed seek gives null. The stream and decoder may already have moved, which
            // IsReadOnly later notices through _streamPosition.
            if (SeekFrame(seekTs, SeekFlagBackward) < 0)
                return null;

            // Flushing drops pictures the decoder buffered from before the seek, so they cannot be
            // mistaken for the target.
            AvCodec.avcodec_flush_buffers(_pCodecCtx);
            buffer = DecodeImageBuffer(ts);
            if (buffer != IntPtr.Zero)
                break;

            seekTs = _startTime + AvUtil.av_rescale(--frameNo, (long)_timebase.den * _framebase.den, (long)_timebase.num * _framebase.num);
        }

        if (buffer == IntPtr.Zero)
            return null;

        // The bitmap is built from the temporary picture, which is then freed because this method
        // does not keep it.
        IImageFrame result = CreateFrame(buffer);
        AvCodec.avpicture_free(buffer);
        AvUtil.av_free(buffer);
        return result;
    }

    /// <summary>
    /// Moves to the frame with the given index.
    /// </summary>
    /// <param name="index">Index of the frame.</param>
    /// <returns></returns>
    public bool IsFrameValid(int index) {
        // Asking for the current index succeeds without decoding anything.
        if (_currFrame == index)
            return true;

        // The cached bitmap is released before any decode. A failed move therefore leaves the old
        // picture in place but without its bitmap.
        ReleaseCachedFrame();
        IntPtr buffer = IntPtr.Zero;
        long frameNo = index;
        long ts = _startTime + AvUtil.av_rescale(frameNo, (long)_timebase.den * _framebase.den, (long)_timebase.num * _framebase.num);
        long seekTs = ts;
        while (frameNo >= 0L) {
            if (SeekFrame(seekTs, SeekFlagBackward) < 0)
                return false;

            AvCodec.avcodec_flush_buffers(_pCodecCtx);
            buffer = DecodeImageBuffer(ts);
            if (buffer != IntPtr.Zero)
                break;

            seekTs = _startTime + AvUtil.av_rescale(--frameNo, (long)_timebase.den * _framebase.den, (long)_timebase.num * _framebase.num);
        }

        if (buffer == IntPtr.Zero)
            return false;

        // Index, position and picture are updated only after a picture was decoded.
        _currFrame = index;
        _streamPosition = GetStreamPosition();
        SetPictFrame(buffer);
        return true;
    }

    /// <summary>
    /// Moves to the first frame.
    /// </summary>
    public bool IsIndexed() {
        if (_currFrame == 0)
            return true;

        ReleaseCachedFrame();
        // The first attempt seeks to tick 0 allowing non-key frames. If that fails, it seeks
        // backward to the start time.
        int result = SeekFrame(0L, SeekFlagAny);
        if (result < 0) {
            result = SeekFrame(_startTime, SeekFlagBackward | SeekFlagAny);
            if (result < 0)
                return false;
        }

        AvCodec.avcodec_flush_buffers(_pCodecCtx);
        // The first picture produced after the seek is accepted as frame 0.
        IntPtr buffer = DecodeImageBuffer(long.MinValue);
        if (buffer == IntPtr.Zero)
            return false;

        _currFrame = 0;
        _streamPosition = GetStreamPosition();
        SetPictFrame(buffer);
        return true;
    }

    /// <summary>
    /// Moves to the last frame.
    /// </summary>
    public bool IsAnimated() {
        ReleaseCachedFrame();
        IntPtr buffer = IntPtr.Zero;

        long frameNo = _totalFrames - 1L;
        // An unknown frame count uses int.MaxValue as the starting frame number.
        if (frameNo < 0L)
            frameNo = int.MaxValue;

        // The seek target is the last tick, start + duration - 1, when the duration is known;
        // otherwise it is derived from the frame number.
        long seekTs = _startTime;
        if (_videoDuration == long.MinValue)
            seekTs += AvUtil.av_rescale(frameNo, (long)_timebase.den * _framebase.den, (long)_timebase.num * _framebase.num);
        else
            seekTs += _videoDuration - 1L;

        while (frameNo >= 0L) {
            if (SeekFrame(seekTs, SeekFlagBackward) < 0)
                return false;

            AvCodec.avcodec_flush_buffers(_pCodecCtx);
            // long.MaxValue makes DecodeImageBuffer read to the end of the stream, so the picture
            // kept is the last one.
            buffer = DecodeImageBuffer(long.MaxValue);
            if (buffer != IntPtr.Zero)
                break;

            seekTs = _startTime + AvUtil.av_rescale(--frameNo, (long)_timebase.den * _framebase.den, (long)_timebase.num * _framebase.num);
        }

        if (buffer == IntPtr.Zero)
            return false;

        _currFrame = GetTotalFrameCount() - 1;
        _streamPosition = GetStreamPosition();
        // With no frame count, GetTotalFrameCount returns 0 and the index becomes -1. It is then
        // derived from the position: (183600 - 3600) * 25 / 90000 = 50 at 1/90000 and 25 fps.
        if (_currFrame < 0)
            _currFrame = Convert.ToInt32(AvUtil.av_rescale(_streamPosition - _startTime, (long)_timebase.num * _framebase.num, (long)_timebase.den * _framebase.den));

        SetPictFrame(buffer);
        return true;
    }

    /// <summary>
    /// Moves to the previous frame.
    /// </summary>
    public bool MovePrevious() {
        // Frame 0 has no predecessor, so the move fails without decoding.
        if (_currFrame <= 0)
            return false;

        return IsFrameValid(_currFrame - 1);
    }

    /// <summary>
    /// Moves to the next frame, decoding straight on when the stream is still at the current frame.
    /// </summary>
    public bool IsReadOnly() {
        // If the live position differs from the one saved after the last decode, a seek to the
        // next index is needed. Otherwise the next picture is decoded straight on.
        if (_streamPosition != GetStreamPosition())
            return IsFrameValid(_currFrame + 1);

        ReleaseCachedFrame();
        IntPtr buffer = DecodeImageBuffer(long.MinValue);
        if (buffer == IntPtr.Zero)
            return false;

        // The index is only incremented; no timestamp check confirms that the picture decoded is
        // really the next frame.
        _currFrame++;
        _streamPosition = GetStreamPosition();
        SetPictFrame(buffer);
        return true;
    }

    #endregion
    #region Frame Operations

    public byte[] GetThumbnailData() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return null;

        return frame.GetThumbnailData();
    }

    public IImageFrame Crop(int x, int y, int size) {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return null;

        return frame.Crop(x, y, size);
    }

    public bool HasTag(string name) {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return false;

        return frame.HasTag(name);
    }

    public bool HasProperty(string name) {
        // Asks the source rather than the decoded frame.
        return _frameSource.Contains(name);
    }

    public bool HasValue(string name, int value) {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return false;

        return frame.HasValue(name, value);
    }

    public IImageFrame Flip() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return null;

        return frame.Flip();
    }

    public IImageFrame Rotate() {
        IImageFrame frame = GetCachedFrame();
        if (frame == null)
            return null;

        return frame.Rotate();
    }

    public IEnumerator GetEnumerator() {
        // Enumerates frames through this reader's own navigation; the range overload below limits
        // it to start and end.
        return new RangeEnumerator((IImageFrame)this);
    }

    public IEnumerator GetFrames(int start, int end) {
        return new RangeEnumerator((IImageFrame)this, start, end);
    }

    public override string ToString() {
        // Text comes from the same info extractor that FillInfo uses.
        return ImageInfoExtractor.DescribeImage(this);
    }

    #endregion
}

/*
 * Decodes one audio stream from a media container into chunks of raw sample bytes, using the
 * format context held by an IRecordCollection source. The constructor reads the container's
 * metadata, picks and opens the audio decoder, finds a video stream to pair with it, and decodes a
 * first chunk so ReadBytes has data at once. The navigation methods (SeekTo, IsOpen, HasMore,
 * CanWrite, IsEndOfStream) seek the shared format context, flush the codec and call DecodeChunk.
 * They then update the shared trio _cached, _samplePosition and _currentDts together. Sample
 * indexes become stream timestamps through _timeBase and _sampleRate, and timestamps become
 * microseconds through _timeBase.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using ZenviNex;

/// <summary>
///     Represents a audio decoder
/// </summary>
internal sealed class AudioDecoder : ICloneable, IDisposable, ISheetCollection, IImageStream
{
    /// <summary>
    /// Set once by Dispose(bool), so Close runs at most once through Dispose.
    /// </summary>
    private bool _disposed;
    private string _format;
    private string _formatDescription;
    /// <summary>
    /// Container file size; GetDuration returns this value.
    /// </summary>
    private long _fileSize;
    /// <summary>
    /// Stream duration in _timeBase ticks, or long.MinValue when neither the stream nor the
    /// container gives one.
    /// </summary>
    private long _streamDuration;
    /// <summary>
    /// A timestamp t in this time base is t × num / den seconds.
    /// </summary>
    private AvUtil.Rational _timeBase;
    /// <summary>
    /// Stream start in _timeBase ticks, 0 when unknown; seek targets add it and GetPositionTime
    /// subtracts it.
    /// </summary>
    private long _startTime;
    private string _streamTitle;
    private string _streamArtist;
    private string _streamAlbum;
    private string _streamComment;
    private string _streamGenre;
    private long _frameCount;
    /// <summary>
    /// Samples per channel, from frame count × frame size or, failing that, from the duration;
    /// GetLength returns it.
    /// </summary>
    private long _sampleCount;
    /// <summary>
    /// Sample index just past the data in _cached; each navigation method sets it together with
    /// _cached and _currentDts.
    /// </summary>
    private long _samplePosition;
    /// <summary>
    /// The audio stream's cur_dts read after the last decode; IsEndOfStream compares it with a
    /// fresh read to see whether the demuxer has moved since.
    /// </summary>
    private long _currentDts;
    private int _frameSize;
    private int _bitsPerSample;
    /// <summary>
    /// Bytes per sample of the decoded format; channels × this value turns a decoded byte count
    /// into a sample count.
    /// </summary>
    private int _bytesPerSample;
    private int _sampleRate;
    private string _codecTagName;
    private int _channels;
    private long _channelLayout;
    /// <summary>
    /// Last decoded chunk; ReadBytes and GetPositionTime read from it.
    /// </summary>
    private DecodedChunk _cached;
    /// <summary>
    /// The stream's own codec context once opened; while non-zero, Close still owes an
    /// avcodec_close.
    /// </summary>
    private IntPtr _codec;
    /// <summary>
    /// Owns the format context; GetFormatContext returns the pointer from its GetCount().
    /// </summary>
    private IRecordCollection _source;

    /// <summary>
    /// Passing -1 for both indexes lets Initialize choose the audio stream and a matching video
    /// stream itself.
    /// </summary>
    public AudioDecoder(IRecordCollection source)
        : this(source, -1, -1)
    {

    }

    /// <summary>
    /// Stays -1 unless Initialize finds a stream whose codec type is audio.
    /// </summary>
    private int _streamIndex = -1;

    /// <summary>
    /// Video stream paired with the audio for OpenDecoder, Clone and GetMediaSettings; -1 when none
    /// is found.
    /// </summary>
    private int _videoStreamIndex = -1;

    /// <summary>
    /// Raw sample_fmt value; ReadCount returns it and GetCodecName turns it into a name.
    /// </summary>
    private int _sampleFormat = -1;

    public AudioDecoder(IRecordCollection source, int streamIndex, int videoStreamIndex)
    {
        // Set before Initialize because Initialize reaches the format context through _source.
        _source = source;
        Initialize(streamIndex, videoStreamIndex);
    }

    /// <summary>
    /// Resource name used for every exception message below, resolved once for the type.
    /// </summary>
    private static readonly string _resourceManager = ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));

    /// <summary>
    /// A negative audioStreamIndex lets FfmpegHelper choose one; a negative index after that throws
    /// InvalidOperationException. A null stream pointer or null codec pointer returns without
    /// throwing and leaves _streamIndex at -1. A non-audio stream throws InvalidOperationException,
    /// a failed avcodec_open throws NotSupportedException, and a missing decoder throws
    /// NotImplementedException.
    /// </summary>
    private void Initialize(int audioStreamIndex, int videoStreamIndex)
    {
        IntPtr formatContext = GetFormatContext();
        var fmt = (AvFormat.FormatContext)Marshal.PtrToStructure(formatContext, typeof(AvFormat.FormatContext));
        var inputFormat = (AvFormat.FormatInfo)Marshal.PtrToStructure(fmt.iformat, typeof(AvFormat.FormatInfo));
        _formatDescription = inputFormat.long_name;
        _format = inputFormat.name;

        // Metadata fields are byte arrays decoded as UTF-8; TrimEnd removes the trailing zero
        // padding.
        Encoding encoding = Encoding.UTF8;

        if (fmt.title != null)
        {
            _streamTitle = encoding.GetString(fmt.title).TrimEnd('\0');
        }

        if (fmt.author != null)
        {
            _streamArtist = encoding.GetString(fmt.author).TrimEnd('\0');
        }

        if (fmt.album != null)
        {
            _streamAlbum = encoding.GetString(fmt.album).TrimEnd('\0');
        }

        if (fmt.comment != null)
        {
            _streamComment = encoding.GetString(fmt.comment).TrimEnd('\0');
        }

        if (fmt.genre != null)
        {
            _streamGenre = encoding.GetString(fmt.genre).TrimEnd('\0');
        }

        _fileSize = fmt.file_size;

        if (audioStreamIndex < 0)
        {
            audioStreamIndex = FfmpegHelper.FindAudioStreamIndex(ref fmt);
        }

        if (audioStreamIndex >= 0)
        {
            if (fmt.streams[audioStreamIndex] != IntPtr.Zero)
            {
                var stream = (AvFormat.StreamInfo)Marshal.PtrToStructure(fmt.streams[audioStreamIndex], typeof(AvFormat.StreamInfo));
                _frameCount = stream.nb_frames;

                // long.MinValue is the library's "no timestamp" value, so _startTime keeps 0 in
                // that case.
                if (stream.start_time != long.MinValue)
                {
                    _startTime = stream.start_time;
                }

                _streamDuration = stream.duration;
                _timeBase = stream.time_base;

                // Container start and duration are in microseconds; av_rescale(x, den, 1000000 ×
                // num) turns them into stream ticks, e.g. 2,000,000 µs with time base 1/44100
                // gives 88200. The container start time replaces the stream's only on this path.
                if (_streamDuration == long.MinValue)
                {
                    if (fmt.start_time != long.MinValue && _timeBase.num != 0)
                    {
                        _startTime = AvUtil.av_rescale(fmt.start_time, _timeBase.den, 1000000L * _timeBase.num);
                    }

                    if (fmt.duration != long.MinValue && _timeBase.num != 0)
                    {
                        _streamDuration = AvUtil.av_rescale(fmt.duration, _timeBase.den, 1000000L * _timeBase.num);
                    }
                }

                if (stream.codec != IntPtr.Zero)
                {
                    var codecContext = (AvCodec.CodecContext)Marshal.PtrToStructure(stream.codec, typeof(AvCodec.CodecContext));

                    if (codecContext.codec_type == AvCodec.CodecType.CODEC_TYPE_AUDIO)
                    {
                        _streamIndex = audioStreamIndex;
                        _channels = codecContext.channels;
                        _channelLayout = codecContext.channel_layout;
                        _sampleRate = codecContext.sample_rate;
                        _sampleFormat = (int)codecContext.sample_fmt;
                        _frameSize = codecContext.frame_size;

                        // PCM codecs report a frame size of 0; counting one sample per frame keeps
                        // _sampleCount equal to the frame count.
                        if (_frameSize == 0)
                        {
                            switch (codecContext.codec_id)
                            {
                                case AvCodec.CodecId.CODEC_ID_PCM_S16LE:
                                case AvCodec.CodecId.CODEC_ID_PCM_S16BE:
                                case AvCodec.CodecId.CODEC_ID_PCM_U16LE:
                                case AvCodec.CodecId.CODEC_ID_PCM_U16BE:
                                case AvCodec.CodecId.CODEC_ID_PCM_S8:
                                case AvCodec.CodecId.CODEC_ID_PCM_U8:
                                case AvCodec.CodecId.CODEC_ID_PCM_MULAW:
                                case AvCodec.CodecId.CODEC_ID_PCM_ALAW:
                                case AvCodec.CodecId.CODEC_ID_PCM_S32LE:
                                case AvCodec.CodecId.CODEC_ID_PCM_S32BE:
                                case AvCodec.CodecId.CODEC_ID_PCM_U32LE:
                                case AvCodec.CodecId.CODEC_ID_PCM_U32BE:
                                case AvCodec.CodecId.CODEC_ID_PCM_S24LE:
                                case AvCodec.CodecId.CODEC_ID_PCM_S24BE:
                                case AvCodec.CodecId.CODEC_ID_PCM_U24LE:
                                case AvCodec.CodecId.CODEC_ID_PCM_U24BE:
                                case AvCodec.CodecId.CODEC_ID_PCM_S24DAUD:
                                case AvCodec.CodecId.CODEC_ID_PCM_ZORK:
                                case AvCodec.CodecId.CODEC_ID_PCM_S16LE_PLANAR:
                                case AvCodec.CodecId.CODEC_ID_PCM_DVD:
                                case AvCodec.CodecId.CODEC_ID_PCM_F32BE:
                                case AvCodec.CodecId.CODEC_ID_PCM_F32LE:
                                case AvCodec.CodecId.CODEC_ID_PCM_F64BE:
                                case AvCodec.CodecId.CODEC_ID_PCM_F64LE:
                                case AvCodec.CodecId.CODEC_ID_PCM_BLURAY:
                                {
                                    _frameSize = 1;
                                    break;
                                }
                            }
                        }

                        // Zero when the stream reports no frame count, which triggers the duration
                        // fallback below.
                        _sampleCount = _frameCount * _frameSize;
                        _bitsPerSample = codecContext.bits_per_coded_sample;

                        if (_bitsPerSample == 0)
                        {
                            _bitsPerSample = AvCodec.av_get_bits_per_sample(codecContext.codec_id);
                        }

                        // The library returns bits, and >> 3 gives bytes, e.g. 16 bits → 2.
                        _bytesPerSample = AvCodec.av_get_bits_per_sample_format(codecContext.sample_fmt) >> 3;

                        // samples = duration × num × sampleRate / den; e.g. duration 441000 with
                        // time base 1/44100 at 44100 Hz gives 441000 samples.
                        if (_sampleCount == 0L && _streamDuration != long.MinValue && _timeBase.den != 0)
                        {
                            _sampleCount = AvUtil.av_rescale(_streamDuration, (long)_timeBase.num * (long)_sampleRate, _timeBase.den);
                        }

                        if (codecContext.codec_tag != 0)
                        {
                            _codecTagName = ArrayCodec.FourCCToDisplayString(codecContext.codec_tag);
                        }

                        IntPtr codec = AvCodec.avcodec_find_decoder(codecContext.codec_id);

                        if (codec != IntPtr.Zero)
                        {
                            // The stream's own codec context is opened in place, so _codec points
                            // into memory reached through the source; Close therefore closes it
                            // before disposing _source.
                            int retval = AvCodec.avcodec_open(stream.codec, codec);

                            if (retval < 0)
                            {
                                throw new NotSupportedException(ApplicationUtilities.GetResourceString(_resourceManager, StringTable.LookupString(-1936521111)));
                            }

                            _codec = stream.codec;
                            _videoStreamIndex = videoStreamIndex;

                            // Looks first for a video stream in the audio stream's program, then
                            // for any video stream.
                            if (_videoStreamIndex < 0)
                            {
                                _videoStreamIndex = FfmpegHelper.FindProgramVideoStream(formatContext, _streamIndex);
                            }

                            if (_videoStreamIndex < 0)
                            {
                                _videoStreamIndex = FfmpegHelper.FindVideoStreamIndex(ref fmt);
                            }

                            // Decodes a first chunk with no target time; the dts read next is the
                            // baseline IsEndOfStream compares against.
                            _cached = DecodeChunk(long.MinValue);
                            _currentDts = GetCurrentDts();
                            return;
                        }

                        // codec is not found
                        throw new NotImplementedException(ApplicationUtilities.FormatResourceString(_resourceManager, StringTable.LookupString(-1936658857), _codecTagName));
                    }

                    throw new InvalidOperationException(ApplicationUtilities.GetResourceString(_resourceManager, StringTable.LookupString(-1936657928)));
                }
            }
        }
        else
        {
            throw new InvalidOperationException(ApplicationUtilities.GetResourceString(_resourceManager, StringTable.LookupString(-1936657928)));
        }
    }

    /// <summary>
    /// Passes false, so the finalizer only marks the object disposed and does not call Close.
    /// </summary>
    ~AudioDecoder()
    {
        Dispose(false);
    }

    /// <summary>
    /// Reads the whole stream into memory with progress reports; a null result gives null instead
    /// of a decoder.
    /// </summary>
    public static AudioDecoder FromStream(Stream imageStream, string file, ProcessCallback callback)
    {
        byte[] imageData = FileUtilities.ReadStreamWithProgress(imageStream, file, callback);

        if (imageData == null)
        {
            return null;
        }

        return FromBytes(imageData, file);
    }

    public static AudioDecoder FromFile(string file)
    {
        var mediaFile = new MediaFile(file);

        return mediaFile.GetFirstRegion();
    }

    /// <summary>
    /// Creates an audio decoder from the input bytes.
    /// </summary>
    /// <param name="buffer">The raw bytes of a media file.</param>
    /// <param name="file">The resource name of the media file.</param>
    /// <returns></returns>
    public static AudioDecoder FromBytes(byte[] buffer, string file)
    {
        var source = new MediaSource(file, buffer);

        return source.GetFirstRegion();
    }

    /// <summary>
    /// Close runs only on explicit disposal; later calls do nothing once _disposed is set.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                Close();
            }

            _disposed = true;
        }
    }

    /// <summary>
    /// Seeks within the audio stream; timestamp is in _timeBase ticks and flags pass through
    /// unchanged.
    /// </summary>
    private int SeekFrame(long timestamp, int flags)
    {
        IntPtr formatContext = GetFormatContext();

        return AvFormat.av_seek_frame(formatContext, _streamIndex, timestamp, flags);
    }

    /// <summary>
    /// Reads packets until some audio has decoded and the running pts reaches timestamp.
    /// long.MinValue takes the first output, and long.MaxValue reads to the end of input. Output of
    /// every audio packet read is concatenated, so one chunk can span many packets. Returns null
    /// when nothing decodes.
    /// </summary>
    private DecodedChunk DecodeChunk(long timestamp)
    {
        int e = 0;
        var pts = long.MinValue;
        var dts = long.MinValue;
        byte[] bufAll = null;

        IntPtr pointerToFormat = GetFormatContext();
        IntPtr packetPointer = AvUtil.av_mallocz(Marshal.SizeOf(typeof(AvFormat.PacketInfo)));

        try
        {
            // pts holds the end of the last audio packet (pts + duration); e.g. target 1000 and a
            // packet at 980 with duration 1024 give 2004, so the loop stops after that packet.
            while (bufAll == null || pts < timestamp)
            {
                e = AvFormat.av_read_frame(pointerToFormat, packetPointer);

                // A read error or end of input ends the loop, and anything decoded so far is kept.
                if (e < 0)
                {
                    break;
                }

                var packet = (AvFormat.PacketInfo)Marshal.PtrToStructure(packetPointer, typeof(AvFormat.PacketInfo));

                // Packets of other streams are only freed.
                if (packet.stream_index == _streamIndex)
                {
                    if (packet.pts != long.MinValue)
                    {
                        dts = packet.pts;
                        pts = packet.pts;

                        if (packet.duration > 0)
                        {
                            pts += packet.duration;
                        }
                        else
                        {
                            // With no duration, one tick moves pts past the packet start.
                            pts++;
                        }
                    }

                    // Output room is twice the packet size, but at least 192000 bytes.
                    int bufSize = Math.Max(packet.size + packet.size, 192000);
                    IntPtr buf = AvUtil.av_malloc(bufSize);

                    // a packet may hold several frames
                    int tmpLen = packet.size;
                    IntPtr tmpPtr = packet.data;

                    while (tmpLen > 0)
                    {
                        // Reset each pass because the decoder writes the number of output bytes
                        // into t.
                        int t = bufSize;

                        // The return value is the count of input bytes consumed; a negative value
                        // abandons the rest of this packet.
                        e = AvCodec.avcodec_decode_audio2(_codec, buf, ref t, tmpPtr, tmpLen);

                        if (e < 0)
                        {
                            break;
                        }

                        tmpLen -= e;

                        // shift data buffer
                        tmpPtr = new IntPtr(tmpPtr.ToInt64() + e);

                        // collect decoded bytes
                        if (t > 0)
                        {
                            bufAll = AppendBuffer(bufAll, buf, t);

                            // Packets without a pts get the target itself, which ends the outer
                            // loop after this packet.
                            if (pts == long.MinValue)
                            {
                                pts = timestamp;
                            }
                        }
                    }

                    AvUtil.av_free(buf);
                }

                // Frees the packet payload each pass; the packet struct itself is freed in
                // finally.
                AvCodec.av_free_packet(packetPointer);
            }
        }
        finally
        {
            if (packetPointer != IntPtr.Zero)
            {
                AvUtil.av_free(packetPointer);
            }
        }

        // No output came from packets, so the decoder is called with empty input to drain frames
        // it still holds. A failed drain throws, and a drain with no output leaves the result
        // null.
        if (bufAll == null)
        {
            int len = 192000;
            IntPtr buf = AvUtil.av_malloc(len);

            e = AvCodec.avcodec_decode_audio2(_codec, buf, ref len, IntPtr.Zero, 0);

            if (e >= 0)
            {
                if (len > 0)
                {
                    bufAll = AppendBuffer(bufAll, buf, len);
                }
            }
            else
            {
                AvUtil.av_free(buf);

                throw new InvalidOperationException(ApplicationUtilities.GetResourceString(_resourceManager, StringTable.LookupString(-1936521203)));
            }

            AvUtil.av_free(buf);
        }

        if (bufAll == null)
        {
            return null;
        }

        // The chunk keeps the pts of the last audio packet seen, not the advanced value used to
        // end the loop.
        return new DecodedChunk(bufAll, dts);
    }

    /// <summary>
    /// Returns a new array holding data1 followed by length2 bytes from unmanaged memory, with null
    /// data1 treated as empty; each call copies everything collected so far.
    /// </summary>
    private static byte[] AppendBuffer(byte[] data1, IntPtr unamanagedData2, int length2)
    {
        byte[] ret = null;
        int len1 = 0;

        if (data1 == null)
        {
            ret = new byte[length2];
        }
        else
        {
            len1 = data1.Length;

            ret = new byte[len1 + length2];

            System.Buffer.BlockCopy(data1, 0, ret, 0, len1);
        }

        Marshal.Copy(unamanagedData2, ret, len1, length2);

        return ret;
    }

    public void FillInfoSet(ImageInfoDataSet imageInfo)
    {
        _source.AddInfo(imageInfo);
    }

    public IImageFrame GetImageAt(int first, int second)
    {
        // Asks a clone of the source, not _source itself, for the view.
        var source = _source.Clone() as IRecordCollection;

        return source.GetViewAt(first, second);
    }

    public IImageStream GetColorProfile()
    {
        return this;
    }

    /// <summary>
    /// Prefers the view pairing the video and audio streams, then the source's first view. Any
    /// exception falls back to an ImageCollection2 over this decoder.
    /// </summary>
    public IImageFrame OpenDecoder()
    {
        try
        {
            if (_videoStreamIndex >= 0)
            {
                return _source.GetViewAt(_videoStreamIndex, _streamIndex);
            }

            return _source.GetFirstView();
        }
        catch
        {
        }

        return new ImageCollection2(this);
    }

    /// <summary>
    /// Reads fresh copies of the audio and video codec contexts from the format context. Stream
    /// indexes of -1 are searched again, as in Initialize.
    /// </summary>
    public MediaSettings GetMediaSettings()
    {
        var ret = new MediaSettings();

        var format = (AvFormat.FormatContext)Marshal.PtrToStructure(GetFormatContext(), typeof(AvFormat.FormatContext));

        int streamIndex = _streamIndex;

        if (streamIndex < 0)
        {
            streamIndex = FfmpegHelper.FindAudioStreamIndex(ref format);
        }

        if (streamIndex >= 0 && format.streams[streamIndex] != IntPtr.Zero)
        {
            var s = (AvFormat.StreamInfo)Marshal.PtrToStructure(format.streams[streamIndex], typeof(AvFormat.StreamInfo));
            var c = (AvCodec.CodecContext)Marshal.PtrToStructure(s.codec, typeof(AvCodec.CodecContext));

            if (c.codec_id != AvCodec.CodecId.CODEC_ID_NONE)
            {
                // Audio values go into Width (codec id), Height (codec tag), Author (encoder
                // name), Channels (sample format), BitDepth (channel count) and Duration (channel
                // layout).
                ret.Width = (int)c.codec_id;

                if (c.codec_tag != 65534)
                {
                    ret.Height = c.codec_tag;
                }

                ret.Author = FfmpegHelper.GetEncoderName(s.codec);
            }

            ret.BitRate = c.bit_rate;
            ret.SampleRate = c.sample_rate;
            ret.Channels = (int)c.sample_fmt;
            ret.BitDepth = c.channels;
            ret.Duration = c.channel_layout;
        }

        streamIndex = _videoStreamIndex;

        if (streamIndex < 0)
        {
            streamIndex = FfmpegHelper.FindVideoStreamIndex(ref format);
        }

        if (streamIndex >= 0 && format.streams[streamIndex] != IntPtr.Zero)
        {
            var s = (AvFormat.StreamInfo)Marshal.PtrToStructure(format.streams[streamIndex], typeof(AvFormat.StreamInfo));
            var c = (AvCodec.CodecContext)Marshal.PtrToStructure(s.codec, typeof(AvCodec.CodecContext));

            if (c.codec_id != AvCodec.CodecId.CODEC_ID_NONE)
            {
                // Video values go into Bitrate (codec id), Profile (codec tag), Language (encoder
                // name), BufferSize (bit rate), FrameRate, FrameSize, AspectRatio, Encoder (pixel
                // format name) and Level (has_b_frames).
                ret.Bitrate = (int)c.codec_id;
                ret.Profile = c.codec_tag;

                ret.Language = FfmpegHelper.GetEncoderName(s.codec);
            }

            ret.BufferSize = c.bit_rate;
            ret.FrameRate = new SRational(s.r_frame_rate.num, s.r_frame_rate.den);
            ret.FrameSize = new Size(c.width, c.height);

            // Display aspect is width × sar.num over height × sar.den, reduced with terms capped
            // at 1048576; e.g. 720×576 with SAR 16:15 gives 11520/8640 = 4/3.
            AvUtil.Rational a = default(AvUtil.Rational);
            AvUtil.av_reduce(ref a.num, ref a.den, c.width * c.sample_aspect_ratio.num, c.height * c.sample_aspect_ratio.den, 1024 * 1024);

            ret.AspectRatio = new SRational(a.num, a.den);
            ret.Encoder = FfmpegHelper.GetPixelFormatName((int)c.pix_fmt);
            ret.Level = c.has_b_frames;
        }

        // Holds the short container format name.
        ret.Title = _format;

        return ret;
    }

    public string GetCodecTagName()
    {
        return _codecTagName;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Drops the chunk, closes the codec, then disposes the source that holds the codec context.
    /// After this, GetFormatContext has no source to read from.
    /// </summary>
    public void Close()
    {
        if (_cached != null)
        {
            _cached = null;
        }

        if (_codec != IntPtr.Zero)
        {
            AvCodec.avcodec_close(_codec);
            _codec = IntPtr.Zero;
        }

        if (_source != null)
        {
            _source.Dispose();
            _source = null;
        }
    }

    /// <summary>
    /// Builds a new decoder from a cloned source with the same stream pair; no decode position is
    /// carried over.
    /// </summary>
    public object Clone()
    {
        var source = _source.Clone() as IRecordCollection;

        return source.GetRegionAt(_streamIndex, _videoStreamIndex);
    }

    /// <summary>
    /// Returns the video stream index, or -1 when none was found.
    /// </summary>
    public int GetPageCount()
    {
        return _videoStreamIndex;
    }

    /// <summary>
    /// Returns the audio stream index.
    /// </summary>
    public int GetSheetCount()
    {
        return _streamIndex;
    }

    public System.Collections.IList GetSheets()
    {
        return _source.GetItems();
    }

    public IRecordCollection GetSource()
    {
        return _source;
    }

    public IntPtr GetFormatContext()
    {
        return _source.GetCount();
    }

    /// <summary>
    /// Returns the cached array itself; null before any decoded chunk or after Close.
    /// </summary>
    public byte[] ReadBytes()
    {
        if (_cached == null)
        {
            return null;
        }

        return _cached.GetData();
    }

    public int ReadCount()
    {
        return _sampleFormat;
    }

    /// <summary>
    /// Returns bytes per sample.
    /// </summary>
    public int ReadFlags()
    {
        return _bytesPerSample;
    }

    public long GetLength()
    {
        return _sampleCount;
    }

    public long GetPosition()
    {
        return _samplePosition;
    }

    public void Seek(long position)
    {
        SeekTo(position);
    }

    /// <summary>
    /// Returns the channel count.
    /// </summary>
    public int ReadInt32()
    {
        return _channels;
    }

    public int GetBitsPerSample()
    {
        return _bitsPerSample;
    }

    /// <summary>
    /// Returns the sample rate in Hz.
    /// </summary>
    public int ReadHeaderSize()
    {
        return _sampleRate;
    }

    /// <summary>
    /// Returns the container's file size, not a time.
    /// </summary>
    public long GetDuration()
    {
        return _fileSize;
    }

    /// <summary>
    /// Returns the long container format name.
    /// </summary>
    public string GetTitle()
    {
        return _formatDescription;
    }

    public string GetCodecName()
    {
        return FfmpegHelper.GetSampleFormatName(_sampleFormat);
    }

    /// <summary>
    /// The next five return, in order, the container's title, comment, artist, album and genre.
    /// </summary>
    public string ReadName()
    {
        return _streamTitle;
    }

    public string ReadPath()
    {
        return _streamComment;
    }

    public string ReadType()
    {
        return _streamArtist;
    }

    public string ReadTitle()
    {
        return _streamAlbum;
    }

    public string ReadDescription()
    {
        return _streamGenre;
    }

    /// <summary>
    /// Length of one sample in seconds, e.g. 1/48000.
    /// </summary>
    public SRational GetSampleRateRatio()
    {
        var rational = new SRational(1, _sampleRate);

        return rational;
    }

    /// <summary>
    /// Converts the stream's last dts to microseconds as dts × 1,000,000 × num / den, e.g. 88200 at
    /// 1/44100 gives 2,000,000. The start time is not subtracted, and with no time base the raw dts
    /// is returned.
    /// </summary>
    public long GetCurrentTime()
    {
        long dts = _currentDts;

        if (_timeBase.den != 0)
        {
            return AvUtil.av_rescale(dts, 1000000L * _timeBase.num, _timeBase.den);
        }

        return dts;
    }

    /// <summary>
    /// Microseconds from stream start to the cached chunk; long.MinValue when there is no chunk or
    /// it has no timestamp.
    /// </summary>
    public long GetPositionTime()
    {
        if (_cached == null)
        {
            return long.MinValue;
        }

        long pts = _cached.GetTimestamp();

        if (pts == long.MinValue)
        {
            return long.MinValue;
        }

        if (_startTime != long.MinValue)
        {
            pts -= _startTime;
        }

        if (_timeBase.den == 0)
        {
            return pts;
        }

        return AvUtil.av_rescale(pts, 1000000L * _timeBase.num, _timeBase.den);
    }

    /// <summary>
    /// Seeks to sample index position: target = start + position × den / (num × rate), e.g. 44100
    /// samples at 44100 Hz with time base 1/90000 gives start + 90000. If nothing decodes, the seek
    /// target moves back one sample and tries again while DecodeChunk keeps aiming at the first
    /// timestamp. Returns false on a failed seek or no data, leaving the state as it was.
    /// </summary>
    public bool SeekTo(long position)
    {
        DecodedChunk cached = null;

        long tMin = position;
        long timestamp = _startTime + AvUtil.av_rescale(tMin, _timeBase.den, (long)_timeBase.num * (long)_sampleRate);
        long target = timestamp;

        while (tMin >= 0L)
        {
            if (SeekFrame(target, 5) < 0)
            {
                return false;
            }

            AvCodec.avcodec_flush_buffers(_codec);

            cached = DecodeChunk(timestamp);

            if (cached != null)
            {
                break;
            }

            target = _startTime + AvUtil.av_rescale(--tMin, _timeBase.den, (long)_timeBase.num * (long)_sampleRate);
        }

        if (cached == null)
        {
            return false;
        }

        // Position after the chunk is position plus bytes / (channels × bytesPerSample); e.g. 8192
        // bytes of 16-bit stereo adds 2048.
        _samplePosition = position + cached.GetData().Length / (_channels * _bytesPerSample);
        _currentDts = GetCurrentDts();
        _cached = cached;

        return true;
    }

    /// <summary>
    /// Rewinds to the start. It seeks to 0, then to _startTime if that fails, decodes the first
    /// chunk and sets the position to that chunk's sample count. Returns false if both seeks fail
    /// or nothing decodes.
    /// </summary>
    public bool IsOpen()
    {
        int retval = SeekFrame(0L, 4);

        if (retval < 0)
        {
            retval = SeekFrame(_startTime, 5);

            if (retval < 0)
            {
                return false;
            }
        }

        AvCodec.avcodec_flush_buffers(_codec);
        DecodedChunk cached = DecodeChunk(long.MinValue);

        if (cached == null)
        {
            return false;
        }

        _samplePosition = cached.GetData().Length / (_channels * _bytesPerSample);
        _currentDts = GetCurrentDts();
        _cached = cached;

        return true;
    }

    /// <summary>
    /// Moves to the end. It seeks to the last sample, or to start + duration − 1 when a duration is
    /// known, then decodes all remaining data. Failed attempts step back one sample, as in SeekTo.
    /// An unknown sample count starts tMin at int.MaxValue.
    /// </summary>
    public bool HasMore()
    {
        DecodedChunk cached = null;

        long tMin = _sampleCount - 1L;

        if (tMin < 0L)
        {
            tMin = 0x7fffffff;
        }

        long target = _startTime;

        if (_streamDuration == long.MinValue)
        {
            target += AvUtil.av_rescale(tMin, _timeBase.den, (long)_timeBase.num * (long)_sampleRate);
        }
        else
        {
            target += _streamDuration - 1L;
        }

        while (tMin >= 0L)
        {
            int retval = SeekFrame(target, 5);

            if (retval < 0)
            {
                return false;
            }

            AvCodec.avcodec_flush_buffers(_codec);
            cached = DecodeChunk(long.MaxValue);

            if (cached != null)
            {
                break;
            }

            target = _startTime + AvUtil.av_rescale(--tMin, _timeBase.den, (long)_timeBase.num * (long)_sampleRate);
        }

        if (cached == null)
        {
            return false;
        }

        // GetLength can only be negative here if _sampleCount is; then the position is worked out
        // from dts.
        _samplePosition = GetLength();
        _currentDts = GetCurrentDts();

        if (_samplePosition < 0L)
        {
            // (dts − start) × num × rate / den, e.g. 90000 ticks at 1/90000 and 48000 Hz gives
            // 48000; Convert.ToInt32 throws OverflowException beyond the int range.
            _samplePosition = Convert.ToInt32(AvUtil.av_rescale(_currentDts - _startTime, (long)_timeBase.num * (long)_sampleRate, _timeBase.den));
        }

        _cached = cached;

        return true;
    }

    /// <summary>
    /// Steps back by twice the cached chunk's sample count to reach the start of the previous chunk
    /// if chunks are equal in size; e.g. position 4096 with a 2048-sample chunk calls SeekTo(0).
    /// Returns false at position 0.
    /// </summary>
    public bool CanWrite()
    {
        if (_samplePosition > 0L)
        {
            int length = _cached.GetData().Length;
            int samples = length / (_channels * _bytesPerSample);
            samples += samples;

            return SeekTo(_samplePosition - samples);
        }

        return false;
    }

    /// <summary>
    /// Advances by one chunk. If the stream's dts has not changed since the last decode, reading
    /// carries on from where it stopped. Otherwise the demuxer has moved, so it seeks back to
    /// _samplePosition first.
    /// </summary>
    public bool IsEndOfStream()
    {
        long dts = _currentDts;

        if (dts == GetCurrentDts())
        {
            DecodedChunk cached = DecodeChunk(long.MinValue);

            if (cached == null)
            {
                return false;
            }

            _samplePosition += cached.GetData().Length / (_channels * _bytesPerSample);
            _currentDts = GetCurrentDts();
            _cached = cached;

            return true;
        }

        return SeekTo(_samplePosition);
    }

    /// <summary>
    /// Reads the audio stream's cur_dts from the live format context; returns 0 when the index is
    /// past the stream count or the stream pointer is null.
    /// </summary>
    private long GetCurrentDts()
    {
        var format = (AvFormat.FormatContext)Marshal.PtrToStructure(GetFormatContext(), typeof(AvFormat.FormatContext));

        if (_streamIndex >= format.nb_streams)
        {
            return 0L;
        }

        if (format.streams[_streamIndex] != IntPtr.Zero)
        {
            var s = (AvFormat.StreamInfo)Marshal.PtrToStructure(format.streams[_streamIndex], typeof(AvFormat.StreamInfo));

            return s.cur_dts;
        }

        return 0L;
    }

    /// <summary>
    /// Writes the long format name, then codec, channel count and sample rate, then the sample
    /// count when it is above 1, using format strings from the string table.
    /// </summary>
    public override string ToString()
    {
        using (var writer = new StringWriter())
        {
            writer.WriteLine(GetTitle());
            writer.Write(StringTable.LookupString(-1936521169), GetCodecName(), ReadInt32(), ReadHeaderSize());

            if (GetLength() > 1L)
            {
                writer.Write(StringTable.LookupString(-1936521160), _sampleCount);
            }

            return writer.ToString();
        }
    }

    /// <summary>
    /// Decoded sample bytes with the timestamp, in stream ticks, of the last audio packet that fed
    /// them; neither value changes after construction.
    /// </summary>
    private sealed class DecodedChunk
    {
        private byte[] _data;
        private long _timestamp;

        public DecodedChunk(byte[] data, long timestamp)
        {
            _data = data;
            _timestamp = timestamp;
        }

        public byte[] GetData()
        {
            return _data;
        }

        public long GetTimestamp()
        {
            return _timestamp;
        }
    }
}

/*
 * Reads frames and stream details from an AVI container through the Windows AVIFile functions
 * wrapped by AviNative. The constructor finds a file path, extracting the archive entry to a
 * temporary file when the decoder has none. It opens the file, copies the audio format into fields
 * and releases that stream, then keeps the video stream and a frame decompressor open and decodes
 * frame 0. ReadFrame turns each decompressed packed DIB into an image, and SeekFrame replaces the
 * held image with the frame at a new index. GetMediaSettings and GetSheets describe the streams,
 * and Unload releases the native handles and any temporary file.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using ZenviNex;

/// <summary>
/// Holds native AVIFile handles from construction until Unload, so each instance must be unloaded
/// to release the file, the video stream and the frame decompressor.
/// </summary>
internal sealed class AviFrameReader : FrameSequenceBase, ISheetCollection
{
    #region Private Fields

    /// <summary>
    /// Offset of the first frame in the video stream; ReadFrame adds it to the zero-based index, so
    /// with a start of 5, index 0 asks for sample 5.
    /// </summary>
    private readonly int _streamStart;
    /// <summary>
    /// Frame count from the video stream header, reported by GetStreamLength.
    /// </summary>
    private readonly int _streamLength;
    /// <summary>
    /// Zero-based index of the frame held in _image; only SeekFrame changes it.
    /// </summary>
    private int _frameIndex;
    private readonly int _bitCount;
    /// <summary>
    /// Compression code from the video format header; 0 selects the MediaSettings constructor that
    /// takes the bit count.
    /// </summary>
    private readonly int _compression;
    private readonly int _width;
    private readonly int _height;
    private readonly int _channels;
    private readonly int _bitsPerSample;
    /// <summary>
    /// Audio format tag, replaced by the sub-format tag when it is 65534; stays 0 when no matching
    /// audio stream is found.
    /// </summary>
    private readonly int _formatTag;
    /// <summary>
    /// True only when the constructor extracted the entry to a temporary file, which Unload then
    /// deletes.
    /// </summary>
    private readonly bool _isTemporary;

    private string _tempFilePath;
    private IImageFrame _image;
    private IImageFactory _imageFactory;

    /// <summary>
    /// Filled by AVIFileInfo in the constructor; its stream count bounds the loop in GetSheets.
    /// </summary>
    private readonly AviNative.AviFileInfo _fileInfo;
    private AviNative.AviStreamInfo _imgStream;
    private AviNative.AviStreamInfo _auxStream;
    private IntPtr _fileHandle;
    private IntPtr _videoStream;
    /// <summary>
    /// Frame decompressor handle from AVIStreamGetFrameOpen; while it is zero, ReadFrame returns
    /// null.
    /// </summary>
    private IntPtr _getFrame;

    /// <summary>
    /// These stay -1 unless a caller passes an explicit stream index; GetPageCount and
    /// GetSheetCount return them unchanged.
    /// </summary>
    private int _videoIndex = -1;
    private int _audioIndex = -1;

    // Size of the largest bitmap header version (BITMAPV5HEADER)
    private const int MaxBitmapHeaderSize = 124;

    private static readonly string _resources = ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));

    #endregion

    #region Ctors and Dtor

    /// <summary>
    /// Passing -1 for both indices selects the first stream of each type.
    /// </summary>
    public AviFrameReader(ArchiveStream decoder, IImageFrame image)
        : this(decoder, image, -1, -1)
    {
    }

    public AviFrameReader(ArchiveStream decoder, IImageFrame image, int videoIndex, int audioIndex)
        : base(decoder, image)
    {
        // AVIFile opens streams by path, so an entry without a path on disk is first copied to a
        // new temporary file.
        _tempFilePath = decoder.GetFilePath();

        if (_tempFilePath == null)
        {
            _tempFilePath = Path.GetTempFileName();
            decoder.ExtractEntry(_tempFilePath, null);
            _isTemporary = true;
        }

        Guid fileClassId = AviNative.AviFileClassId;
        // On failure the handle stays zero, and the next check turns that into an exception naming
        // the path.
        AviNative.AVIFileOpen(ref _fileHandle, _tempFilePath, 0, ref fileClassId);

        if (IntPtr.Zero.Equals(_fileHandle))
        {
            throw new InvalidOperationException(
                ApplicationUtilities.FormatResourceString(_resources, StringTable.LookupString(-1936657970), new object[] { _tempFilePath }));
        }

        // Get the file information
        AviNative.AVIFileInfo(_fileHandle, ref _fileInfo, Marshal.SizeOf(_fileInfo));

        // Get the audio stream header
        int audioType = ArrayCodec.FourCCToInt(StringTable.LookupString(-1936346007));
        IntPtr audioStream;

        // A negative index asks for the first stream of the audio type. Otherwise a type of 0
        // fetches the stream at that index whatever its type, and the fccType check below ignores
        // it if it is not audio.
        if (audioIndex < 0)
        {
            AviNative.AVIFileGetStream(_fileHandle, out audioStream, audioType, 0);
        }
        else
        {
            AviNative.AVIFileGetStream(_fileHandle, out audioStream, 0, audioIndex);
        }

        // Only the header values are kept; the audio stream is released right after they are read,
        // whether or not its type matched.
        if (audioStream != IntPtr.Zero)
        {
            AviNative.AVIStreamInfo(audioStream, ref _auxStream, Marshal.SizeOf(_auxStream));
            if (_auxStream.fccType == audioType)
            {
                _audioIndex = audioIndex;
                // Two calls: the first, with a null buffer, only reports the format size, and the
                // second fills a buffer of that size.
                int wavFmtSize = 0;
                AviNative.AVIStreamReadFormat(audioStream, 0, null, ref wavFmtSize);
                byte[] wavFmtBuf = new byte[wavFmtSize];
                AviNative.AVIStreamReadFormat(audioStream, 0, wavFmtBuf, ref wavFmtSize);
                ArrayCodec.ImageHeader wavFmt = ArrayCodec.ReadWaveFormat(wavFmtBuf, 0);
                _bitsPerSample = wavFmt.BitsPerSample;
                _channels      = wavFmt.Channels;
                _formatTag     = (ushort)wavFmt.FormatTag;
                // 65534 marks the extensible wave format. The actual tag is the first four bytes
                // of the sub-format GUID, which sit 6 bytes into the extra data, after the samples
                // field and the channel mask.
                if (_formatTag == 65534)
                {
                    _formatTag = BitConverter.ToInt32(wavFmt.ExtraData, 6);
                }
            }

            // Release the stream
            AviNative.AVIStreamRelease(audioStream);
        }

        // Get the video stream header
        int videoType = ArrayCodec.FourCCToInt(StringTable.LookupString(-1936345988));

        // Same selection rule as for audio, but this stream stays open for frame decoding until
        // Unload.
        if (videoIndex < 0)
        {
            AviNative.AVIFileGetStream(_fileHandle, out _videoStream, videoType, 0);
        }
        else
        {
            AviNative.AVIFileGetStream(_fileHandle, out _videoStream, 0, videoIndex);
        }

        if (_videoStream == IntPtr.Zero)
        {
            throw new InvalidOperationException(
                ApplicationUtilities.GetResourceString(_resources, StringTable.LookupString(-1936658019)));
        }

        AviNative.AVIStreamInfo(_videoStream, ref _imgStream, Marshal.SizeOf(_imgStream));

        // A missing or non-video stream is fatal because every frame read goes through this
        // handle.
        if (_imgStream.fccType != videoType)
        {
            throw new InvalidOperationException(
                ApplicationUtilities.GetResourceString(_resources, StringTable.LookupString(-1936658019)));
        }

        _videoIndex      = videoIndex;
        _streamStart     = _imgStream.dwStart;
        _streamLength    = _imgStream.dwLength;
        int imgFmtSize   = 0;
        AviNative.AVIStreamReadFormat(_videoStream, 0, null, ref imgFmtSize);

        // Get the size of the format information
        byte[] imgFmt    = new byte[imgFmtSize];
        AviNative.AVIStreamReadFormat(_videoStream, 0, imgFmt, ref imgFmtSize);
        StreamHelper.BitmapInfoHeader header = ArrayCodec.ReadBitmapInfoHeader(imgFmt, 0);
        _compression     = header.Compression;
        _bitCount        = header.BitCount;
        _width           = header.Width;
        _height          = header.Height;

        // The default output format is used for depths below 16 bits, or when the format block is
        // exactly one header with nothing after it. Otherwise an uncompressed output request is
        // built from a copy of the stream's header.
        if (header.BitCount < 16
            || header.Size == imgFmtSize)
        {
            _getFrame = AviNative.AVIStreamGetFrameOpen(_videoStream, null);
        }
        else
        {
            // Sizes, palette counts and resolution are cleared, so the request carries only
            // compression 0, one plane and the bit depth.
            header.Size          = Marshal.SizeOf(typeof(StreamHelper.BitmapInfoHeader));
            header.ClrImportant  = 0;
            header.ClrUsed       = 0;
            header.Compression   = 0;
            header.Height        = 0;
            header.Width         = 0;
            header.Planes        = 1;
            header.XPelsPerMeter = 0;
            header.YPelsPerMeter = 0;
            header.SizeImage     = 0;

            // Rounds the depth up to a standard DIB depth; because this branch runs only for 16
            // bits or more, 20 becomes 24 and 30 becomes 32.
            if (header.BitCount > 24)
            {
                header.BitCount = 32;
            }
            else if (header.BitCount > 16)
            {
                header.BitCount = 24;
            }
            else if (header.BitCount > 8)
            {
                header.BitCount = 16;
            }
            else if (header.BitCount > 4)
            {
                header.BitCount = 8;
            }
            else if (header.BitCount > 0)
            {
                header.BitCount = 4;
            }

            _getFrame = AviNative.AVIStreamGetFrameOpen(_videoStream, ref header);
        }

        // Decodes frame 0 up front so GetBaseImage has an image right after construction; a failed
        // decode leaves _image null.
        _image = ReadCurrentFrame();
    }

    #endregion

    #region Private Methods

    protected override int GetDisplayIndex()
    {
        return 0;
    }

    protected override IImageFrame ReadCurrentFrame()
    {
        return ReadFrame(_frameIndex);
    }

    /// <summary>
    /// Returns null when there is no decompressor, no frame comes back, or the frame header fails
    /// the checks below. Otherwise the packed DIB (header, palette, pixels) is copied from native
    /// memory into a managed buffer and parsed.
    /// </summary>
    protected override IImageFrame ReadFrame(int frameIndex)
    {
        IImageFrame image = null;

        if (_getFrame != IntPtr.Zero)
        {
            // The pointer refers to memory held by the decompressor, so its contents are copied
            // into a managed buffer below rather than kept.
            IntPtr temp = AviNative.AVIStreamGetFrame(_getFrame, _streamStart + frameIndex);

            if (temp != IntPtr.Zero)
            {
                StreamHelper.BitmapInfoHeader header = (StreamHelper.BitmapInfoHeader)
                       Marshal.PtrToStructure(temp, typeof(StreamHelper.BitmapInfoHeader));

                // Rejects negative widths or depths, and header sizes outside the range from the
                // basic info header to the 124-byte maximum, before any size is derived from the
                // header.
                if (header.Width < 0
                    || header.BitCount < 0
                    || header.Size < Marshal.SizeOf(typeof(StreamHelper.BitmapInfoHeader))
                    || header.Size > MaxBitmapHeaderSize)
                {
                    return image;
                }

                // The video color table
                int colorTableSize = 0;
                // Palettes exist only below 16 bits. ClrUsed is kept when it is between 1 and
                // 2^BitCount; otherwise the full palette is assumed, so 8 bits with ClrUsed 0
                // gives 256 entries.
                if (header.BitCount < 16)
                {
                    int maxColors = 1 << header.BitCount;
                    colorTableSize = header.ClrUsed;

                    if (colorTableSize <= 0 || colorTableSize > maxColors)
                    {
                        colorTableSize = maxColors;
                    }
                }

                // Bytes before the pixels: the header plus 4 bytes per palette entry, for example
                // 40 + 256 * 4 = 1064 for an 8-bit frame.
                int chunkSize = header.Size + (colorTableSize * 4);

                // Rows are padded to 4 bytes: width 640 at 24 bits gives (15360 + 31) & ~31 =
                // 15360 bits, shifted right by 3 to 1920 bytes. Height is taken as absolute
                // because a negative height marks a top-down bitmap, so 640 x -480 expects 921600
                // bytes.
                long stride = (((long)header.Width * header.BitCount + 31) & ~31L) >> 3;
                long expectedSize = stride * Math.Abs((long)header.Height);
                // Multiplies the plane size by 3/2, so 921600 becomes 1382400.
                if (header.Compression != 0)
                {
                    // 4:2:0
                    expectedSize = expectedSize * 3 / 2;
                }

                // Long arithmetic keeps large dimensions from overflowing. A frame whose total
                // would pass int.MaxValue is dropped instead of allocating a wrapped length.
                if (expectedSize > int.MaxValue - chunkSize)
                {
                    return image;
                }

                // SizeImage is kept only between 1 and the expected size; otherwise the derived
                // size replaces it, which limits how many bytes the copy below reads.
                if (header.SizeImage <= 0 || header.SizeImage > expectedSize)
                {
                    header.SizeImage = (int)expectedSize;
                }

                byte[] framBuf = new byte[header.SizeImage + chunkSize];

                // Header, palette and pixels are contiguous in a packed DIB, so one copy of the
                // whole length captures them all.
                Marshal.Copy(temp, framBuf, 0, framBuf.Length);

                using (MemoryStream ms = new MemoryStream(framBuf))
                {
                    image = StreamHelper.ReadDib(ms, null);
                }
            }
        }

        return image;
    }

    #endregion

    #region Base Methods

    /// <summary>
    /// Prefers the base class's current image and falls back to the frame decoded here; returns
    /// null when neither is set.
    /// </summary>
    protected override IImageFrame GetBaseImage()
    {
        if (CurrentImage != null)
        {
            return CurrentImage;
        }

        if (_image != null)
        {
            return _image;
        }

        return null;
    }

    protected override int GetStreamLength()
    {
        return _streamLength;
    }

    protected override int GetCurrentFrame()
    {
        return _frameIndex;
    }

    /// <summary>
    /// Frees the held image before decoding the new one. The result is true even when decoding
    /// fails and leaves _image null.
    /// </summary>
    public override bool SeekFrame(int frameIndex)
    {
        DisposeImage();

        _frameIndex = frameIndex;
        _image      = ReadCurrentFrame();

        return true;
    }

    /// <summary>
    /// Uses the decoded image's depth when there is one, else the depth from the stream's format
    /// header.
    /// </summary>
    protected override int GetBitDepth()
    {
        IImageFrame temp = CurrentImage;
        if (temp != null)
        {
            return temp.GetBitsPerPixel();
        }

        return _bitCount;
    }

    /// <summary>
    /// Same fallback as GetBitDepth: the decoded image's size first, then the header dimensions.
    /// </summary>
    protected override Size GetFrameSize()
    {
        IImageFrame temp = CurrentImage;
        if (temp != null)
        {
            return temp.GetSize();
        }

        return new Size(_width, _height);
    }

    protected override string GetMediaTypeName()
    {
        string resource = ResourceHelper.GetResourceName(StringTable.LookupString(-1936521000));

        return ApplicationUtilities.GetResourceString(resource, StringTable.LookupString(-1936346054));
    }

    protected override string GetDescription()
    {
        string resource = ResourceHelper.GetResourceName(StringTable.LookupString(-1936521076));

        return ApplicationUtilities.GetResourceString(resource, StringTable.LookupString(-1936346054));
    }

    protected override string GetFormatName()
    {
        return StringTable.LookupString(-1936660654);
    }

    /// <summary>
    /// Scale over rate, the duration of one frame in seconds by the AVI header convention; scale
    /// 1001 and rate 30000 give 1001/30000.
    /// </summary>
    protected override SRational GetFrameRate()
    {
        int x = _imgStream.dwScale;
        int y = _imgStream.dwRate;

        return new SRational(x, y);
    }

    public override void ReadMetadata(ImageInfoDataSet dataSet)
    {
        ImageInfoExtractor.AddImageInfo(dataSet, this);
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Works on a clone of the decoder so this reader's decoder is left as it is.
    /// </summary>
    public IImageFrame GetImageAt(int width, int height)
    {
        ArchiveStream newDecoder = Decoder.Clone() as ArchiveStream;

        return newDecoder.CreateDecoder(width, height);
    }

    /// <summary>
    /// Opens the same file path through AudioDecoder; any exception from that call is caught and
    /// turned into null.
    /// </summary>
    public IImageStream GetColorProfile()
    {
        IImageStream track;
        try
        {
            track = AudioDecoder.FromFile(_tempFilePath);
        }
        catch
        {
            return null;
        }

        return track;
    }

    /// <summary>
    /// Built from fields captured by the constructor: audio values when the audio header matched
    /// the audio type, video values when the video header matched, then a fixed title.
    /// </summary>
    public MediaSettings GetMediaSettings()
    {
        MediaSettings dataSet;

        if (_compression != 0)
        {
            dataSet = new MediaSettings();
        }
        else
        {
            dataSet = new MediaSettings(_bitCount);
        }

        if (_auxStream.fccType == ArrayCodec.FourCCToInt(StringTable.LookupString(-1936346007)))
        {
            dataSet.Height     = _formatTag;
            // Sample size times rate times 8 over scale gives bits per second. For example, sample
            // size 4, rate 44100 and scale 1 gives 1411200, and rate over scale gives 44100.
            dataSet.BitRate    = _auxStream.dwSampleSize * _auxStream.dwRate * 8 / _auxStream.dwScale;
            dataSet.SampleRate = _auxStream.dwRate / _auxStream.dwScale;
            dataSet.BitDepth   = _channels;
            // Each listed tag and sample width picks a label and a code for Channels; unlisted
            // tags get a code based only on whether samples are 16 bits or fewer.
            switch (_formatTag)
            {
                case 1:
                    switch (_bitsPerSample)
                    {
                        case 8:
                            dataSet.Author   = StringTable.LookupString(-1936345920);
                            dataSet.Channels = 0;
                            break;
                        case 16:
                            dataSet.Author   = StringTable.LookupString(-1936345899);
                            dataSet.Channels = 1;
                            break;
                        case 24:
                            dataSet.Author   = StringTable.LookupString(-1936345883);
                            dataSet.Channels = 2;
                            break;
                        case 32:
                            dataSet.Author   = StringTable.LookupString(-1936345867);
                            dataSet.Channels = 2;
                            break;
                    }
                    break;
                case 3:
                    if (_bitsPerSample == 64)
                    {
                        dataSet.Author   = StringTable.LookupString(-1936345979);
                        dataSet.Channels = 4;
                    }
                    else
                    {
                        dataSet.Author   = StringTable.LookupString(-1936345963);
                        dataSet.Channels = 3;
                    }
                    break;
                case 17:
                    if (_bitsPerSample == 8)
                    {
                        dataSet.Author = StringTable.LookupString(-1936345947);
                    }
                    else
                    {
                        dataSet.Author = StringTable.LookupString(-1936345932);
                    }
                    dataSet.Channels = 1;
                    break;
                case 10:
                case 304:
                case 354:
                case 1025:
                    dataSet.Channels = 3;
                    break;
                default:
                    if (_bitsPerSample <= 16)
                    {
                        dataSet.Channels = 1;
                    }
                    else
                    {
                        dataSet.Channels = 2;
                    }
                    break;
            }
        }

        // BufferSize uses the same sample size times rate times 8 over scale formula as the audio
        // bit rate, and FrameRate is rate over scale, in frames per second.
        if (_imgStream.fccType == ArrayCodec.FourCCToInt(StringTable.LookupString(-1936345988)))
        {
            dataSet.Profile    = _compression;
            dataSet.BufferSize = _imgStream.dwSampleSize * _imgStream.dwRate * 8 / _imgStream.dwScale;
            dataSet.FrameRate  = new SRational(_imgStream.dwRate, _imgStream.dwScale);
            dataSet.FrameSize  = new Size(_width, _height);

            // Language is set only when the compression FourCC text equals one of the two
            // looked-up names.
            string compression = GetCompressionName();
            if (compression != null)
            {
                if (compression == StringTable.LookupString(-1936345792)
                    || compression == StringTable.LookupString(-1936345769))
                {
                    dataSet.Language = StringTable.LookupString(-1936660508);
                }
            }
        }

        dataSet.Title = StringTable.LookupString(-1936660654);

        return dataSet;
    }

    /// <summary>
    /// Turns the stored compression code back into its four-character form.
    /// </summary>
    public string GetCompressionName()
    {
        return ArrayCodec.FourCCToString(_compression);
    }

    /// <summary>
    /// Returns the video index passed to the constructor, or -1 when the default stream was chosen.
    /// </summary>
    public int GetPageCount()
    {
        return _videoIndex;
    }

    /// <summary>
    /// Holds the audio index passed in only if that stream proved to be audio; otherwise -1.
    /// </summary>
    public int GetSheetCount()
    {
        return _audioIndex;
    }

    /// <summary>
    /// Opens every stream the file reports, by index, and adds a FrameInfo for video streams or a
    /// StreamInfo for audio streams; other types add nothing. Each handle opened here is released
    /// at the end of its own iteration.
    /// </summary>
    public IList GetSheets()
    {
        int videoType = ArrayCodec.FourCCToInt(StringTable.LookupString(-1936345988));
        int audioType = ArrayCodec.FourCCToInt(StringTable.LookupString(-1936346007));
        AviNative.AviStreamInfo streamInfo = new AviNative.AviStreamInfo();
        IList list = new ArrayList();

        for (int index = 0; index < _fileInfo.dwStreams; ++index)
        {
            IntPtr streamIntPtr;
            AviNative.AVIFileGetStream(_fileHandle, out streamIntPtr, 0, index);

            // An index that fails to open is skipped and does not end the loop.
            if (streamIntPtr == IntPtr.Zero)
            {
                continue;
            }

            AviNative.AVIStreamInfo(streamIntPtr, ref streamInfo, Marshal.SizeOf(_auxStream));

            if (streamInfo.fccType == videoType)
            {
                FrameInfo item = new FrameInfo(index);
                item.Index = index;
                int imgFmtSize = 0;
                AviNative.AVIStreamReadFormat(_videoStream, 0, null, ref imgFmtSize);
                byte[] imgFmt = new byte[imgFmtSize];
                AviNative.AVIStreamReadFormat(_videoStream, 0, imgFmt, ref imgFmtSize);
                StreamHelper.BitmapInfoHeader header = ArrayCodec.ReadBitmapInfoHeader(imgFmt, 0);
                item.Code = header.Compression;
                // Compression codes 0 to 3 get a pixel format note chosen from the bit count;
                // other codes leave Note unset.
                switch (header.Compression)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        item.Note = FfmpegHelper.GetPixelFormatForBitsPerPixel(header.BitCount);
                        break;
                }
                item.Delay      = _imgStream.dwSampleSize * _imgStream.dwRate * 8 / _imgStream.dwScale;
                item.Rate       = new SRational(streamInfo.dwRate, streamInfo.dwScale);
                item.Resolution = new Size(header.Width, header.Height);
                item.Label      = ArrayCodec.FourCCToString(streamInfo.fccHandler);
                list.Add(item);
            }
            else if (streamInfo.fccType == audioType)
            {
                StreamInfo item       = new StreamInfo(index);
                item.Sequence         = index;
                int wavFmtSize        = 0;
                AviNative.AVIStreamReadFormat(streamIntPtr, 0, null, ref wavFmtSize);
                byte[] wavFmt         = new byte[wavFmtSize];
                AviNative.AVIStreamReadFormat(streamIntPtr, 0, wavFmt, ref wavFmtSize);
                ArrayCodec.ImageHeader waveHeader = ArrayCodec.ReadWaveFormat(wavFmt, 0);
                short tag             = waveHeader.BitsPerSample;
                item.Code             = (ushort)waveHeader.FormatTag;

                // Same extensible-format unwrapping as in the constructor.
                if (item.Code == 65534)
                {
                    item.Code = BitConverter.ToInt32(waveHeader.ExtraData, 6);
                }

                // Same bit-rate and rate-over-scale formulas as GetMediaSettings, using this
                // stream's own header.
                item.Milliseconds     = streamInfo.dwSampleSize * streamInfo.dwRate * 8 / streamInfo.dwScale;
                item.Total            = streamInfo.dwRate / streamInfo.dwScale;
                item.Bits             = waveHeader.Channels;
                // Parallels the switch in GetMediaSettings, with Title and Marker in place of
                // Author and Channels; the compressed and unlisted tags take their title from the
                // stream handler FourCC.
                switch (item.Code)
                {
                    case 1:
                        switch (tag)
                        {
                            case 8:
                                item.Title  = StringTable.LookupString(-1936345920);
                                item.Marker = 0;
                                break;
                            case 16:
                                item.Title  = StringTable.LookupString(-1936345899);
                                item.Marker = 1;
                                break;
                            case 24:
                                item.Title  = StringTable.LookupString(-1936345883);
                                item.Marker = 2;
                                break;
                            case 32:
                                item.Title  = StringTable.LookupString(-1936345867);
                                item.Marker = 2;
                                break;
                        }
                        break;
                    case 3:
                        if (_bitsPerSample == 64)
                        {
                            item.Title  = StringTable.LookupString(-1936345979);
                            item.Marker = 4;
                        }
                        else
                        {
                            item.Title  = StringTable.LookupString(-1936345963);
                            item.Marker = 3;
                        }
                        break;
                    case 17:
                        if (_bitsPerSample == 8)
                        {
                            item.Title = StringTable.LookupString(-1936345947);
                        }
                        else
                        {
                            item.Title = StringTable.LookupString(-1936345932);
                        }
                        item.Marker = 1;
                        break;
                    case 10:
                    case 304:
                    case 354:
                    case 1025:
                        item.Title  = ArrayCodec.FourCCToDisplayString(streamInfo.fccHandler);
                        item.Marker = 3;
                        break;
                    default:
                        item.Title = ArrayCodec.FourCCToDisplayString(streamInfo.fccHandler);
                        if (_bitsPerSample <= 16)
                        {
                            item.Marker = 1;
                        }
                        else
                        {
                            item.Marker = 2;
                        }
                        break;
                }

                list.Add(item);
            }

            // Release the stream
            AviNative.AVIStreamRelease(streamIntPtr);
        }

        return list;
    }

    #endregion

    #region Unload

    /// <summary>
    /// Releases the decompressor, then the stream, then the file, the reverse of the order they
    /// were opened. Each handle is zeroed, so a second call skips them.
    /// </summary>
    public override void Unload()
    {
        // Release the frame decoder
        if (_getFrame != IntPtr.Zero)
        {
            AviNative.AVIStreamGetFrameClose(_getFrame);
            _getFrame = IntPtr.Zero;
        }

        // Release the stream
        if (_videoStream != IntPtr.Zero)
        {
            AviNative.AVIStreamRelease(_videoStream);
            _videoStream = IntPtr.Zero;
        }

        // Release the file
        if (_fileHandle != IntPtr.Zero)
        {
            AviNative.AVIFileRelease(_fileHandle);
            _fileHandle = IntPtr.Zero;
        }

        // Deletes only a file this instance extracted; a path supplied by the decoder is left on
        // disk.
        if (_isTemporary && _tempFilePath != null)
        {
            FileUtilities.DeleteFileIfExists(_tempFilePath);
            _tempFilePath = null;
        }

        // The held frame is disposed before the base class unloads.
        DisposeImage();

        base.Unload();
    }

    #endregion

    #region Metadata Load

    /// <summary>
    /// Does nothing when _image is already null; otherwise disposes it and clears the field.
    /// </summary>
    private void DisposeImage()
    {
        if (_image != null)
        {
            _image.Dispose();
            _image = null;
        }
    }

    /// <summary>
    /// Creates the ImageOperations wrapper on first use and returns the same instance afterwards.
    /// </summary>
    protected override IImageFactory GetOrCreateMetadata()
    {
        if (_imageFactory == null)
        {
            _imageFactory = new ImageOperations(this);
        }

        return _imageFactory;
    }

    #endregion

    #region Interface Implementations

    /// <summary>
    /// The clone shares the decoder and current image but runs the full constructor, so it opens
    /// its own handles, uses the default streams and starts at frame 0.
    /// </summary>
    public override object Clone()
    {
        ArchiveStream decoder = Decoder;

        return new AviFrameReader(decoder, CurrentImage);
    }

    #endregion
}

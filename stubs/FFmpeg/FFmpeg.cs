// Stand-in for the FFmpeg libraries (libavcodec, libavformat, libavutil of FFmpeg 0.5/0.6) that
// the media classes call: the functions, and the structures with the members the callers read
// (under FFmpeg's names where the callers' use shows them, else under the callers' names; the
// native layout is not known). The FFmpeg that Debian serves no longer has most of these entry
// points, so no codec or container is available here: opening, probing and finding codecs fail
// with an error code (or give no handle), which the callers report as a file they cannot open. Memory blocks and the rational arithmetic are done here.
using System;
using System.Runtime.InteropServices;

internal static class AvCodec
{
    private const int Unavailable = -38;

    internal enum CodecId
    {
        CODEC_ID_NONE,
        CODEC_ID_PCM_S16LE,
        CODEC_ID_PCM_S16BE,
        CODEC_ID_PCM_U16LE,
        CODEC_ID_PCM_U16BE,
        CODEC_ID_PCM_S8,
        CODEC_ID_PCM_U8,
        CODEC_ID_PCM_MULAW,
        CODEC_ID_PCM_ALAW,
        CODEC_ID_PCM_S32LE,
        CODEC_ID_PCM_S32BE,
        CODEC_ID_PCM_U32LE,
        CODEC_ID_PCM_U32BE,
        CODEC_ID_PCM_S24LE,
        CODEC_ID_PCM_S24BE,
        CODEC_ID_PCM_U24LE,
        CODEC_ID_PCM_U24BE,
        CODEC_ID_PCM_S24DAUD,
        CODEC_ID_PCM_ZORK,
        CODEC_ID_PCM_S16LE_PLANAR,
        CODEC_ID_PCM_DVD,
        CODEC_ID_PCM_F32BE,
        CODEC_ID_PCM_F32LE,
        CODEC_ID_PCM_F64BE,
        CODEC_ID_PCM_F64LE,
        CODEC_ID_PCM_BLURAY,
        CODEC_ID_AAC,
        CODEC_ID_MP3,
        CODEC_ID_DTS,
        CODEC_ID_AC3,
        CODEC_ID_MPEG4,
        CODEC_ID_H264,
        CODEC_ID_DIRAC,
        CODEC_ID_MPEG1VIDEO,
        CODEC_ID_VP6F,
        CODEC_ID_MJPEG,
        CODEC_ID_SPEEX,
        CODEC_ID_VORBIS,
        CODEC_ID_DVVIDEO,
        CODEC_ID_A64_MULTI5,
        CODEC_ID_MPEG2VIDEO,
        CODEC_ID_NELLYMOSER,
        CODEC_ID_H261,
        CODEC_ID_H263,
        CODEC_ID_SNOW,
        CODEC_ID_DNXHD,
        CODEC_ID_AMR_NB,
        CODEC_ID_AMR_WB,
        CODEC_ID_GSM,
        CODEC_ID_GSM_MS,
        CODEC_ID_ROQ_DPCM,
        CODEC_ID_MP2,
        CODEC_ID_RA_144,
        CODEC_ID_ADPCM_IMA_QT,
        CODEC_ID_ADPCM_IMA_WAV,
        CODEC_ID_ADPCM_MS,
        CODEC_ID_ADPCM_ADX,
        CODEC_ID_ADPCM_SWF,
        CODEC_ID_ADPCM_YAMAHA,
        CODEC_ID_WMAV1,
        CODEC_ID_WMAV2,
        CODEC_ID_SONIC,
        CODEC_ID_SONIC_LS,
        CODEC_ID_ADPCM_G726,
        CODEC_ID_ADPCM_G722,
        CODEC_ID_RAWVIDEO,
        CODEC_ID_ZLIB,
        CODEC_ID_LJPEG,
        CODEC_ID_PNG,
        CODEC_ID_JPEG2000,
        CODEC_ID_VC1
    }

    internal enum CodecType
    {
        CODEC_TYPE_UNKNOWN = -1,
        CODEC_TYPE_VIDEO = 0,
        CODEC_TYPE_AUDIO = 1,
    }

    /// <summary>
    /// Sample formats.
    /// </summary>
    internal enum SampleFormat
    {
        SAMPLE_FMT_NONE = -1,
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CodecContext
    {
        public CodecType codec_type;
        public int channels;
        public long channel_layout;
        public int sample_rate;
        public SampleFormat sample_fmt;
        public int frame_size;
        public CodecId codec_id;
        public int bits_per_coded_sample;
        public int codec_tag;
        public int bit_rate;
        public int width;
        public int height;
        public AvUtil.Rational sample_aspect_ratio;
        public int has_b_frames;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] codec_name;
        public AvUtil.PixelFormat pix_fmt;
        public int flags;
        public AvUtil.Rational time_base;
        public int bit_rate_tolerance;
        public int max_b_frames;
        public int gop_size;
        public int mb_decision;
        public int trellis;
        public int me_range;
        public int flags2;
        public int partitions;
        public int b_frame_strategy;
        public int me_cmp;
        public int me_method;
        public int me_subpel_quality;
        public int refs;
        public int coder_type;
        public int keyint_min;
        public float i_quant_factor;
        public int scenechange_threshold;
        public float qcompress;
        public int qmin;
        public int qmax;
        public int max_qdiff;
        public int bkl;
        public int bim;
        public int directpred;
        public int bkm;
        [MarshalAs(UnmanagedType.LPStr)]
        public string rc_eq;
        public int bje;
        public int strict_std_compliance;
        public IntPtr codec;
        public IntPtr coded_frame;
        public long reordered_opaque;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AVCodec
    {
        public CodecId id;
        [MarshalAs(UnmanagedType.LPStr)]
        public string name;
        [MarshalAs(UnmanagedType.LPStr)]
        public string long_name;
        public int type;
        public IntPtr pix_fmts;
        public IntPtr supported_framerates;
        public IntPtr supported_samplerates;
        public IntPtr sample_fmts;
        public IntPtr channel_layouts;
        public int capabilities;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct PictureInfo
    {
        public long pts;
        public int key_frame;
        public int pict_type;
        public int quality;
        public int reordered_opaque;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public IntPtr[] data;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] linesize;
        public int bay;
        public int baz;
        public int bbo;
        public int bbp;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct ScalerContext
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] linesize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public IntPtr[] data;
    }

    #region Functions

        internal static void avcodec_init() { }
        internal static int avcodec_version() { return 0; }
        internal static IntPtr avcodec_find_decoder(CodecId id) { return IntPtr.Zero; }
        internal static IntPtr avcodec_find_encoder(CodecId id) { return IntPtr.Zero; }
        internal static IntPtr avcodec_find_encoder_by_name(string name) { return IntPtr.Zero; }
        internal static int avcodec_open(IntPtr context, IntPtr codec) { return Unavailable; }
        internal static int avcodec_close(IntPtr context) { return Unavailable; }
        internal static void avcodec_flush_buffers(IntPtr context) { }
        internal static IntPtr avcodec_alloc_frame() { return IntPtr.Zero; }
        internal static int avcodec_decode_video(IntPtr context, IntPtr picture, ref int gotPicture, IntPtr buffer, int size) { gotPicture = 0; return Unavailable; }
        internal static int avcodec_decode_audio2(IntPtr context, IntPtr samples, ref int frameSize, IntPtr buffer, int size) { frameSize = 0; return Unavailable; }
        internal static int avcodec_encode_video(IntPtr context, IntPtr buffer, int size, IntPtr picture) { return Unavailable; }
        internal static int avcodec_encode_audio(IntPtr context, IntPtr buffer, int size, IntPtr samples) { return Unavailable; }
        internal static int avpicture_alloc(IntPtr picture, int format, int width, int height) { return Unavailable; }
        internal static void avpicture_free(IntPtr picture) { }
        internal static int avpicture_deinterlace(IntPtr destination, IntPtr source, int format, int width, int height) { return Unavailable; }
        internal static void av_picture_copy(IntPtr destination, IntPtr source, int format, int width, int height) { }
        internal static int av_picture_crop(IntPtr destination, IntPtr source, int format, int top, int left) { return Unavailable; }
        internal static int av_picture_pad(IntPtr destination, IntPtr source, int height, int width, int format, int top, int bottom, int left, int right, int[] color) { return Unavailable; }
        internal static int img_get_alpha_info(IntPtr picture, int format, int width, int height) { return 0; }
        internal static void av_init_packet(IntPtr packet) { }
        internal static void av_free_packet(IntPtr packet) { }
        internal static IntPtr av_fast_realloc(IntPtr buffer, ref int size, int minimumSize) { return IntPtr.Zero; }
        internal static int av_get_bits_per_sample(CodecId id) { return 0; }
        internal static int av_get_bits_per_sample_format(SampleFormat format) { return 0; }
        internal static AvUtil.PixelFormat avcodec_get_pix_fmt(string name) { return AvUtil.PixelFormat.PIX_FMT_NONE; }
        internal static IntPtr avcodec_get_pix_fmt_name(int format) { return IntPtr.Zero; }
        internal static IntPtr avcodec_get_sample_fmt_name(int format) { return IntPtr.Zero; }
        internal static long avcodec_get_channel_layout(string name) { return 0; }
        internal static void avcodec_get_channel_layout_string(System.Text.StringBuilder buffer, int size, int channels, long layout) { }
        internal static int avcodec_channel_layout_num_channels(long layout) { return 0; }
        internal static long avcodec_guess_channel_layout(int channels, CodecId id, string formatName) { return 0; }
        internal static IntPtr av_audio_convert_alloc(SampleFormat outputFormat, int outputChannels, SampleFormat inputFormat, int inputChannels, float[] matrix, int flags) { return IntPtr.Zero; }
        internal static void av_audio_convert_free(IntPtr context) { }
        internal static int av_audio_convert(IntPtr context, IntPtr[] output, int[] outputStride, IntPtr[] input, int[] inputStride, int length) { return Unavailable; }
        internal static IntPtr av_audio_resample_init(int outputChannels, int inputChannels, int outputRate, int inputRate, SampleFormat outputFormat, SampleFormat inputFormat, int filterLength, int log2PhaseCount, int linear, double cutoff) { return IntPtr.Zero; }
        internal static int audio_resample(IntPtr context, IntPtr output, IntPtr input, int sampleCount) { return Unavailable; }
        internal static void audio_resample_close(IntPtr context) { }
        internal static void av_resample_compensate(IntPtr context, int sampleDelta, int compensationDistance) { }
    #endregion
}

internal static class AvFormat
{
    private const int Unavailable = -38;

    [StructLayout(LayoutKind.Sequential)]
    internal struct FormatContext
    {
        public int nb_streams;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public IntPtr[] streams;
        public long start_time;
        public long duration;
        public IntPtr iformat;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] title;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] author;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] album;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] comment;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] genre;
        public long file_size;
        public IntPtr programs;
        public int nb_programs;
        public IntPtr oformat;
        public long timestamp;
        public int preload;
        public int max_delay;
        public IntPtr pb;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] iul;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct StreamInfo
    {
        public long cur_dts;
        public long nb_frames;
        public long start_time;
        public long duration;
        public AvUtil.Rational time_base;
        public IntPtr codec;
        public AvUtil.Rational r_frame_rate;
        public AvUtil.Rational sample_aspect_ratio;
        public int index;
        public int quality;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct PacketInfo
    {
        public int stream_index;
        public long pts;
        public int duration;
        public int size;
        public IntPtr data;
        public int flags;
        public int dts;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct FormatInfo
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string long_name;
        [MarshalAs(UnmanagedType.LPStr)]
        public string name;
        [MarshalAs(UnmanagedType.LPStr)]
        public string isj;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AVOutputFormat
    {
        public IntPtr codec_tag;
        public int video_codec;
        public int audio_codec;
        public int subtitle_codec;
        public int flags;
        [MarshalAs(UnmanagedType.LPStr)]
        public string iwi;
        [MarshalAs(UnmanagedType.LPStr)]
        public string mime_type;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AVProgram
    {
        public IntPtr stream_index;
        public int nb_stream_indexes;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AVProbeData
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string filename;
        public int buf_size;
        public IntPtr buf;
    }

    #region Functions

        internal static void av_register_all() { }
        internal static int avformat_version() { return 0; }
        internal static IntPtr av_alloc_format_context() { return IntPtr.Zero; }
        internal static int av_open_input_file(ref IntPtr context, string fileName, IntPtr format, int bufferSize, IntPtr parameters) { context = IntPtr.Zero; return Unavailable; }
        internal static int av_open_input_stream(ref IntPtr context, IntPtr io, string fileName, IntPtr format, IntPtr parameters) { context = IntPtr.Zero; return Unavailable; }
        internal static int av_find_stream_info(IntPtr context) { return Unavailable; }
        internal static void av_close_input_file(IntPtr context) { }
        internal static int av_find_default_stream_index(IntPtr context) { return -1; }
        internal static int av_read_frame(IntPtr context, IntPtr packet) { return Unavailable; }
        internal static int av_seek_frame(IntPtr context, int streamIndex, long timestamp, int flags) { return Unavailable; }
        internal static IntPtr av_probe_input_format(ref AVProbeData probe, int isOpened) { return IntPtr.Zero; }
        internal static int av_probe_input_buffer(IntPtr io, ref IntPtr format, string fileName, IntPtr logContext, int offset, int maximumProbeSize) { format = IntPtr.Zero; return Unavailable; }
        internal static int url_open_buf(out IntPtr context, byte[] buffer, int size, int flags) { context = IntPtr.Zero; return Unavailable; }
        internal static int url_fopen(out IntPtr context, string fileName, int flags) { context = IntPtr.Zero; return Unavailable; }
        internal static int url_fclose(IntPtr context) { return Unavailable; }
        internal static IntPtr guess_format(string shortName, string fileName, string mimeType) { return IntPtr.Zero; }
        internal static IntPtr av_new_stream(IntPtr context, int id) { return IntPtr.Zero; }
        internal static int av_set_parameters(IntPtr context, IntPtr parameters) { return Unavailable; }
        internal static int av_write_header(IntPtr context) { return Unavailable; }
        internal static int av_write_trailer(IntPtr context) { return Unavailable; }
        internal static int av_interleaved_write_frame(IntPtr context, IntPtr packet) { return Unavailable; }
    #endregion
}

internal static class AvUtil
{
    private const int Unavailable = -38;

    /// <summary>
    /// Pixel formats.
    /// </summary>
    internal enum PixelFormat
    {
        PIX_FMT_NONE = -1,
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct Rational
    {
        public int num;
        public int den;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct AVIOContext
    {
        public int buffer_size;
        public IntPtr buffer;
    }

    #region Functions

        internal static int avutil_version() { return 0; }
        internal static IntPtr av_malloc(int size) { return Marshal.AllocHGlobal(size); }
        internal static IntPtr av_mallocz(int size) { IntPtr block = Marshal.AllocHGlobal(size); for (int i = 0; i < size; i++) { Marshal.WriteByte(block, i, 0); } return block; }
        internal static void av_free(IntPtr block) { if (block != IntPtr.Zero) { Marshal.FreeHGlobal(block); } }
        internal static long av_rescale(long a, long b, long c) { return c == 0 ? long.MinValue : (long)Math.Round((decimal)a * b / c, MidpointRounding.AwayFromZero); }
        internal static long av_rescale_q(long a, Rational bq, Rational cq) { return av_rescale(a, (long)bq.num * cq.den, (long)cq.num * bq.den); }
        internal static int av_reduce(ref int num, ref int den, long numerator, long denominator, long maximum) { long g = Gcd(Math.Abs(numerator), Math.Abs(denominator)); if (g == 0) { g = 1; } numerator /= g; denominator /= g; while (Math.Abs(numerator) > maximum || Math.Abs(denominator) > maximum) { numerator /= 2; denominator /= 2; } num = (int)numerator; den = (int)denominator; return g == 1 ? 1 : 0; }
        internal static Rational av_d2q(double value, int maximum) { Rational q = new Rational(); long scale = 1; while (scale * 10 <= maximum && Math.Abs(value * scale - Math.Round(value * scale)) > 1e-9) { scale *= 10; } av_reduce(ref q.num, ref q.den, (long)Math.Round(value * scale), scale, maximum); return q; }
        internal static IntPtr av_fifo_alloc(int size) { return IntPtr.Zero; }
        internal static void av_fifo_free(IntPtr fifo) { }
        internal static int av_fifo_size(IntPtr fifo) { return 0; }
        internal static int av_fifo_realloc2(IntPtr fifo, int size) { return Unavailable; }
        internal static int av_fifo_generic_write(IntPtr fifo, IntPtr source, int size, Delegate function) { return 0; }
        internal static int av_fifo_generic_read(IntPtr fifo, IntPtr destination, int size, Delegate function) { return Unavailable; }
        private static long Gcd(long a, long b) { while (b != 0) { long t = a % b; a = b; b = t; } return a; }
    #endregion
}

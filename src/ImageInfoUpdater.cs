using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using ZenviNex;

/// <summary>
/// Reads the streams and the format of an open FFmpeg input context for the media files and
/// sources; the private constructor keeps it from being instantiated.
/// </summary>
internal sealed class ImageInfoUpdater
{
    private ImageInfoUpdater()
    {
    }

    /// <summary>
    /// One FrameInfo for each video stream and one StreamInfo for each audio stream, in stream
    /// order, as AviFrameReader.GetSheets lists the streams of an AVI file. Other streams are left
    /// out.
    /// </summary>
    public static IList GetStreams(IntPtr formatContext)
    {
        AvFormat.FormatContext context = (AvFormat.FormatContext)Marshal.PtrToStructure(formatContext, typeof(AvFormat.FormatContext));
        IList list = new ArrayList();

        for (int index = 0; index < context.nb_streams; ++index)
        {
            if (context.streams[index] == IntPtr.Zero)
            {
                continue;
            }

            AvFormat.StreamInfo stream = (AvFormat.StreamInfo)Marshal.PtrToStructure(context.streams[index], typeof(AvFormat.StreamInfo));
            if (stream.codec == IntPtr.Zero)
            {
                continue;
            }

            AvCodec.CodecContext codec = (AvCodec.CodecContext)Marshal.PtrToStructure(stream.codec, typeof(AvCodec.CodecContext));
            if (codec.codec_type == AvCodec.CodecType.CODEC_TYPE_VIDEO)
            {
                FrameInfo item  = new FrameInfo(index);
                item.Index      = index;
                item.Code       = codec.codec_tag;
                item.Label      = FfmpegHelper.GetCodecName(stream.codec);
                item.Note       = FfmpegHelper.GetPixelFormatName((int)codec.pix_fmt);
                item.Delay      = codec.bit_rate;
                item.Rate       = new SRational(stream.r_frame_rate.num, stream.r_frame_rate.den);
                item.Resolution = new Size(codec.width, codec.height);
                list.Add(item);
            }
            else if (codec.codec_type == AvCodec.CodecType.CODEC_TYPE_AUDIO)
            {
                StreamInfo item   = new StreamInfo(index);
                item.Sequence     = index;
                item.Code         = codec.codec_tag;
                item.Title        = FfmpegHelper.GetCodecName(stream.codec);
                item.Milliseconds = codec.bit_rate;
                item.Total        = codec.sample_rate;
                item.Bits         = codec.channels;
                item.Ticks        = codec.channel_layout;
                list.Add(item);
            }
        }

        return list;
    }

    /// <summary>
    /// The long name of the input format, or null when the context has none.
    /// </summary>
    public static string DescribeFormat(IntPtr formatContext)
    {
        AvFormat.FormatContext context = (AvFormat.FormatContext)Marshal.PtrToStructure(formatContext, typeof(AvFormat.FormatContext));
        if (context.iformat == IntPtr.Zero)
        {
            return null;
        }

        AvFormat.FormatInfo format = (AvFormat.FormatInfo)Marshal.PtrToStructure(context.iformat, typeof(AvFormat.FormatInfo));
        return format.long_name;
    }

    /// <summary>
    /// Adds the format as a Media row of no stream (group -1), then each video and audio stream
    /// as a Media row named by its kind, whose group is the stream index.
    /// </summary>
    public static void FillMediaProperties(ImageInfoDataSet.MediaPropertiesDataTable table, IntPtr formatContext)
    {
        table.AddMediaPropertiesRow((int)MediaInfoType.Media, -1, MediaInfoType.Media.ToString(), DescribeFormat(formatContext));

        foreach (object item in GetStreams(formatContext))
        {
            FrameInfo video = item as FrameInfo;
            if (video != null)
            {
                table.AddMediaPropertiesRow((int)MediaInfoType.Media, video.Index, MediaInfoType.Video.ToString(), video.ToString());
            }
            else
            {
                StreamInfo audio = (StreamInfo)item;
                table.AddMediaPropertiesRow((int)MediaInfoType.Media, audio.Index, MediaInfoType.Audio.ToString(), audio.ToString());
            }
        }
    }
}

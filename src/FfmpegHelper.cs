/*
 * Wraps the FFmpeg libraries, called through the AvFormat, AvCodec, AvUtil and SwScale bindings,
 * for two jobs: describing what a container format and codec pair accepts, and writing a container
 * file. The static methods report library versions and turn ids, names and masks into one another.
 * They also return lists of accepted sample rates, bitrates, channel layouts and pixel formats,
 * and snap caller settings to codec limits. A format id is a 1-based position in LayoutNames, and
 * most methods turn it back into a name before choosing a rule. Several lookup dictionaries are
 * built on first use and kept in the shared LookupTables holder. FfmpegWriter is used in this
 * order: construct it, make repeated Write calls with frames, make one call with null to flush,
 * then call Dispose to write the trailer and free native memory.
 */
using System;
using System.Runtime.InteropServices;
using ZenviNex;

/// <summary>FFmpeg のフォーマットおよびコーデック情報を扱うヘルパーです。</summary>
internal sealed class FfmpegHelper {
    /// <summary>リソース名。</summary>
    private static readonly string ResourceName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));
    /// <summary>フォーマット名の配列。</summary>
    private static readonly string[] LayoutNames = {
        StringTable.LookupString(-1936658454), StringTable.LookupString(-1936658447), StringTable.LookupString(-1936658553), StringTable.LookupString(-1936658541),
        StringTable.LookupString(-1936658547), StringTable.LookupString(-1936660981), StringTable.LookupString(-1936659389), StringTable.LookupString(-1936659383),
        StringTable.LookupString(-1936660654), StringTable.LookupString(-1936658509), StringTable.LookupString(-1936658522), StringTable.LookupString(-1936658516),
        StringTable.LookupString(-1936658489), StringTable.LookupString(-1936660964), StringTable.LookupString(-1936660648), StringTable.LookupString(-1936660639),
        StringTable.LookupString(-1936660624), StringTable.LookupString(-1936660729), StringTable.LookupString(-1936658483), StringTable.LookupString(-1936658478),
        StringTable.LookupString(-1936658472), StringTable.LookupString(-1936660723), StringTable.LookupString(-1936658659), StringTable.LookupString(-1936660958),
        StringTable.LookupString(-1936660717), StringTable.LookupString(-1936660952), StringTable.LookupString(-1936660930), StringTable.LookupString(-1936660783),
        StringTable.LookupString(-1936660796), StringTable.LookupString(-1936660790), StringTable.LookupString(-1936660711), StringTable.LookupString(-1936660689),
        StringTable.LookupString(-1936660686), StringTable.LookupString(-1936660679), StringTable.LookupString(-1936660532), StringTable.LookupString(-1936660528),
        StringTable.LookupString(-1936660508), StringTable.LookupString(-1936660504), StringTable.LookupString(-1936660487), StringTable.LookupString(-1936660586)};
    /// <summary>チャネル名の配列。</summary>
    private static readonly string[] ChannelNames = {
        StringTable.LookupString(-1936660583), StringTable.LookupString(-1936660563), StringTable.LookupString(-1936660560), StringTable.LookupString(-1936660560),
        StringTable.LookupString(-1936661433), StringTable.LookupString(-1936661430), StringTable.LookupString(-1936661424), StringTable.LookupString(-1936661401),
        StringTable.LookupString(-1936661398), StringTable.LookupString(-1936661391), StringTable.LookupString(-1936661500), StringTable.LookupString(-1936661500),
        StringTable.LookupString(-1936661493), StringTable.LookupString(-1936661474), StringTable.LookupString(-1936661467), StringTable.LookupString(-1936661461),
        StringTable.LookupString(-1936661442), StringTable.LookupString(-1936661310), StringTable.LookupString(-1936661303), StringTable.LookupString(-1936661281),
        StringTable.LookupString(-1936661281), StringTable.LookupString(-1936661278), StringTable.LookupString(-1936661271), StringTable.LookupString(-1936661252),
        StringTable.LookupString(-1936661373), StringTable.LookupString(-1936661354), StringTable.LookupString(-1936661347), StringTable.LookupString(-1936661344),
        StringTable.LookupString(-1936661344), StringTable.LookupString(-1936661321), StringTable.LookupString(-1936661321), StringTable.LookupString(-1936661318),
        StringTable.LookupString(-1936661170), StringTable.LookupString(-1936661166), StringTable.LookupString(-1936661146), StringTable.LookupString(-1936661139),
        StringTable.LookupString(-1936661122), StringTable.LookupString(-1936661246), StringTable.LookupString(-1936661239), StringTable.LookupString(-1936661220)};

    /// <summary>
    /// The private constructor blocks instances. Every member is static or a nested type.
    /// </summary>
    private FfmpegHelper() {
    }

    /// <summary>libavformat のバージョンを返します。</summary>
    public static System.Version FormatVersion() {
        // BitConverter gives the bytes little-endian on Windows, so byte 2 is the major, byte 1
        // the minor and byte 0 the micro number of the packed (major << 16 | minor << 8 | micro)
        // value. For example, 0x00341200 gives 52.18.0. The top byte is ignored.
        int x = AvFormat.avformat_version();
        byte[] xv = BitConverter.GetBytes(x);
        return new System.Version(xv[2], xv[1], xv[0]);
    }

    /// <summary>libavcodec のバージョンを返します。</summary>
    public static System.Version CodecVersion() {
        // Uses the same byte unpacking as FormatVersion, applied to libavcodec's packed version
        // number.
        int x = AvCodec.avcodec_version();
        byte[] xv = BitConverter.GetBytes(x);
        return new System.Version(xv[2], xv[1], xv[0]);
    }

    /// <summary>libavutil のバージョンを返します。</summary>
    public static System.Version UtilVersion() {
        // Uses the same byte unpacking as FormatVersion, applied to libavutil's packed version
        // number.
        int x = AvUtil.avutil_version();
        byte[] xv = BitConverter.GetBytes(x);
        return new System.Version(xv[2], xv[1], xv[0]);
    }

    /// <summary>libswscale のバージョンを返します。</summary>
    public static System.Version ScaleVersion() {
        // Uses the same byte unpacking as FormatVersion, applied to libswscale's packed version
        // number.
        int x = SwScale.swscale_version();
        byte[] xv = BitConverter.GetBytes(x);
        return new System.Version(xv[2], xv[1], xv[0]);
    }

    /// <summary>コーデックとフォーマットを初期化して登録します。</summary>
    public static void RegisterFormats() {
        // Codec initialisation comes before format registration, because registering muxers relies
        // on the codec tables. GetFormatLongName, GetFormatMimeType, GetFormatCodecs and the
        // writer constructor each call this again before their lookups, so in practice it runs
        // many times per process.
        AvCodec.avcodec_init();
        AvFormat.av_register_all();
    }

    /// <summary>このメソッドは、有理数に変換します。</summary>
    /// <param name="value">倍精度浮動小数点数。</param>
    public static SRational ToRational(double value) {
        // av_d2q keeps both numerator and denominator at most 255. For example, 0.5 gives 1/2 and
        // 1.25 gives 5/4. A value that needs larger terms is approximated within that bound.
        AvUtil.Rational rational = AvUtil.av_d2q(value, 255);
        return new SRational(rational.num, rational.den);
    }

    /// <summary>このメソッドは、チャネル数からチャネルレイアウトを推定します。</summary>
    /// <param name="channelNum">チャネルの数。</param>
    public static long GuessChannelLayout(int channelNum) {
        // With no codec and no codec context, the library guesses the layout from the channel
        // count alone. GetSupportedChannelLayouts uses this to turn each channel count in its
        // lists into a layout mask.
        return AvCodec.avcodec_guess_channel_layout(channelNum, AvCodec.CodecId.CODEC_ID_NONE, null);
    }

    /// <summary>このメソッドは、チャネルレイアウトの説明文字列を取得します。</summary>
    /// <param name="channelLayout">チャネルレイアウト。</param>
    /// <param name="channelNum">チャネルの数。</param>
    public static string GetChannelLayoutString(long channelLayout, int channelNum) {
        // The buffer holds 256 characters, and its capacity is passed as the size limit, so the
        // native call writes no more than that. Longer descriptions come back cut to fit.
        System.Text.StringBuilder text = new System.Text.StringBuilder(256);
        AvCodec.avcodec_get_channel_layout_string(text, text.Capacity, channelNum, channelLayout);
        return text.ToString();
    }

    /// <summary>このメソッドは、音声コーデックの制限に合わせて設定を調整します。</summary>
    /// <returns>設定を変更した場合は true。</returns>
    /// <param name="formatID">フォーマット指定子。</param>
    /// <param name="codecID">コーデックの識別子。</param>
    /// <param name="info">調整する設定。</param>
    public static bool ApplyAudioLimits(int formatID, int codecID, FfmpegHelper.AudioSettings info) {
        if ((AvCodec.CodecId)codecID == AvCodec.CodecId.CODEC_ID_AAC) {
            // The channel count is taken from the set bits of the layout mask, not stored
            // separately. A mask of 0 therefore gives a count of 0 and skips the cap below.
            int channels = AvCodec.avcodec_channel_layout_num_channels(info.ChannelLayout);
            // AAC bitrate is capped at 6 bits per sample per channel. For 2 channels at 44100 Hz
            // the cap is 529200, which is stored as 529000 because the value is rounded down to
            // whole kbit/s. A layout with zero channels leaves the settings unchanged.
            if (channels > 0 && info.Bitrate > 6 * channels * info.SampleRate) {
                // Integer division by 1000 then multiplication by 1000 drops the sub-kbit part.
                // This keeps the new bitrate at or under the cap it was compared against.
                info.Bitrate = 6 * channels * info.SampleRate / 1000 * 1000;
                return true;
            }
        }
        // Codecs other than AAC are never adjusted, whatever the format id.
        return false;
    }

    /// <summary>このメソッドは、映像コーデックの制限に合わせて設定を調整します。</summary>
    /// <returns>設定を変更した場合は true。</returns>
    /// <param name="formatID">フォーマット指定子。</param>
    /// <param name="codecID">コーデックの識別子。</param>
    /// <param name="info">調整する設定。</param>
    public static bool ApplyVideoLimits(int formatID, int codecID, FfmpegHelper.VideoSettings info) {
        // The format id is resolved through LayoutNames. An id of 0 or one past the end gives
        // null, so only the codec rules below apply.
        string formatName = GetChannelLayoutName(formatID);
        // One named format gets its own branch, in which width is forced to 720 and the method
        // reports a change even when nothing differed.
        if (formatName != null && formatName == StringTable.LookupString(-1936658659)) {
            // The rate is compared in thousandths so that decimal rates match exactly. For
            // example, 23.976 gives 23976 and 29.97 gives 29970; any other rate falls to the
            // default branch.
            int frameRate = Convert.ToInt32(info.FrameRate * 1000);
            info.Width = 720;
            // DV video in this format ties height and pixel format to the frame rate. Any other
            // codec falls to the simpler height snapping after this block.
            if ((AvCodec.CodecId)codecID == AvCodec.CodecId.CODEC_ID_DVVIDEO) {
                string pixelFormat;
                // The two NTSC-style rates use 480 lines. The current pixel format survives only
                // when it equals the one accepted name; otherwise it is replaced with the fallback
                // name.
                if (frameRate == 23976 || frameRate == 29970) {
                    info.Height = 480;
                    pixelFormat = info.PixelFormatName;
                    if (!(pixelFormat != null && pixelFormat == StringTable.LookupString(-1936658653))) {
                        info.PixelFormatName = StringTable.LookupString(-1936658635);
                    }
                } else if (frameRate == 25000) {
                    // At exactly 25 fps, 576 lines are used, and two pixel format names are
                    // accepted instead of one.
                    info.Height = 576;
                    pixelFormat = info.PixelFormatName;
                    if (!(pixelFormat != null && (pixelFormat == StringTable.LookupString(-1936658653) || pixelFormat == StringTable.LookupString(-1936616028)))) {
                        info.PixelFormatName = StringTable.LookupString(-1936658635);
                    }
                } else {
                    // Any other rate is forced to 25 fps with 576 lines and the fallback pixel
                    // format. For example, 30 fps becomes 25 fps at 720x576.
                    info.Height = 576;
                    info.PixelFormatName = StringTable.LookupString(-1936658635);
                    info.FrameRate = 25;
                }
                // This DV branch always returns true, so the caller re-reads the settings even if
                // they already matched.
                return true;
            }
            // Codecs other than DV only have their height snapped. The pixel format is left alone.
            switch (frameRate) {
            case 25000:
                // Non-DV codecs keep whichever of the two listed heights is nearest from below.
                // For example, 600 gives 576 and 700 gives 608.
                info.Height = info.Height < 608 ? 576 : 608;
                break;
            case 23976:
            case 29970:
                // For 23.976 and 29.97 the height becomes 480 below 512 lines, and 512 otherwise.
                // For example, 500 gives 480 and 520 gives 512.
                info.Height = info.Height < 512 ? 480 : 512;
                break;
            default:
                // An unlisted rate is handled like 25 fps for height and is also forced to 25 fps.
                // For example, 50 fps at 700 lines becomes 25 fps at 608 lines.
                info.Height = info.Height < 608 ? 576 : 608;
                info.FrameRate = 25;
                break;
            }
            return true;
        }
        // For any other format the codec decides. Each codec listed below always returns true, and
        // any other codec returns false with the settings untouched.
        switch ((AvCodec.CodecId)codecID) {
        case AvCodec.CodecId.CODEC_ID_H261:
            // H.261 has two sizes only. For example, 240 lines gives 176x144 and 480 lines gives
            // 352x288. The original width is ignored.
            if (info.Height < 288) {
                info.Width = 176;
                info.Height = 144;
            } else {
                info.Width = 352;
                info.Height = 288;
            }
            return true;
        case AvCodec.CodecId.CODEC_ID_H263:
            // H.263 picks one of five fixed sizes by height, each threshold being the next size's
            // height. For example, 480 lines gives 352x288 and 720 lines gives 704x576.
            if (info.Height < 144) {
                info.Width = 128;
                info.Height = 96;
            } else if (info.Height < 288) {
                info.Width = 176;
                info.Height = 144;
            } else if (info.Height < 576) {
                info.Width = 352;
                info.Height = 288;
            } else if (info.Height < 1152) {
                info.Width = 704;
                info.Height = 576;
            } else {
                info.Width = 1408;
                info.Height = 1152;
            }
            return true;
        case AvCodec.CodecId.CODEC_ID_H264:
            // H.264 sizes are rounded up to even. For example, 721x481 becomes 722x482.
            if (info.Width % 2 != 0) {
                info.Width++;
            }
            if (info.Height % 2 != 0) {
                info.Height++;
            }
            return true;
        case AvCodec.CodecId.CODEC_ID_DNXHD:
            // Heights below 1080 use the 720-line DNxHD size and bitrate ladder. Taller input uses
            // the 1080-line ladder below.
            if (info.Height < 1080) {
                info.Width = 1280;
                info.Height = 720;
                // The bitrate snaps down to the nearest listed DNxHD rate, and anything below the
                // lowest step gives the lowest. For example, 100000000 gives 90000000 at 720
                // lines.
                if (info.Bitrate < 75000000) {
                    info.Bitrate = 60000000;
                } else if (info.Bitrate < 90000000) {
                    info.Bitrate = 75000000;
                } else if (info.Bitrate < 110000000) {
                    info.Bitrate = 90000000;
                } else if (info.Bitrate < 115000000) {
                    info.Bitrate = 110000000;
                } else if (info.Bitrate < 145000000) {
                    info.Bitrate = 115000000;
                } else if (info.Bitrate < 175000000) {
                    info.Bitrate = 145000000;
                } else if (info.Bitrate < 220000000) {
                    info.Bitrate = 175000000;
                } else {
                    info.Bitrate = 220000000;
                }
            } else {
                // The 1080-line ladder works the same way with more steps. For example, 150000000
                // snaps down to 145000000, and anything from 440000000 up stays at 440000000.
                info.Width = 1920;
                info.Height = 1080;
                if (info.Bitrate < 45000000) {
                    info.Bitrate = 36000000;
                } else if (info.Bitrate < 75000000) {
                    info.Bitrate = 45000000;
                } else if (info.Bitrate < 90000000) {
                    info.Bitrate = 75000000;
                } else if (info.Bitrate < 110000000) {
                    info.Bitrate = 90000000;
                } else if (info.Bitrate < 115000000) {
                    info.Bitrate = 110000000;
                } else if (info.Bitrate < 120000000) {
                    info.Bitrate = 115000000;
                } else if (info.Bitrate < 145000000) {
                    info.Bitrate = 120000000;
                } else if (info.Bitrate < 175000000) {
                    info.Bitrate = 145000000;
                } else if (info.Bitrate < 185000000) {
                    info.Bitrate = 175000000;
                } else if (info.Bitrate < 220000000) {
                    info.Bitrate = 185000000;
                } else if (info.Bitrate < 240000000) {
                    info.Bitrate = 220000000;
                } else if (info.Bitrate < 290000000) {
                    info.Bitrate = 240000000;
                } else if (info.Bitrate < 365000000) {
                    info.Bitrate = 290000000;
                } else if (info.Bitrate < 440000000) {
                    info.Bitrate = 365000000;
                } else {
                    info.Bitrate = 440000000;
                }
            }
            return true;
        case AvCodec.CodecId.CODEC_ID_DVVIDEO:
            // DV size depends on the rate. An unknown rate is forced to 25 fps at 720x576.
            int rate = Convert.ToInt32(info.FrameRate * 1000);
            switch (rate) {
            case 25000:
                // At 25 fps, a pixel format matching either of two names keeps the SD size and its
                // pixel format. The break leaves the rate switch at once.
                string pal = info.PixelFormatName;
                if (pal != null) {
                    if (pal == StringTable.LookupString(-1936658653) || pal == StringTable.LookupString(-1936616028)) {
                        info.Width = 720;
                        info.Height = 576;
                        break;
                    }
                }
                // Other pixel formats at 25 fps pick SD or 1440x1080 by height, and the pixel
                // format is replaced with the fallback name.
                if (info.Height < 1080) {
                    info.Width = 720;
                    info.Height = 576;
                } else {
                    info.Width = 1440;
                    info.Height = 1080;
                }
                info.PixelFormatName = StringTable.LookupString(-1936658635);
                break;
            case 23976:
            case 29970:
                // At the NTSC-style rates, one accepted pixel format name keeps 720x480. Anything
                // else picks 720x480 or 1280x1080 by height and takes the fallback pixel format.
                string ntsc = info.PixelFormatName;
                if (ntsc != null && ntsc == StringTable.LookupString(-1936658653)) {
                    info.Width = 720;
                    info.Height = 480;
                } else {
                    if (info.Height < 1080) {
                        info.Width = 720;
                        info.Height = 480;
                    } else {
                        info.Width = 1280;
                        info.Height = 1080;
                    }
                    info.PixelFormatName = StringTable.LookupString(-1936658635);
                }
                break;
            // 50 and 59.94 fps always give 960x720 with the fallback pixel format, whatever the
            // height.
            case 50000:
            case 59940:
                info.Width = 960;
                info.Height = 720;
                info.PixelFormatName = StringTable.LookupString(-1936658635);
                break;
            default:
                info.Width = 720;
                info.Height = 576;
                info.PixelFormatName = StringTable.LookupString(-1936658635);
                info.FrameRate = 25;
                break;
            }
            return true;
        default:
            // Only the five codecs above are adjusted for formats outside the named one.
            return false;
        }
    }

    /// <summary>このメソッドは、チャネルレイアウトの情報を作成します。</summary>
    /// <param name="channelLayout">チャネルレイアウト。</param>
    public static FfmpegHelper.ChannelLayoutInfo CreateChannelLayout(long channelLayout) {
        // The channel count comes from the mask bits through the library. The description is the
        // library's own text for that mask, built with the same count.
        FfmpegHelper.ChannelLayoutInfo info = new FfmpegHelper.ChannelLayoutInfo(channelLayout);
        info.ChannelCount = AvCodec.avcodec_channel_layout_num_channels(channelLayout);
        info.Description = GetChannelLayoutString(channelLayout, info.ChannelCount);
        return info;
    }

    /// <summary>このメソッドは、名前からチャネルレイアウトの情報を作成します。</summary>
    /// <param name="layoutName">チャネルレイアウト名。</param>
    public static FfmpegHelper.ChannelLayoutInfo CreateChannelLayoutByName(string layoutName) {
        // The library parses the name into a mask. The count is then derived from that mask, while
        // the description keeps the caller's name instead of the library's text.
        long layout = GetChannelLayoutMask(layoutName);
        FfmpegHelper.ChannelLayoutInfo info = new FfmpegHelper.ChannelLayoutInfo(layout);
        info.ChannelCount = AvCodec.avcodec_channel_layout_num_channels(layout);
        info.Description = layoutName;
        return info;
    }

    /// <summary>このメソッドは、チャネルレイアウト名をレイアウト値に変換します。</summary>
    /// <param name="layoutName">チャネルレイアウト名。</param>
    public static long GetChannelLayoutMask(string layoutName) {
        // The result is whatever the library's name parser returns. GetChannelLayoutMask is the
        // inverse of the description text only for names the library knows.
        return AvCodec.avcodec_get_channel_layout(layoutName);
    }

    /// <summary>このメソッドは、名前からFFmpegピクセルフォーマット指定子を取得します。</summary>
    /// <param name="pixelFormat">ピクセルフォーマット名。</param>
    public static int GetPixelFormatByName(string pixelFormat) {
        // The library enum is cast to int, so callers compare the result against the same numeric
        // ids used by GetPixelFormatName and GetBitsPerPixel.
        return (int)AvCodec.avcodec_get_pix_fmt(pixelFormat);
    }

    /// <summary>このメソッドは、ピクセルフォーマットの名前を取得します。</summary>
    /// <param name="id">ピクセルフォーマット指定子。</param>
    public static string GetPixelFormatName(int id) {
        // The name pointer refers to memory owned by the library. PtrToStringAnsi copies it into a
        // managed string, and nothing is freed here.
        IntPtr namePointer = AvCodec.avcodec_get_pix_fmt_name(id);
        if (namePointer == IntPtr.Zero) {
            return null;
        }
        return Marshal.PtrToStringAnsi(namePointer);
    }

    /// <summary>このメソッドは、サンプルフォーマットの名前を取得します。</summary>
    /// <param name="id">サンプルフォーマットの識別子。</param>
    public static string GetSampleFormatName(int id) {
        // Follows the same pattern as GetPixelFormatName, for sample format ids. An id the library
        // does not know gives a null pointer and therefore null.
        IntPtr namePointer = AvCodec.avcodec_get_sample_fmt_name(id);
        if (namePointer == IntPtr.Zero) {
            return null;
        }
        return Marshal.PtrToStringAnsi(namePointer);
    }

    /// <summary>このメソッドは、番号をビットマスクに変換します。</summary>
    /// <param name="id">番号。</param>
    public static int ChannelIndexToMask(int id) {
        // Maps positions 0 to 10 to a single bit, 1 shifted left by the position. For example, 3
        // gives 8 and 10 gives 1024; any other value, negative ones included, gives 0.
        // ChannelMaskToIndex undoes this for single-bit masks.
        int mask = 0;
        switch (id) {
        case 0:
            mask = 1;
            break;
        case 1:
            mask = 2;
            break;
        case 2:
            mask = 4;
            break;
        case 3:
            mask = 8;
            break;
        case 4:
            mask = 16;
            break;
        case 5:
            mask = 32;
            break;
        case 6:
            mask = 64;
            break;
        case 7:
            mask = 128;
            break;
        case 8:
            mask = 256;
            break;
        case 9:
            mask = 512;
            break;
        case 10:
            mask = 1024;
            break;
        }
        return mask;
    }

    /// <summary>このメソッドは、ビットマスクの最下位ビットの番号を返します。</summary>
    /// <returns>番号。該当しない場合は -1。</returns>
    /// <param name="mask">ビットマスク。</param>
    public static int ChannelMaskToIndex(int mask) {
        // Returns the lowest set bit among the first 11. For example, 12 gives 2; 0 or higher bits
        // give -1.
        if ((mask & 1) != 0) {
            return 0;
        }
        if ((mask & 2) != 0) {
            return 1;
        }
        if ((mask & 4) != 0) {
            return 2;
        }
        if ((mask & 8) != 0) {
            return 3;
        }
        if ((mask & 16) != 0) {
            return 4;
        }
        if ((mask & 32) != 0) {
            return 5;
        }
        if ((mask & 64) != 0) {
            return 6;
        }
        if ((mask & 128) != 0) {
            return 7;
        }
        if ((mask & 256) != 0) {
            return 8;
        }
        if ((mask & 512) != 0) {
            return 9;
        }
        if ((mask & 1024) != 0) {
            return 10;
        }
        return -1;
    }

    /// <summary>このメソッドは、番号に対応するチャネル名を返します。</summary>
    /// <param name="index">1から始まる番号。</param>
    public static string GetChannelName(int index) {
        // The index is 1-based; 0, negative or past-the-end values give null.
        if (index <= 0 || index > ChannelNames.Length) {
            return null;
        }
        return ChannelNames[index - 1];
    }

    /// <summary>このメソッドは、番号に対応するフォーマット名を返します。</summary>
    /// <param name="index">1から始まる番号。</param>
    public static string GetChannelLayoutName(int index) {
        // Follows the same 1-based rule as GetChannelName, against LayoutNames. Callers treat a
        // null result as "no format-specific rule" and fall back to codec-only logic.
        if (index <= 0 || index > LayoutNames.Length) {
            return null;
        }
        return LayoutNames[index - 1];
    }

    /// <summary>このメソッドは、指定した名前の番号を取得します。</summary>
    /// <returns>1から始まる番号。見つからない場合は 0。</returns>
    /// <param name="name">名前。</param>
    public static int GetChannelLayoutIndex(string name) {
        // IndexOf returns -1 when the name is missing, so the result is 0.
        return Array.IndexOf<string>(LayoutNames, name) + 1;
    }

    /// <summary>このメソッドは、出力フォーマットの長い名前を取得します。</summary>
    /// <param name="extension">フォーマット名。</param>
    public static string GetFormatLongName(string extension) {
        // A null name returns before registration or any native call is made.
        if (extension == null) {
            return null;
        }
        // Registration runs before every lookup so these methods work even when called first.
        RegisterFormats();
        // Only the short name is given, so the library matches a registered muxer by name. The
        // returned pointer refers to a library-owned structure and is not freed.
        IntPtr outputFormat = AvFormat.guess_format(extension, null, null);
        if (outputFormat == IntPtr.Zero) {
            return null;
        }
        // The native format structure is copied into a managed struct and its iwi field is
        // returned as the long name.
        return ((AvFormat.AVOutputFormat)Marshal.PtrToStructure(outputFormat, typeof(AvFormat.AVOutputFormat))).iwi;
    }

    /// <summary>このメソッドは、出力フォーマットのMIMEタイプを取得します。</summary>
    /// <param name="extension">フォーマット名。</param>
    public static string GetFormatMimeType(string extension) {
        // Registers formats and looks up the muxer by short name, the same way GetFormatLongName
        // does.
        RegisterFormats();
        IntPtr outputFormat = AvFormat.guess_format(extension, null, null);
        if (outputFormat == IntPtr.Zero) {
            return null;
        }
        // A muxer that declares no MIME type yields null here, the same as an unknown name.
        return ((AvFormat.AVOutputFormat)Marshal.PtrToStructure(outputFormat, typeof(AvFormat.AVOutputFormat))).mime_type;
    }

    /// <summary>このメソッドは、ビット数に対応するピクセルフォーマット名を取得します。</summary>
    /// <param name="bitsPerPixel">ピクセルあたりのビット数。</param>
    public static string GetPixelFormatForBitsPerPixel(int bitsPerPixel) {
        // Maps bit depths to pixel format names. 4 and 8 share one name, and 32 and 64 share
        // another. Any other depth, such as 12 or 0, gets the default name.
        switch (bitsPerPixel) {
        case 1:
            return StringTable.LookupString(-1936658781);
        case 4:
        case 8:
            return StringTable.LookupString(-1936658757);
        case 16:
            return StringTable.LookupString(-1936658610);
        case 24:
            return StringTable.LookupString(-1936658573);
        case 32:
            return StringTable.LookupString(-1936658681);
        case 48:
            return StringTable.LookupString(-1936658677);
        case 64:
            return StringTable.LookupString(-1936658681);
        default:
            return StringTable.LookupString(-1936616028);
        }
    }

    /// <summary>このメソッドは、フォーマットとコーデックがサポートするサンプル・レートを取得します。</summary>
    /// <param name="formatID">フォーマット指定子。</param>
    /// <param name="codecID">コーデックの識別子。</param>
    public static int[] GetSupportedSampleRates(int formatID, int codecID) {
        // The format name decides first. An unknown id, or a name missing from the table, falls
        // through to the codec-only switch below.
        string formatName = GetChannelLayoutName(formatID);
        if (formatName != null) {
            // The table is built on first use and cached in LookupTables. Later calls reuse it.
            if (LookupTables.ExtensionIds == null) {
                System.Collections.Generic.Dictionary<string, int> ids = new System.Collections.Generic.Dictionary<string, int>(10);
                ids.Add(StringTable.LookupString(-1936658489), 0);
                ids.Add(StringTable.LookupString(-1936658483), 1);
                ids.Add(StringTable.LookupString(-1936658659), 2);
                ids.Add(StringTable.LookupString(-1936658478), 3);
                ids.Add(StringTable.LookupString(-1936658472), 4);
                ids.Add(StringTable.LookupString(-1936658454), 5);
                ids.Add(StringTable.LookupString(-1936658447), 6);
                ids.Add(StringTable.LookupString(-1936658553), 7);
                ids.Add(StringTable.LookupString(-1936658547), 8);
                ids.Add(StringTable.LookupString(-1936658541), 9);
                LookupTables.ExtensionIds = ids;
            }
            int index;
            // The dictionary value chooses the case, so the numbers added above must match the
            // case labels below.
            if (LookupTables.ExtensionIds.TryGetValue(formatName, out index)) {
                switch (index) {
                case 0:
                    // Inside the first format, each codec gets its own fixed list. Any codec not
                    // named gets the four-rate default list. CreateCodecInfoFromPointer holds the
                    // same lists for the same name.
                    switch ((AvCodec.CodecId)codecID) {
                    case AvCodec.CodecId.CODEC_ID_AAC:
                        return new int[]{44100};
                    case AvCodec.CodecId.CODEC_ID_MP3:
                        return new int[]{11025, 22050, 44100};
                    case AvCodec.CodecId.CODEC_ID_NELLYMOSER:
                        return new int[]{8000, 11025, 16000, 22050, 44100};
                    case AvCodec.CodecId.CODEC_ID_SPEEX:
                        return new int[]{16000};
                    default:
                        return new int[]{5512, 11025, 22050, 44100};
                    }
                case 1:
                case 2:
                case 3:
                case 4:
                    // Four formats accept only 48000 Hz, whatever the codec.
                    return new int[]{48000};
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    // For these formats, only codec id 65537 gets a list; every other codec gets
                    // null. Formats not in the table fall through to the codec-only switch.
                    if (65537 != codecID) {
                        return null;
                    }
                    return new int[]{32000, 44100, 48000, 96000};
                }
            }
        }
        // Without a format-specific answer, a few codecs get fixed lists, and any other codec
        // gives null.
        switch ((AvCodec.CodecId)codecID) {
        case AvCodec.CodecId.CODEC_ID_AMR_WB:
            return new int[]{16000};
        case AvCodec.CodecId.CODEC_ID_AMR_NB:
        case AvCodec.CodecId.CODEC_ID_GSM:
        case AvCodec.CodecId.CODEC_ID_GSM_MS:
            return new int[]{8000};
        case AvCodec.CodecId.CODEC_ID_ROQ_DPCM:
            return new int[]{22050};
        case AvCodec.CodecId.CODEC_ID_AC3:
            return new int[]{8000, 11025, 12000, 16000, 22050, 24000, 32000, 44100, 48000};
        case AvCodec.CodecId.CODEC_ID_AAC:
            return new int[]{7350, 8000, 11025, 12000, 16000, 22050, 24000, 32000, 44100, 48000, 64000, 88200, 96000};
        default:
            return null;
        }
    }

    /// <summary>このメソッドは、コーデックとサンプル・レートに応じた音声のビット・レートを取得します。</summary>
    /// <param name="formatID">フォーマット指定子。</param>
    /// <param name="codecID">コーデックの識別子。</param>
    /// <param name="sampleRate">サンプル・レート。</param>
    public static int[] GetSupportedBitrates(int formatID, int codecID, int sampleRate) {
        // The codec picks the table, and for MP2, MP3 and AC-3 the sample rate also picks which
        // table.
        switch ((AvCodec.CodecId)codecID) {
        case AvCodec.CodecId.CODEC_ID_AMR_NB:
            return new int[]{4750, 5150, 5900, 6700, 7400, 7950, 10200, 12200};
        case AvCodec.CodecId.CODEC_ID_AMR_WB:
            return new int[]{6600, 8850, 12650, 14250, 15850, 18250, 19850, 23050, 23850};
        case AvCodec.CodecId.CODEC_ID_MP2:
            // Below 28000 Hz, MP2 uses the low-rate table. For example, 22050 gives a table up to
            // 160000 and 44100 gives one up to 384000. The leading 0 stays in the list as its
            // first entry.
            if (sampleRate < 28000) {
                return new int[]{0, 8000, 16000, 24000, 32000, 40000, 48000, 56000, 64000, 80000, 96000, 112000, 128000, 144000, 160000};
            }
            return new int[]{0, 32000, 48000, 56000, 64000, 80000, 96000, 112000, 128000, 160000, 192000, 224000, 256000, 320000, 384000};
        case AvCodec.CodecId.CODEC_ID_MP3:
            // MP3 uses the same low-rate table as MP2 below 28000 Hz. Its high-rate table tops out
            // at 320000 instead of 384000.
            if (sampleRate < 28000) {
                return new int[]{0, 8000, 16000, 24000, 32000, 40000, 48000, 56000, 64000, 80000, 96000, 112000, 128000, 144000, 160000};
            }
            return new int[]{0, 32000, 40000, 48000, 56000, 64000, 80000, 96000, 112000, 128000, 160000, 192000, 224000, 256000, 320000};
        case AvCodec.CodecId.CODEC_ID_AC3:
            // AC-3 has three tiers: below 16000, below 32000, and the rest. For example, 24000 Hz
            // gives the middle table, starting at 16000 and ending at 320000.
            if (sampleRate < 16000) {
                return new int[]{8000, 10000, 12000, 14000, 16000, 20000, 24000, 28000, 32000, 40000, 48000, 56000, 64000, 80000, 96000, 112000, 128000, 144000, 160000};
            }
            if (sampleRate < 32000) {
                return new int[]{16000, 20000, 24000, 28000, 32000, 40000, 48000, 56000, 64000, 80000, 96000, 112000, 128000, 160000, 192000, 224000, 256000, 288000, 320000};
            }
            return new int[]{32000, 40000, 48000, 56000, 64000, 80000, 96000, 112000, 128000, 160000, 192000, 224000, 256000, 320000, 384000, 448000, 512000, 576000, 640000};
        case AvCodec.CodecId.CODEC_ID_GSM:
        case AvCodec.CodecId.CODEC_ID_GSM_MS:
            // Both GSM variants share one three-entry list.
            return new int[]{0, 13000, 13200};
        default:
            return null;
        }
    }

    /// <summary>このメソッドは、コーデックがサポートするチャネル数を取得します。</summary>
    /// <param name="formatID">フォーマット指定子。</param>
    /// <param name="codecID">コーデックの識別子。</param>
    public static int[] GetSupportedChannelCounts(int formatID, int codecID) {
        // A one-element list holding 1 is returned for RA_144, and null for every other codec.
        if ((AvCodec.CodecId)codecID != AvCodec.CodecId.CODEC_ID_RA_144) {
            return null;
        }
        int[] counts = new int[1];
        counts[0] = 1;
        return counts;
    }

    /// <summary>このメソッドは、フォーマットとコーデックがサポートするチャネルレイアウトを取得します。</summary>
    /// <param name="formatID">フォーマット指定子。</param>
    /// <param name="codecID">コーデックの識別子。</param>
    public static long[] GetSupportedChannelLayouts(int formatID, int codecID) {
        // Channel counts are chosen first, by format name and then by codec, and turned into
        // layout masks at the end. The string comparisons use ==, so a null format name matches
        // none of them and goes to the codec switch.
        int[] counts = null;
        string formatName = GetChannelLayoutName(formatID);
        if (formatName == StringTable.LookupString(-1936658522) || formatName == StringTable.LookupString(-1936658516)) {
            // Two named formats accept mono and stereo for any codec.
            counts = new int[]{1, 2};
        } else if (formatName == StringTable.LookupString(-1936658489)) {
            // In this format the codec narrows the choice: AAC is stereo only, Nellymoser and
            // Speex are mono only, and any other codec gets both.
            switch ((AvCodec.CodecId)codecID) {
            case AvCodec.CodecId.CODEC_ID_AAC:
                counts = new int[]{2};
                break;
            case AvCodec.CodecId.CODEC_ID_NELLYMOSER:
            case AvCodec.CodecId.CODEC_ID_SPEEX:
                counts = new int[]{1};
                break;
            default:
                counts = new int[]{1, 2};
                break;
            }
        } else if (formatName == StringTable.LookupString(-1936658483)) {
            // One format is stereo only and another mono only, whatever the codec.
            counts = new int[]{2};
        } else if (formatName == StringTable.LookupString(-1936658659)) {
            counts = new int[]{1};
        } else {
            // Other formats decide by codec, and a codec not listed leaves counts null.
            switch ((AvCodec.CodecId)codecID) {
            case AvCodec.CodecId.CODEC_ID_ADPCM_IMA_QT:
            case AvCodec.CodecId.CODEC_ID_ADPCM_IMA_WAV:
            case AvCodec.CodecId.CODEC_ID_ADPCM_MS:
            case AvCodec.CodecId.CODEC_ID_ADPCM_ADX:
            case AvCodec.CodecId.CODEC_ID_ADPCM_SWF:
            case AvCodec.CodecId.CODEC_ID_ADPCM_YAMAHA:
            case AvCodec.CodecId.CODEC_ID_ROQ_DPCM:
            case AvCodec.CodecId.CODEC_ID_MP2:
            case AvCodec.CodecId.CODEC_ID_MP3:
            case AvCodec.CodecId.CODEC_ID_WMAV1:
            case AvCodec.CodecId.CODEC_ID_WMAV2:
            case AvCodec.CodecId.CODEC_ID_SONIC:
            case AvCodec.CodecId.CODEC_ID_SONIC_LS:
                counts = new int[]{1, 2};
                break;
            case AvCodec.CodecId.CODEC_ID_ADPCM_G726:
            case AvCodec.CodecId.CODEC_ID_ADPCM_G722:
            case AvCodec.CodecId.CODEC_ID_AMR_NB:
            case AvCodec.CodecId.CODEC_ID_AMR_WB:
            case AvCodec.CodecId.CODEC_ID_RA_144:
            case AvCodec.CodecId.CODEC_ID_GSM:
            case AvCodec.CodecId.CODEC_ID_GSM_MS:
                counts = new int[]{1};
                break;
            case AvCodec.CodecId.CODEC_ID_VORBIS:
                counts = new int[]{2};
                break;
            }
        }
        // Null is returned when neither the format nor the codec gave channel counts, which is
        // different from an empty array.
        if (counts != null) {
            long[] layouts = new long[counts.Length];
            for (int i = 0; i < counts.Length; i++) {
                // Channel counts become layouts through GuessChannelLayout.
                layouts[i] = GuessChannelLayout(counts[i]);
            }
            return layouts;
        }
        return null;
    }

    /// <summary>このメソッドは、フォーマットとコーデックがサポートする映像のビット・レートを取得します。</summary>
    /// <param name="formatID">フォーマット指定子。</param>
    /// <param name="codecID">コーデックの識別子。</param>
    public static int[] GetSupportedVideoBitrates(int formatID, int codecID) {
        string formatName = GetChannelLayoutName(formatID);
        if (formatName != null) {
            // Two named formats accept only these three video bitrates, whatever the codec.
            if (formatName == StringTable.LookupString(-1936658478) || formatName == StringTable.LookupString(-1936658472)) {
                return new int[]{30000000, 40000000, 50000000};
            }
        }
        if ((AvCodec.CodecId)codecID == AvCodec.CodecId.CODEC_ID_DNXHD) {
            // This list is the union of the two DNxHD ladders in ApplyVideoLimits, in ascending
            // order. A new step added in one place belongs in the other too.
            return new int[]{36000000, 45000000, 60000000, 75000000, 90000000, 110000000, 115000000, 120000000, 145000000, 175000000, 185000000, 220000000, 240000000, 290000000, 365000000, 440000000};
        }
        return null;
    }

    /// <summary>このメソッドは、フォーマットとコーデックがサポートするピクセルフォーマット名を取得します。</summary>
    /// <param name="formatID">フォーマット指定子。</param>
    /// <param name="codecID">コーデックの識別子。</param>
    /// <param name="pixelFormat">ピクセルフォーマット指定子。</param>
    public static string[] GetSupportedPixelFormatNames(int formatID, int codecID, int pixelFormat) {
        // The format name decides first. One format allows a single pixel format for any codec.
        string formatName = GetChannelLayoutName(formatID);
        if (formatName != null) {
            if (formatName == StringTable.LookupString(-1936658509)) {
                return new string[]{StringTable.LookupString(-1936659354)};
            }
            if (formatName == StringTable.LookupString(-1936659389) || formatName == StringTable.LookupString(-1936659383)) {
                // Two named formats list eleven pixel formats, but only for raw video with
                // pixelFormat 0. Other combinations fall to the codec switch.
                if ((AvCodec.CodecId)codecID == AvCodec.CodecId.CODEC_ID_RAWVIDEO && pixelFormat == 0) {
                    return new string[]{
                        StringTable.LookupString(-1936659347), StringTable.LookupString(-1936659344), StringTable.LookupString(-1936658653),
                        StringTable.LookupString(-1936616028), StringTable.LookupString(-1936658635), StringTable.LookupString(-1936659454),
                        StringTable.LookupString(-1936659435), StringTable.LookupString(-1936659420), StringTable.LookupString(-1936659402),
                        StringTable.LookupString(-1936659400), StringTable.LookupString(-1936659249)};
                }
            }
        }
        // For other formats the codec decides, and codecs not listed give null.
        switch ((AvCodec.CodecId)codecID) {
        case AvCodec.CodecId.CODEC_ID_SNOW:
            return new string[]{StringTable.LookupString(-1936616028)};
        case AvCodec.CodecId.CODEC_ID_ZLIB:
            return new string[]{StringTable.LookupString(-1936658573)};
        case AvCodec.CodecId.CODEC_ID_LJPEG:
            return new string[]{StringTable.LookupString(-1936616028), StringTable.LookupString(-1936658635), StringTable.LookupString(-1936659454), StringTable.LookupString(-1936659435), StringTable.LookupString(-1936658681)};
        case AvCodec.CodecId.CODEC_ID_RAWVIDEO:
            // Raw video with pixelFormat 3 gets a single fixed name and skips the table below.
            if (pixelFormat == 3) {
                return new string[]{StringTable.LookupString(-1936658592)};
            }
            // The pixelFormat value is turned into a name by ArrayCodec. That name then picks a
            // case from an 84-entry table built once and kept in LookupTables.
            string text = ArrayCodec.GetCodecName(pixelFormat);
            if (text != null) {
                if (LookupTables.MimeTypes == null) {
                    System.Collections.Generic.Dictionary<string, int> types = new System.Collections.Generic.Dictionary<string, int>(84);
                    types.Add(StringTable.LookupString(-1936659246), 0);
                    types.Add(StringTable.LookupString(-1936659239), 1);
                    types.Add(StringTable.LookupString(-1936659220), 2);
                    types.Add(StringTable.LookupString(-1936659213), 3);
                    types.Add(StringTable.LookupString(-1936659322), 4);
                    types.Add(StringTable.LookupString(-1936659315), 5);
                    types.Add(StringTable.LookupString(-1936659312), 6);
                    types.Add(StringTable.LookupString(-1936659289), 7);
                    types.Add(StringTable.LookupString(-1936659286), 8);
                    types.Add(StringTable.LookupString(-1936659279), 9);
                    types.Add(StringTable.LookupString(-1936659132), 10);
                    types.Add(StringTable.LookupString(-1936659125), 11);
                    types.Add(StringTable.LookupString(-1936659106), 12);
                    types.Add(StringTable.LookupString(-1936659099), 13);
                    types.Add(StringTable.LookupString(-1936659096), 14);
                    types.Add(StringTable.LookupString(-1936659073), 15);
                    types.Add(StringTable.LookupString(-1936659198), 16);
                    types.Add(StringTable.LookupString(-1936659191), 17);
                    types.Add(StringTable.LookupString(-1936659172), 18);
                    types.Add(StringTable.LookupString(-1936659165), 19);
                    types.Add(StringTable.LookupString(-1936659146), 20);
                    types.Add(StringTable.LookupString(-1936659139), 21);
                    types.Add(StringTable.LookupString(-1936659008), 22);
                    types.Add(StringTable.LookupString(-1936658985), 23);
                    types.Add(StringTable.LookupString(-1936658982), 24);
                    types.Add(StringTable.LookupString(-1936658975), 25);
                    types.Add(StringTable.LookupString(-1936658956), 26);
                    types.Add(StringTable.LookupString(-1936658949), 27);
                    types.Add(StringTable.LookupString(-1936659058), 28);
                    types.Add(StringTable.LookupString(-1936659051), 29);
                    types.Add(StringTable.LookupString(-1936659048), 30);
                    types.Add(StringTable.LookupString(-1936659025), 31);
                    types.Add(StringTable.LookupString(-1936659022), 32);
                    types.Add(StringTable.LookupString(-1936659015), 33);
                    types.Add(StringTable.LookupString(-1936659892), 34);
                    types.Add(StringTable.LookupString(-1936659885), 35);
                    types.Add(StringTable.LookupString(-1936659866), 36);
                    types.Add(StringTable.LookupString(-1936659859), 37);
                    types.Add(StringTable.LookupString(-1936659856), 38);
                    types.Add(StringTable.LookupString(-1936659961), 39);
                    types.Add(StringTable.LookupString(-1936659958), 40);
                    types.Add(StringTable.LookupString(-1936659951), 41);
                    types.Add(StringTable.LookupString(-1936659932), 42);
                    types.Add(StringTable.LookupString(-1936659925), 43);
                    types.Add(StringTable.LookupString(-1936659906), 44);
                    types.Add(StringTable.LookupString(-1936659771), 45);
                    types.Add(StringTable.LookupString(-1936659768), 46);
                    types.Add(StringTable.LookupString(-1936659745), 47);
                    types.Add(StringTable.LookupString(-1936659742), 48);
                    types.Add(StringTable.LookupString(-1936659735), 49);
                    types.Add(StringTable.LookupString(-1936659716), 50);
                    types.Add(StringTable.LookupString(-1936659837), 51);
                    types.Add(StringTable.LookupString(-1936659818), 52);
                    types.Add(StringTable.LookupString(-1936659811), 53);
                    types.Add(StringTable.LookupString(-1936659808), 54);
                    types.Add(StringTable.LookupString(-1936659785), 55);
                    types.Add(StringTable.LookupString(-1936659782), 56);
                    types.Add(StringTable.LookupString(-1936659647), 57);
                    types.Add(StringTable.LookupString(-1936659628), 58);
                    types.Add(StringTable.LookupString(-1936659621), 59);
                    types.Add(StringTable.LookupString(-1936659602), 60);
                    types.Add(StringTable.LookupString(-1936659595), 61);
                    types.Add(StringTable.LookupString(-1936659592), 62);
                    types.Add(StringTable.LookupString(-1936659697), 63);
                    types.Add(StringTable.LookupString(-1936659694), 64);
                    types.Add(StringTable.LookupString(-1936659687), 65);
                    types.Add(StringTable.LookupString(-1936659668), 66);
                    types.Add(StringTable.LookupString(-1936659661), 67);
                    types.Add(StringTable.LookupString(-1936659514), 68);
                    types.Add(StringTable.LookupString(-1936659507), 69);
                    types.Add(StringTable.LookupString(-1936659504), 70);
                    types.Add(StringTable.LookupString(-1936659481), 71);
                    types.Add(StringTable.LookupString(-1936659478), 72);
                    types.Add(StringTable.LookupString(-1936659471), 73);
                    types.Add(StringTable.LookupString(-1936659580), 74);
                    types.Add(StringTable.LookupString(-1936659573), 75);
                    types.Add(StringTable.LookupString(-1936659554), 76);
                    types.Add(StringTable.LookupString(-1936659547), 77);
                    types.Add(StringTable.LookupString(-1936659544), 78);
                    types.Add(StringTable.LookupString(-1936659521), 79);
                    types.Add(StringTable.LookupString(-1936660414), 80);
                    types.Add(StringTable.LookupString(-1936660407), 81);
                    types.Add(StringTable.LookupString(-1936660388), 82);
                    types.Add(StringTable.LookupString(-1936660381), 83);
                    LookupTables.MimeTypes = types;
                }
                int index;
                if (LookupTables.MimeTypes.TryGetValue(text, out index)) {
                    // Every table value from 0 to 83 has a case, so any name found in the table
                    // returns from here. Only a null name or one missing from the table reaches
                    // the long list below.
                    switch (index) {
                    case 0:
                    case 1:
                    case 2:
                        return new string[]{StringTable.LookupString(-1936616028), StringTable.LookupString(-1936659454)};
                    case 3:
                    case 4:
                        return new string[]{StringTable.LookupString(-1936659344)};
                    case 5:
                    case 6:
                        return new string[]{StringTable.LookupString(-1936658653)};
                    case 7:
                    case 8:
                        return new string[]{StringTable.LookupString(-1936658635), StringTable.LookupString(-1936659435)};
                    case 9:
                    case 10:
                    case 11:
                        return new string[]{StringTable.LookupString(-1936659347)};
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                        return new string[]{StringTable.LookupString(-1936659420)};
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                        return new string[]{StringTable.LookupString(-1936659402)};
                    case 32:
                        return new string[]{StringTable.LookupString(-1936660362)};
                    case 33:
                        return new string[]{StringTable.LookupString(-1936659400)};
                    case 34:
                        return new string[]{StringTable.LookupString(-1936659249)};
                    case 35:
                        return new string[]{StringTable.LookupString(-1936658610)};
                    case 36:
                        return new string[]{StringTable.LookupString(-1936660474)};
                    case 37:
                        return new string[]{StringTable.LookupString(-1936658592)};
                    case 38:
                        return new string[]{StringTable.LookupString(-1936660471)};
                    case 39:
                        return new string[]{StringTable.LookupString(-1936660456)};
                    case 40:
                        return new string[]{StringTable.LookupString(-1936660437)};
                    case 41:
                        return new string[]{StringTable.LookupString(-1936660422)};
                    case 42:
                        return new string[]{StringTable.LookupString(-1936660275)};
                    case 43:
                        return new string[]{StringTable.LookupString(-1936660260)};
                    case 44:
                        return new string[]{StringTable.LookupString(-1936660241)};
                    case 45:
                        return new string[]{StringTable.LookupString(-1936660226)};
                    case 46:
                        return new string[]{StringTable.LookupString(-1936660338)};
                    case 47:
                        return new string[]{StringTable.LookupString(-1936659354)};
                    case 48:
                        return new string[]{StringTable.LookupString(-1936660322)};
                    case 49:
                        return new string[]{StringTable.LookupString(-1936660315)};
                    case 50:
                        return new string[]{StringTable.LookupString(-1936660312)};
                    case 51:
                        return new string[]{StringTable.LookupString(-1936660289)};
                    case 52:
                        return new string[]{StringTable.LookupString(-1936658573)};
                    case 53:
                        return new string[]{StringTable.LookupString(-1936658635), StringTable.LookupString(-1936659435)};
                    case 54:
                        return new string[]{StringTable.LookupString(-1936660157), StringTable.LookupString(-1936660139)};
                    case 55:
                        return new string[]{StringTable.LookupString(-1936660124), StringTable.LookupString(-1936660106)};
                    case 56:
                        return new string[]{StringTable.LookupString(-1936658761)};
                    case 57:
                        return new string[]{StringTable.LookupString(-1936658781)};
                    case 58:
                        return new string[]{StringTable.LookupString(-1936660103)};
                    case 59:
                        return new string[]{StringTable.LookupString(-1936660212)};
                    case 60:
                        return new string[]{StringTable.LookupString(-1936660205)};
                    case 61:
                        return new string[]{StringTable.LookupString(-1936660186)};
                    case 62:
                        return new string[]{StringTable.LookupString(-1936660179)};
                    case 63:
                        return new string[]{StringTable.LookupString(-1936660163)};
                    case 64:
                        return new string[]{StringTable.LookupString(-1936658677)};
                    case 65:
                        return new string[]{StringTable.LookupString(-1936660019)};
                    case 66:
                        return new string[]{StringTable.LookupString(-1936658607)};
                    case 67:
                        return new string[]{StringTable.LookupString(-1936660001)};
                    case 68:
                        return new string[]{StringTable.LookupString(-1936659986)};
                    case 69:
                        return new string[]{StringTable.LookupString(-1936659972)};
                    case 70:
                        return new string[]{StringTable.LookupString(-1936660086)};
                    case 71:
                        return new string[]{StringTable.LookupString(-1936660072)};
                    case 72:
                        return new string[]{StringTable.LookupString(-1936660042)};
                    case 73:
                        return new string[]{StringTable.LookupString(-1936660924)};
                    case 74:
                        return new string[]{StringTable.LookupString(-1936660910)};
                    case 75:
                        return new string[]{StringTable.LookupString(-1936660891)};
                    case 76:
                        return new string[]{StringTable.LookupString(-1936658757)};
                    case 77:
                        return new string[]{StringTable.LookupString(-1936660456), StringTable.LookupString(-1936660289), StringTable.LookupString(-1936660312)};
                    case 78:
                        return new string[]{StringTable.LookupString(-1936658610)};
                    case 79:
                        return new string[]{StringTable.LookupString(-1936658592)};
                    case 80:
                        return new string[]{StringTable.LookupString(-1936660422)};
                    case 81:
                        return new string[]{StringTable.LookupString(-1936658573)};
                    case 82:
                        return new string[]{StringTable.LookupString(-1936660001)};
                    case 83:
                        return new string[]{StringTable.LookupString(-1936660019)};
                    }
                }
            }
            // When no case applies, raw video gets this 48-name list of every pixel format it
            // accepts.
            return new string[]{
                StringTable.LookupString(-1936658781), StringTable.LookupString(-1936658761), StringTable.LookupString(-1936660205), StringTable.LookupString(-1936660186),
                StringTable.LookupString(-1936660179), StringTable.LookupString(-1936660163), StringTable.LookupString(-1936659347), StringTable.LookupString(-1936660103),
                StringTable.LookupString(-1936660212), StringTable.LookupString(-1936660456), StringTable.LookupString(-1936660474), StringTable.LookupString(-1936660437),
                StringTable.LookupString(-1936660471), StringTable.LookupString(-1936660275), StringTable.LookupString(-1936658610), StringTable.LookupString(-1936658592),
                StringTable.LookupString(-1936660422), StringTable.LookupString(-1936658607), StringTable.LookupString(-1936660001), StringTable.LookupString(-1936658573),
                StringTable.LookupString(-1936660289), StringTable.LookupString(-1936660322), StringTable.LookupString(-1936659354), StringTable.LookupString(-1936660315),
                StringTable.LookupString(-1936660312), StringTable.LookupString(-1936660019), StringTable.LookupString(-1936658677), StringTable.LookupString(-1936660260),
                StringTable.LookupString(-1936660887), StringTable.LookupString(-1936660241), StringTable.LookupString(-1936660872), StringTable.LookupString(-1936659344),
                StringTable.LookupString(-1936658653), StringTable.LookupString(-1936616028), StringTable.LookupString(-1936658635), StringTable.LookupString(-1936660157),
                StringTable.LookupString(-1936660124), StringTable.LookupString(-1936659420), StringTable.LookupString(-1936659402), StringTable.LookupString(-1936659986),
                StringTable.LookupString(-1936659972), StringTable.LookupString(-1936660086), StringTable.LookupString(-1936660072), StringTable.LookupString(-1936660042),
                StringTable.LookupString(-1936660924), StringTable.LookupString(-1936660910), StringTable.LookupString(-1936659400), StringTable.LookupString(-1936659249)};
        default:
            return null;
        }
    }

    /// <summary>このメソッドは、出力フォーマットで使用できるコーデックの一覧を取得します。</summary>
    /// <returns><see cref="T:FfmpegHelper.CodecInfo"/>のリスト。フォーマットが見つからない場合は null。</returns>
    /// <param name="formatID">フォーマット指定子。</param>
    public static System.Collections.IList GetFormatCodecs(int formatID) {
        // The format id is resolved to a short name, and the muxer is looked up by that name. A
        // name the library does not recognise gives null instead of an empty list.
        string formatName = GetChannelLayoutName(formatID);
        RegisterFormats();
        IntPtr outputFormat = AvFormat.guess_format(formatName, null, null);
        if (outputFormat == IntPtr.Zero) {
            return null;
        }
        // The same variable is reused for each codec looked at. Only non-null results are added,
        // so codecs without an encoder never appear.
        FfmpegHelper.CodecInfo info = null;
        System.Collections.IList result = new System.Collections.ArrayList();
        AvFormat.AVOutputFormat format = (AvFormat.AVOutputFormat)Marshal.PtrToStructure(outputFormat, typeof(AvFormat.AVOutputFormat));
        // Without a tag table, the list is the format's default codecs plus a fixed list for known
        // names. Codecs with no encoder are skipped.
        if (format.codec_tag == IntPtr.Zero) {
            // The format's default video, audio and subtitle codecs are added first and marked as
            // defaults. An id of 0 means the format has none for that media type.
            if ((int)format.video_codec != 0) {
                info = CreateCodecInfo(formatName, (int)format.video_codec, 0);
                if (info != null) {
                    info.IsDefault = true;
                    result.Add(info);
                }
            }
            if ((int)format.audio_codec != 0) {
                info = CreateCodecInfo(formatName, (int)format.audio_codec, 0);
                if (info != null) {
                    info.IsDefault = true;
                    result.Add(info);
                }
            }
            if ((int)format.subtitle_codec != 0) {
                info = CreateCodecInfo(formatName, (int)format.subtitle_codec, 0);
                if (info != null) {
                    info.IsDefault = true;
                    result.Add(info);
                }
            }
            // Named formats then get a fixed list of extra codecs from a 13-entry table built on
            // first use. A format not in the table adds nothing more.
            AvCodec.CodecId[] codecs = null;
            if (formatName != null) {
                if (LookupTables.ColorModes == null) {
                    System.Collections.Generic.Dictionary<string, int> modes = new System.Collections.Generic.Dictionary<string, int>(13);
                    modes.Add(StringTable.LookupString(-1936658454), 0);
                    modes.Add(StringTable.LookupString(-1936658447), 1);
                    modes.Add(StringTable.LookupString(-1936658553), 2);
                    modes.Add(StringTable.LookupString(-1936658541), 3);
                    modes.Add(StringTable.LookupString(-1936658547), 4);
                    modes.Add(StringTable.LookupString(-1936660981), 5);
                    modes.Add(StringTable.LookupString(-1936658522), 6);
                    modes.Add(StringTable.LookupString(-1936658516), 7);
                    modes.Add(StringTable.LookupString(-1936660964), 8);
                    modes.Add(StringTable.LookupString(-1936658478), 9);
                    modes.Add(StringTable.LookupString(-1936658472), 10);
                    modes.Add(StringTable.LookupString(-1936658659), 11);
                    modes.Add(StringTable.LookupString(-1936660958), 12);
                    LookupTables.ColorModes = modes;
                }
                int index;
                if (LookupTables.ColorModes.TryGetValue(formatName, out index)) {
                    switch (index) {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        codecs = new AvCodec.CodecId[]{AvCodec.CodecId.CODEC_ID_AC3, AvCodec.CodecId.CODEC_ID_MP3, AvCodec.CodecId.CODEC_ID_DTS, AvCodec.CodecId.CODEC_ID_PCM_S16BE};
                        break;
                    case 5:
                        codecs = new AvCodec.CodecId[]{AvCodec.CodecId.CODEC_ID_MPEG1VIDEO, AvCodec.CodecId.CODEC_ID_MPEG4, AvCodec.CodecId.CODEC_ID_H264, AvCodec.CodecId.CODEC_ID_DIRAC, AvCodec.CodecId.CODEC_ID_AC3, AvCodec.CodecId.CODEC_ID_AAC, AvCodec.CodecId.CODEC_ID_MP3};
                        break;
                    case 6:
                    case 7:
                        codecs = new AvCodec.CodecId[]{AvCodec.CodecId.CODEC_ID_MJPEG, AvCodec.CodecId.CODEC_ID_VP6F};
                        break;
                    case 8:
                        codecs = new AvCodec.CodecId[]{AvCodec.CodecId.CODEC_ID_VORBIS, AvCodec.CodecId.CODEC_ID_SPEEX};
                        break;
                    case 9:
                    case 10:
                        codecs = new AvCodec.CodecId[]{AvCodec.CodecId.CODEC_ID_PCM_S24LE};
                        break;
                    case 11:
                        codecs = new AvCodec.CodecId[]{AvCodec.CodecId.CODEC_ID_MPEG1VIDEO, AvCodec.CodecId.CODEC_ID_MJPEG, AvCodec.CodecId.CODEC_ID_DVVIDEO};
                        break;
                    case 12:
                        codecs = new AvCodec.CodecId[]{AvCodec.CodecId.CODEC_ID_A64_MULTI5};
                        break;
                    }
                }
            }
            if (codecs != null) {
                // Extra codecs are added without the default mark, after the defaults, in the
                // order listed.
                foreach (AvCodec.CodecId codec in codecs) {
                    info = CreateCodecInfo(formatName, (int)codec, 0);
                    if (info != null) {
                        result.Add(info);
                    }
                }
            }
        } else {
            int offset = 0;
            IntPtr tags;
            // format.iws is a zero-terminated array of pointers. Each points to (id, tag) pairs of
            // Int32 ending with id 0. The outer step is IntPtr.Size, so this works on 32- and
            // 64-bit.
            while ((tags = Marshal.ReadIntPtr(format.codec_tag, offset)) != IntPtr.Zero) {
                int position = 0;
                int id = Marshal.ReadInt32(tags, position);
                // The first (id, tag) pair of each table is read before the inner loop, so an
                // empty table ends at once when its first id is 0.
                int tag = Marshal.ReadInt32(tags, position = position + 4);
                while (id != 0) {
                    info = CreateCodecInfo(formatName, id, tag);
                    if (info != null) {
                        // Each codec from a tag table is checked against the format default of its
                        // own media type. Other media types are added without the mark.
                        switch (info.MediaType) {
                        case 0:
                            // Media type 0 is matched against iwl, 1 against iwk and 3 against iwt
                            // to mark the format's default codec.
                            if (id == (int)format.video_codec) {
                                info.IsDefault = true;
                            }
                            break;
                        case 1:
                            if (id == (int)format.audio_codec) {
                                info.IsDefault = true;
                            }
                            break;
                        case 3:
                            if (id == (int)format.subtitle_codec) {
                                info.IsDefault = true;
                            }
                            break;
                        }
                        result.Add(info);
                    }
                    // Each step moves 8 bytes forward, one Int32 id and one Int32 tag, to the next
                    // pair.
                    id = Marshal.ReadInt32(tags, position = position + 4);
                    tag = Marshal.ReadInt32(tags, position = position + 4);
                }
                // Moves to the next table pointer in the outer array.
                offset += IntPtr.Size;
            }
        }
        // An empty list means the format was found but none of its codecs has an encoder.
        return result;
    }

    /// <summary>このメソッドは、コーデック属性値の情報を取得します。</summary>
    /// <returns>コーデック属性値情報。エンコーダが見つからない場合は null。</returns>
    /// <param name="formatName">フォーマット名。</param>
    /// <param name="codecID">コーデック識別子。</param>
    /// <param name="tag">コーデックタグ。</param>
    public static FfmpegHelper.CodecInfo CreateCodecInfo(string formatName, int codecID, int tag) {
        // Only encoders count. A codec id that the library can only decode gives null, and callers
        // skip it.
        IntPtr encoder = AvCodec.avcodec_find_encoder((AvCodec.CodecId)codecID);
        if (encoder == IntPtr.Zero) {
            return null;
        }
        // The tag name lookup depends on the media type: 0, 1, or anything else.
        FfmpegHelper.CodecInfo info = CreateCodecInfoFromPointer(formatName, encoder);
        // The tag is stored as given, with 0 meaning none from the caller. The display string is
        // produced from it by ArrayCodec.
        info.Tag = tag;
        string tagName = null;
        switch (info.MediaType) {
        case 0:
            tagName = ArrayCodec.FourCCToDisplayString(tag);
            break;
        case 1:
            tagName = ArrayCodec.FourCCToDisplayString(tag);
            break;
        default:
            tagName = ArrayCodec.FourCCToDisplayString(tag);
            break;
        }
        info.TagName = tagName;
        return info;
    }

    /// <summary>このメソッドは、コーデック属性値の情報を名前から取得します。</summary>
    /// <param name="name">エンコーダ名。</param>
    public static FfmpegHelper.CodecInfo FindEncoderByName(string name) {
        // No format name is passed, so the format-specific frame rate and sample rate overrides in
        // CreateCodecInfoFromPointer never apply to encoders found by name.
        IntPtr encoder = AvCodec.avcodec_find_encoder_by_name(name);
        if (encoder == IntPtr.Zero) {
            return null;
        }
        return CreateCodecInfoFromPointer(null, encoder);
    }

    /// <summary>このメソッドは、エンコーダ構造体からコーデック属性値の情報を作成します。</summary>
    /// <param name="formatName">フォーマット名。</param>
    /// <param name="encoder">エンコーダ構造体のポインタ。</param>
    private static FfmpegHelper.CodecInfo CreateCodecInfoFromPointer(string formatName, IntPtr encoder) {
        // The native AVCodec is copied once, and all lists below are read through the pointers
        // held in that copy.
        AvCodec.AVCodec codec = (AvCodec.AVCodec)Marshal.PtrToStructure(encoder, typeof(AvCodec.AVCodec));
        FfmpegHelper.CodecInfo info = new FfmpegHelper.CodecInfo((int)codec.id);
        info.ShortName = codec.name;
        info.LongName = codec.long_name;
        info.MediaType = (int)codec.type;
        if (codec.pix_fmts != IntPtr.Zero) {
            // Pixel format names keep the encoder's own order and are not sorted.
            info.PixelFormatNames = ReadPixelFormatNames(codec.pix_fmts);
        }
        if (codec.supported_framerates != IntPtr.Zero) {
            // These two formats always report 25 and 30000/1001 when the encoder lists rates.
            if (formatName != null && (formatName == StringTable.LookupString(-1936658478) || formatName == StringTable.LookupString(-1936658472))) {
                info.FrameRates = new SRational[]{new SRational(25, 1), new SRational(30000, 1001)};
            } else {
                int offset = 0;
                System.Collections.IList rates = new System.Collections.ArrayList();
                // Rates are stored as pairs of Int32 numerator and denominator, 8 bytes per pair,
                // and the first pair is read before the loop.
                int num = Marshal.ReadInt32(codec.supported_framerates, offset);
                int den = Marshal.ReadInt32(codec.supported_framerates, offset = offset + 4);
                // For MPEG-1/2 at most 8 rates are taken. Other codecs read pairs until a {0,0}
                // pair.
                if (codec.id == AvCodec.CodecId.CODEC_ID_MPEG1VIDEO || codec.id == AvCodec.CodecId.CODEC_ID_MPEG2VIDEO) {
                    // The count caps MPEG-1/2 at 8 pairs. For example, a list of 13 entries before
                    // its {0,0} pair yields only the first 8.
                    int count = 8;
                    while (!(num == 0 && den == 0) && count-- > 0) {
                        rates.Add(new SRational(num, den));
                        num = Marshal.ReadInt32(codec.supported_framerates, offset = offset + 4);
                        den = Marshal.ReadInt32(codec.supported_framerates, offset = offset + 4);
                    }
                } else {
                    while (num != 0 || den != 0) {
                        rates.Add(new SRational(num, den));
                        num = Marshal.ReadInt32(codec.supported_framerates, offset = offset + 4);
                        den = Marshal.ReadInt32(codec.supported_framerates, offset = offset + 4);
                    }
                }
                info.FrameRates = new SRational[rates.Count];
                rates.CopyTo(info.FrameRates, 0);
                // Frame rates, layouts, pixel formats and sample rates are all returned in
                // ascending order.
                Array.Sort<SRational>(info.FrameRates);
            }
        }
        if (codec.supported_samplerates != IntPtr.Zero) {
            // -1 means no format override applies. It is used for a null name or a name missing
            // from the 8-entry table built on first use, and it leads to the encoder's own list.
            int index = -1;
            if (formatName != null) {
                if (LookupTables.CompressionIds == null) {
                    System.Collections.Generic.Dictionary<string, int> ids = new System.Collections.Generic.Dictionary<string, int>(8);
                    ids.Add(StringTable.LookupString(-1936658522), 0);
                    ids.Add(StringTable.LookupString(-1936658516), 1);
                    ids.Add(StringTable.LookupString(-1936660952), 2);
                    ids.Add(StringTable.LookupString(-1936660930), 3);
                    ids.Add(StringTable.LookupString(-1936660796), 4);
                    ids.Add(StringTable.LookupString(-1936660790), 5);
                    ids.Add(StringTable.LookupString(-1936660783), 6);
                    ids.Add(StringTable.LookupString(-1936658489), 7);
                    LookupTables.CompressionIds = ids;
                }
                if (!LookupTables.CompressionIds.TryGetValue(formatName, out index)) {
                    index = -1;
                }
            }
            switch (index) {
            // The first two formats in the table use fixed lists that differ only for MP3.
            case 0:
            case 1:
                if (codec.id == AvCodec.CodecId.CODEC_ID_MP3) {
                    info.SampleRates = new int[]{11025, 22050, 44100};
                } else {
                    info.SampleRates = new int[]{5512, 11025, 22050, 44100};
                }
                break;
            // Five formats give MP3 a fixed six-rate list. Other codecs keep the encoder's list.
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                if (codec.id == AvCodec.CodecId.CODEC_ID_MP3) {
                    info.SampleRates = new int[]{16000, 22050, 24000, 32000, 44100, 48000};
                } else {
                    info.SampleRates = ReadSampleRates(codec.supported_samplerates);
                }
                break;
            // This name is the same one that GetSupportedSampleRates handles as its case 0, with
            // the same per-codec lists. The two places must change together.
            case 7:
                switch (codec.id) {
                case AvCodec.CodecId.CODEC_ID_AAC:
                    info.SampleRates = new int[]{44100};
                    break;
                case AvCodec.CodecId.CODEC_ID_SPEEX:
                    info.SampleRates = new int[]{16000};
                    break;
                case AvCodec.CodecId.CODEC_ID_MP3:
                    info.SampleRates = new int[]{11025, 22050, 44100};
                    break;
                case AvCodec.CodecId.CODEC_ID_NELLYMOSER:
                    info.SampleRates = new int[]{8000, 11025, 16000, 22050, 44100};
                    break;
                default:
                    info.SampleRates = new int[]{5512, 11025, 22050, 44100};
                    break;
                }
                break;
            default:
                info.SampleRates = ReadSampleRates(codec.supported_samplerates);
                break;
            }
        }
        if (codec.sample_fmts != IntPtr.Zero) {
            // The encoder's sample format list ends in -1 just as pixel format lists do, so the
            // same reader is used. The sorted ids are stored in PixelFormats.
            info.PixelFormats = ReadPixelFormats(codec.sample_fmts);
        }
        if (codec.channel_layouts != IntPtr.Zero) {
            // Channel layouts come from a 0-terminated Int64 list, stored sorted.
            info.ChannelLayouts = ReadChannelLayouts(codec.channel_layouts);
        }
        return info;
    }

    /// <summary>このメソッドは、サポートされているピクセルフォーマットの名前を取得します。</summary>
    /// <param name="pixelFormats">-1で終わるピクセルフォーマット配列。</param>
    private static string[] ReadPixelFormatNames(IntPtr pixelFormats) {
        int offset = 0;
        int format = -1;
        System.Collections.Specialized.StringCollection strings = new System.Collections.Specialized.StringCollection();
        // The array is Int32 entries ending in -1. Names of unknown ids come back as null entries.
        while ((format = Marshal.ReadInt32(pixelFormats, offset)) != -1) {
            // Each id is turned into its name at once, and the read offset advances 4 bytes per
            // Int32 entry.
            strings.Add(GetPixelFormatName(format));
            offset += 4;
        }
        string[] result = new string[strings.Count];
        strings.CopyTo(result, 0);
        return result;
    }

    /// <summary>このメソッドは、サポートされているチャネルレイアウトを取得します。</summary>
    /// <param name="channelLayout">0で終わるチャネルレイアウト配列。</param>
    private static long[] ReadChannelLayouts(IntPtr channelLayout) {
        int offset = 0;
        long layout = 0;
        System.Collections.IList list = new System.Collections.ArrayList();
        // The array is Int64 entries ending in 0.
        while ((layout = Marshal.ReadInt64(channelLayout, offset)) != 0) {
            // Each layout is boxed into the list and copied back into a typed array after the
            // terminator is reached.
            list.Add(layout);
            offset += 8;
        }
        long[] result = new long[list.Count];
        list.CopyTo(result, 0);
        // The sort is by signed value, so a layout with the top bit set would sort first.
        Array.Sort<long>(result);
        return result;
    }

    /// <summary>このメソッドは、サポートされているピクセルフォーマットの識別子を取得します。</summary>
    /// <param name="pixelFormats">-1で終わるピクセルフォーマット配列。</param>
    private static int[] ReadPixelFormats(IntPtr pixelFormats) {
        int offset = 0;
        int format = 0;
        System.Collections.IList list = new System.Collections.ArrayList();
        // The list is read up to the -1 terminator, 4 bytes per entry, then sorted ascending.
        while ((format = Marshal.ReadInt32(pixelFormats, offset)) != -1) {
            list.Add(format);
            offset += 4;
        }
        int[] result = new int[list.Count];
        list.CopyTo(result, 0);
        Array.Sort<int>(result);
        return result;
    }

    /// <summary>このメソッドは、サポートされているサンプル・レートを取得します。</summary>
    /// <param name="sampleRate">0で終わるサンプル・レート配列。</param>
    private static int[] ReadSampleRates(IntPtr sampleRate) {
        int offset = 0;
        int rate = 0;
        System.Collections.IList list = new System.Collections.ArrayList();
        // The array is Int32 entries ending in 0.
        while ((rate = Marshal.ReadInt32(sampleRate, offset)) != 0) {
            list.Add(rate);
            offset += 4;
        }
        int[] result = new int[list.Count];
        list.CopyTo(result, 0);
        Array.Sort<int>(result);
        return result;
    }

    /// <summary>このメソッドは、コーデックコンテキストからエンコーダの名前を取得します。</summary>
    /// <param name="codec">コーデックコンテキストのポインタ。</param>
    public static string GetEncoderName(IntPtr codec) {
        // A zero context pointer gives null. Otherwise the context's codec id is looked up as an
        // encoder, and the name comes from that encoder, not from the context.
        if (codec == IntPtr.Zero) {
            return null;
        }
        AvCodec.CodecContext codecInfo = (AvCodec.CodecContext)Marshal.PtrToStructure(codec, typeof(AvCodec.CodecContext));
        IntPtr codecPointer = AvCodec.avcodec_find_encoder(codecInfo.codec_id);
        if (codecPointer != IntPtr.Zero) {
            AvCodec.AVCodec encoder = (AvCodec.AVCodec)Marshal.PtrToStructure(codecPointer, typeof(AvCodec.AVCodec));
            if (encoder.name != null) {
                return encoder.name;
            }
        }
        return null;
    }

    /// <summary>このメソッドは、コーデックコンテキストからデコーダの名前を取得します。</summary>
    /// <param name="decoder">コーデックコンテキストのポインタ。</param>
    public static string GetDecoderName(IntPtr decoder) {
        if (decoder == IntPtr.Zero) {
            return null;
        }
        AvCodec.CodecContext codecInfo = (AvCodec.CodecContext)Marshal.PtrToStructure(decoder, typeof(AvCodec.CodecContext));
        // Works like GetEncoderName, but looks the codec id up as a decoder.
        IntPtr codecPointer = AvCodec.avcodec_find_decoder(codecInfo.codec_id);
        if (codecPointer != IntPtr.Zero) {
            AvCodec.AVCodec codec = (AvCodec.AVCodec)Marshal.PtrToStructure(codecPointer, typeof(AvCodec.AVCodec));
            if (codec.name != null) {
                return codec.name;
            }
        }
        return null;
    }

    /// <summary>このメソッドは、コーデックコンテキストからコーデックの表示名を取得します。</summary>
    /// <param name="decoder">コーデックコンテキストのポインタ。</param>
    public static string GetCodecName(IntPtr decoder) {
        if (decoder == IntPtr.Zero) {
            return null;
        }
        AvCodec.CodecContext codecInfo = (AvCodec.CodecContext)Marshal.PtrToStructure(decoder, typeof(AvCodec.CodecContext));
        // The display name falls back in stages: the decoder's long name, then its short name,
        // then the context's own name bytes, then the enum name of the codec id.
        IntPtr codecPointer = AvCodec.avcodec_find_decoder(codecInfo.codec_id);
        if (codecPointer != IntPtr.Zero) {
            AvCodec.AVCodec codec = (AvCodec.AVCodec)Marshal.PtrToStructure(codecPointer, typeof(AvCodec.AVCodec));
            if (codec.long_name != null) {
                return codec.long_name;
            }
            if (codec.name != null) {
                return codec.name;
            }
        }
        // Falls back to the context's own name bytes when the first byte is not zero, and lastly
        // to the numeric codec id.
        if (codecInfo.codec_name != null && codecInfo.codec_name[0] != 0) {
            return System.Text.Encoding.UTF8.GetString(codecInfo.codec_name);
        }
        // Enum ToString gives the member name, or the number itself for an id that is not defined
        // in the enum.
        return codecInfo.codec_id.ToString();
    }

    /// <summary>ピクセルフォーマットのビット数を取得します。</summary>
    /// <returns>ピクセルあたりのビット数。不明な場合は 0。</returns>
    /// <param name="format">ピクセルフォーマット指定子。</param>
    public static int GetBitsPerPixel(int format) {
        // The id is turned into a name first, so an id the library does not know gives 0 before
        // the table is built.
        string sFormat = GetPixelFormatName(format);
        if (sFormat == null) {
            return 0;
        }
        // The 62-entry table is built once and kept in LookupTables. The case labels below must
        // match the numbers added here.
        if (LookupTables.PixelFormats == null) {
            System.Collections.Generic.Dictionary<string, int> formats = new System.Collections.Generic.Dictionary<string, int>(62);
            formats.Add(StringTable.LookupString(-1936658781), 0);
            formats.Add(StringTable.LookupString(-1936658761), 1);
            formats.Add(StringTable.LookupString(-1936660205), 2);
            formats.Add(StringTable.LookupString(-1936660186), 3);
            formats.Add(StringTable.LookupString(-1936660179), 4);
            formats.Add(StringTable.LookupString(-1936660163), 5);
            formats.Add(StringTable.LookupString(-1936659347), 6);
            formats.Add(StringTable.LookupString(-1936658757), 7);
            formats.Add(StringTable.LookupString(-1936660103), 8);
            formats.Add(StringTable.LookupString(-1936660212), 9);
            formats.Add(StringTable.LookupString(-1936660761), 10);
            formats.Add(StringTable.LookupString(-1936658610), 11);
            formats.Add(StringTable.LookupString(-1936660456), 12);
            formats.Add(StringTable.LookupString(-1936660760), 13);
            formats.Add(StringTable.LookupString(-1936660474), 14);
            formats.Add(StringTable.LookupString(-1936660437), 15);
            formats.Add(StringTable.LookupString(-1936660739), 16);
            formats.Add(StringTable.LookupString(-1936658592), 17);
            formats.Add(StringTable.LookupString(-1936660422), 18);
            formats.Add(StringTable.LookupString(-1936660850), 19);
            formats.Add(StringTable.LookupString(-1936660471), 20);
            formats.Add(StringTable.LookupString(-1936660275), 21);
            formats.Add(StringTable.LookupString(-1936658607), 22);
            formats.Add(StringTable.LookupString(-1936660001), 23);
            formats.Add(StringTable.LookupString(-1936660289), 24);
            formats.Add(StringTable.LookupString(-1936658573), 25);
            formats.Add(StringTable.LookupString(-1936658681), 26);
            formats.Add(StringTable.LookupString(-1936660845), 27);
            formats.Add(StringTable.LookupString(-1936659354), 28);
            formats.Add(StringTable.LookupString(-1936660322), 29);
            formats.Add(StringTable.LookupString(-1936660312), 30);
            formats.Add(StringTable.LookupString(-1936660315), 31);
            formats.Add(StringTable.LookupString(-1936658677), 32);
            formats.Add(StringTable.LookupString(-1936660825), 33);
            formats.Add(StringTable.LookupString(-1936660019), 34);
            formats.Add(StringTable.LookupString(-1936660823), 35);
            formats.Add(StringTable.LookupString(-1936659344), 36);
            formats.Add(StringTable.LookupString(-1936659400), 37);
            formats.Add(StringTable.LookupString(-1936659249), 38);
            formats.Add(StringTable.LookupString(-1936616028), 39);
            formats.Add(StringTable.LookupString(-1936658653), 40);
            formats.Add(StringTable.LookupString(-1936659454), 41);
            formats.Add(StringTable.LookupString(-1936660362), 42);
            formats.Add(StringTable.LookupString(-1936660260), 43);
            formats.Add(StringTable.LookupString(-1936660887), 44);
            formats.Add(StringTable.LookupString(-1936660241), 45);
            formats.Add(StringTable.LookupString(-1936660872), 46);
            formats.Add(StringTable.LookupString(-1936659420), 47);
            formats.Add(StringTable.LookupString(-1936658635), 48);
            formats.Add(StringTable.LookupString(-1936659435), 49);
            formats.Add(StringTable.LookupString(-1936659402), 50);
            formats.Add(StringTable.LookupString(-1936660157), 51);
            formats.Add(StringTable.LookupString(-1936660139), 52);
            formats.Add(StringTable.LookupString(-1936660910), 53);
            formats.Add(StringTable.LookupString(-1936660124), 54);
            formats.Add(StringTable.LookupString(-1936660106), 55);
            formats.Add(StringTable.LookupString(-1936659986), 56);
            formats.Add(StringTable.LookupString(-1936659972), 57);
            formats.Add(StringTable.LookupString(-1936660086), 58);
            formats.Add(StringTable.LookupString(-1936660072), 59);
            formats.Add(StringTable.LookupString(-1936660042), 60);
            formats.Add(StringTable.LookupString(-1936660924), 61);
            LookupTables.PixelFormats = formats;
        }
        int index;
        if (!LookupTables.PixelFormats.TryGetValue(sFormat, out index)) {
            return 0;
        }
        // Bits per pixel; unknown names give 0.
        switch (index) {
        case 0:
        case 1:
            return 1;
        case 2:
        case 3:
            return 4;
        case 4:
        case 5:
        case 6:
        case 7:
        case 8:
        case 9:
            return 8;
        case 10:
        case 11:
        case 12:
        case 13:
        case 14:
        case 15:
        case 16:
        case 17:
        case 18:
        case 19:
        case 20:
        case 21:
        case 22:
        case 23:
            return 16;
        case 24:
        case 25:
            return 24;
        case 26:
        case 27:
        case 28:
        case 29:
        case 30:
        case 31:
            return 32;
        case 32:
        case 33:
        case 34:
        case 35:
            return 48;
        case 36:
            return 9;
        case 37:
        case 38:
        case 39:
        case 40:
        case 41:
        case 42:
            return 12;
        case 43:
        case 44:
        case 45:
        case 46:
        case 47:
        case 48:
        case 49:
        case 50:
        case 51:
        case 52:
            return 16;
        case 53:
            return 20;
        case 54:
        case 55:
        case 56:
        case 57:
            return 24;
        case 58:
        case 59:
            return 32;
        case 60:
        case 61:
            return 48;
        }
        return 0;
    }

    /// <summary>映像ストリームのインデックスを取得します。</summary>
    /// <returns>インデックス。見つからない場合は -1。</returns>
    /// <param name="formatContext">フォーマットコンテキスト。</param>
    public static int FindVideoStreamIndex(ref AvFormat.FormatContext formatContext) {
        // Scans streams in order and returns the first video stream with a set pixel format.
        // Streams whose codec context is missing are skipped. The streams array is read from the
        // managed copy the caller passes in.
        for (int i = 0; i < formatContext.nb_streams; i++) {
            if (formatContext.streams[i] != IntPtr.Zero) {
                AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(formatContext.streams[i], typeof(AvFormat.StreamInfo));
                if (streamInfo.codec != IntPtr.Zero) {
                    AvCodec.CodecContext codecContext = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                    if (codecContext.codec_type == AvCodec.CodecType.CODEC_TYPE_VIDEO && codecContext.pix_fmt != AvUtil.PixelFormat.PIX_FMT_NONE) {
                        return i;
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>音声ストリームのインデックスを取得します。</summary>
    /// <returns>インデックス。見つからない場合は -1。</returns>
    /// <param name="formatContext">フォーマットコンテキスト。</param>
    public static int FindAudioStreamIndex(ref AvFormat.FormatContext formatContext) {
        // Scans streams in order and returns the first audio stream with a nonzero channel count.
        // The rules are the same as FindVideoStreamIndex.
        for (int i = 0; i < formatContext.nb_streams; i++) {
            if (formatContext.streams[i] != IntPtr.Zero) {
                AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(formatContext.streams[i], typeof(AvFormat.StreamInfo));
                if (streamInfo.codec != IntPtr.Zero) {
                    AvCodec.CodecContext codecContext = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                    if (codecContext.codec_type == AvCodec.CodecType.CODEC_TYPE_AUDIO && codecContext.channels != 0) {
                        return i;
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>指定したプログラムに属する音声ストリームのインデックスを取得します。</summary>
    /// <returns>インデックス。見つからない場合は -1。</returns>
    /// <param name="formatContext">フォーマットコンテキスト。</param>
    /// <param name="program">プログラムの先頭ストリーム番号。</param>
    public static int FindProgramAudioStream(IntPtr formatContext, int program) {
        // The context is copied from native memory here, so the result reflects the programs
        // present at the time of this call.
        AvFormat.FormatContext context = (AvFormat.FormatContext)Marshal.PtrToStructure(formatContext, typeof(AvFormat.FormatContext));
        if (context.programs == IntPtr.Zero) {
            return -1;
        }
        for (int i = 0; i < context.nb_programs; i++) {
            // programs is a native array of pointers, so entry i sits at i times the pointer size.
            IntPtr programPtr = Marshal.ReadIntPtr(context.programs, i * IntPtr.Size);
            if (programPtr != IntPtr.Zero) {
                AvFormat.AVProgram programInfo = (AvFormat.AVProgram)Marshal.PtrToStructure(programPtr, typeof(AvFormat.AVProgram));
                if (programInfo.stream_index != IntPtr.Zero) {
                    int[] indexes = new int[programInfo.nb_stream_indexes];
                    // Each program's stream list is copied out as Int32 indexes into the context's
                    // streams array.
                    Marshal.Copy(programInfo.stream_index, indexes, 0, indexes.Length);
                    // A program matches when the first index in its stream list equals program.
                    // Only the following indexes are searched for an audio stream with nonzero
                    // bdm.
                    if (indexes.Length > 0 && program == indexes[0]) {
                        // The loop starts at 1, so the stream that identifies the program is never
                        // itself returned.
                        for (int j = 1; j < indexes.Length; j++) {
                            int index = indexes[j];
                            if (context.streams[index] != IntPtr.Zero) {
                                AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(context.streams[index], typeof(AvFormat.StreamInfo));
                                if (streamInfo.codec != IntPtr.Zero) {
                                    AvCodec.CodecContext codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                                    if (codec.codec_type == AvCodec.CodecType.CODEC_TYPE_AUDIO && codec.channels != 0) {
                                        return index;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>指定した音声ストリームと同じプログラムに属する映像ストリームのインデックスを取得します。</summary>
    /// <returns>インデックス。見つからない場合は -1。</returns>
    /// <param name="formatContext">フォーマットコンテキスト。</param>
    /// <param name="program">音声ストリームのインデックス。</param>
    public static int FindProgramVideoStream(IntPtr formatContext, int program) {
        // Walks every program and returns the first video index found in a program that also
        // contains the given audio stream.
        AvFormat.FormatContext context = (AvFormat.FormatContext)Marshal.PtrToStructure(formatContext, typeof(AvFormat.FormatContext));
        if (context.programs == IntPtr.Zero) {
            return -1;
        }
        for (int i = 0; i < context.nb_programs; i++) {
            IntPtr programPtr = Marshal.ReadIntPtr(context.programs, i * IntPtr.Size);
            if (programPtr == IntPtr.Zero) {
                continue;
            }
            AvFormat.AVProgram programInfo = (AvFormat.AVProgram)Marshal.PtrToStructure(programPtr, typeof(AvFormat.AVProgram));
            if (programInfo.stream_index != IntPtr.Zero) {
                int[] indexes = new int[programInfo.nb_stream_indexes];
                Marshal.Copy(programInfo.stream_index, indexes, 0, indexes.Length);
                if (indexes.Length > 0) {
                    bool found = false;
                    int videoIndex = -1;
                    // Within a program, streams are checked in list order. The checks run after
                    // each stream, so a match is returned as soon as both have been seen.
                    for (int j = 0; j < indexes.Length; j++) {
                        int index = indexes[j];
                        if (context.streams[index] != IntPtr.Zero) {
                            AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(context.streams[index], typeof(AvFormat.StreamInfo));
                            if (streamInfo.codec != IntPtr.Zero) {
                                AvCodec.CodecContext codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                                if (codec.codec_type == AvCodec.CodecType.CODEC_TYPE_AUDIO) {
                                    // A video index is returned only once both the given audio
                                    // stream and a video stream have been seen in the same
                                    // program, in either order.
                                    if (program == index) {
                                        found = true;
                                    }
                                } else if (codec.codec_type == AvCodec.CodecType.CODEC_TYPE_VIDEO && codec.pix_fmt != AvUtil.PixelFormat.PIX_FMT_NONE) {
                                    videoIndex = index;
                                }
                                if (found && videoIndex >= 0) {
                                    return videoIndex;
                                }
                            }
                        }
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>このクラスは、映像と音声をコンテナファイルに書き出します。</summary>
    internal sealed class FfmpegWriter : IItemFilter, System.IDisposable {
        /// <summary>フォーマット指定子。</summary>
        private readonly int formatIndex;
        /// <summary>ファイル名。</summary>
        private readonly string fileName;
        /// <summary>出力フォーマットのフラグ。</summary>
        private readonly int formatFlags;
        /// <summary>出力フォーマット名。</summary>
        private readonly string formatName;
        /// <summary>フォーマットコンテキスト。</summary>
        private IntPtr formatContext;
        /// <summary>映像ストリーム。</summary>
        private readonly IntPtr videoStream;
        /// <summary>音声ストリーム。</summary>
        private readonly IntPtr audioStream;
        /// <summary>音声出力バッファ サイズ</summary>
        private int audioOutBufferSize;
        /// <summary>音声出力バッファ</summary>
        private IntPtr audioOutBuffer;
        /// <summary>音声サンプルバッファ サイズ</summary>
        private int audioSampleBufferSize;
        /// <summary>音声サンプルバッファ</summary>
        private IntPtr audioSampleBuffer;
        /// <summary>音声FIFO</summary>
        private IntPtr audioFifo;
        /// <summary>書き出した音声サンプル数</summary>
        private long audioSamplesWritten;
        /// <summary>音声サンプルの基準位置</summary>
        private long audioSampleOffset;
        /// <summary>映像出力バッファ サイズ</summary>
        private int videoOutBufferSize;
        /// <summary>映像出力バッファ</summary>
        private IntPtr videoOutBuffer;
        /// <summary>映像フレーム</summary>
        private IntPtr videoPicture;
        /// <summary>出力設定。</summary>
        private readonly MediaSettings settings;
        /// <summary>書き出した映像パケット数。</summary>
        private int packetCount;
        /// <summary>映像フレームの時刻。</summary>
        private long videoFrameCount;
        /// <summary>映像フレームの基準時刻。</summary>
        private long videoFrameOffset;
        /// <summary>音声と時刻のずれの許容範囲</summary>
        private readonly float syncTolerance = 0.1f;

        /// <summary>コンテナファイルを作成します。</summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="formatID">フォーマット指定子。</param>
        /// <param name="config">出力設定。</param>
        public FfmpegWriter(string fileName, int formatID, MediaSettings config) {
            // The constructor runs a fixed sequence: resolve the format, allocate the context, add
            // streams, set context fields, open the file, apply parameters, open the encoders, and
            // write the header. Any failing step throws, and memory allocated before that point is
            // left for Dispose.
            this.fileName = fileName;
            formatIndex = formatID;
            settings = config;
            formatName = FfmpegHelper.GetChannelLayoutName(formatID);
            // Registration must happen before guess_format, or no muxer would be found by name.
            FfmpegHelper.RegisterFormats();
            int ret = 0;
            // When the name is unknown, the format is guessed from the file name's extension.
            IntPtr outputFormat = AvFormat.guess_format(formatName, null, null);
            if (outputFormat == IntPtr.Zero) {
                // The file-name guess has no null check.
                outputFormat = AvFormat.guess_format(null, fileName, null);
            }
            // Streams are added only after the context exists, because av_new_stream attaches them
            // to it.
            formatContext = AvFormat.av_alloc_format_context();
            if (formatContext == IntPtr.Zero) {
                throw new System.OutOfMemoryException();
            }
            AvFormat.AVOutputFormat formatInfo = (AvFormat.AVOutputFormat)Marshal.PtrToStructure(outputFormat, typeof(AvFormat.AVOutputFormat));
            // The format flags are kept so that Dispose3, OpenVideo, WriteVideo and the stream
            // setup can test them later without reading the format again.
            formatFlags = formatInfo.flags;
            // A nonzero config.Bitrate is used as the video codec id and a nonzero config.Width as
            // the audio codec id. When either is zero, that stream is not created and its field
            // stays IntPtr.Zero.
            if (config.Bitrate != 0) {
                // The video stream is added before the audio stream, so when both exist video gets
                // stream index 0 and audio index 1.
                videoStream = AddVideoStream((AvCodec.CodecId)config.Bitrate);
            }
            if (config.Width != 0) {
                audioStream = AddAudioStream((AvCodec.CodecId)config.Width);
            }
            // The context is copied only after both streams are added. The later write-back would
            // erase them if the copy had been taken first.
            AvFormat.FormatContext context = (AvFormat.FormatContext)Marshal.PtrToStructure(formatContext, typeof(AvFormat.FormatContext));
            context.oformat = outputFormat;
            // Converts DateTime ticks (100 ns units since year 1) to seconds since 1970-01-01.
            // 621355968000000000 is the tick count at the 1970 epoch.
            context.timestamp = (System.DateTime.Now.Ticks - 621355968000000000L) / 10000000L;
            // Both values are in the library's microsecond time base: 0.5 s of preload and just
            // under 0.7 s of muxing delay.
            context.preload = 500000;
            context.max_delay = 699999;
            // Bit 1 of the output format flags means the format writes no file of its own. The
            // file is opened only when that bit is clear, and Dispose3 closes it under the same
            // test on formatFlags.
            if ((formatInfo.flags & 1) == 0) {
                // Mode 1 opens the file for writing. The resulting I/O handle is stored into the
                // managed copy through out and reaches native memory only with the write-back
                // below.
                ret = AvFormat.url_fopen(out context.pb, fileName, 1);
                if (ret < 0) {
                    throw new System.InvalidOperationException(ApplicationUtilities.FormatResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936657970), new object[] {
                        fileName}));
                }
            }
            // The context was copied into a managed struct, so it must be written back before
            // av_set_parameters reads it. Otherwise the output format, start time, timing fields
            // and file handle would be lost.
            Marshal.StructureToPtr(context, formatContext, false);
            // No extra parameters are passed, so the muxer uses only what is already on the
            // context and its streams.
            ret = AvFormat.av_set_parameters(formatContext, IntPtr.Zero);
            if (ret < 0) {
                throw new System.InvalidOperationException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936657960)));
            }
            // The encoders are opened after the parameters are applied and before the header, so
            // the header is written with the final codec settings.
            if (videoStream != IntPtr.Zero) {
                OpenVideo(videoStream);
            }
            if (audioStream != IntPtr.Zero) {
                OpenAudio(audioStream);
            }
            ret = AvFormat.av_write_header(formatContext);
            if (ret < 0) {
                throw new System.InvalidOperationException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936657960)));
            }
        }

        ~FfmpegWriter() {
            Dispose3(false);
        }

        /// <summary>
        /// The file is complete only after Dispose, which writes the trailer. Finalization is
        /// suppressed afterwards because nothing is left to release.
        /// </summary>
        public void Dispose() {
            Dispose3(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>コンテナを閉じてリソースを解放します。</summary>
        protected void Dispose3(bool disposing) {
            // Native resources are released only through Dispose. The finalizer path returns at
            // once. After the first Dispose, formatContext is zero, so a second call does nothing.
            if (!disposing || formatContext == IntPtr.Zero) {
                return;
            }
            // The trailer must be written while the codecs are still open, before the streams and
            // context are freed.
            AvFormat.av_write_trailer(formatContext);
            // The encoders are closed and their buffers freed before the stream structures that
            // hold the codec pointers are released below.
            if (videoStream != IntPtr.Zero) {
                CloseVideo(videoStream);
            }
            if (audioStream != IntPtr.Zero) {
                CloseAudio(audioStream);
            }
            // A fresh copy of the context is taken, because streams and the I/O handle may have
            // changed since the constructor.
            AvFormat.FormatContext context = (AvFormat.FormatContext)Marshal.PtrToStructure(formatContext, typeof(AvFormat.FormatContext));
            // Each stream's codec context (isv) is freed before the stream itself, because the
            // pointer is read from the stream.
            for (int i = 0; i < context.nb_streams; i++) {
                IntPtr stream = context.streams[i];
                if (stream != IntPtr.Zero) {
                    AvUtil.av_free(((AvFormat.StreamInfo)Marshal.PtrToStructure(stream, typeof(AvFormat.StreamInfo))).codec);
                    AvUtil.av_free(stream);
                }
            }
            // The file is closed under the same flag test used when it was opened.
            if ((formatFlags & 1) == 0) {
                AvFormat.url_fclose(context.pb);
            }
            AvUtil.av_free(formatContext);
            formatContext = IntPtr.Zero;
        }

        /// <summary>音声ストリームを作成して設定します。</summary>
        /// <returns>ストリーム構造体</returns>
        /// <param name="codecID">コーデックの識別子</param>
        private IntPtr AddAudioStream(AvCodec.CodecId codecID) {
            // Audio streams get id 1. The returned pointer refers to a structure the library has
            // already attached to the context.
            IntPtr stream = AvFormat.av_new_stream(formatContext, 1);
            if (stream == IntPtr.Zero) {
                throw new System.InvalidOperationException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936657928)));
            }
            AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(stream, typeof(AvFormat.StreamInfo));
            // A missing codec context leaves the stream unconfigured, but it is still returned and
            // later written to.
            if (streamInfo.codec != IntPtr.Zero) {
                AvCodec.CodecContext codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                codec.codec_id = codecID;
                codec.codec_type = AvCodec.CodecType.CODEC_TYPE_AUDIO;
                // MediaSettings members feed the codec as the code maps them. Height gives the
                // codec tag and BitRate the bitrate, SampleRate the sample rate, and Channels the
                // sample format unless it is -1. Duration gives the channel layout and BitDepth
                // the channel count. Zero values keep the library defaults.
                if (settings.Height != 0) {
                    codec.codec_tag = settings.Height;
                }
                if (settings.BitRate != 0) {
                    codec.bit_rate = settings.BitRate;
                }
                if (settings.SampleRate != 0) {
                    codec.sample_rate = settings.SampleRate;
                }
                if (settings.Channels != -1) {
                    codec.sample_fmt = (AvCodec.SampleFormat)settings.Channels;
                }
                if (settings.Duration != 0L) {
                    codec.channel_layout = settings.Duration;
                }
                // The channel count is assigned unconditionally, so a BitDepth of 0 sets zero
                // channels.
                codec.channels = settings.BitDepth;
                // Bit 64 on the output format is FFmpeg's global-header request. The matching
                // 0x400000 flag is set on the codec so that it emits its headers out of band.
                if ((formatFlags & 64) != 0) {
                    codec.flags = codec.flags | 4194304;
                }
                // The edited copy is written back, since the managed struct is a copy and the
                // encoder reads only native memory.
                Marshal.StructureToPtr(codec, streamInfo.codec, false);
            }
            return stream;
        }

        /// <summary>映像ストリームを作成して設定します。</summary>
        /// <returns>ストリーム構造体</returns>
        /// <param name="codecID">コーデックの識別子</param>
        private IntPtr AddVideoStream(AvCodec.CodecId codecID) {
            // Video streams get id 0.
            IntPtr stream = AvFormat.av_new_stream(formatContext, 0);
            if (stream == IntPtr.Zero) {
                throw new System.InvalidOperationException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936658019)));
            }
            AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(stream, typeof(AvFormat.StreamInfo));
            // Without a codec context, the stream is returned as the library created it.
            if (streamInfo.codec == IntPtr.Zero) {
                return stream;
            }
            AvCodec.CodecContext codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
            codec.codec_id = codecID;
            codec.codec_type = AvCodec.CodecType.CODEC_TYPE_VIDEO;
            // The Profile setting supplies the video codec tag when nonzero.
            if (settings.Profile != 0) {
                codec.codec_tag = settings.Profile;
            }
            long denominator = settings.FrameRate.Denominator;
            // The codec time base is the inverse of the frame rate, so the denominator is passed
            // first. For example, 30000/1001 fps gives a time base of 1001/30000, reduced with a
            // 2^31-1 limit.
            AvUtil.av_reduce(ref codec.time_base.num, ref codec.time_base.den, denominator, settings.FrameRate.Numerator, 2147483647L);
            if (settings.BufferSize != 0) {
                // The BufferSize setting supplies the video bitrate. The tolerance check after it
                // runs only when a bitrate was given.
                codec.bit_rate = settings.BufferSize;
                if (codec.time_base.den != 0) {
                    // bcy is raised to at least bcx * hci / hcj. It is never lowered, and it is
                    // skipped when hcj is zero.
                    int tolerance = codec.bit_rate * codec.time_base.num / codec.time_base.den;
                    if (tolerance > codec.bit_rate_tolerance) {
                        codec.bit_rate_tolerance = tolerance;
                    }
                }
            }
            System.Drawing.Size size = settings.FrameSize;
            codec.width = size.Width;
            codec.height = size.Height;
            // The Encoder setting is a pixel format name that the library parses. The resulting
            // format sets the frame buffer layout in OpenVideo.
            codec.pix_fmt = AvCodec.avcodec_get_pix_fmt(settings.Encoder);
            if (settings.AspectRatio.Denominator != 0) {
                // The ratio is computed as height*num / (width*den) and reduced to a fraction with
                // terms no larger than 255.
                codec.sample_aspect_ratio = AvUtil.av_d2q((double)codec.height * settings.AspectRatio.Numerator / (codec.width * settings.AspectRatio.Denominator), 255);
            }
            // The stream keeps the same sample aspect ratio as the codec. It is written back
            // together with the codec at the end.
            streamInfo.sample_aspect_ratio = codec.sample_aspect_ratio;
            switch (codecID) {
            case AvCodec.CodecId.CODEC_ID_MPEG1VIDEO:
                // A nonzero Level allows up to 16 B-frames for the MPEG family. Otherwise the
                // library default is kept.
                if (settings.Level != 0) {
                    codec.max_b_frames = 16;
                }
                codec.gop_size = 12;
                codec.mb_decision = 2;
                break;
            case AvCodec.CodecId.CODEC_ID_MPEG2VIDEO:
                if (settings.Level != 0) {
                    codec.max_b_frames = 16;
                }
                codec.gop_size = 12;
                codec.trellis = 1;
                codec.mb_decision = 2;
                break;
            case AvCodec.CodecId.CODEC_ID_MPEG4:
                if (settings.Level != 0) {
                    codec.max_b_frames = 16;
                }
                codec.gop_size = 250;
                codec.me_range = 1023;
                codec.trellis = 1;
                codec.mb_decision = 2;
                break;
            case AvCodec.CodecId.CODEC_ID_H264:
                // Fixed H.264 tuning values are set directly on the context. flags, flags2 and
                // partitions are OR-ed, so bits already set are kept.
                codec.flags2 = codec.flags2 | 240;
                codec.flags = codec.flags | 2048;
                codec.partitions = codec.partitions | 307;
                codec.b_frame_strategy = 1;
                codec.me_cmp = 256;
                codec.me_method = 7;
                codec.me_subpel_quality = 7;
                codec.me_range = 16;
                codec.trellis = 1;
                codec.refs = 6;
                codec.max_b_frames = 16;
                codec.coder_type = 1;
                codec.gop_size = 250;
                codec.keyint_min = 25;
                codec.i_quant_factor = 0.71f;
                codec.scenechange_threshold = 40;
                codec.qcompress = 0.6f;
                codec.qmin = 10;
                codec.qmax = 51;
                codec.max_qdiff = 4;
                codec.bkl = 2;
                codec.bim = 20;
                codec.directpred = 1;
                codec.bkm = 2;
                codec.rc_eq = StringTable.LookupString(-1936657986);
                codec.bje = 0;
                break;
            case AvCodec.CodecId.CODEC_ID_SNOW:
                // -2 is FFmpeg's experimental compliance level, which the Snow encoder needs
                // before it will open.
                codec.strict_std_compliance = -2;
                break;
            }
            // The same global-header request as in AddAudioStream is applied to the video codec.
            if ((formatFlags & 64) != 0) {
                codec.flags = codec.flags | 4194304;
            }
            // The codec is written back before the stream, so the stream's copy of the aspect
            // ratio reaches native memory too.
            Marshal.StructureToPtr(codec, streamInfo.codec, false);
            Marshal.StructureToPtr(streamInfo, stream, false);
            return stream;
        }

        /// <summary>音声ストリームのエンコーダを開きます。</summary>
        /// <param name="codecCtx">ストリーム構造体</param>
        private void OpenAudio(IntPtr codecCtx) {
            // Called by the constructor only when an audio stream exists. Non-audio or missing
            // codec contexts are skipped silently.
            AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(codecCtx, typeof(AvFormat.StreamInfo));
            if (streamInfo.codec == IntPtr.Zero) {
                return;
            }
            AvCodec.CodecContext codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
            if (codec.codec_type != AvCodec.CodecType.CODEC_TYPE_AUDIO) {
                return;
            }
            // A missing encoder is reported through NotImplementedException. The message includes
            // the tag's display string, or null when no tag was set.
            IntPtr codecInfo = AvCodec.avcodec_find_encoder(codec.codec_id);
            if (codecInfo == IntPtr.Zero) {
                string name = null;
                if (codec.codec_tag != 0) {
                    name = ArrayCodec.FourCCToDisplayString(codec.codec_tag);
                }
                throw new System.NotImplementedException(ApplicationUtilities.FormatResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936658857), new object[] {
                    name}));
            }
            int status = AvCodec.avcodec_open(streamInfo.codec, codecInfo);
            if (status < 0) {
                throw new System.NotSupportedException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936658826)));
            }
            // The FIFO starts at 1024 bytes and grows as WriteAudio needs. The sample and output
            // buffers stay unallocated until the first WriteAudio call.
            audioFifo = AvUtil.av_fifo_alloc(1024);
        }

        /// <summary>映像ストリームのエンコーダを開き、フレームとバッファを確保します。</summary>
        /// <param name="codecCtx">ストリーム構造体</param>
        private void OpenVideo(IntPtr codecCtx) {
            // Called by the constructor only when a video stream exists, with the same silent
            // skips as OpenAudio.
            AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(codecCtx, typeof(AvFormat.StreamInfo));
            if (streamInfo.codec == IntPtr.Zero) {
                return;
            }
            AvCodec.CodecContext codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
            if (codec.codec_type != AvCodec.CodecType.CODEC_TYPE_VIDEO) {
                return;
            }
            IntPtr codecInfo = AvCodec.avcodec_find_encoder(codec.codec_id);
            if (codecInfo == IntPtr.Zero) {
                string name = null;
                if (codec.codec_tag != 0) {
                    name = ArrayCodec.FourCCToDisplayString(codec.codec_tag);
                }
                throw new System.NotImplementedException(ApplicationUtilities.FormatResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936658933), new object[] {
                    name}));
            }
            int ret = AvCodec.avcodec_open(streamInfo.codec, codecInfo);
            if (ret < 0) {
                throw new System.NotSupportedException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936658902)));
            }
            // Format flag 32 marks a format that takes raw pictures. No encode buffer is allocated
            // then, and WriteVideo passes videoPicture straight to the muxer.
            if ((formatFlags & 32) == 0) {
                // The encode buffer is at least 256 KiB, or 6 bytes per pixel plus 200. For
                // 1920x1080 that is 12441800 bytes.
                videoOutBufferSize = System.Math.Max(262144, (codec.width * codec.height * 6) + 200);
                videoOutBuffer = AvUtil.av_malloc(videoOutBufferSize);
            }
            int fmt = (int)codec.pix_fmt;
            // The picture planes are sized for the codec's width, height and pixel format.
            // ConvertBitmap and ConvertFrame write into them for each frame.
            videoPicture = AvCodec.avcodec_alloc_frame();
            ret = AvCodec.avpicture_alloc(videoPicture, fmt, codec.width, codec.height);
            if (ret < 0) {
                throw new System.OutOfMemoryException();
            }
        }

        /// <summary>音声ストリームを閉じてバッファを解放します。</summary>
        /// <param name="codecCtx">ストリーム構造体</param>
        private void CloseAudio(IntPtr codecCtx) {
            // Closes the encoder first, then frees the FIFO and both buffers. Each pointer is
            // zeroed so a repeated close does nothing.
            if (codecCtx != IntPtr.Zero) {
                AvCodec.avcodec_close(((AvFormat.StreamInfo)Marshal.PtrToStructure(codecCtx, typeof(AvFormat.StreamInfo))).codec);
            }
            if (audioFifo != IntPtr.Zero) {
                AvUtil.av_fifo_free(audioFifo);
                audioFifo = IntPtr.Zero;
            }
            if (audioSampleBuffer != IntPtr.Zero) {
                AvUtil.av_free(audioSampleBuffer);
                audioSampleBuffer = IntPtr.Zero;
            }
            if (audioOutBuffer != IntPtr.Zero) {
                AvUtil.av_free(audioOutBuffer);
                audioOutBuffer = IntPtr.Zero;
            }
        }

        /// <summary>映像ストリームを閉じてフレームとバッファを解放します。</summary>
        /// <param name="codecCtx">ストリーム構造体</param>
        private void CloseVideo(IntPtr codecCtx) {
            if (codecCtx != IntPtr.Zero) {
                AvCodec.avcodec_close(((AvFormat.StreamInfo)Marshal.PtrToStructure(codecCtx, typeof(AvFormat.StreamInfo))).codec);
            }
            if (videoPicture != IntPtr.Zero) {
                // The planes are freed before the frame structure, because their pointers are read
                // from it.
                AvCodec.avpicture_free(videoPicture);
                AvUtil.av_free(videoPicture);
                videoPicture = IntPtr.Zero;
            }
            if (videoOutBuffer != IntPtr.Zero) {
                AvUtil.av_free(videoOutBuffer);
                videoOutBuffer = IntPtr.Zero;
            }
        }

        /// <summary>音声データをエンコードして出力します。null の場合は残りのデータを出力します。</summary>
        /// <param name="codecCtx">音声ストリーム構造体。</param>
        /// <param name="sampleFrame">音声データ。</param>
        public void WriteAudio(IntPtr codecCtx, IImageStream sampleFrame) {
            // A zero stream pointer is an error here, unlike a missing codec context, which simply
            // returns.
            if (codecCtx == IntPtr.Zero) {
                throw new System.InvalidOperationException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936657928)));
            }
            AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(codecCtx, typeof(AvFormat.StreamInfo));
            if (streamInfo.codec == IntPtr.Zero) {
                return;
            }
            AvCodec.CodecContext codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
            int outputSize;
            int val;
            long packPts;
            // A null block starts the flush: any remainder in the FIFO is encoded, then delayed
            // packets are drained from the encoder.
            if (sampleFrame == null) {
                // Flushing applies only to codecs with a frame size above 1. Other codecs receive
                // every buffer at once and leave nothing in the FIFO.
                if (codec.frame_size <= 1) {
                    return;
                }
                int size = AvUtil.av_fifo_size(audioFifo);
                if (size <= 0) {
                    return;
                }
                val = AvCodec.av_get_bits_per_sample_format(codec.sample_fmt);
                // Bytes per output sample. For example, 16-bit samples give 2.
                outputSize = val >> 3;
                int outputFrameSize = codec.frame_size;
                if (audioSampleBuffer != IntPtr.Zero) {
                    AvUtil.av_free(audioSampleBuffer);
                    audioSampleBuffer = IntPtr.Zero;
                }
                // A fresh zeroed buffer of the last grown size is used, so a short remainder is
                // padded with silence up to the buffer's end.
                audioSampleBuffer = AvUtil.av_mallocz(audioSampleBufferSize);
                // The whole FIFO is read in one go, so it is empty afterwards.
                AvUtil.av_fifo_generic_read(audioFifo, audioSampleBuffer, size, null);
                AvCodec.AVCodec codecInfo = (AvCodec.AVCodec)Marshal.PtrToStructure(codec.codec, typeof(AvCodec.AVCodec));
                if ((codecInfo.capabilities & 64) != 0) {
                    // When bit 64 is set in the encoder's capabilities, the last partial block is
                    // encoded by shrinking bdo to the samples left. bdo is restored after the
                    // call.
                    codec.frame_size = size / (outputSize * codec.channels);
                    Marshal.StructureToPtr(codec, streamInfo.codec, false);
                } else {
                    // Without that capability, the flush returns without encoding when a full
                    // frame would not fit in the sample buffer.
                    int read = codec.frame_size * outputSize * codec.channels;
                    if (read >= audioSampleBufferSize) {
                        return;
                    }
                }
                int result = AvCodec.avcodec_encode_audio(streamInfo.codec, audioOutBuffer, audioOutBufferSize, audioSampleBuffer);
                // The frame size is restored and written back whether or not it was shrunk above.
                codec.frame_size = outputFrameSize;
                Marshal.StructureToPtr(codec, streamInfo.codec, false);
                // If encoding the remainder gives no packet, the encoder is drained with a null
                // input. The loop keeps writing packets until it returns 0 or less.
                if (result <= 0) {
                    result = AvCodec.avcodec_encode_audio(streamInfo.codec, audioOutBuffer, audioOutBufferSize, IntPtr.Zero);
                }
                while (result > 0) {
                    codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                    // long.MinValue is FFmpeg's no-timestamp value. Leaving it unchanged lets the
                    // packet go out without a pts.
                    packPts = long.MinValue;
                    if (codec.coded_frame != IntPtr.Zero) {
                        AvCodec.PictureInfo packet = (AvCodec.PictureInfo)Marshal.PtrToStructure(codec.coded_frame, typeof(AvCodec.PictureInfo));
                        if (packet.pts != long.MinValue) {
                            // Encoder timestamps are in the codec time base and are rescaled to
                            // the stream's time base before muxing.
                            packPts = AvUtil.av_rescale_q(packet.pts, codec.time_base, streamInfo.time_base);
                        }
                    }
                    WritePacket(streamInfo.index, audioOutBuffer, result, packPts);
                    result = AvCodec.avcodec_encode_audio(streamInfo.codec, audioOutBuffer, audioOutBufferSize, IntPtr.Zero);
                }
                return;
            }
            // A null block from the source ends this call without writing anything.
            byte[] data = sampleFrame.ReadBytes();
            if (data == null) {
                return;
            }
            int quality = 0;
            AudioDecoder decoder = sampleFrame as AudioDecoder;
            if (decoder != null) {
                // The position time is in microseconds, as the division by 1e6 below shows.
                long time = decoder.GetPositionTime();
                if (time != long.MinValue) {
                    if (settings.Quality != 0) {
                        // delta is the gap in output samples between the stream timestamp and what
                        // has been written or queued. The FIFO byte count is divided by bdm*2,
                        // which counts 2 bytes per sample.
                        double delta = (double)time * codec.sample_rate / 1e6 - audioSamplesWritten + audioSampleOffset - AvUtil.av_fifo_size(audioFifo) / (codec.channels + codec.channels);
                        double sourceDelta = delta * decoder.ReadHeaderSize() / codec.sample_rate;
                        // For example, delta = 8820 samples at 44100 Hz output and 48000 Hz source
                        // gives sourceDelta = 9600. With 2 source channels, count = 9600 * 4 =
                        // 38400 bytes.
                        int count = (int)sourceDelta * (decoder.ReadInt32() << 1);
                        // Gaps of 50 samples or less are ignored. Gaps larger than syncTolerance
                        // (0.1 s) worth of samples are fixed by cutting or padding the data.
                        // Smaller gaps are handed to the resampler, clamped to plus or minus
                        // settings.Quality.
                        if (System.Math.Abs(delta) > 50.0) {
                            if (System.Math.Abs(delta) > syncTolerance * codec.sample_rate) {
                                if (count < 0) {
                                    // A negative count drops bytes from the start. If it would
                                    // remove the whole buffer, the block is skipped.
                                    if (count <= -data.Length) {
                                        return;
                                    }
                                    // The shortened copy is filled from a second ReadBytes result,
                                    // starting past the dropped bytes.
                                    data = new byte[data.Length + count];
                                    System.Array.Copy(sampleFrame.ReadBytes(), -count, data, 0, data.Length);
                                } else {
                                    // A positive count prepends count zero bytes before the data.
                                    data = new byte[data.Length + count];
                                    sampleFrame.ReadBytes().CopyTo(data, count);
                                }
                            } else if (settings.Quality > 1) {
                                // For example, with Quality = 100, a delta of 300 becomes 100 and
                                // a delta of -70 stays -70. The value goes to ConvertSamples as
                                // its correction.
                                int compensation = (int)delta;
                                if (compensation > settings.Quality) {
                                    compensation = settings.Quality;
                                }
                                if (compensation < -settings.Quality) {
                                    compensation = -settings.Quality;
                                }
                                quality = compensation;
                            }
                        }
                    } else {
                        // With settings.Quality at 0, no correction is made. The written-sample
                        // counter is reset to match the timestamp instead.
                        audioSamplesWritten = audioSampleOffset + time * codec.sample_rate / 1000000L - AvUtil.av_fifo_size(audioFifo) / (codec.channels + codec.channels);
                    }
                }
            }
            // ReadFlags gives the size value used to round the input up in the estimate below.
            int frameSize = sampleFrame.ReadFlags();
            val = AvCodec.av_get_bits_per_sample_format(codec.sample_fmt);
            outputSize = val >> 3;
            int inputSize = AvCodec.av_get_bits_per_sample(codec.codec_id);
            int dataSize = data.Length;
            // This is a worst-case sample estimate. It rounds the input up to whole frames, scales
            // by the output/input rate, doubles the result and adds 10000. It is kept at least
            // bdo, then converted to bytes.
            dataSize = (dataSize + (frameSize * sampleFrame.ReadInt32()) - 1) / (frameSize * sampleFrame.ReadInt32());
            // For example, 4096 bytes with frameSize 2 and 2 channels gives 1024 samples. At 48000
            // to 44100 Hz that scales to 941, which grows to 11882 samples. At 2 bytes and 2
            // channels that is 47528 bytes, and encodeSize becomes 63912.
            dataSize = ((dataSize * codec.sample_rate) + sampleFrame.ReadHeaderSize()) / sampleFrame.ReadHeaderSize();
            dataSize = dataSize + dataSize + 10000;
            dataSize = System.Math.Max(dataSize, codec.frame_size);
            dataSize *= outputSize * codec.channels;
            int encodeSize = dataSize;
            // If the codec's bits per sample exceed the sample format's, the encode buffer is
            // scaled up. 16384 bytes of headroom are added.
            if (inputSize > val) {
                encodeSize = (encodeSize * inputSize) / val;
            }
            encodeSize += 16384;
            // av_fast_realloc only grows the buffers and updates the size fields by reference.
            // Both buffers survive between calls.
            audioOutBuffer = AvCodec.av_fast_realloc(audioOutBuffer, ref audioOutBufferSize, encodeSize);
            audioSampleBuffer = AvCodec.av_fast_realloc(audioSampleBuffer, ref audioSampleBufferSize, dataSize);
            // The source stream supplies its channel count, sample format and rate. The return
            // value counts samples per channel, not bytes.
            int sampleBufferSize = ConvertSamples(sampleFrame.ReadInt32(), (AvCodec.SampleFormat)sampleFrame.ReadCount(), sampleFrame.ReadHeaderSize(), data, codec.channels, codec.sample_fmt, codec.sample_rate, audioSampleBuffer, quality);
            if (sampleBufferSize > 0) {
                int dataByteSize = sampleBufferSize * outputSize * codec.channels;
                if (codec.frame_size > 1) {
                    // The FIFO is grown to hold its current contents plus the new block before
                    // writing.
                    if (AvUtil.av_fifo_realloc2(audioFifo, AvUtil.av_fifo_size(audioFifo) + dataByteSize) < 0) {
                        throw new System.OutOfMemoryException();
                    }
                    AvUtil.av_fifo_generic_write(audioFifo, audioSampleBuffer, dataByteSize, null);
                    int frame_bytes = codec.frame_size * outputSize * codec.channels;
                    // Only whole frames of frame_bytes are encoded. The remainder stays in the
                    // FIFO for the next call or the final flush.
                    while (AvUtil.av_fifo_size(audioFifo) >= frame_bytes) {
                        AvUtil.av_fifo_generic_read(audioFifo, audioSampleBuffer, frame_bytes, null);
                        // encodeSize is passed as the output buffer size, matching the size the
                        // output buffer was last grown to.
                        dataByteSize = AvCodec.avcodec_encode_audio(streamInfo.codec, audioOutBuffer, encodeSize, audioSampleBuffer);
                        if (dataByteSize > 0) {
                            codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                            packPts = long.MinValue;
                            if (codec.coded_frame != IntPtr.Zero) {
                                AvCodec.PictureInfo packet = (AvCodec.PictureInfo)Marshal.PtrToStructure(codec.coded_frame, typeof(AvCodec.PictureInfo));
                                if (packet.pts != long.MinValue) {
                                    packPts = AvUtil.av_rescale_q(packet.pts, codec.time_base, streamInfo.time_base);
                                }
                            }
                            WritePacket(streamInfo.index, audioOutBuffer, dataByteSize, packPts);
                            // The written-sample counter advances by one frame per encoded packet.
                            // It is used for the next sync delta.
                            audioSamplesWritten += codec.frame_size;
                        }
                    }
                    return;
                }
                // With a frame size of 1 or less, the whole converted block is encoded in one
                // call. Its size is given in coded bytes when inputSize is known.
                audioSamplesWritten += dataByteSize / (outputSize * codec.channels);
                if (inputSize != 0) {
                    // For example, 4000 bytes of 16-bit input for a codec using 4 bits per sample
                    // gives 1000.
                    dataByteSize = (dataByteSize * inputSize) / val;
                }
                dataByteSize = AvCodec.avcodec_encode_audio(streamInfo.codec, audioOutBuffer, dataByteSize, audioSampleBuffer);
                if (dataByteSize > 0) {
                    codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                    packPts = long.MinValue;
                    if (codec.coded_frame != IntPtr.Zero) {
                        AvCodec.PictureInfo packet = (AvCodec.PictureInfo)Marshal.PtrToStructure(codec.coded_frame, typeof(AvCodec.PictureInfo));
                        if (packet.pts != long.MinValue) {
                            packPts = AvUtil.av_rescale_q(packet.pts, codec.time_base, streamInfo.time_base);
                        }
                    }
                    WritePacket(streamInfo.index, audioOutBuffer, dataByteSize, packPts);
                }
            }
        }

        /// <summary>音声パケットを書き出します。</summary>
        /// <param name="streamIndex">ストリームのインデックス。</param>
        /// <param name="buf">バッファ。</param>
        /// <param name="size">サイズ。</param>
        /// <param name="pts">時間</param>
        private void WritePacket(int streamIndex, IntPtr buf, int size, long pts) {
            // The packet structure is allocated zeroed, initialised by the library, edited through
            // a managed copy and written back before muxing.
            IntPtr packet = AvUtil.av_mallocz(Marshal.SizeOf(typeof(AvFormat.PacketInfo)));
            AvCodec.av_init_packet(packet);
            AvFormat.PacketInfo packetInfo = (AvFormat.PacketInfo)Marshal.PtrToStructure(packet, typeof(AvFormat.PacketInfo));
            if (pts != long.MinValue) {
                packetInfo.pts = pts;
            }
            // Every audio packet gets flag bit 1, so each one is marked as a key packet.
            packetInfo.flags = packetInfo.flags | 1;
            packetInfo.stream_index = streamIndex;
            packetInfo.data = buf;
            packetInfo.size = size;
            Marshal.StructureToPtr(packetInfo, packet, false);
            // Packets go through the interleaving writer, so audio and video are ordered by
            // timestamp in the file.
            int res = AvFormat.av_interleaved_write_frame(formatContext, packet);
            if (res < 0) {
                throw new System.InvalidOperationException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936658737)));
            }
            // The packet's own fields are released and then the structure itself. The data buffer
            // is left alone because it is the writer's reused output buffer.
            AvCodec.av_free_packet(packet);
            AvUtil.av_free(packet);
        }

        /// <summary>映像フレームをエンコードして出力します。null の場合は残りのフレームを出力します。</summary>
        /// <param name="codecCtx">映像ストリーム構造体。</param>
        /// <param name="cameraFrame">映像フレーム。</param>
        /// <param name="multiThread">設定の余白で切り抜く場合は true。</param>
        public void WriteVideo(IntPtr codecCtx, IImageFrame cameraFrame, bool multiThread) {
            // Works like WriteAudio: a zero stream pointer throws, and a missing codec context
            // returns silently.
            if (codecCtx == IntPtr.Zero) {
                throw new System.InvalidOperationException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936658019)));
            }
            AvFormat.StreamInfo streamInfo = (AvFormat.StreamInfo)Marshal.PtrToStructure(codecCtx, typeof(AvFormat.StreamInfo));
            if (streamInfo.codec == IntPtr.Zero) {
                return;
            }
            AvCodec.CodecContext codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
            long pts;
            int flags;
            AvCodec.PictureInfo packet;
            if (cameraFrame == null) {
                if ((formatFlags & 32) != 0) {
                    return;
                }
                int got_packet;
                // Drains delayed frames from the encoder until it returns no more data. Formats
                // with flag 32 keep no encoder output to flush.
                while ((got_packet = AvCodec.avcodec_encode_video(streamInfo.codec, videoOutBuffer, videoOutBufferSize, IntPtr.Zero)) > 0) {
                    // The context is re-read after every encode call so that coded_frame reflects
                    // the packet just produced.
                    codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                    pts = long.MinValue;
                    flags = 0;
                    if (codec.coded_frame != IntPtr.Zero) {
                        packet = (AvCodec.PictureInfo)Marshal.PtrToStructure(codec.coded_frame, typeof(AvCodec.PictureInfo));
                        if (packet.pts != long.MinValue) {
                            pts = AvUtil.av_rescale_q(packet.pts, codec.time_base, streamInfo.time_base);
                        }
                        // A nonzero bav on the coded frame sets packet flag 1.
                        if (packet.key_frame != 0) {
                            flags = 1;
                        }
                    }
                    WriteVideoPacket(streamInfo.index, videoOutBuffer, got_packet, pts, flags);
                }
                return;
            }
            // num carries the decoded frame's picture type to the encoder. It stays 0 for still
            // images.
            int num = 0;
            // imageCount is how many times this frame is written: 0 drops it, and more than 1
            // repeats it to fill a gap.
            int imageCount = 1;
            VideoReader videoFrame = cameraFrame as VideoReader;
            if (videoFrame != null) {
                long frameTime = videoFrame.GetPresentationTime();
                if (frameTime != long.MinValue) {
                    // Converts the microsecond timestamp into frame units of the codec time base.
                    // For example, 1000000 µs at 1/25 gives 25.
                    double time = (double)frameTime * codec.time_base.den / (1000000 * codec.time_base.num);
                    if (settings.StreamIndex != 0) {
                        // For example, in the default mode a gap of 2.7 writes the frame twice and
                        // -1.5 drops it.
                        double val = time - videoFrameCount + videoFrameOffset;
                        // Frames more than 1.1 behind are dropped. In mode 2 (or negative mode
                        // with format flag 1024), frames within ±0.6 are kept and a lead over 0.6
                        // resyncs the counter. In other modes, a lead over 1.1 repeats the frame
                        // (int)val times.
                        if (val < -1.1) {
                            imageCount = 0;
                        } else if (settings.StreamIndex == 2 || (settings.StreamIndex < 0 && (formatFlags & 1024) != 0)) {
                            if (val <= -0.6) {
                                imageCount = 0;
                            } else if (val > 0.6) {
                                // A lead over 0.6 frames resets the counter to the timestamp
                                // instead of repeating frames.
                                videoFrameCount = (long)time + videoFrameOffset;
                            }
                        } else if (val > 1.1) {
                            imageCount = (int)val;
                        }
                    } else {
                        // When settings.StreamIndex is 0, the frame counter simply follows the timestamp.
                        videoFrameCount = (long)time + videoFrameOffset;
                    }
                    if (imageCount <= 0) {
                        return;
                    }
                }
            }
            System.Drawing.Size sourceSize = cameraFrame.GetSize();
            System.Drawing.Rectangle roi = new System.Drawing.Rectangle(0, 0, sourceSize.Width, sourceSize.Height);
            if (multiThread) {
                // Flags, Tracks, Version and Layer act as left, top, right and bottom margins. For
                // example, a 1920x1080 source with margins of 8 gives the rectangle (8, 8, 1904,
                // 1064).
                roi = new System.Drawing.Rectangle(settings.Flags, settings.Tracks, sourceSize.Width - (settings.Flags + settings.Version), sourceSize.Height - (settings.Tracks + settings.Layer));
            }
            // When the rectangle is empty, conversion is skipped and the previous picture contents
            // are encoded again.
            if (roi.Width > 0 && roi.Height > 0) {
                bool result;
                if (videoFrame == null) {
                    // Frames that are not VideoReaders go through a GDI+ image. Decoded frames are
                    // scaled straight from their native planes.
                    result = ConvertImage(roi, cameraFrame.GetThumbnail(), codec.width, codec.height, (int)codec.pix_fmt, videoPicture, settings.Mode);
                } else {
                    IntPtr frameData = videoFrame.GetFrameBuffer();
                    // The picture type is read from the decoded frame so it can be passed on to
                    // the encoder.
                    num = ((AvCodec.PictureInfo)Marshal.PtrToStructure(frameData, typeof(AvCodec.PictureInfo))).pict_type;
                    result = ConvertFrame(roi, videoFrame.GetPixelFormatId(), frameData, codec.width, codec.height, (int)codec.pix_fmt, videoPicture, settings.Mode);
                }
                if (!result) {
                    // The conversion error names the target pixel format, which is the codec's
                    // format rather than the source's.
                    throw new System.InvalidOperationException(ApplicationUtilities.FormatResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936658720), new object[] {
                        FfmpegHelper.GetPixelFormatName((int)codec.pix_fmt)}));
                }
            }
            // imageCount copies of the same converted picture are written, and each copy advances
            // videoFrameCount by one.
            for (int i = 0; i < imageCount; i++) {
                if ((formatFlags & 32) != 0) {
                    long addOptions = videoFrameCount;
                    // Raw-picture formats get the picture structure itself as the packet payload,
                    // with the frame counter as pts and every packet marked key.
                    WriteVideoPacket(streamInfo.index, videoPicture, Marshal.SizeOf(typeof(AvCodec.ScalerContext)), addOptions, 1);
                } else {
                    AvCodec.PictureInfo frameInfo = (AvCodec.PictureInfo)Marshal.PtrToStructure(videoPicture, typeof(AvCodec.PictureInfo));
                    // The picture's pts is videoFrameCount, in codec time base units. The decoded
                    // frame's baw value is carried over.
                    frameInfo.quality = System.Convert.ToInt32(streamInfo.quality);
                    frameInfo.pts = videoFrameCount;
                    frameInfo.pict_type = num;
                    Marshal.StructureToPtr(frameInfo, videoPicture, false);
                    // A return of 0 means the encoder is holding the frame, for example for
                    // B-frames. Such frames come out during the null-frame flush.
                    int count = AvCodec.avcodec_encode_video(streamInfo.codec, videoOutBuffer, videoOutBufferSize, videoPicture);
                    if (count > 0) {
                        codec = (AvCodec.CodecContext)Marshal.PtrToStructure(streamInfo.codec, typeof(AvCodec.CodecContext));
                        pts = long.MinValue;
                        flags = 0;
                        if (codec.coded_frame != IntPtr.Zero) {
                            packet = (AvCodec.PictureInfo)Marshal.PtrToStructure(codec.coded_frame, typeof(AvCodec.PictureInfo));
                            if (packet.pts != long.MinValue) {
                                pts = AvUtil.av_rescale_q(packet.pts, codec.time_base, streamInfo.time_base);
                            }
                            if (packet.key_frame != 0) {
                                flags = 1;
                            }
                        }
                        WriteVideoPacket(streamInfo.index, videoOutBuffer, count, pts, flags);
                    }
                }
                // The counter advances once per written copy, so repeated frames get consecutive
                // timestamps.
                videoFrameCount = videoFrameCount + 1;
            }
        }

        /// <summary>映像パケットを書き出します。</summary>
        /// <param name="streamIndex">ストリームのインデックス。</param>
        /// <param name="buf">バッファ。</param>
        /// <param name="size">サイズ。</param>
        /// <param name="pts">時間</param>
        /// <param name="flags">パケットのフラグ。</param>
        private void WriteVideoPacket(int streamIndex, IntPtr buf, int size, long pts, int flags) {
            // Same steps as WritePacket, except that the caller's flags are OR-ed in and
            // packetCount is incremented.
            IntPtr packet = AvUtil.av_mallocz(Marshal.SizeOf(typeof(AvFormat.PacketInfo)));
            AvCodec.av_init_packet(packet);
            AvFormat.PacketInfo packetInfo = (AvFormat.PacketInfo)Marshal.PtrToStructure(packet, typeof(AvFormat.PacketInfo));
            if (pts != long.MinValue) {
                packetInfo.pts = pts;
            }
            packetInfo.flags = packetInfo.flags | flags;
            packetInfo.stream_index = streamIndex;
            packetInfo.data = buf;
            packetInfo.size = size;
            Marshal.StructureToPtr(packetInfo, packet, false);
            int res = AvFormat.av_interleaved_write_frame(formatContext, packet);
            if (res < 0) {
                throw new System.InvalidOperationException(ApplicationUtilities.GetResourceString(FfmpegHelper.ResourceName, StringTable.LookupString(-1936658802)));
            }
            packetCount++;
            AvCodec.av_free_packet(packet);
            AvUtil.av_free(packet);
        }

        /// <summary>画像を映像フレームに変換します。</summary>
        /// <param name="roi">ソースのROI。</param>
        /// <param name="frame">ソース画像。</param>
        /// <param name="width">フレームの幅。</param>
        /// <param name="height">フレームの高さ。</param>
        /// <param name="fmt">出力ピクセルフォーマット。</param>
        /// <param name="videoFrame">映像フレーム。</param>
        /// <param name="interpolation">補間法の種類。</param>
        private static bool ConvertImage(System.Drawing.Rectangle roi, System.Drawing.Image frame, int width, int height, int fmt, IntPtr videoFrame, int interpolation) {
            // A Bitmap is used directly. Any other image is cloned to a bitmap that is disposed
            // after conversion.
            System.Drawing.Bitmap bitmap = frame as System.Drawing.Bitmap;
            if (bitmap != null) {
                return ConvertBitmap(roi, bitmap, width, height, fmt, videoFrame, interpolation);
            }
            using (bitmap = ImageUtilities.CloneAsBitmap(frame)) {
                return ConvertBitmap(roi, bitmap, width, height, fmt, videoFrame, interpolation);
            }
        }

        /// <summary>ビットマップを映像フレームに変換します。</summary>
        /// <param name="roi">ソースのROI。</param>
        /// <param name="frame">ソースビットマップ。</param>
        /// <param name="width">フレームの幅。</param>
        /// <param name="height">フレームの高さ。</param>
        /// <param name="fmt">出力ピクセルフォーマット。</param>
        /// <param name="videoFrame">映像フレーム。</param>
        /// <param name="interpolation">補間法の種類。</param>
        private static bool ConvertBitmap(System.Drawing.Rectangle roi, System.Drawing.Bitmap frame, int width, int height, int fmt, IntPtr videoFrame, int interpolation) {
            System.Drawing.Imaging.PixelFormat pixelFormat = frame.PixelFormat;
            if (pixelFormat == System.Drawing.Imaging.PixelFormat.Format4bppIndexed) {
                // 4-bit indexed images are expanded to 32-bit ARGB first, and the method calls
                // itself on the copy.
                using (System.Drawing.Bitmap expanded = frame.Clone(new System.Drawing.Rectangle(0, 0, frame.Width, frame.Height), System.Drawing.Imaging.PixelFormat.Format32bppArgb)) {
                    return ConvertBitmap(roi, expanded, width, height, fmt, videoFrame, interpolation);
                }
            }
            string val = null;
            System.Drawing.Color[] palette = null;
            // Indexed formats carry a palette. It is read once here and used by the 1-bit and
            // 8-bit cases below.
            if ((pixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) == System.Drawing.Imaging.PixelFormat.Indexed) {
                palette = frame.Palette.Entries;
            }
            // Maps GDI+ formats to FFmpeg pixel format names. 32-bit RGB and both 32-bit and
            // 64-bit ARGB variants share one name.
            switch (pixelFormat) {
            case System.Drawing.Imaging.PixelFormat.Format16bppRgb555:
                val = StringTable.LookupString(-1936658610);
                break;
            case System.Drawing.Imaging.PixelFormat.Format16bppRgb565:
                val = StringTable.LookupString(-1936658592);
                break;
            case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                val = StringTable.LookupString(-1936658573);
                break;
            case System.Drawing.Imaging.PixelFormat.Format32bppRgb:
                val = StringTable.LookupString(-1936658681);
                break;
            case System.Drawing.Imaging.PixelFormat.Format1bppIndexed:
                // The 1-bit case chooses between two names depending on whether palette entry 0 is
                // black.
                if (palette[0].ToArgb() == System.Drawing.Color.Black.ToArgb()) {
                    val = StringTable.LookupString(-1936658781);
                } else {
                    val = StringTable.LookupString(-1936658761);
                }
                break;
            case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                val = StringTable.LookupString(-1936658757);
                break;
            case System.Drawing.Imaging.PixelFormat.Format16bppArgb1555:
                val = StringTable.LookupString(-1936658610);
                break;
            case System.Drawing.Imaging.PixelFormat.Format16bppGrayScale:
                val = StringTable.LookupString(-1936658607);
                break;
            case System.Drawing.Imaging.PixelFormat.Format32bppPArgb:
            case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                val = StringTable.LookupString(-1936658681);
                break;
            case System.Drawing.Imaging.PixelFormat.Format48bppRgb:
                val = StringTable.LookupString(-1936658677);
                break;
            case System.Drawing.Imaging.PixelFormat.Format64bppPArgb:
            case System.Drawing.Imaging.PixelFormat.Format64bppArgb:
                val = StringTable.LookupString(-1936658681);
                break;
            }
            int inputFmt = FfmpegHelper.GetPixelFormatByName(val);
            IntPtr swsCtx = IntPtr.Zero;
            // Interpolation 0 means no scaling. The ROI is converted at its own size and the rest
            // of the target frame is padded afterwards.
            if (interpolation == 0) {
                // Flag 4 is swscale's bicubic mode. When scaling is enabled, the interpolation
                // value is passed as the swscale flags directly.
                swsCtx = SwScale.sws_getContext(roi.Width, roi.Height, inputFmt, roi.Width, roi.Height, fmt, 4, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            } else {
                swsCtx = SwScale.sws_getContext(roi.Width, roi.Height, inputFmt, width, height, fmt, interpolation, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            }
            if (swsCtx == IntPtr.Zero) {
                return false;
            }
            // LockBits uses the ROI, so Scan0 already points at the crop origin and the stride is
            // the bitmap's full stride.
            System.Drawing.Imaging.BitmapData bitmapdata = frame.LockBits(roi, System.Drawing.Imaging.ImageLockMode.ReadOnly, pixelFormat);
            IntPtr paletteData = IntPtr.Zero;
            if (pixelFormat == System.Drawing.Imaging.PixelFormat.Format8bppIndexed) {
                // ToArgb packs each entry as 0xAARRGGBB. On a little-endian machine its bytes are
                // B, G, R, A, the order swscale reads from an 8-bit palette.
                int[] paletteBGRA = new int[palette.Length];
                for (int p = 0; p < paletteBGRA.Length; p++) {
                    paletteBGRA[p] = palette[p].ToArgb();
                }
                // 1024 bytes hold 256 palette entries of 4 bytes each, the size swscale expects
                // for an 8-bit palette. Only 8bpp uses it; 4bpp is expanded to 32 bits first.
                paletteData = Marshal.AllocHGlobal(1024);
                Marshal.Copy(paletteBGRA, 0, paletteData, paletteBGRA.Length);
            }
            // Plane 1 carries the palette pointer, which is how swscale receives the colour table
            // for 8-bit input. Other formats pass zero there.
            IntPtr[] inputData = new IntPtr[] {
                bitmapdata.Scan0,
                paletteData,
                IntPtr.Zero,
                IntPtr.Zero};
            int[] inputStride = new int[] {
                bitmapdata.Stride,
                0,
                0,
                0};
            // The destination planes and line sizes come from the picture allocated in OpenVideo.
            AvCodec.ScalerContext outputData = (AvCodec.ScalerContext)Marshal.PtrToStructure(videoFrame, typeof(AvCodec.ScalerContext));
            SwScale.sws_scale(swsCtx, inputData, inputStride, 0, roi.Height, outputData.data, outputData.linesize);
            // A scaler context is created and freed for every frame, so nothing is cached between
            // calls.
            SwScale.sws_freeContext(swsCtx);
            // The bits are unlocked only after scaling, because Scan0 is valid only while the lock
            // is held.
            frame.UnlockBits(bitmapdata);
            if (paletteData != IntPtr.Zero) {
                Marshal.FreeHGlobal(paletteData);
            }
            if (interpolation == 0) {
                int[] fill_parameters = new int[] {
                    16,
                    128,
                    128};
                // Pads the bottom and right edges up to width x height. The values 16,128,128 fill
                // the three planes.
                AvCodec.av_picture_pad(videoFrame, IntPtr.Zero, height, width, fmt, 0, height - roi.Height, 0, width - roi.Width, fill_parameters);
            }
            return true;
        }

        /// <summary>デコードしたフレームを映像フレームに変換します。</summary>
        /// <param name="roi">ソースフレームのROI。</param>
        /// <param name="fmt">ソースのピクセルフォーマット。</param>
        /// <param name="frame">ソースフレーム。</param>
        /// <param name="width">フレームの幅。</param>
        /// <param name="height">フレームの高さ。</param>
        /// <param name="depth">出力ピクセルフォーマット。</param>
        /// <param name="videoFrame">映像フレーム。</param>
        /// <param name="interpolation">補間法の種類。</param>
        private static bool ConvertFrame(System.Drawing.Rectangle roi, int fmt, IntPtr frame, int width, int height, int depth, IntPtr videoFrame, int interpolation) {
            // The scaler follows the same two modes as ConvertBitmap. The source is a decoded
            // picture, cropped by plane offsets instead of by LockBits.
            int pps = 0;
            int[] dest_data;
            IntPtr[] src_data;
            IntPtr swsCtx = IntPtr.Zero;
            AvCodec.ScalerContext frameData = (AvCodec.ScalerContext)Marshal.PtrToStructure(frame, typeof(AvCodec.ScalerContext));
            AvCodec.ScalerContext destData = (AvCodec.ScalerContext)Marshal.PtrToStructure(videoFrame, typeof(AvCodec.ScalerContext));
            if (interpolation == 0) {
                swsCtx = SwScale.sws_getContext(roi.Width, roi.Height, fmt, roi.Width, roi.Height, depth, 4, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            } else {
                swsCtx = SwScale.sws_getContext(roi.Width, roi.Height, fmt, width, height, depth, interpolation, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            }
            if (swsCtx == IntPtr.Zero) {
                return false;
            }
            // With no offset, the source planes are used as they are.
            if (roi.X == 0 && roi.Y == 0) {
                // Despite its name, dest_data holds the source line sizes here.
                dest_data = frameData.linesize;
                src_data = frameData.data;
                pps = SwScale.sws_scale(swsCtx, src_data, dest_data, 0, roi.Height, destData.data, destData.linesize);
            } else {
                // A temporary frame receives the cropped plane pointers and is freed after
                // scaling. Only the structure is freed; the planes still belong to the source.
                IntPtr cropPicture = AvCodec.avcodec_alloc_frame();
                // av_picture_crop sets up the offset planes. If it fails, only plane 0 is moved by
                // Y rows of stride plus X pixels of GetBitsPerPixel/8 bytes.
                pps = AvCodec.av_picture_crop(cropPicture, frame, fmt, roi.Y, roi.X);
                if (pps < 0) {
                    dest_data = frameData.linesize;
                    src_data = new IntPtr[] {
                        frameData.data[0],
                        frameData.data[1],
                        frameData.data[2],
                        frameData.data[3]};
                    // For example, Y = 10 with a 1920-byte stride, X = 4 and 24 bits per pixel
                    // gives an offset of 19200 + 12 = 19212 bytes.
                    src_data[0] = new IntPtr(src_data[0].ToInt64() + (roi.Y * dest_data[0]) + (roi.X * FfmpegHelper.GetBitsPerPixel(fmt) / 8));
                } else {
                    AvCodec.ScalerContext cropPictureInfo = (AvCodec.ScalerContext)Marshal.PtrToStructure(cropPicture, typeof(AvCodec.ScalerContext));
                    dest_data = cropPictureInfo.linesize;
                    src_data = cropPictureInfo.data;
                }
                pps = SwScale.sws_scale(swsCtx, src_data, dest_data, 0, roi.Height, destData.data, destData.linesize);
                AvUtil.av_free(cropPicture);
            }
            SwScale.sws_freeContext(swsCtx);
            if (interpolation == 0) {
                int[] fill_parameters = new int[] {
                    16,
                    128,
                    128};
                // Padding works the same way as in ConvertBitmap, using the codec's output pixel
                // format.
                pps = AvCodec.av_picture_pad(videoFrame, IntPtr.Zero, height, width, depth, 0, height - roi.Height, 0, width - roi.Width, fill_parameters);
            }
            return true;
        }

        /// <summary>音声サンプルを出力フォーマットに変換します。</summary>
        /// <returns>出力したサンプル数。</returns>
        /// <param name="srcChannels">ソースのチャネル数。</param>
        /// <param name="srcFmt">ソースのフォーマット。</param>
        /// <param name="srcRate">ソースのサンプルレート。</param>
        /// <param name="src">ソースバッファ。</param>
        /// <param name="destChannels">出力のチャネル数。</param>
        /// <param name="destFmt">出力のフォーマット。</param>
        /// <param name="destRate">出力のサンプルレート。</param>
        /// <param name="dst">出力バッファ。</param>
        /// <param name="formatQuality">サンプル補正量。</param>
        private static int ConvertSamples(int srcChannels, AvCodec.SampleFormat srcFmt, int srcRate, byte[] src, int destChannels, AvCodec.SampleFormat destFmt, int destRate, IntPtr dst, int formatQuality) {
            // Returns samples per channel written to dst. A null source gives 0 and writes
            // nothing.
            int destLen = 0;
            if (src == null) {
                return 0;
            }
            int srcSampleSize = AvCodec.av_get_bits_per_sample_format(srcFmt) >> 3;
            int dstLen = src.Length;
            // For example, 4096 bytes of 2-channel 16-bit audio gives 1024 samples per channel.
            int filledSamples = dstLen / (srcChannels * srcSampleSize);
            IntPtr tsrc;
            // With equal channel counts and rates, no rate conversion is needed. Data is copied or
            // format-converted as a single interleaved channel.
            if (destChannels == srcChannels && srcRate == destRate) {
                if (srcFmt == destFmt) {
                    // With the same format and layout the bytes are copied unchanged, so dst must
                    // already hold at least src.Length bytes.
                    Marshal.Copy(src, 0, dst, src.Length);
                } else {
                    int dstSampleSize = AvCodec.av_get_bits_per_sample_format(destFmt) >> 3;
                    // Both sides are declared as one channel, so the interleaved buffer converts
                    // as a single stream of samples.
                    IntPtr destAudioConvert = AvCodec.av_audio_convert_alloc(destFmt, 1, srcFmt, 1, null, 0);
                    tsrc = AvUtil.av_malloc(src.Length);
                    Marshal.Copy(src, 0, tsrc, src.Length);
                    IntPtr[] inputData = new IntPtr[6];
                    inputData[0] = tsrc;
                    IntPtr[] outputData = new IntPtr[6];
                    outputData[0] = dst;
                    int[] inputStride = new int[6];
                    inputStride[0] = srcSampleSize;
                    int[] outputStride = new int[6];
                    outputStride[0] = dstSampleSize;
                    // The conversion count is all samples across channels, while the returned
                    // count stays per channel.
                    int totalSamples = src.Length / srcSampleSize;
                    destLen = AvCodec.av_audio_convert(destAudioConvert, outputData, outputStride, inputData, inputStride, totalSamples);
                    AvUtil.av_free(tsrc);
                    AvCodec.av_audio_convert_free(destAudioConvert);
                }
                return filledSamples;
            }
            // The resampler is used when the channel count or rate changes. It handles rate, format
            // and channels together, with a 16-tap filter, 10 phase bits, linear off and cutoff
            // 0.8.
            IntPtr audioResampleCtx = AvCodec.av_audio_resample_init(destChannels, srcChannels, destRate, srcRate, destFmt, srcFmt, 16, 10, 0, 0.8);
            if (formatQuality != 0) {
                // A nonzero correction is spread over destRate samples to absorb small drift.
                AvCodec.av_resample_compensate(audioResampleCtx, formatQuality, destRate);
            }
            tsrc = AvUtil.av_malloc(src.Length);
            Marshal.Copy(src, 0, tsrc, src.Length);
            // The resampler takes input samples per channel and returns output samples per
            // channel, which WriteAudio turns into bytes.
            destLen = AvCodec.audio_resample(audioResampleCtx, dst, tsrc, filledSamples);
            AvUtil.av_free(tsrc);
            AvCodec.audio_resample_close(audioResampleCtx);
            return destLen;
        }

        /// <summary>フォーマット指定子を返します。</summary>
        public int GetFormatIndex() {
            return formatIndex;
        }

        /// <summary>ファイル名を返します。</summary>
        public string GetFileName() {
            return fileName;
        }

        /// <summary>フレームの複製を、切り抜きなしでファイルに書き出します。</summary>
        /// <returns>中断されなかった場合は true。</returns>
        /// <param name="frame">映像および音声フレーム。</param>
        /// <param name="feedback">進捗の通知先。</param>
        public bool WriteFrameCopy(IImageFrame frame, PageCallback feedback) {
            // A clone is written so that the caller's frame is not consumed.
            IImageFrame copy = frame.Clone() as IImageFrame;
            // Writes without cropping.
            return Write(copy, false, feedback);
        }

        /// <summary>フレームを、設定の余白で切り抜いてファイルに書き出します。</summary>
        /// <returns>中断されなかった場合は true。</returns>
        /// <param name="frame">映像および音声フレーム。</param>
        /// <param name="feedback">進捗の通知先。</param>
        public bool Matches(IImageFrame frame, PageCallback feedback) {
            // Writes with the settings margins cropped away.
            return Write(frame, true, feedback);
        }

        /// <summary>映像および音声を、ファイルに書き出します。null の場合は残りのデータを書き出します。</summary>
        /// <returns>中断されなかった場合は true。</returns>
        /// <param name="frame">映像および音声フレーム。</param>
        /// <param name="multiThread">設定の余白で切り抜く場合は true。</param>
        /// <param name="feedback">進捗の通知先。</param>
        private bool Write(IImageFrame frame, bool multiThread, PageCallback feedback) {
            bool isCancel = false;
            CancelEventDetails eventArgs;
            // A null frame flushes both encoders and reports completion once.
            if (frame == null) {
                // The flush writes video before audio, then sends a single flagged progress
                // report.
                eventArgs = new CancelEventDetails();
                if (videoStream != IntPtr.Zero) {
                    WriteVideo(videoStream, null, multiThread);
                }
                if (audioStream != IntPtr.Zero) {
                    WriteAudio(audioStream, null);
                }
                eventArgs.SetFlagged(true);
                if (feedback != null) {
                    feedback(eventArgs);
                    isCancel = eventArgs.Cancel;
                }
                return !isCancel;
            }
            // Progress is sized by the frame count and starts at position 0, advancing once per
            // frame written.
            eventArgs = new CancelEventDetails((long)frame.GetFrameCount(), frame.GetXResolution());
            VideoReader videoFrame = frame as VideoReader;
            IImageStream packetEnumerator = null;
            if (videoFrame == null) {
                if (videoStream != IntPtr.Zero) {
                    // A container frame is written sub-frame by sub-frame. Cancelling after any of
                    // them stops the call and skips the audio.
                    System.Collections.IEnumerator frameEnumerator = frame.GetEnumerator();
                    while (frameEnumerator.MoveNext()) {
                        IImageFrame sub = frameEnumerator.Current as IImageFrame;
                        if (sub != null) {
                            WriteVideo(videoStream, sub, multiThread);
                            eventArgs.SetPosition(eventArgs.GetPosition() + 1L);
                            if (feedback != null) {
                                feedback(eventArgs);
                                isCancel = eventArgs.Cancel;
                            }
                            if (isCancel) {
                                return false;
                            }
                        }
                    }
                    // The next frame's timestamps are offset by what has already been written.
                    videoFrameOffset = videoFrameCount;
                }
                if (audioStream != IntPtr.Zero) {
                    ISheetCollection r = frame as ISheetCollection;
                    if (r != null) {
                        // Audio for non-video frames comes only from an ISheetCollection. Other
                        // frames are written without audio.
                        packetEnumerator = r.GetColorProfile();
                    }
                }
            } else {
                if (videoStream != IntPtr.Zero) {
                    bool hasFrame = videoFrame.IsIndexed();
                    // The first pass is taken when IsIndexed is true; each further pass requires
                    // IsReadOnly to return true.
                    while (hasFrame || videoFrame.IsReadOnly()) {
                        hasFrame = false;
                        WriteVideo(videoStream, videoFrame, multiThread);
                        eventArgs.SetPosition(eventArgs.GetPosition() + 1L);
                        if (feedback != null) {
                            feedback(eventArgs);
                            isCancel = eventArgs.Cancel;
                        }
                        if (isCancel) {
                            return false;
                        }
                    }
                    videoFrameOffset = videoFrameCount;
                }
                if (audioStream != IntPtr.Zero) {
                    packetEnumerator = videoFrame.GetColorProfile();
                }
            }
            if (packetEnumerator != null) {
                using (packetEnumerator) {
                    // Audio progress uses a new report sized by the stream length, with its
                    // position taken from the stream.
                    eventArgs = new CancelEventDetails(packetEnumerator.GetLength(), 1);
                    bool hasData = packetEnumerator.IsOpen();
                    // The first pass is taken when IsOpen is true; later passes require
                    // IsEndOfStream to return true.
                    while (hasData || packetEnumerator.IsEndOfStream()) {
                        hasData = false;
                        // Each pass writes one block. The using block disposes the stream even
                        // when cancellation returns early.
                        WriteAudio(audioStream, packetEnumerator);
                        eventArgs.SetPosition(packetEnumerator.GetPosition());
                        if (feedback != null) {
                            feedback(eventArgs);
                            isCancel = eventArgs.Cancel;
                        }
                        if (isCancel) {
                            return false;
                        }
                    }
                }
                // The audio offset is likewise carried into the next Write call.
                audioSampleOffset = audioSamplesWritten;
            }
            // The final report is flagged complete, and the caller can still cancel on it.
            eventArgs.SetFlagged(true);
            if (feedback != null) {
                feedback(eventArgs);
                isCancel = eventArgs.Cancel;
            }
            return !isCancel;
        }
    }

    /// <summary>識別子と名前の組を保持するクラスです。</summary>
    internal sealed class NamedIndex {
        /// <summary>識別子。</summary>
        public int Index;
        /// <summary>名前。</summary>
        public string Name;

        /// <summary>オブジェクトを初期化します。</summary>
        public NamedIndex(int id, string name) {
            // A plain pair of number and display name, shown in lists through ToString.
            Index = id;
            Name = name;
        }

        /// <summary>名前を返します。</summary>
        public override string ToString() {
            return Name;
        }
    }

    /// <summary>チャンネルレイアウト情報を保持するクラスです。</summary>
    internal sealed class ChannelLayoutInfo {
        /// <summary>チャネルレイアウト。</summary>
        public long Layout;
        /// <summary>チャネル数。</summary>
        public int ChannelCount;
        /// <summary>説明。</summary>
        public string Description;

        /// <summary>オブジェクトを初期化します。</summary>
        public ChannelLayoutInfo(long layout) {
            // Only the layout is set here. ChannelCount and Description are filled by the factory
            // methods in FfmpegHelper.
            Layout = layout;
        }

        /// <summary>説明を返します。</summary>
        public override string ToString() {
            return Description;
        }
    }

    /// <summary>コーデック属性値を保持するクラスです。</summary>
    internal sealed class CodecInfo {
        /// <summary>コーデック識別子。</summary>
        public int CodecId;
        /// <summary>コーデックタグ。</summary>
        public int Tag;
        /// <summary>短い名前。</summary>
        public string ShortName;
        /// <summary>長い名前。</summary>
        public string LongName;
        /// <summary>タグの名前。</summary>
        public string TagName;
        /// <summary>メディアの種別。</summary>
        public int MediaType;
        /// <summary>フォーマットの既定のコーデックかどうか。</summary>
        public bool IsDefault;
        /// <summary>フレームレート。</summary>
        public SRational[] FrameRates;
        /// <summary>ピクセルフォーマットの名前。</summary>
        public string[] PixelFormatNames;
        /// <summary>サンプル・レート。</summary>
        public int[] SampleRates;
        /// <summary>ピクセルフォーマットの識別子。</summary>
        public int[] PixelFormats;
        /// <summary>チャネルレイアウト。</summary>
        public long[] ChannelLayouts;

        /// <summary>オブジェクトを初期化します。</summary>
        public CodecInfo(int itemNumber) {
            CodecId = itemNumber;
        }

        /// <summary>表示用の名前を返します。</summary>
        public override string ToString() {
            // Without a tag name, only the long name is shown. Otherwise both go into a format
            // string as arguments 0 and 1.
            if (TagName == null) {
                return LongName;
            }
            string format = StringTable.LookupString(-1936658114);
            return string.Format(format, LongName, TagName);
        }
    }

    /// <summary>映像ストリームコーデックの設定を保持するクラスです。</summary>
    internal sealed class VideoSettings {
        /// <summary>映像の幅。</summary>
        public int Width;
        /// <summary>映像の高さ。</summary>
        public int Height;
        /// <summary>ピクセル形式の名前。</summary>
        public string PixelFormatName;
        /// <summary>フレームレート。</summary>
        public decimal FrameRate;
        /// <summary>映像のビットレート。</summary>
        public int Bitrate;

        /// <summary>オブジェクトを初期化します。</summary>
        public VideoSettings(int width, int height, string format, decimal fps, int bitRate) {
            // A mutable holder that ApplyVideoLimits edits in place. Callers read it back after a
            // true result.
            Width = width;
            Height = height;
            PixelFormatName = format;
            FrameRate = fps;
            Bitrate = bitRate;
        }
    }

    /// <summary>音声ストリームコーデックの設定を保持するクラスです。</summary>
    internal sealed class AudioSettings {
        /// <summary>サンプル・レート。</summary>
        public int SampleRate;
        /// <summary>音声のビットレート。</summary>
        public int Bitrate;
        /// <summary>チャネルレイアウト。</summary>
        public long ChannelLayout;

        /// <summary>オブジェクトを初期化します。</summary>
        public AudioSettings(int sampleRate, int bitrate, long layout) {
            // A mutable holder that ApplyAudioLimits edits in place. Only Bitrate is ever changed
            // there.
            SampleRate = sampleRate;
            Bitrate = bitrate;
            ChannelLayout = layout;
        }
    }

    /// <summary>ログ通知のデリゲートを定義します。</summary>
    /// <param name="formatContext">コンテキストのポインタ。</param>
    public delegate void LogCallback(IntPtr formatContext);
}

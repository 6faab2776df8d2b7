using ZenviNex.FreeImageAPI;
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps one source frame and produces new frames from it. Each public operation returns null when
/// no source bitmap could be obtained and throws InvalidOperationException when the native call
/// yields nothing.
/// </summary>
internal sealed class ImageProcessor : IImageFactory
{
    private readonly FreeBitmap bmp;

    /// <summary>
    /// A null frame leaves bmp null, so every operation then returns null instead of throwing.
    /// </summary>
    public ImageProcessor(IImageFrame frame)
    {
        if (frame != null)
        {
            bmp = frame as FreeBitmap;

            // Frames that are not already a FreeBitmap are rebuilt from their thumbnail, so later
            // operations work on that thumbnail's resolution.
            if (bmp == null)
            {
                bmp = FreeBitmap.mpk(frame.GetThumbnail());
            }
        }
    }

    public IImageFrame GetRotated270()
    {
        if (bmp is null)
        {
            return null;
        }

        // The rotation works on the handle from evu, so the source bitmap behind bmp is never
        // modified.
        var dib = FreeImageNative.evu(bmp.mpt());

        if (!FreeImageNative.fap(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346317));
        }

        // The new FreeBitmap receives the native handle and nothing here frees it afterwards; the
        // same hand-off ends every operation.
        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetCropped(int left, int top, int width, int height)
    {
        if (bmp is null)
        {
            return null;
        }

        // The right and bottom edges are computed as left + width and top + height. For example,
        // left 10 and width 100 give 110.
        var dib = FreeImageNative.fbb(bmp.mpt(), left, top, left + width, top + height);

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346172));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetResized(int width, int height, int filter)
    {
        if (bmp is null)
        {
            return null;
        }

        // Box is the fallback, so a filter outside 0 to 7 resizes with Box rather than failing.
        var mode = FlipMode.Box;

        switch (filter)
        {
            // Filters 0 and 2 both select BSpline, and 1 and 5 both select Box; callers depending
            // on distinct results for these numbers get identical output.
            case 0:
                mode = FlipMode.BSpline;
                break;
            case 1:
                mode = FlipMode.Box;
                break;
            case 2:
                mode = FlipMode.BSpline;
                break;
            case 3:
                mode = FlipMode.Bilinear;
                break;
            case 4:
                mode = FlipMode.Bicubic;
                break;
            case 5:
                mode = FlipMode.Box;
                break;
            case 6:
                mode = FlipMode.Lanczos3;
                break;
            case 7:
                mode = FlipMode.CatmullRom;
                break;
        }

        var dib = FreeImageNative.fak(bmp.mpt(), width, height, mode);

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346165));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetRotated90()
    {
        if (bmp is null)
        {
            return null;
        }

        var dib = FreeImageNative.evu(bmp.mpt());

        if (!FreeImageNative.fag(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346145));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetRotated180()
    {
        if (bmp is null)
        {
            return null;
        }

        var dib = FreeImageNative.evu(bmp.mpt());

        if (!FreeImageNative.fah(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346136));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetBrightened()
    {
        if (bmp is null)
        {
            return null;
        }

        var dib = FreeImageNative.fae(bmp.mpt(), 90d);

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346233));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetContrasted()
    {
        if (bmp is null)
        {
            return null;
        }

        var dib = FreeImageNative.fae(bmp.mpt(), 270d);

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346218));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetSmoothed()
    {
        if (bmp is null)
        {
            return null;
        }

        var dib = FreeImageNative.fae(bmp.mpt(), 180d);

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346202));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetBlur()
    {
        if (bmp is null)
        {
            return null;
        }

        // ConvertToStandard returns IntPtr.Zero for types it does not handle, and the original
        // handle is then used directly. A non-zero intermediate belongs to this method and is
        // released after use.
        var src = ConvertToStandard(bmp.mpt());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = ConvertTo4Bits(bmp.mpt());
        }
        else
        {
            dib = ConvertTo4Bits(src);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346186));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Produces a 4-bit palettized copy. Depths of 4 or below go straight to ezb; everything else
    /// is quantized to 16 colours and packed by hand, two pixels per byte.
    /// </summary>
    private static IntPtr ConvertTo4Bits(IntPtr dib)
    {
        IntPtr newdib;
        var n = FreeImageNative.exx(dib);

        if (n <= 4)
        {
            newdib = FreeImageNative.ezb(dib);
        }
        else
        {
            IntPtr bitmap;

            // Anything except 24-bit input goes through ezg before quantizing, and that
            // intermediate is freed once ezj has read it.
            if (n != 24)
            {
                var converted = FreeImageNative.ezg(dib);
                bitmap = FreeImageNative.ezj(converted, BitmapFlags.NNQuant, 16, 0, null);
                FreeImageNative.evv(converted);
            }
            else
            {
                bitmap = FreeImageNative.ezj(dib, BitmapFlags.NNQuant, 16, 0, null);
            }

            // There are 16 entries because the quantizer was asked for 16 colours. Each entry is
            // read as one 32-bit int.
            var palette = new int[16];
            var width = FreeImageNative.exy(bitmap);
            var height = FreeImageNative.exz(bitmap);
            var pitch = FreeImageNative.eyb(bitmap);
            // This is the 4-bit row stride padded to a 32-bit boundary. Width 10 gives 40 bits,
            // rounded up to 64 bits, which is 8 bytes.
            var bpl = ((width * 4) + 31 & ~31) >> 3;
            var data = new byte[height * bpl];
            // The temporary row holds two bytes for every packed output byte, so reading index 2j
            // + 1 stays in range. It must also be at least pitch bytes long. For width 10 the
            // pitch is 12 and the buffer is 16 bytes.
            var tmpData = new byte[bpl + bpl];

            for (var i = 0; i < height; i++)
            {
                var scanline = FreeImageNative.exr(bitmap, i);
                Marshal.Copy(scanline, tmpData, 0, pitch);

                for (var j = 0; j < bpl; j++)
                {
                    // Each pair of 8-bit indices becomes one byte, with the first pixel in the
                    // high nibble. This only works while every index is below 16, which the
                    // 16-colour quantization keeps true.
                    data[(i * bpl) + j] = (byte)((tmpData[j + j] << 4) + tmpData[j + j + 1]);
                }
            }

            // The masks 0xFF0000, 0x00FF00 and 0x0000FF are passed for red, green and blue. The
            // palette is copied in afterwards, since the new bitmap's palette is not filled from
            // the packed data.
            newdib = FreeImageNative.ezm(data, width, height, bpl, 4, 16711680, 65280, 255, false);
            var pltsrc = FreeImageNative.eyd(bitmap);
            Marshal.Copy(pltsrc, palette, 0, palette.Length);
            var plt = FreeImageNative.eyd(newdib);
            Marshal.Copy(palette, 0, plt, palette.Length);
            // The quantized intermediate is freed only after its palette has been copied out.
            FreeImageNative.evv(bitmap);
        }

        return newdib;
    }

    public IImageFrame GetEmboss()
    {
        if (bmp is null)
        {
            return null;
        }

        var src = ConvertToStandard(bmp.mpt());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = ConvertTo16Bits(bmp.mpt());
        }
        else
        {
            dib = ConvertTo16Bits(src);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347069));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    private static IntPtr ConvertTo16Bits(IntPtr dib)
    {
        IntPtr newdib;
        // 24-bit input is quantized directly. Deeper input goes through ezg first. Input of 8 bits
        // or fewer takes the ezc path instead.
        var n = FreeImageNative.exx(dib);

        if (n == 24)
        {
            newdib = FreeImageNative.ezi(dib, BitmapFlags.NNQuant);
        }
        else if (n > 8)
        {
            var converted = FreeImageNative.ezg(dib);
            newdib = FreeImageNative.ezi(converted, BitmapFlags.NNQuant);
            FreeImageNative.evv(converted);
        }
        else
        {
            newdib = FreeImageNative.ezc(dib);
        }

        return newdib;
    }

    public IImageFrame GetInvert()
    {
        if (bmp is null)
        {
            return null;
        }

        var src = ConvertToStandard(bmp.mpt());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.ezd(bmp.mpt());
        }
        else
        {
            dib = FreeImageNative.ezd(src);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347044));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetOriginal()
    {
        if (bmp is null)
        {
            return null;
        }

        var src = ConvertToStandard(bmp.mpt());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.eze(bmp.mpt());
        }
        else
        {
            dib = FreeImageNative.eze(src);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347019));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Reduces non-standard pixel types to something the standard conversions accept. Returns
    /// IntPtr.Zero for all other types, so callers must check the result and fall back to the
    /// original. A non-zero result is owned by the caller.
    /// </summary>
    private static IntPtr ConvertToStandard(IntPtr dib)
    {
        IntPtr num;

        switch (FreeImageNative.exm(dib))
        {
            case FreeImageType.UInt16:
            case FreeImageType.Int16:
            case FreeImageType.UInt32:
            case FreeImageType.Int32:
            case FreeImageType.Float:
            case FreeImageType.Double:
                {
                    num = FreeImageNative.ezo(dib, true);
                    break;
                }
            // Only the real part of a complex image is kept. The extracted channel is freed once
            // ezo has produced its copy.
            case FreeImageType.Complex:
                {
                    var channel = FreeImageNative.faz(dib, ColorChannel.Real);
                    num = FreeImageNative.ezo(channel, true);
                    FreeImageNative.evv(channel);
                    break;
                }
            case FreeImageType.Rgb16:
                {
                    num = FreeImageNative.ezu(dib, ColorSpace.Reinhard, 0d, 0d);
                    break;
                }
            case FreeImageType.Rgba16:
                {
                    num = FreeImageNative.ezh(dib);
                    break;
                }
            case FreeImageType.RgbF:
                {
                    num = FreeImageNative.ezu(dib, ColorSpace.Reinhard, 0d, 0d);
                    break;
                }
            // RGBA float data goes through ezq before tone mapping. That intermediate is released
            // right after tone mapping.
            case FreeImageType.RgbaF:
                {
                    var rgbf = FreeImageNative.ezq(dib);
                    num = FreeImageNative.ezu(rgbf, ColorSpace.Reinhard, 0d, 0d);
                    FreeImageNative.evv(rgbf);
                    break;
                }
            default:
                {
                    num = IntPtr.Zero;
                    break;
                }
        }

        return num;
    }

    public IImageFrame GetGrayscale()
    {
        var dib = IntPtr.Zero;
        var src = IntPtr.Zero;

        if (bmp is null)
        {
            return null;
        }

        // These cases fill either src or dib. src marks an intermediate that still needs ezg and
        // must be freed; dib is already the final result.
        switch (FreeImageNative.exm(bmp.mpt()))
        {
            case FreeImageType.UInt16:
            case FreeImageType.Int16:
            case FreeImageType.UInt32:
            case FreeImageType.Int32:
            case FreeImageType.Float:
            case FreeImageType.Double:
                {
                    src = FreeImageNative.ezo(bmp.mpt(), true);
                    break;
                }
            case FreeImageType.Complex:
                {
                    var channel = FreeImageNative.faz(bmp.mpt(), ColorChannel.Real);
                    src = FreeImageNative.ezo(channel, true);
                    FreeImageNative.evv(channel);
                    break;
                }
            case FreeImageType.Rgb16:
                {
                    dib = FreeImageNative.ezu(bmp.mpt(), ColorSpace.Reinhard, 0d, 0d);
                    break;
                }
            case FreeImageType.Rgba16:
                {
                    src = FreeImageNative.ezh(bmp.mpt());
                    break;
                }
            case FreeImageType.RgbF:
                {
                    dib = FreeImageNative.ezu(bmp.mpt(), ColorSpace.Reinhard, 0d, 0d);
                    break;
                }
            case FreeImageType.RgbaF:
                {
                    dib = FreeImageNative.ezu(bmp.mpt(), ColorSpace.Reinhard, 0d, 0d);
                    break;
                }
            default:
                {
                    dib = FreeImageNative.ezg(bmp.mpt());
                    break;
                }
        }

        // Only src is freed here. A result placed straight into dib is handed to the new
        // FreeBitmap.
        if (!IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.ezg(src);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347121));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetSepia()
    {
        var dib = IntPtr.Zero;
        var src = IntPtr.Zero;

        if (bmp is null)
        {
            return null;
        }

        switch (FreeImageNative.exm(bmp.mpt()))
        {
            case FreeImageType.UInt16:
            case FreeImageType.Int16:
            case FreeImageType.UInt32:
            case FreeImageType.Int32:
            case FreeImageType.Float:
            case FreeImageType.Double:
                {
                    src = FreeImageNative.ezo(bmp.mpt(), true);
                    break;
                }
            case FreeImageType.Complex:
                {
                    var channel = FreeImageNative.faz(bmp.mpt(), ColorChannel.Real);
                    src = FreeImageNative.ezo(channel, true);
                    FreeImageNative.evv(channel);
                    break;
                }
            case FreeImageType.Rgb16:
                {
                    src = FreeImageNative.ezu(bmp.mpt(), ColorSpace.Reinhard, 0d, 0d);
                    break;
                }
            case FreeImageType.Rgba16:
                {
                    dib = FreeImageNative.ezh(bmp.mpt());
                    break;
                }
            case FreeImageType.RgbF:
                {
                    src = FreeImageNative.ezu(bmp.mpt(), ColorSpace.Reinhard, 0d, 0d);
                    break;
                }
            case FreeImageType.RgbaF:
                {
                    var rgbf = FreeImageNative.ezq(bmp.mpt());
                    src = FreeImageNative.ezu(rgbf, ColorSpace.Reinhard, 0d, 0d);
                    FreeImageNative.evv(rgbf);
                    break;
                }
            default:
                {
                    dib = FreeImageNative.ezh(bmp.mpt());
                    break;
                }
        }

        // The ezh step and the freeing of src apply only to the cases that filled src.
        if (!IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.ezh(src);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347111));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetNegative()
    {
        IntPtr dib;
        var src = IntPtr.Zero;

        if (bmp is null)
        {
            return null;
        }

        switch (FreeImageNative.exm(bmp.mpt()))
        {
            case FreeImageType.UInt16:
            case FreeImageType.Int16:
            case FreeImageType.UInt32:
            case FreeImageType.Int32:
            case FreeImageType.Float:
            case FreeImageType.Double:
                {
                    var standard = FreeImageNative.ezo(bmp.mpt(), true);
                    src = FreeImageNative.ezg(standard);
                    FreeImageNative.evv(standard);
                    break;
                }
            case FreeImageType.Complex:
                {
                    var channel = FreeImageNative.faz(bmp.mpt(), ColorChannel.Real);
                    var standard = FreeImageNative.ezo(channel, true);
                    src = FreeImageNative.ezg(standard);
                    FreeImageNative.evv(standard);
                    FreeImageNative.evv(channel);
                    break;
                }
            case FreeImageType.Rgb16:
                {
                    // Rgb16 data skips conversion, and the null src below leads to a plain copy
                    // through evu.
                    src = IntPtr.Zero;
                    break;
                }
            case FreeImageType.Rgba16:
                {
                    var converted = FreeImageNative.ezh(bmp.mpt());
                    src = FreeImageNative.ezg(converted);
                    FreeImageNative.evv(converted);
                    break;
                }
            case FreeImageType.RgbF:
                {
                    src = FreeImageNative.ezu(bmp.mpt(), ColorSpace.Reinhard, 0d, 0d);
                    break;
                }
            case FreeImageType.RgbaF:
                {
                    var rgbf = FreeImageNative.ezq(bmp.mpt());
                    src = FreeImageNative.ezu(rgbf, ColorSpace.Reinhard, 0d, 0d);
                    FreeImageNative.evv(rgbf);
                    break;
                }
            default:
                {
                    src = FreeImageNative.ezg(bmp.mpt());
                    break;
                }
        }

        // A null src, from Rgb16 input or a failed conversion, yields a copy of the source instead
        // of the widened image.
        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.evu(bmp.mpt());
        }
        else
        {
            dib = ConvertTo48Bits(src);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347085));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Widens each 8-bit sample to 16 bits into a new Rgb16 image. Shifting left by 8 maps 255 to
    /// 65280 (0xFF00), which stored as a short is -256 but has the same bits. Each output pixel
    /// takes 6 bytes.
    /// </summary>
    private static IntPtr ConvertTo48Bits(IntPtr dib)
    {
        var tripple = new LanguageLayout();
        var width = FreeImageNative.exy(dib);
        var height = FreeImageNative.exz(dib);
        var col24 = FreeImageNative.eyb(dib);
        // The input buffer is one source row of pitch bytes. The loop reads 3 bytes per pixel, so
        // the source must hold 3-byte pixels or the reads run past real pixel data.
        var bufin = new byte[col24];

        var image = FreeImageNative.evt(FreeImageType.Rgb16, width, height, 48, 16711680, 65280, 255);
        var col = FreeImageNative.eyb(image);
        var buf = new byte[col];

        for (var i = 0; i < height; i++)
        {
            var srcPtr = FreeImageNative.exr(dib, i);
            Marshal.Copy(srcPtr, bufin, 0, col24);

            // The buffers are reused for every row. A new stream over buf starts writing at offset
            // 0 each time, so every row overwrites the last.
            using (Stream ms = new MemoryStream(buf))
            using (var bw = new BinaryWriter(ms))
            using (Stream msin = new MemoryStream(bufin))
            using (var br = new BinaryReader(msin))
            {
                for (var j = 0; j < width; j++)
                {
                    var rgbt = ReadRgbPixel(br);
                    // The byte read as Red is written last and Blue first, so the three bytes are
                    // reversed in order in the 16-bit output.
                    tripple.FirstValue = (short)(rgbt.Blue << 8);
                    tripple.SecondValue = (short)(rgbt.Green << 8);
                    tripple.ThirdValue = (short)(rgbt.Red << 8);
                    WriteRgb16Pixel(bw, tripple);
                }
            }

            var dstPtr = FreeImageNative.exr(image, i);
            Marshal.Copy(buf, 0, dstPtr, col);
        }

        return image;
    }

    public IImageFrame GetSharpen()
    {
        IntPtr dib;
        var src = IntPtr.Zero;

        if (bmp is null)
        {
            return null;
        }

        switch (FreeImageNative.exm(bmp.mpt()))
        {
            case FreeImageType.UInt16:
            case FreeImageType.Int16:
            case FreeImageType.UInt32:
            case FreeImageType.Int32:
            case FreeImageType.Float:
            case FreeImageType.Double:
                {
                    var standard = FreeImageNative.ezo(bmp.mpt(), true);
                    src = FreeImageNative.ezh(standard);
                    FreeImageNative.evv(standard);
                    break;
                }
            case FreeImageType.Complex:
                {
                    var channel = FreeImageNative.faz(bmp.mpt(), ColorChannel.Real);
                    var standard = FreeImageNative.ezo(channel, true);
                    src = FreeImageNative.ezh(standard);
                    FreeImageNative.evv(standard);
                    FreeImageNative.evv(channel);
                    break;
                }
            case FreeImageType.Rgb16:
                {
                    var mapped = FreeImageNative.ezu(bmp.mpt(), ColorSpace.Reinhard, 0d, 0d);
                    src = FreeImageNative.ezh(mapped);
                    FreeImageNative.evv(mapped);
                    break;
                }
            case FreeImageType.Rgba16:
                {
                    src = IntPtr.Zero;
                    break;
                }
            case FreeImageType.RgbF:
                {
                    var mapped = FreeImageNative.ezu(bmp.mpt(), ColorSpace.Reinhard, 0d, 0d);
                    src = FreeImageNative.ezh(mapped);
                    FreeImageNative.evv(mapped);
                    break;
                }
            case FreeImageType.RgbaF:
                {
                    var rgbf = FreeImageNative.ezq(bmp.mpt());
                    var mapped = FreeImageNative.ezu(rgbf, ColorSpace.Reinhard, 0d, 0d);
                    src = FreeImageNative.ezh(mapped);
                    FreeImageNative.evv(mapped);
                    FreeImageNative.evv(rgbf);
                    break;
                }
            default:
                {
                    src = FreeImageNative.ezh(bmp.mpt());
                    break;
                }
        }

        // A null src, from Rgba16 input or a failed conversion, yields a copy of the source
        // instead of the widened image.
        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.evu(bmp.mpt());
        }
        else
        {
            dib = ConvertTo64Bits(src);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346931));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// This is the 4-channel counterpart of ConvertTo48Bits. Each pixel reads 4 bytes and writes
    /// four 16-bit values (8 bytes), each shifted left by 8.
    /// </summary>
    private static IntPtr ConvertTo64Bits(IntPtr dib)
    {
        var quad = new BoundsRecord();
        var width = FreeImageNative.exy(dib);
        var height = FreeImageNative.exz(dib);
        var col32 = FreeImageNative.eyb(dib);
        var bufin = new byte[col32];

        var image = FreeImageNative.evt(FreeImageType.Rgba16, width, height, 64, 16711680, 65280, 255);
        var col = FreeImageNative.eyb(image);
        var buf = new byte[col];

        for (var i = 0; i < height; i++)
        {
            var srcPtr = FreeImageNative.exr(dib, i);
            Marshal.Copy(srcPtr, bufin, 0, col32);

            using (Stream ms = new MemoryStream(buf))
            using (var bw = new BinaryWriter(ms))
            using (Stream msin = new MemoryStream(bufin))
            using (var br = new BinaryReader(msin))
            {
                for (var j = 0; j < width; j++)
                {
                    var rgba = ReadRgbaPixel(br);
                    // The byte read third (jdk) is written first and the byte read first (jdi)
                    // third, while jdl keeps its place. The first three channels come out
                    // reversed.
                    quad.Left = (short)(rgba.jdk << 8);
                    quad.Top = (short)(rgba.jdj << 8);
                    quad.Right = (short)(rgba.jdi << 8);
                    quad.Bottom = (short)(rgba.jdl << 8);
                    WriteRgba16Pixel(bw, quad);
                }
            }

            var dstPtr = FreeImageNative.exr(image, i);
            Marshal.Copy(buf, 0, dstPtr, col);
        }

        return image;
    }

    public IImageFrame GetSolarize()
    {
        if (bmp is null)
        {
            return null;
        }

        var src = ConvertToStandard(bmp.mpt());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.ezk(bmp.mpt(), 127);
        }
        else
        {
            dib = FreeImageNative.ezk(src, 127);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346905));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame Dither(int algorithm)
    {
        if (bmp is null)
        {
            return null;
        }

        var src = ConvertToStandard(bmp.mpt());
        // Enum.ToObject does not validate, so an undefined algorithm number reaches ezl unchanged.
        var dither = (FREE_IMAGE_DITHER)Enum.ToObject(typeof(FREE_IMAGE_DITHER), algorithm);
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.ezl(bmp.mpt(), dither);
        }
        else
        {
            dib = FreeImageNative.ezl(src, dither);
            FreeImageNative.evv(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346883));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Reads one pixel's four bytes in stored order into jdi, jdj, jdk and jdl. Reading past the
    /// end of the stream throws EndOfStreamException.
    /// </summary>
    public static RgbaPixel ReadRgbaPixel(BinaryReader stream)
    {
        var value = new RgbaPixel();
        value.jdi = stream.ReadByte();
        value.jdj = stream.ReadByte();
        value.jdk = stream.ReadByte();
        value.jdl = stream.ReadByte();
        return value;
    }

    public static RgbColor ReadRgbPixel(BinaryReader stream)
    {
        var value = new RgbColor();
        value.Red = stream.ReadByte();
        value.Green = stream.ReadByte();
        value.Blue = stream.ReadByte();
        return value;
    }

    /// <summary>
    /// BinaryWriter writes each short in little-endian order, giving 2 bytes per value and 6 bytes
    /// per pixel.
    /// </summary>
    public static void WriteRgb16Pixel(BinaryWriter stream, LanguageLayout value)
    {
        stream.Write(value.FirstValue);
        stream.Write(value.SecondValue);
        stream.Write(value.ThirdValue);
    }

    public static void WriteRgba16Pixel(BinaryWriter stream, BoundsRecord value)
    {
        stream.Write(value.Left);
        stream.Write(value.Top);
        stream.Write(value.Right);
        stream.Write(value.Bottom);
    }

    public IImageFrame GetMirrored()
    {
        if (bmp is null)
        {
            return null;
        }

        // This extracts the red channel through GetChannel, and the result is returned as the new
        // frame.
        var dib = GetChannel(bmp.mpt(), ColorChannel.Red);

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346994));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetFlippedVertical()
    {
        if (bmp is null)
        {
            return null;
        }

        var dib = GetChannel(bmp.mpt(), ColorChannel.Green);

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346977));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetFlippedHorizontal()
    {
        if (bmp is null)
        {
            return null;
        }

        var dib = GetChannel(bmp.mpt(), ColorChannel.Blue);

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346966));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Returns a new single-channel or copied bitmap owned by the caller. Numeric and complex types
    /// ignore the requested channel and only have their values rescaled.
    /// </summary>
    public IntPtr GetChannel(IntPtr dib, ColorChannel channel)
    {
        IntPtr result;

        switch (FreeImageNative.exm(dib))
        {
            case FreeImageType.UInt16:
            case FreeImageType.Int16:
            case FreeImageType.UInt32:
            case FreeImageType.Int32:
            case FreeImageType.Float:
            case FreeImageType.Double:
                {
                    result = FreeImageNative.ezo(dib, true);
                    break;
                }
            case FreeImageType.Complex:
                {
                    var complexChannel = FreeImageNative.faz(dib, ColorChannel.Real);
                    result = FreeImageNative.ezo(complexChannel, true);
                    FreeImageNative.evv(complexChannel);
                    break;
                }
            case FreeImageType.Rgb16:
            case FreeImageType.Rgba16:
            case FreeImageType.RgbF:
            case FreeImageType.RgbaF:
                {
                    result = FreeImageNative.fax(dib, channel);
                    break;
                }
            default:
                {
                    switch (FreeImageNative.eyi(dib))
                    {
                        case ColorType.MinIsWhite:
                        case ColorType.MinIsBlack:
                            {
                                // Greyscale images already hold one channel, so a plain copy is
                                // returned whatever channel was requested.
                                result = FreeImageNative.evu(dib);
                                break;
                            }
                        case ColorType.Palette:
                            {
                                result = FreeImageNative.evu(dib);
                                var palette = FreeImageNative.eyd(dib);

                                if (!IntPtr.Zero.Equals(palette))
                                {
                                    var rgbColors = FreeImageNative.exw(dib);
                                    var pltBits = new int[rgbColors];
                                    Marshal.Copy(palette, pltBits, 0, rgbColors);

                                    switch (channel)
                                    {
                                        case ColorChannel.Red:
                                            for (var i = 0; i < rgbColors; i++)
                                            {
                                                // The chosen component is replicated into all three
                                                // bytes. Red 0x12 in entry 0x123456 becomes
                                                // 0x121212.
                                                var r = (pltBits[i] & 0xFF0000) >> 16;
                                                pltBits[i] = r << 16 | r << 8 | r;
                                            }
                                            break;
                                        case ColorChannel.Green:
                                            for (var i = 0; i < rgbColors; i++)
                                            {
                                                var g = (pltBits[i] & 0xFF00) >> 8;
                                                pltBits[i] = g << 16 | g << 8 | g;
                                            }
                                            break;
                                        case ColorChannel.Blue:
                                            for (var i = 0; i < rgbColors; i++)
                                            {
                                                var b = pltBits[i] & 0xFF;
                                                pltBits[i] = b << 16 | b << 8 | b;
                                            }
                                            break;
                                    }

                                    var dib2Palette = FreeImageNative.eyd(result);

                                    if (!IntPtr.Zero.Equals(dib2Palette))
                                    {
                                        Marshal.Copy(pltBits, 0, dib2Palette, pltBits.Length);
                                    }
                                }
                                break;
                            }
                        default:
                            {
                                var n = FreeImageNative.exx(dib);

                                // Only 24-bit and 32-bit images go straight to fax. Other depths
                                // go through ezg first, and that intermediate is freed.
                                if (n == 24 || n == 32)
                                {
                                    result = FreeImageNative.fax(dib, channel);
                                }
                                else
                                {
                                    var ptr = FreeImageNative.ezg(dib);
                                    result = FreeImageNative.fax(ptr, channel);
                                    FreeImageNative.evv(ptr);
                                }
                                break;
                            }
                    }
                    break;
                }
        }

        return result;
    }

    public IImageFrame GetColorAdjusted(float brightness, float contrast, float gamma)
    {
        if (bmp is null)
        {
            return null;
        }

        var source = bmp.mpt();
        IntPtr dib;

        // Brightness 0, contrast 0 and gamma 1 leave pixels unchanged, so an unmodified copy is
        // returned. The float comparison is exact, so values near these still go through the
        // adjustment.
        if (brightness == 0f && contrast == 0f && gamma == 1f)
        {
            dib = FreeImageNative.evu(source);
        }
        else
        {
            dib = ConvertToStandard(source);

            if (IntPtr.Zero.Equals(dib))
            {
                switch (FreeImageNative.exx(source))
                {
                    // 1-bit and 4-bit images are adjusted through their palette only, using a
                    // 256-entry lookup table built by far.
                    case 1:
                    case 4:
                        {
                            dib = FreeImageNative.evu(source);
                            var palette = FreeImageNative.eyd(source);

                            if (!IntPtr.Zero.Equals(palette))
                            {
                                var count = FreeImageNative.exw(source);
                                var colors = new byte[count * 4];
                                Marshal.Copy(palette, colors, 0, colors.Length);
                                var lookup = new byte[256];
                                FreeImageNative.far(lookup, brightness, contrast, gamma, false);

                                // Each palette entry is 4 bytes. Only bytes 0 to 2 pass through
                                // the table, and the fourth byte is left as read.
                                for (var i = 0; i < colors.Length; i += 4)
                                {
                                    colors[i + 2] = lookup[colors[i + 2]];
                                    colors[i + 1] = lookup[colors[i + 1]];
                                    colors[i] = lookup[colors[i]];
                                }

                                var target = FreeImageNative.eyd(dib);

                                if (!IntPtr.Zero.Equals(target))
                                {
                                    Marshal.Copy(colors, 0, target, colors.Length);
                                }
                            }
                            break;
                        }
                    // 16-bit input is adjusted in an ezg copy and then converted back to 16 bits.
                    // The masks 0xF800, 0x07E0 and 0x001F identify the 5-6-5 layout and select
                    // ezf; any other mask set takes eze.
                    case 16:
                        {
                            var converted = FreeImageNative.ezg(source);

                            // If this throws, the converted intermediate is not freed.
                            if (!FreeImageNative.fas(converted, brightness, contrast, gamma, false))
                            {
                                throw new InvalidOperationException(StringTable.LookupString(-1936346952));
                            }

                            var redMask = FreeImageNative.eyj(source);
                            var greenMask = FreeImageNative.eyk(source);
                            var blueMask = FreeImageNative.eyl(source);

                            if (redMask == 63488 && greenMask == 2016 && blueMask == 31)
                            {
                                dib = FreeImageNative.ezf(converted);
                            }
                            else
                            {
                                dib = FreeImageNative.eze(converted);
                            }

                            // The intermediate is released only after the 16-bit result has been
                            // made from it.
                            FreeImageNative.evv(converted);
                            break;
                        }
                    default:
                        {
                            dib = FreeImageNative.evu(source);

                            if (!FreeImageNative.fas(dib, brightness, contrast, gamma, false))
                            {
                                throw new InvalidOperationException(StringTable.LookupString(-1936346952));
                            }
                            break;
                        }
                }
            }
            else if (!FreeImageNative.fas(dib, brightness, contrast, gamma, false))
            {
                throw new InvalidOperationException(StringTable.LookupString(-1936346952));
            }
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }
}

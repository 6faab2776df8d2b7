/*
 * Derives new bitmaps from one source bitmap through the FreeImageNative calls: orientation
 * changes, crop, resize, depth and type conversions, channel extraction, thresholding, dithering
 * and colour adjustment. The constructor sets that source once. Each public method returns null
 * when there is no source; otherwise it returns a FreeBitmap built on a new native handle, or
 * throws InvalidOperationException with a StringTable message when the final step yields a zero
 * handle. Non-standard image types (integer, float, complex, 16-bit-per-channel and float RGB) are
 * first brought to a standard bitmap, either by ConvertToStandard or by an inline switch over the
 * same types, and then converted to the target layout. Intermediate handles are released with
 * Unload once the next step has built its own bitmap from them.
 */
using ZenviNex.FreeImageAPI;
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Implements IImageFactory over the single bitmap held in bmp, which no method reassigns. The
/// return value of each operation is independent of any earlier calls.
/// </summary>
internal sealed class ImageProcessor : IImageFactory
{
    /// <summary>
    /// Source handle for every operation. It is readonly, is set only in the constructor, and stays
    /// null when the constructor received a null frame.
    /// </summary>
    private readonly FreeBitmap bmp;

    public ImageProcessor(IImageFrame frame)
    {
        // A null frame leaves bmp null, and every public method checks for that first and answers
        // with null.
        if (frame != null)
        {
            // A frame that already is a FreeBitmap is kept as the same object, not copied, so its
            // native handle is the one every operation reads from.
            bmp = frame as FreeBitmap;

            if (bmp == null)
            {
                // Any other frame is rebuilt as a FreeBitmap from its GetThumbnail result, so
                // later operations read that image rather than the frame itself.
                bmp = FreeBitmap.FromImage(frame.GetThumbnail());
            }
        }
    }

    /// <summary>
    /// Returns a colour-inverted copy. Invert changes the clone in place and signals failure by
    /// returning false, not by returning a zero handle, which is why the check differs from the
    /// Copy and Rotate methods.
    /// </summary>
    public IImageFrame GetRotated270()
    {
        if (bmp is null)
        {
            return null;
        }

        // The rotation works on the handle from Clone, so the source bitmap behind bmp is never
        // modified.
        var dib = FreeImageNative.Clone(bmp.GetHandle());

        if (!FreeImageNative.Invert(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346317));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    public IImageFrame GetCropped(int left, int top, int width, int height)
    {
        if (bmp is null)
        {
            return null;
        }

        // Copy takes right and bottom edges rather than a size, so they are computed here: left
        // 10, top 20, width 50, height 30 asks for the rectangle from (10,20) to (60,50). A
        // rectangle the library refuses comes back as a zero handle and ends in the exception
        // below.
        var dib = FreeImageNative.Copy(bmp.GetHandle(), left, top, left + width, top + height);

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

        // Box is the fallback, so any filter value outside 0 to 7, negatives included, resizes
        // with Box.
        var mode = FlipMode.Box;

        // Codes 0 and 2 both pick BSpline and codes 1 and 5 both pick Box, while 3, 4, 6 and 7
        // pick Bilinear, Bicubic, Lanczos3 and CatmullRom.
        switch (filter)
        {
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

        // Rescale builds a new bitmap of the requested width and height from the source, so no
        // clone is made first.
        var dib = FreeImageNative.Rescale(bmp.GetHandle(), width, height, mode);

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

        var dib = FreeImageNative.Clone(bmp.GetHandle());

        // FlipHorizontal mirrors the clone in place and returns false on failure, so the source
        // bitmap keeps its orientation.
        if (!FreeImageNative.FlipHorizontal(dib))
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

        var dib = FreeImageNative.Clone(bmp.GetHandle());

        // FlipVertical works in place on the clone, turning it upside down, with failure reported
        // as false.
        if (!FreeImageNative.FlipVertical(dib))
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

        // Rotate returns a new bitmap turned by the given number of degrees. GetContrasted and
        // GetSmoothed follow the same steps with 270 and 180 degrees.
        var dib = FreeImageNative.Rotate(bmp.GetHandle(), 90d);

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

        var dib = FreeImageNative.Rotate(bmp.GetHandle(), 270d);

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

        var dib = FreeImageNative.Rotate(bmp.GetHandle(), 180d);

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

        // ConvertToStandard returns a new bitmap only for non-standard types. Zero means the
        // source is already standard and goes to the helper as it is, so only a non-zero
        // intermediate is unloaded, after the helper has built its own result from it.
        var src = ConvertToStandard(bmp.GetHandle());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = ConvertTo4Bits(bmp.GetHandle());
        }
        else
        {
            dib = ConvertTo4Bits(src);
            FreeImageNative.Unload(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346186));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Produces a 4-bit palettized copy. Depths of 4 or below go straight to ConvertTo4Bits; everything else
    /// is quantized to 16 colours and packed by hand, two pixels per byte.
    /// </summary>
    private static IntPtr ConvertTo4Bits(IntPtr dib)
    {
        IntPtr newdib;
        // The depth picks the path: 1-bit and 4-bit input goes to the library's ConvertTo4Bits,
        // and every deeper image is quantized and packed below.
        var n = FreeImageNative.GetBPP(dib);

        if (n <= 4)
        {
            newdib = FreeImageNative.ConvertTo4Bits(dib);
        }
        else
        {
            IntPtr bitmap;

            // Anything except 24-bit input goes through ConvertTo24Bits before quantizing, and that
            // intermediate is freed once ColorQuantizeEx has read it.
            if (n != 24)
            {
                var converted = FreeImageNative.ConvertTo24Bits(dib);
                // The quantizer is asked for 16 palette entries with the NN method; the loop below
                // treats each byte of its scan lines as one pixel's palette index.
                bitmap = FreeImageNative.ColorQuantizeEx(converted, BitmapFlags.FIQ_NNQUANT, 16, 0, null);
                FreeImageNative.Unload(converted);
            }
            else
            {
                bitmap = FreeImageNative.ColorQuantizeEx(dib, BitmapFlags.FIQ_NNQUANT, 16, 0, null);
            }

            // Sixteen ints hold the sixteen 4-byte palette entries that are copied from the
            // quantized bitmap to the packed one.
            var palette = new int[16];
            var width = FreeImageNative.GetWidth(bitmap);
            var height = FreeImageNative.GetHeight(bitmap);
            var pitch = FreeImageNative.GetPitch(bitmap);
            // bpl is the 4-bit row size in bytes, rounded up to a 32-bit boundary. Addition binds
            // before the &, so width 10 gives (40 + 31) & ~31 = 64 bits, and >> 3 gives 8 bytes.
            var bpl = ((width * 4) + 31 & ~31) >> 3;
            var data = new byte[height * bpl];
            // tmpData holds two source bytes per output byte, enough for one quantized row: for
            // width 10 the 8-bit pitch is 12 bytes and tmpData has 16. Bytes past the copied pitch
            // stay zero for every row.
            var tmpData = new byte[bpl + bpl];

            for (var i = 0; i < height; i++)
            {
                var scanline = FreeImageNative.GetScanLine(bitmap, i);
                Marshal.Copy(scanline, tmpData, 0, pitch);

                for (var j = 0; j < bpl; j++)
                {
                    // Each output byte packs two neighbouring indices with the left pixel in the
                    // high nibble: indices 3 and 9 give (3 << 4) + 9 = 57, that is 0x39. For an
                    // odd width the last low nibble comes from row padding or the zero tail of
                    // tmpData.
                    data[(i * bpl) + j] = (byte)((tmpData[j + j] << 4) + tmpData[j + j + 1]);
                }
            }

            // The packed rows become a new 4-bit bitmap of the same size with pitch bpl; 16711680,
            // 65280 and 255 are the masks 0xFF0000, 0x00FF00 and 0x0000FF for red, green and blue.
            newdib = FreeImageNative.ConvertFromRawBits(data, width, height, bpl, 4, 16711680, 65280, 255, false);
            var pltsrc = FreeImageNative.GetPalette(bitmap);
            // Copying the quantizer's 16 colours into the new palette keeps each packed index
            // pointing at the colour it had before packing.
            Marshal.Copy(pltsrc, palette, 0, palette.Length);
            var plt = FreeImageNative.GetPalette(newdib);
            Marshal.Copy(palette, 0, plt, palette.Length);
            // The quantized bitmap served only as a source of indices and colours and is released
            // once both have been copied out.
            FreeImageNative.Unload(bitmap);
        }

        return newdib;
    }

    public IImageFrame GetEmboss()
    {
        if (bmp is null)
        {
            return null;
        }

        var src = ConvertToStandard(bmp.GetHandle());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = ConvertTo16Bits(bmp.GetHandle());
        }
        else
        {
            // The standard-type intermediate is freed only after ConvertTo16Bits has produced its
            // own bitmap from it.
            dib = ConvertTo16Bits(src);
            FreeImageNative.Unload(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347069));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Produces an 8-bit palettized copy in each branch: ColorQuantize for 24-bit and deeper input,
    /// ConvertTo8Bits for input of 8 bits or fewer. The caller owns the result.
    /// </summary>
    private static IntPtr ConvertTo16Bits(IntPtr dib)
    {
        IntPtr newdib;
        // 24-bit input is quantized directly. Deeper input goes through ConvertTo24Bits first. Input of 8 bits
        // or fewer takes the ConvertTo8Bits path instead.
        var n = FreeImageNative.GetBPP(dib);

        if (n == 24)
        {
            newdib = FreeImageNative.ColorQuantize(dib, BitmapFlags.FIQ_NNQUANT);
        }
        else if (n > 8)
        {
            var converted = FreeImageNative.ConvertTo24Bits(dib);
            // ColorQuantize reads the 24-bit intermediate, which is unloaded right after, so only
            // the quantized bitmap survives.
            newdib = FreeImageNative.ColorQuantize(converted, BitmapFlags.FIQ_NNQUANT);
            FreeImageNative.Unload(converted);
        }
        else
        {
            newdib = FreeImageNative.ConvertTo8Bits(dib);
        }

        return newdib;
    }

    public IImageFrame GetInvert()
    {
        if (bmp is null)
        {
            return null;
        }

        var src = ConvertToStandard(bmp.GetHandle());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            // A standard source is converted to greyscale directly; when ConvertToStandard made an
            // intermediate, that intermediate is the input and is freed after the greyscale copy
            // exists.
            dib = FreeImageNative.ConvertToGreyscale(bmp.GetHandle());
        }
        else
        {
            dib = FreeImageNative.ConvertToGreyscale(src);
            FreeImageNative.Unload(src);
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

        var src = ConvertToStandard(bmp.GetHandle());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            // The result uses 16 bits per pixel in the 5-5-5 layout, built from the source or from
            // its standard-type intermediate.
            dib = FreeImageNative.ConvertTo16Bits555(bmp.GetHandle());
        }
        else
        {
            dib = FreeImageNative.ConvertTo16Bits555(src);
            FreeImageNative.Unload(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347019));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Returns a new standard-type bitmap for the listed non-standard types and IntPtr.Zero for any
    /// other type, which tells the caller to use the source handle as it is. A non-zero result
    /// belongs to the caller, who must Unload it.
    /// </summary>
    private static IntPtr ConvertToStandard(IntPtr dib)
    {
        IntPtr num;

        switch (FreeImageNative.GetImageType(dib))
        {
            case FreeImageType.FIT_UINT16:
            case FreeImageType.FIT_INT16:
            case FreeImageType.FIT_UINT32:
            case FreeImageType.FIT_INT32:
            case FreeImageType.FIT_FLOAT:
            case FreeImageType.FIT_DOUBLE:
                {
                    // Integer, float and double scalar images are converted to a standard bitmap
                    // with the scale flag set to true.
                    num = FreeImageNative.ConvertToStandardType(dib, true);
                    break;
                }
            // Only the real part of a complex image is kept. The extracted channel is freed once
            // ConvertToStandardType has produced its copy.
            case FreeImageType.FIT_COMPLEX:
                {
                    var channel = FreeImageNative.GetComplexChannel(dib, ColorChannel.Real);
                    num = FreeImageNative.ConvertToStandardType(channel, true);
                    FreeImageNative.Unload(channel);
                    break;
                }
            case FreeImageType.FIT_RGB16:
                {
                    // RGB16 data is tone-mapped with the Reinhard 2005 operator, passing zero for
                    // both of its parameters.
                    num = FreeImageNative.ToneMapping(dib, ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    break;
                }
            case FreeImageType.FIT_RGBA16:
                {
                    // RGBA16 goes to 32 bits rather than through tone mapping, so its alpha
                    // channel is carried over.
                    num = FreeImageNative.ConvertTo32Bits(dib);
                    break;
                }
            case FreeImageType.FIT_RGBF:
                {
                    num = FreeImageNative.ToneMapping(dib, ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    break;
                }
            // RGBA float data goes through ConvertToRGBF before tone mapping. That intermediate is released
            // right after tone mapping.
            case FreeImageType.FIT_RGBAF:
                {
                    var rgbf = FreeImageNative.ConvertToRGBF(dib);
                    num = FreeImageNative.ToneMapping(rgbf, ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    FreeImageNative.Unload(rgbf);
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

    /// <summary>
    /// Builds a 24-bit copy. Tone-mapped types come straight from ToneMapping, and every other type
    /// reaches 24 bits through ConvertTo24Bits.
    /// </summary>
    public IImageFrame GetGrayscale()
    {
        var dib = IntPtr.Zero;
        var src = IntPtr.Zero;

        if (bmp is null)
        {
            return null;
        }

        // These cases fill either src or dib. src marks an intermediate that still needs ConvertTo24Bits and
        // must be freed; dib is already the final result.
        switch (FreeImageNative.GetImageType(bmp.GetHandle()))
        {
            case FreeImageType.FIT_UINT16:
            case FreeImageType.FIT_INT16:
            case FreeImageType.FIT_UINT32:
            case FreeImageType.FIT_INT32:
            case FreeImageType.FIT_FLOAT:
            case FreeImageType.FIT_DOUBLE:
                {
                    src = FreeImageNative.ConvertToStandardType(bmp.GetHandle(), true);
                    break;
                }
            case FreeImageType.FIT_COMPLEX:
                {
                    var channel = FreeImageNative.GetComplexChannel(bmp.GetHandle(), ColorChannel.Real);
                    src = FreeImageNative.ConvertToStandardType(channel, true);
                    FreeImageNative.Unload(channel);
                    break;
                }
            case FreeImageType.FIT_RGB16:
                {
                    dib = FreeImageNative.ToneMapping(bmp.GetHandle(), ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    break;
                }
            case FreeImageType.FIT_RGBA16:
                {
                    src = FreeImageNative.ConvertTo32Bits(bmp.GetHandle());
                    break;
                }
            case FreeImageType.FIT_RGBF:
                {
                    dib = FreeImageNative.ToneMapping(bmp.GetHandle(), ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    break;
                }
            case FreeImageType.FIT_RGBAF:
                {
                    // RGBAF is tone-mapped directly here, while ConvertToStandard first passes it
                    // through ConvertToRGBF.
                    dib = FreeImageNative.ToneMapping(bmp.GetHandle(), ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    break;
                }
            default:
                {
                    // Standard bitmaps of any depth go straight to ConvertTo24Bits and leave src
                    // at zero.
                    dib = FreeImageNative.ConvertTo24Bits(bmp.GetHandle());
                    break;
                }
        }

        if (!IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.ConvertTo24Bits(src);
            // Freed only after ConvertTo24Bits has built dib from it.
            FreeImageNative.Unload(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347121));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Builds a 32-bit copy. RGBA16 and standard bitmaps go straight to ConvertTo32Bits, while the
    /// other types first produce a standard intermediate in src.
    /// </summary>
    public IImageFrame GetSepia()
    {
        var dib = IntPtr.Zero;
        var src = IntPtr.Zero;

        if (bmp is null)
        {
            return null;
        }

        switch (FreeImageNative.GetImageType(bmp.GetHandle()))
        {
            case FreeImageType.FIT_UINT16:
            case FreeImageType.FIT_INT16:
            case FreeImageType.FIT_UINT32:
            case FreeImageType.FIT_INT32:
            case FreeImageType.FIT_FLOAT:
            case FreeImageType.FIT_DOUBLE:
                {
                    src = FreeImageNative.ConvertToStandardType(bmp.GetHandle(), true);
                    break;
                }
            case FreeImageType.FIT_COMPLEX:
                {
                    var channel = FreeImageNative.GetComplexChannel(bmp.GetHandle(), ColorChannel.Real);
                    src = FreeImageNative.ConvertToStandardType(channel, true);
                    FreeImageNative.Unload(channel);
                    break;
                }
            case FreeImageType.FIT_RGB16:
                {
                    src = FreeImageNative.ToneMapping(bmp.GetHandle(), ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    break;
                }
            case FreeImageType.FIT_RGBA16:
                {
                    dib = FreeImageNative.ConvertTo32Bits(bmp.GetHandle());
                    break;
                }
            case FreeImageType.FIT_RGBF:
                {
                    src = FreeImageNative.ToneMapping(bmp.GetHandle(), ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    break;
                }
            case FreeImageType.FIT_RGBAF:
                {
                    var rgbf = FreeImageNative.ConvertToRGBF(bmp.GetHandle());
                    // ConvertToRGBF output is only input for ToneMapping and is released as soon
                    // as the tone-mapped copy exists.
                    src = FreeImageNative.ToneMapping(rgbf, ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    FreeImageNative.Unload(rgbf);
                    break;
                }
            default:
                {
                    dib = FreeImageNative.ConvertTo32Bits(bmp.GetHandle());
                    break;
                }
        }

        // The ConvertTo32Bits step and the freeing of src apply only to the cases that filled src.
        if (!IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.ConvertTo32Bits(src);
            FreeImageNative.Unload(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347111));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Builds a 48-bit RGB16 copy through ConvertTo48Bits from a 24-bit intermediate. RGB16 input
    /// is already that type and is cloned instead.
    /// </summary>
    public IImageFrame GetNegative()
    {
        IntPtr dib;
        var src = IntPtr.Zero;

        if (bmp is null)
        {
            return null;
        }

        switch (FreeImageNative.GetImageType(bmp.GetHandle()))
        {
            case FreeImageType.FIT_UINT16:
            case FreeImageType.FIT_INT16:
            case FreeImageType.FIT_UINT32:
            case FreeImageType.FIT_INT32:
            case FreeImageType.FIT_FLOAT:
            case FreeImageType.FIT_DOUBLE:
                {
                    var standard = FreeImageNative.ConvertToStandardType(bmp.GetHandle(), true);
                    // Two steps, each freeing its input once the next copy exists: the
                    // standard-type bitmap is widened to 24 bits and then unloaded.
                    src = FreeImageNative.ConvertTo24Bits(standard);
                    FreeImageNative.Unload(standard);
                    break;
                }
            case FreeImageType.FIT_COMPLEX:
                {
                    var channel = FreeImageNative.GetComplexChannel(bmp.GetHandle(), ColorChannel.Real);
                    var standard = FreeImageNative.ConvertToStandardType(channel, true);
                    src = FreeImageNative.ConvertTo24Bits(standard);
                    FreeImageNative.Unload(standard);
                    // Both the standard copy and the extracted real channel are intermediates,
                    // freed only after the 24-bit src has been built.
                    FreeImageNative.Unload(channel);
                    break;
                }
            case FreeImageType.FIT_RGB16:
                {
                    // Rgb16 data skips conversion, and the null src below leads to a plain copy
                    // through Clone.
                    src = IntPtr.Zero;
                    break;
                }
            case FreeImageType.FIT_RGBA16:
                {
                    var converted = FreeImageNative.ConvertTo32Bits(bmp.GetHandle());
                    src = FreeImageNative.ConvertTo24Bits(converted);
                    FreeImageNative.Unload(converted);
                    break;
                }
            case FreeImageType.FIT_RGBF:
                {
                    // The tone-mapped copy is used directly as the source for widening, with no
                    // extra ConvertTo24Bits step.
                    src = FreeImageNative.ToneMapping(bmp.GetHandle(), ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    break;
                }
            case FreeImageType.FIT_RGBAF:
                {
                    var rgbf = FreeImageNative.ConvertToRGBF(bmp.GetHandle());
                    src = FreeImageNative.ToneMapping(rgbf, ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    FreeImageNative.Unload(rgbf);
                    break;
                }
            default:
                {
                    src = FreeImageNative.ConvertTo24Bits(bmp.GetHandle());
                    break;
                }
        }

        // A zero src covers the RGB16 case and any conversion above that returned zero; both lead
        // to a clone of the source.
        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.Clone(bmp.GetHandle());
        }
        else
        {
            dib = ConvertTo48Bits(src);
            // The 24-bit intermediate is released after ConvertTo48Bits has copied every row into
            // the new image.
            FreeImageNative.Unload(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936347085));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Widens a 24-bit bitmap row by row into a new RGB16 bitmap of the same size, which the caller
    /// owns. Each 8-bit channel becomes the high byte of a 16-bit value, so 200 (0xC8) becomes
    /// 51200 (0xC800) and 255 becomes 65280, not 65535. The three values are written in the reverse
    /// of the order ReadRgbPixel fills them.
    /// </summary>
    private static IntPtr ConvertTo48Bits(IntPtr dib)
    {
        var tripple = new LanguageLayout();
        var width = FreeImageNative.GetWidth(dib);
        var height = FreeImageNative.GetHeight(dib);
        var col24 = FreeImageNative.GetPitch(dib);
        // bufin holds one whole source row of pitch bytes, padding included; only the first width
        // * 3 bytes are read.
        var bufin = new byte[col24];

        var image = FreeImageNative.AllocateT(FreeImageType.FIT_RGB16, width, height, 48, 16711680, 65280, 255);
        var col = FreeImageNative.GetPitch(image);
        // buf is reused for every row. A MemoryStream over an existing array writes into that
        // array, so after the inner loop buf holds the new row.
        var buf = new byte[col];

        for (var i = 0; i < height; i++)
        {
            var srcPtr = FreeImageNative.GetScanLine(dib, i);
            Marshal.Copy(srcPtr, bufin, 0, col24);

            // The streams are recreated for each row so reading and writing both start at position
            // 0.
            using (Stream ms = new MemoryStream(buf))
            using (var bw = new BinaryWriter(ms))
            using (Stream msin = new MemoryStream(bufin))
            using (var br = new BinaryReader(msin))
            {
                for (var j = 0; j < width; j++)
                {
                    var rgbt = ReadRgbPixel(br);
                    // The shift puts the byte in the high half and the short cast keeps the bit
                    // pattern: 200 << 8 is 0xC800, negative as a short, but BinaryWriter still
                    // writes the bytes 00 C8.
                    tripple.FirstValue = (short)(rgbt.Blue << 8);
                    tripple.SecondValue = (short)(rgbt.Green << 8);
                    tripple.ThirdValue = (short)(rgbt.Red << 8);
                    // Six bytes per pixel are written, so one row fills width * 6 bytes of buf;
                    // any padding at the end of buf is left as it is.
                    WriteRgb16Pixel(bw, tripple);
                }
            }

            var dstPtr = FreeImageNative.GetScanLine(image, i);
            // The whole destination pitch is copied, including padding bytes after the written
            // pixels.
            Marshal.Copy(buf, 0, dstPtr, col);
        }

        return image;
    }

    /// <summary>
    /// Builds a 64-bit RGBA16 copy through ConvertTo64Bits from a 32-bit intermediate. RGBA16 input
    /// is already that type and is cloned instead.
    /// </summary>
    public IImageFrame GetSharpen()
    {
        IntPtr dib;
        var src = IntPtr.Zero;

        if (bmp is null)
        {
            return null;
        }

        switch (FreeImageNative.GetImageType(bmp.GetHandle()))
        {
            case FreeImageType.FIT_UINT16:
            case FreeImageType.FIT_INT16:
            case FreeImageType.FIT_UINT32:
            case FreeImageType.FIT_INT32:
            case FreeImageType.FIT_FLOAT:
            case FreeImageType.FIT_DOUBLE:
                {
                    var standard = FreeImageNative.ConvertToStandardType(bmp.GetHandle(), true);
                    src = FreeImageNative.ConvertTo32Bits(standard);
                    FreeImageNative.Unload(standard);
                    break;
                }
            case FreeImageType.FIT_COMPLEX:
                {
                    var channel = FreeImageNative.GetComplexChannel(bmp.GetHandle(), ColorChannel.Real);
                    var standard = FreeImageNative.ConvertToStandardType(channel, true);
                    src = FreeImageNative.ConvertTo32Bits(standard);
                    FreeImageNative.Unload(standard);
                    FreeImageNative.Unload(channel);
                    break;
                }
            case FreeImageType.FIT_RGB16:
                {
                    var mapped = FreeImageNative.ToneMapping(bmp.GetHandle(), ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    // The tone-mapped copy is only input for ConvertTo32Bits and is freed once src
                    // exists.
                    src = FreeImageNative.ConvertTo32Bits(mapped);
                    FreeImageNative.Unload(mapped);
                    break;
                }
            case FreeImageType.FIT_RGBA16:
                {
                    // RGBA16 already has the target type; the zero src makes the code below clone
                    // the source.
                    src = IntPtr.Zero;
                    break;
                }
            case FreeImageType.FIT_RGBF:
                {
                    var mapped = FreeImageNative.ToneMapping(bmp.GetHandle(), ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    src = FreeImageNative.ConvertTo32Bits(mapped);
                    FreeImageNative.Unload(mapped);
                    break;
                }
            case FreeImageType.FIT_RGBAF:
                {
                    var rgbf = FreeImageNative.ConvertToRGBF(bmp.GetHandle());
                    var mapped = FreeImageNative.ToneMapping(rgbf, ColorSpace.FITMO_REINHARD05, 0d, 0d);
                    src = FreeImageNative.ConvertTo32Bits(mapped);
                    FreeImageNative.Unload(mapped);
                    FreeImageNative.Unload(rgbf);
                    break;
                }
            default:
                {
                    src = FreeImageNative.ConvertTo32Bits(bmp.GetHandle());
                    break;
                }
        }

        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.Clone(bmp.GetHandle());
        }
        else
        {
            // The 32-bit intermediate is released after ConvertTo64Bits has copied every row into
            // the new image.
            dib = ConvertTo64Bits(src);
            FreeImageNative.Unload(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346931));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Widens a 32-bit bitmap row by row into a new RGBA16 bitmap of the same size, which the
    /// caller owns. Each byte becomes the high byte of a 16-bit value, so 128 (0x80) turns into
    /// 32768 (0x8000).
    /// </summary>
    private static IntPtr ConvertTo64Bits(IntPtr dib)
    {
        var quad = new BoundsRecord();
        var width = FreeImageNative.GetWidth(dib);
        var height = FreeImageNative.GetHeight(dib);
        var col32 = FreeImageNative.GetPitch(dib);
        // One full source row, pitch bytes; only the first width * 4 bytes are read per row.
        var bufin = new byte[col32];

        var image = FreeImageNative.AllocateT(FreeImageType.FIT_RGBA16, width, height, 64, 16711680, 65280, 255);
        var col = FreeImageNative.GetPitch(image);
        var buf = new byte[col];

        for (var i = 0; i < height; i++)
        {
            var srcPtr = FreeImageNative.GetScanLine(dib, i);
            Marshal.Copy(srcPtr, bufin, 0, col32);

            using (Stream ms = new MemoryStream(buf))
            using (var bw = new BinaryWriter(ms))
            using (Stream msin = new MemoryStream(bufin))
            using (var br = new BinaryReader(msin))
            {
                for (var j = 0; j < width; j++)
                {
                    var rgba = ReadRgbaPixel(br);
                    // The byte read third (rgbRed) is written first and the byte read first (rgbBlue)
                    // third, while rgbReserved keeps its place. The first three channels come out
                    // reversed.
                    quad.Left = (short)(rgba.rgbRed << 8);
                    quad.Top = (short)(rgba.rgbGreen << 8);
                    quad.Right = (short)(rgba.rgbBlue << 8);
                    // Alpha is widened the same way, so a fully opaque 255 ends as 65280.
                    quad.Bottom = (short)(rgba.rgbReserved << 8);
                    // Eight bytes per pixel go into buf, which the MemoryStream writes into
                    // directly.
                    WriteRgba16Pixel(bw, quad);
                }
            }

            var dstPtr = FreeImageNative.GetScanLine(image, i);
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

        // When ConvertToStandard made an intermediate, that copy is thresholded and then freed;
        // otherwise the source is thresholded directly. Threshold uses level 127 and builds a new
        // bitmap.
        var src = ConvertToStandard(bmp.GetHandle());
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.Threshold(bmp.GetHandle(), 127);
        }
        else
        {
            dib = FreeImageNative.Threshold(src, 127);
            FreeImageNative.Unload(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346905));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Dithers a copy with the algorithm chosen by number, after the same ConvertToStandard step as
    /// the other conversions.
    /// </summary>
    public IImageFrame Dither(int algorithm)
    {
        if (bmp is null)
        {
            return null;
        }

        var src = ConvertToStandard(bmp.GetHandle());
        // Enum.ToObject does not validate, so an undefined algorithm number reaches Dither unchanged.
        var dither = (FREE_IMAGE_DITHER)Enum.ToObject(typeof(FREE_IMAGE_DITHER), algorithm);
        IntPtr dib;

        if (IntPtr.Zero.Equals(src))
        {
            dib = FreeImageNative.Dither(bmp.GetHandle(), dither);
        }
        else
        {
            dib = FreeImageNative.Dither(src, dither);
            // The standard-type intermediate is released once Dither has produced its own bitmap.
            FreeImageNative.Unload(src);
        }

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346883));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Reads one pixel's four bytes in stored order into rgbBlue, rgbGreen, rgbRed and rgbReserved. Reading past the
    /// end of the stream throws EndOfStreamException.
    /// </summary>
    public static RgbaPixel ReadRgbaPixel(BinaryReader stream)
    {
        var value = new RgbaPixel();
        value.rgbBlue = stream.ReadByte();
        value.rgbGreen = stream.ReadByte();
        value.rgbRed = stream.ReadByte();
        value.rgbReserved = stream.ReadByte();
        return value;
    }

    /// <summary>
    /// Reads three bytes in stored order into Red, Green and Blue, which is the reverse of
    /// ReadRgbaPixel, where the first byte goes to rgbBlue. Past the end of the stream ReadByte
    /// throws EndOfStreamException.
    /// </summary>
    public static RgbColor ReadRgbPixel(BinaryReader stream)
    {
        var value = new RgbColor();
        value.Red = stream.ReadByte();
        value.Green = stream.ReadByte();
        value.Blue = stream.ReadByte();
        return value;
    }

    /// <summary>
    /// Writes FirstValue, SecondValue and ThirdValue as three 16-bit values, six bytes in all, each
    /// little-endian as BinaryWriter writes them.
    /// </summary>
    public static void WriteRgb16Pixel(BinaryWriter stream, LanguageLayout value)
    {
        stream.Write(value.FirstValue);
        stream.Write(value.SecondValue);
        stream.Write(value.ThirdValue);
    }

    /// <summary>
    /// Writes Left, Top, Right and Bottom in that order as four little-endian 16-bit values, eight
    /// bytes per pixel.
    /// </summary>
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

        // The result is the red channel of the source as produced by GetChannel.
        var dib = GetChannel(bmp.GetHandle(), ColorChannel.Red);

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

        // Same steps as GetMirrored, asking GetChannel for the green channel.
        var dib = GetChannel(bmp.GetHandle(), ColorChannel.Green);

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

        // Same steps again, asking GetChannel for the blue channel.
        var dib = GetChannel(bmp.GetHandle(), ColorChannel.Blue);

        if (IntPtr.Zero.Equals(dib))
        {
            throw new InvalidOperationException(StringTable.LookupString(-1936346966));
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }

    /// <summary>
    /// Returns a new bitmap for one colour channel, owned by the caller. Scalar and complex types
    /// ignore channel and are only converted to a standard type. The 16-bit and float RGB types use
    /// the library's GetChannel, and standard bitmaps are handled by colour type below.
    /// </summary>
    public IntPtr GetChannel(IntPtr dib, ColorChannel channel)
    {
        IntPtr result;

        switch (FreeImageNative.GetImageType(dib))
        {
            case FreeImageType.FIT_UINT16:
            case FreeImageType.FIT_INT16:
            case FreeImageType.FIT_UINT32:
            case FreeImageType.FIT_INT32:
            case FreeImageType.FIT_FLOAT:
            case FreeImageType.FIT_DOUBLE:
                {
                    result = FreeImageNative.ConvertToStandardType(dib, true);
                    break;
                }
            case FreeImageType.FIT_COMPLEX:
                {
                    var complexChannel = FreeImageNative.GetComplexChannel(dib, ColorChannel.Real);
                    result = FreeImageNative.ConvertToStandardType(complexChannel, true);
                    FreeImageNative.Unload(complexChannel);
                    break;
                }
            case FreeImageType.FIT_RGB16:
            case FreeImageType.FIT_RGBA16:
            case FreeImageType.FIT_RGBF:
            case FreeImageType.FIT_RGBAF:
                {
                    result = FreeImageNative.GetChannel(dib, channel);
                    break;
                }
            default:
                {
                    switch (FreeImageNative.GetColorType(dib))
                    {
                        case ColorType.FIC_MINISWHITE:
                        case ColorType.FIC_MINISBLACK:
                            {
                                // Greyscale bitmaps have no separate colour channels, so any
                                // requested channel yields a plain clone.
                                result = FreeImageNative.Clone(dib);
                                break;
                            }
                        case ColorType.FIC_PALETTE:
                            {
                                result = FreeImageNative.Clone(dib);
                                var palette = FreeImageNative.GetPalette(dib);

                                if (!IntPtr.Zero.Equals(palette))
                                {
                                    // One int per palette entry in use; the entry's bytes blue,
                                    // green, red, reserved read as an int put red in bits 16 to
                                    // 23.
                                    var rgbColors = FreeImageNative.GetColorsUsed(dib);
                                    var pltBits = new int[rgbColors];
                                    Marshal.Copy(palette, pltBits, 0, rgbColors);

                                    // A channel other than Red, Green or Blue leaves the palette
                                    // untouched, so the result stays a plain clone.
                                    switch (channel)
                                    {
                                        case ColorChannel.Red:
                                            for (var i = 0; i < rgbColors; i++)
                                            {
                                                // The chosen component is repeated into all three
                                                // colour bytes: entry 0x00336699 with Red gives r =
                                                // 0x33 and 0x333333, a grey at red's level. The
                                                // reserved byte becomes 0.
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

                                    // The rewritten entries go into the clone's palette, so the
                                    // source keeps its colours.
                                    var dib2Palette = FreeImageNative.GetPalette(result);

                                    if (!IntPtr.Zero.Equals(dib2Palette))
                                    {
                                        Marshal.Copy(pltBits, 0, dib2Palette, pltBits.Length);
                                    }
                                }
                                break;
                            }
                        default:
                            {
                                // Palette-free standard bitmaps are chosen by depth.
                                var n = FreeImageNative.GetBPP(dib);

                                // Only 24-bit and 32-bit images go straight to GetChannel. Other depths
                                // go through ConvertTo24Bits first, and that intermediate is freed.
                                if (n == 24 || n == 32)
                                {
                                    result = FreeImageNative.GetChannel(dib, channel);
                                }
                                else
                                {
                                    var ptr = FreeImageNative.ConvertTo24Bits(dib);
                                    result = FreeImageNative.GetChannel(ptr, channel);
                                    FreeImageNative.Unload(ptr);
                                }
                                break;
                            }
                    }
                    break;
                }
        }

        return result;
    }

    /// <summary>
    /// Adjusts brightness, contrast and gamma on a copy. A standard-type copy from
    /// ConvertToStandard is adjusted directly; otherwise the source depth decides between editing
    /// the palette, a round trip through 24 bits, or adjusting a clone.
    /// </summary>
    public IImageFrame GetColorAdjusted(float brightness, float contrast, float gamma)
    {
        if (bmp is null)
        {
            return null;
        }

        var source = bmp.GetHandle();
        IntPtr dib;

        // An exact match on the neutral values (brightness 0, contrast 0, gamma 1) returns a plain
        // clone without conversion; any other value, however close, takes the full path.
        if (brightness == 0f && contrast == 0f && gamma == 1f)
        {
            dib = FreeImageNative.Clone(source);
        }
        else
        {
            // A non-zero standard copy is adjusted in place by the else-if branch below and
            // becomes the result.
            dib = ConvertToStandard(source);

            if (IntPtr.Zero.Equals(dib))
            {
                switch (FreeImageNative.GetBPP(source))
                {
                    // 1-bit and 4-bit images are adjusted through their palette only, using a
                    // 256-entry lookup table built by GetAdjustColorsLookupTable.
                    case 1:
                    case 4:
                        {
                            dib = FreeImageNative.Clone(source);
                            var palette = FreeImageNative.GetPalette(source);

                            if (!IntPtr.Zero.Equals(palette))
                            {
                                var count = FreeImageNative.GetColorsUsed(source);
                                // Palette entries are 4 bytes each, so count entries need count *
                                // 4 bytes.
                                var colors = new byte[count * 4];
                                Marshal.Copy(palette, colors, 0, colors.Length);
                                var lookup = new byte[256];
                                // The table maps each 8-bit value to its adjusted value; false
                                // asks for no inversion.
                                FreeImageNative.GetAdjustColorsLookupTable(lookup, brightness, contrast, gamma, false);

                                // Bytes 0, 1 and 2 of each entry (blue, green, red) are remapped
                                // and byte 3 is left as it is: if the table maps 100 to 120, entry
                                // 100,100,100,0 becomes 120,120,120,0.
                                for (var i = 0; i < colors.Length; i += 4)
                                {
                                    colors[i + 2] = lookup[colors[i + 2]];
                                    colors[i + 1] = lookup[colors[i + 1]];
                                    colors[i] = lookup[colors[i]];
                                }

                                // The adjusted colours go into the clone's palette, so the source
                                // keeps its colours.
                                var target = FreeImageNative.GetPalette(dib);

                                if (!IntPtr.Zero.Equals(target))
                                {
                                    Marshal.Copy(colors, 0, target, colors.Length);
                                }
                            }
                            break;
                        }
                    // 16-bit input is adjusted in an ConvertTo24Bits copy and then converted back to 16 bits.
                    // The masks 0xF800, 0x07E0 and 0x001F identify the 5-6-5 layout and select
                    // ConvertTo16Bits565; any other mask set takes ConvertTo16Bits555.
                    case 16:
                        {
                            var converted = FreeImageNative.ConvertTo24Bits(source);

                            if (!FreeImageNative.AdjustColors(converted, brightness, contrast, gamma, false))
                            {
                                throw new InvalidOperationException(StringTable.LookupString(-1936346952));
                            }

                            // The masks are read from the source, since the converted copy is
                            // 24-bit and only the source holds the 16-bit layout.
                            var redMask = FreeImageNative.GetRedMask(source);
                            var greenMask = FreeImageNative.GetGreenMask(source);
                            var blueMask = FreeImageNative.GetBlueMask(source);

                            if (redMask == 63488 && greenMask == 2016 && blueMask == 31)
                            {
                                dib = FreeImageNative.ConvertTo16Bits565(converted);
                            }
                            else
                            {
                                dib = FreeImageNative.ConvertTo16Bits555(converted);
                            }

                            // The 24-bit working copy is freed after it has been packed back into
                            // 16 bits.
                            FreeImageNative.Unload(converted);
                            break;
                        }
                    default:
                        {
                            // Any other depth, such as 8, 24 or 32 bits, is adjusted in place on a
                            // clone of the source.
                            dib = FreeImageNative.Clone(source);

                            if (!FreeImageNative.AdjustColors(dib, brightness, contrast, gamma, false))
                            {
                                throw new InvalidOperationException(StringTable.LookupString(-1936346952));
                            }
                            break;
                        }
                }
            }
            else if (!FreeImageNative.AdjustColors(dib, brightness, contrast, gamma, false))
            {
                // Reached when AdjustColors fails on the copy from ConvertToStandard.
                throw new InvalidOperationException(StringTable.LookupString(-1936346952));
            }
        }

        return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
    }
}

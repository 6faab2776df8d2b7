/*
 * Wraps byte sources, raw disk image files and thumbnail images behind the interfaces the rest of
 * the program uses. BinaryDataView turns the bytes from its subclass's GetBytes into text,
 * choosing hex, base64 or one of several encodings by a format code fixed at construction.
 * RawDiskFile opens a read-only DiscUtils raw disk from a stored path. ImageOperations fetches its
 * frame's thumbnail again for every request, hands it to an ImageUtilities routine and wraps any
 * non-null result in an ImageWrapper, so a null thumbnail or a null result yields null.
 * DefaultImageLoader resolves by calling GetRotated90 on its frame's factory.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Globalization;
using System.Runtime.InteropServices;

/// <summary>
/// Base for byte-backed blocks: subclasses supply GetBytes, and every text form below returns null
/// when GetBytes returns null.
/// </summary>
internal abstract class BinaryDataView : IBlockSource
{
    /// <summary>
    /// Format code chosen by the subclass; it selects the ToString rendering and is also what
    /// GetLength returns.
    /// </summary>
    private readonly int format;

    public abstract byte[] GetBytes();

    protected BinaryDataView(int format)
    {
        this.format = format;
    }

    /// <summary>
    /// Returns the format code, not the byte count of GetBytes.
    /// </summary>
    public int GetLength()
    {
        return format;
    }

    /// <summary>
    /// Maps format 1 to hex, 2 to Encoding.Default, 3 and 4 to little- and big-endian UTF-16, 5 to
    /// the OEM code page, 6 to UTF-7 and 7 to UTF-8; any other value, including 0 or a negative,
    /// falls through to base64.
    /// </summary>
    public override string ToString()
    {
        switch (format)
        {
            case 1:
                return ToHexDump();
            case 2:
                return ToDefaultText();
            case 3:
                return ToUnicodeText();
            case 4:
                return ToBigEndianUnicodeText();
            case 5:
                return ToOemText();
            case 6:
                return ToUtf7Text();
            case 7:
                return ToUtf8Text();
            default:
                return ToBase64Text();
        }
    }

    protected virtual string ToBase64Text()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        return Convert.ToBase64String(array);
    }

    /// <summary>
    /// Encoding.Default depends on the runtime and the machine, so the same bytes can decode
    /// differently on different hosts.
    /// </summary>
    protected virtual string ToDefaultText()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        Encoding @default = Encoding.Default;
        return @default.GetString(array, 0, array.Length);
    }

    protected virtual string ToOemText()
    {
        // The OEM code page is read from the current culture at call time, and the encoding is
        // looked up before GetBytes is called, so the lookup happens even when the bytes turn out
        // to be null.
        Encoding encoding = Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage);
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        return encoding.GetString(array, 0, array.Length);
    }

    protected virtual string ToUtf7Text()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        Encoding uTF = Encoding.UTF7;
        return uTF.GetString(array, 0, array.Length);
    }

    protected virtual string ToUtf8Text()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        Encoding uTF = Encoding.UTF8;
        return uTF.GetString(array, 0, array.Length);
    }

    protected virtual string ToUnicodeText()
    {
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        Encoding unicode = Encoding.Unicode;
        return unicode.GetString(array, 0, array.Length);
    }

    protected virtual string ToBigEndianUnicodeText()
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
    /// Writes 16 bytes per line as space-separated hex pairs, and the final line holds whatever
    /// remains.
    /// </summary>
    protected virtual string ToHexDump()
    {
        int offset = 0;
        byte[] array = GetBytes();
        if (array == null)
        {
            return null;
        }
        using (StringWriter stringWriter = new StringWriter())
        {
            // Full lines are written only while more than 16 bytes remain, so a non-empty array
            // leaves 1 to 16 bytes for the tail line. For 40 bytes the limit is 24: lines start at
            // offsets 0 and 16, and the tail holds bytes 32 to 39. For exactly 32 bytes the loop
            // stops after offset 0 and the last 16 bytes form the tail, so no empty trailing line
            // appears.
            for (int num = array.Length - 16; offset < num; offset += 16)
            {
                string @string = BitConverter.ToString(array, offset, 16);
                // BitConverter joins bytes with hyphens, as in 0A-FF; the replace turns that into
                // 0A FF.
                stringWriter.WriteLine(@string.Replace('-', ' '));
            }
            string string2 = BitConverter.ToString(array, offset);
            stringWriter.WriteLine(string2.Replace('-', ' '));
            return stringWriter.ToString();
        }
    }
}
/// <summary>
/// Holds a path to a raw disk image and opens it on demand; its string form is always empty.
/// </summary>
internal sealed class RawDiskFile : IVirtualDiskSource
{
    private readonly string path;

    public RawDiskFile(string path)
    {
        this.path = path;
    }

    public string GetPath()
    {
        return path;
    }

    public override string ToString()
    {
        return string.Empty;
    }

    /// <summary>
    /// Opens a new read-only DiscUtils raw disk on every call and keeps no reference to it, so
    /// disposing it falls to the caller; the file is opened here, not in the constructor.
    /// </summary>
    public DiscUtils.VirtualDisk GetVirtualDisk()
    {
        return new DiscUtils.Raw.Disk(path, FileAccess.Read);
    }
}
/// <summary>
/// Image transforms over one frame. Each method works on a freshly fetched thumbnail, so repeated
/// calls redo the work and return separate ImageWrapper instances.
/// </summary>
internal sealed class ImageOperations : IImageFactory
{
    /// <summary>
    /// Source of every thumbnail; set once in the constructor and never replaced.
    /// </summary>
    private readonly IImageFrame frame;

    public ImageOperations(IImageFrame frame)
    {
        this.frame = frame;
    }

    /// <summary>
    /// Passes three points built from the thumbnail size to TransformImage; for a 100x50 thumbnail
    /// they are (100,0), (0,0), (100,50).
    /// </summary>
    public IImageFrame GetRotated90()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Size size = image.Size;
        System.Drawing.PointF[] pts = new System.Drawing.PointF[3]
        {
        new System.Drawing.PointF(size.Width, 0f),
        new System.Drawing.PointF(0f, 0f),
        new System.Drawing.PointF(size.Width, size.Height)
        };
        System.Drawing.Image image2 = ImageUtilities.TransformImage(image, pts);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    /// <summary>
    /// Same pattern with points (0,H), (W,H), (0,0); for 100x50 that gives (0,50), (100,50), (0,0).
    /// </summary>
    public IImageFrame GetRotated180()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Size size = image.Size;
        System.Drawing.PointF[] pts = new System.Drawing.PointF[3]
        {
        new System.Drawing.PointF(0f, size.Height),
        new System.Drawing.PointF(size.Width, size.Height),
        new System.Drawing.PointF(0f, 0f)
        };
        System.Drawing.Image image2 = ImageUtilities.TransformImage(image, pts);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    /// <summary>
    /// Unlike the two methods above, these points put the height on the x axis and the width on the
    /// y axis: for 100x50 they are (0,100), (0,0), (50,100).
    /// </summary>
    public IImageFrame GetBrightened()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Size size = image.Size;
        System.Drawing.PointF[] pts = new System.Drawing.PointF[3]
        {
        new System.Drawing.PointF(0f, size.Width),
        new System.Drawing.PointF(0f, 0f),
        new System.Drawing.PointF(size.Height, size.Width)
        };
        System.Drawing.Image image2 = ImageUtilities.TransformImage(image, pts);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    /// <summary>
    /// Also swaps the axes: for 100x50 the points are (50,0), (50,100), (0,0).
    /// </summary>
    public IImageFrame GetContrasted()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Size size = image.Size;
        System.Drawing.PointF[] pts = new System.Drawing.PointF[3]
        {
        new System.Drawing.PointF(size.Height, 0f),
        new System.Drawing.PointF(size.Height, size.Width),
        new System.Drawing.PointF(0f, 0f)
        };
        System.Drawing.Image image2 = ImageUtilities.TransformImage(image, pts);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    /// <summary>
    /// Points (W,H), (0,H), (W,0); for 100x50 that gives (100,50), (0,50), (100,0).
    /// </summary>
    public IImageFrame GetSmoothed()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Size size = image.Size;
        System.Drawing.PointF[] pts = new System.Drawing.PointF[3]
        {
        new System.Drawing.PointF(size.Width, size.Height),
        new System.Drawing.PointF(0f, size.Height),
        new System.Drawing.PointF(size.Width, 0f)
        };
        System.Drawing.Image image2 = ImageUtilities.TransformImage(image, pts);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    /// <summary>
    /// Two steps: QuantizeImage with arguments 15 and 4, then a copy of that quantized image in
    /// 4-bit indexed pixel format, which is what gets wrapped.
    /// </summary>
    public IImageFrame GetBlur()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Image image2 = ImageUtilities.QuantizeImage(image, 15, 4);
        System.Drawing.Image image3 = ImageUtilities.CreateBitmapWithFormat(image2, System.Drawing.Imaging.PixelFormat.Format4bppIndexed);
        if (image3 != null)
        {
            return new ImageWrapper(image3);
        }
        return null;
    }

    /// <summary>
    /// Quantizes with arguments 255 and 8 and wraps that result directly, with no pixel-format
    /// conversion step.
    /// </summary>
    public IImageFrame GetEmboss()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Image image2 = ImageUtilities.QuantizeImage(image, 255, 8);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    /// <summary>
    /// This method and those down to GetSharpen differ only in the PixelFormat passed to
    /// CreateBitmapWithFormat; here it is 16-bit RGB 555, then 24-bit RGB, 32-bit ARGB, 48-bit RGB
    /// and 64-bit ARGB.
    /// </summary>
    public IImageFrame GetOriginal()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Image image2 = ImageUtilities.CreateBitmapWithFormat(image, System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetGrayscale()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Image image2 = ImageUtilities.CreateBitmapWithFormat(image, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetSepia()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Image image2 = ImageUtilities.CreateBitmapWithFormat(image, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetNegative()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Image image2 = ImageUtilities.CreateBitmapWithFormat(image, System.Drawing.Imaging.PixelFormat.Format48bppRgb);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetSharpen()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Image image2 = ImageUtilities.CreateBitmapWithFormat(image, System.Drawing.Imaging.PixelFormat.Format64bppArgb);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetInvert()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        // Requests a 256-entry grayscale palette; the flag tests bit 2 of Image.Flags, which is
        // ImageFlags.HasAlpha, so it is true only for thumbnails that report alpha.
        System.Drawing.Image image2 = ImageUtilities.ToGrayscalePalette(image, 256, (image.Flags & 2) != 0);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    /// <summary>
    /// x and y shift the thumbnail's own bounds rather than setting absolute coordinates, while
    /// width and height replace the size: bounds (0,0,100,80) with x=10, y=5, width=20, height=30
    /// become (10,5,20,30). Nothing here clips the rectangle to the thumbnail.
    /// </summary>
    public IImageFrame GetCropped(int x, int y, int width, int height)
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.GraphicsUnit pixel = System.Drawing.GraphicsUnit.Pixel;
        // GetBounds takes the unit by ref; pixel units keep the offsets and sizes in pixels.
        System.Drawing.RectangleF bounds = image.GetBounds(ref pixel);
        bounds.X += x;
        bounds.Y += y;
        bounds.Width = width;
        bounds.Height = height;
        System.Drawing.Image image2 = null;
        // Icon thumbnails are first copied into a Bitmap and rendered from that copy; the copy is
        // disposed as soon as RenderWithRectangle returns.
        if (System.Drawing.Imaging.ImageFormat.Icon.Equals(image.RawFormat))
        {
            using (System.Drawing.Bitmap bitmap = ImageUtilities.CloneAsBitmap(image))
            {
                image2 = ImageUtilities.RenderWithRectangle(bitmap, bounds);
            }
        }
        else
        {
            image2 = ImageUtilities.RenderWithRectangle(image, bounds);
        }
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetSolarize()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        // Same helper as GetOriginal, with 1-bit indexed pixel format.
        System.Drawing.Image image2 = ImageUtilities.CreateBitmapWithFormat(image, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetRotated270()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        // The result comes from InvertColors; no rotation points are built here.
        System.Drawing.Image image2 = ImageUtilities.InvertColors(image);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetResized(int width, int height, int interpolation)
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.GraphicsUnit pixel = System.Drawing.GraphicsUnit.Pixel;
        System.Drawing.RectangleF bounds = image.GetBounds(ref pixel);
        // Enum.ToObject does not check that the integer names a defined InterpolationMode, so any
        // int converts without error at this step.
        System.Drawing.Drawing2D.InterpolationMode interpolationMode = (System.Drawing.Drawing2D.InterpolationMode)Enum.ToObject(typeof(System.Drawing.Drawing2D.InterpolationMode), interpolation);
        // The bounds come from the first thumbnail fetch, while RenderWithAttributes receives the
        // result of a second GetThumbnail call, with null for the final argument.
        System.Drawing.Image image2 = ImageUtilities.RenderWithAttributes(frame.GetThumbnail(), width, height, bounds, interpolationMode, null);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetMirrored()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        // The result comes from ApplyBrightenFilter; the two flip methods below likewise call
        // ApplyContrastFilter and ApplyHighlightFilter, with no geometric transform.
        System.Drawing.Image image2 = ImageUtilities.ApplyBrightenFilter(image);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetFlippedVertical()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Image image2 = ImageUtilities.ApplyContrastFilter(image);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetFlippedHorizontal()
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        System.Drawing.Image image2 = ImageUtilities.ApplyHighlightFilter(image);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }

    public IImageFrame GetColorAdjusted(float red, float green, float blue)
    {
        System.Drawing.Image image = frame.GetThumbnail();
        if (image == null)
        {
            return null;
        }
        // The red, green and blue factors go to AdjustColors unchanged; no range check happens at
        // this level.
        System.Drawing.Image image2 = ImageUtilities.AdjustColors(image, red, green, blue);
        if (image2 != null)
        {
            return new ImageWrapper(image2);
        }
        return null;
    }
}
/// <summary>
/// Sequential layout keeps the fields in declared order for marshaling. With default packing the
/// int starts at offset 4, after two padding bytes, and the pointer at offset 8, so the size is 12
/// bytes in a 32-bit process and 16 in a 64-bit one. Being a class, it is marshaled to native code
/// by reference.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal sealed class NativeHeader
{
    public short version;
    public int length;
    public IntPtr data;

    public NativeHeader()
    {
    }
}
internal sealed class DefaultImageLoader : ContextBase
{
    /// <summary>
    /// Forwards frame, name and path to ContextBase unchanged.
    /// </summary>
    public DefaultImageLoader(IImageFrame frame, string name, string path)
        : base(frame, name, path)
    {
    }

    /// <summary>
    /// The context argument is unused; the result is whatever GetRotated90 returns on the factory
    /// of the frame that GetFrame supplies.
    /// </summary>
    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        return GetFrame().GetFactory().GetRotated90();
    }
}

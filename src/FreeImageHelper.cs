/*
 * Wraps native FreeImage calls to read and write metadata tags, pick a bit depth or pixel type
 * each output format accepts, and write single images or multi-page files. Single saves flow from
 * SaveSystemImage or SaveAdaptive through SaveNormalized to SaveBitmapFile. Page appends flow from
 * SaveBitmapHandleTyped through SaveBitmapHandle to AppendBitmapPage. At each stage a converted
 * copy may be made, and it is unloaded after the next stage returns; none of these stages unloads
 * the bitmap it was given. SaveBitmapFile and AppendBitmapPage both check CanSaveBitmap first,
 * then run an optional HandleCallback on the exact bitmap being written. MultiPageWriter keeps one
 * native multi-page handle open across calls, and that handle is closed only by Dispose.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

using ZenviNex;
using ZenviNex.FreeImageAPI;
using ColorSpace = ZenviNex.FreeImageAPI.ColorSpace;

/// <summary>
/// Provides static methods for loading, converting and saving images and metadata through FreeImage.
/// </summary>
internal sealed class FreeImageHelper
{
    #region Constructor

    // Only static methods are exposed
    private FreeImageHelper()
    {
    }

    #endregion

    #region Pseudo-constructors

    /// <summary>
    /// Resolved once, when the class is first used, and shared with the nested MultiPageWriter. It
    /// is the resource name from which the message of every InvalidOperationException thrown in
    /// this file is read.
    /// </summary>
    private static readonly string errorResourceFileName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));

    /// <summary>
    /// Converts a <see cref="System.Int32"/> format index into a <see cref="FREE_IMAGE_FORMAT"/>.
    /// </summary>
    /// <param name="format">An value of type <see cref="System.Int32"/> which should be a valid format index.</param>
    /// <returns>The parameter <paramref name="format"/> converted into a <see cref="FREE_IMAGE_FORMAT"/>.</returns>
    public static FREE_IMAGE_FORMAT FormatFromIndex(int format)
    {
        // Starts as FIF_UNKNOWN, so any index without a case is returned unchanged; this includes
        // 0, 3, 8, 9, negative numbers and anything above 38. WriteMultiPage returns false for
        // that result. For example, 6 yields FIF_PNG and 7 yields FIF_TIFF.
        FREE_IMAGE_FORMAT formatType = FREE_IMAGE_FORMAT.FIF_UNKNOWN;
        switch (format)
        {
            case 1:
                formatType = FREE_IMAGE_FORMAT.FIF_BMP;
                break;
            case 2:
                formatType = FREE_IMAGE_FORMAT.FIF_ICO;
                break;
            case 4:
                formatType = FREE_IMAGE_FORMAT.FIF_GIF;
                break;
            case 5:
                formatType = FREE_IMAGE_FORMAT.FIF_JPEG;
                break;
            case 6:
                formatType = FREE_IMAGE_FORMAT.FIF_PNG;
                break;
            case 7:
                formatType = FREE_IMAGE_FORMAT.FIF_TIFF;
                break;
            case 10:
                formatType = FREE_IMAGE_FORMAT.FIF_PBM;
                break;
            case 11:
                formatType = FREE_IMAGE_FORMAT.FIF_PBMRAW;
                break;
            case 12:
                formatType = FREE_IMAGE_FORMAT.FIF_PGM;
                break;
            case 13:
                formatType = FREE_IMAGE_FORMAT.FIF_PGMRAW;
                break;
            case 14:
                formatType = FREE_IMAGE_FORMAT.FIF_PPM;
                break;
            case 15:
                formatType = FREE_IMAGE_FORMAT.FIF_PPMRAW;
                break;
            case 16:
                formatType = FREE_IMAGE_FORMAT.FIF_PFM;
                break;
            case 17:
                formatType = FREE_IMAGE_FORMAT.FIF_TARGA;
                break;
            case 18:
                formatType = FREE_IMAGE_FORMAT.FIF_HDR;
                break;
            case 19:
                formatType = FREE_IMAGE_FORMAT.FIF_WBMP;
                break;
            case 20:
                formatType = FREE_IMAGE_FORMAT.FIF_XPM;
                break;
            case 21:
                formatType = FREE_IMAGE_FORMAT.FIF_EXR;
                break;
            case 22:
                formatType = FREE_IMAGE_FORMAT.FIF_JP2;
                break;
            case 23:
                formatType = FREE_IMAGE_FORMAT.FIF_J2K;
                break;
            case 24:
                formatType = FREE_IMAGE_FORMAT.FIF_JXR;
                break;
            case 25:
                formatType = FREE_IMAGE_FORMAT.FIF_WEBP;
                break;
            case 26:
                formatType = FREE_IMAGE_FORMAT.FIF_XBM;
                break;
            case 27:
                formatType = FREE_IMAGE_FORMAT.FIF_KOALA;
                break;
            case 28:
                formatType = FREE_IMAGE_FORMAT.FIF_LBM;
                break;
            case 29:
                formatType = FREE_IMAGE_FORMAT.FIF_MNG;
                break;
            case 30:
                formatType = FREE_IMAGE_FORMAT.FIF_PCD;
                break;
            case 31:
                formatType = FREE_IMAGE_FORMAT.FIF_PCX;
                break;
            case 32:
                formatType = FREE_IMAGE_FORMAT.FIF_RAS;
                break;
            case 33:
                formatType = FREE_IMAGE_FORMAT.FIF_PSD;
                break;
            case 34:
                formatType = FREE_IMAGE_FORMAT.FIF_CUT;
                break;
            case 35:
                formatType = FREE_IMAGE_FORMAT.FIF_JNG;
                break;
            case 36:
                formatType = FREE_IMAGE_FORMAT.FIF_DDS;
                break;
            case 37:
                formatType = FREE_IMAGE_FORMAT.FIF_PICT;
                break;
            case 38:
                formatType = FREE_IMAGE_FORMAT.FIF_RAW;
                break;
        }

        return formatType;
    }

    #endregion

    #region Metadata

    /// <summary>
    /// Tries one EXIF main key first and falls back to a second key only when the first lookup
    /// returns null. A tag that exists but holds an empty ASCII value comes back as an empty
    /// string, which also stops the fallback.
    /// </summary>
    public static string GetTitle(IntPtr dib)
    {
        string title = GetMetadataString(dib, StringTable.LookupString(-1936459336));
        if (title != null)
        {
            return title;
        }
        return GetMetadataString(dib, StringTable.LookupString(-1936460205));
    }

    /// <summary>
    /// Same two-key fallback as GetTitle, again read from the EXIF main model through
    /// GetMetadataString.
    /// </summary>
    public static string GetKeywords(IntPtr dib)
    {
        string keywords = GetMetadataString(dib, StringTable.LookupString(-1936460187));
        if (keywords != null)
        {
            return keywords;
        }
        return GetMetadataString(dib, StringTable.LookupString(-1936460170));
    }

    /// <summary>
    /// A single lookup with no fallback. It is null when the tag is absent or its value pointer is
    /// zero.
    /// </summary>
    public static string GetDescription(IntPtr dib)
    {
        return GetMetadataString(dib, StringTable.LookupString(-1936460167));
    }

    public static string GetCopyright(IntPtr dib)
    {
        return GetMetadataString(dib, StringTable.LookupString(-1936460279));
    }

    /// <summary>
    /// Looks in three places in order: two keys in the comments model, then one key in the EXIF
    /// main model. The first non-null result wins, so a comment stored under several of these keys
    /// reports the earliest one found.
    /// </summary>
    public static string GetComment(IntPtr dib)
    {
        string comment = GetTagValueString(dib, FREE_IMAGE_MDMODEL.FIMD_COMMENTS, StringTable.LookupString(-1936679544));
        if (comment != null)
        {
            return comment;
        }
        comment = GetTagValueString(dib, FREE_IMAGE_MDMODEL.FIMD_COMMENTS, StringTable.LookupString(-1936596626));
        if (comment == null)
        {
            return GetMetadataString(dib, StringTable.LookupString(-1936460250));
        }
        return comment;
    }

    /// <summary>
    /// The getters above that do not call GetTagValueString themselves all route through here, so
    /// they read only from FIMD_EXIF_MAIN.
    /// </summary>
    public static string GetMetadataString(IntPtr dib, string key)
    {
        return GetTagValueString(dib, FREE_IMAGE_MDMODEL.FIMD_EXIF_MAIN, key);
    }

    /// <summary>
    /// Gets the metadata value for <paramref name="key"/> as a <see cref="string"/>.
    /// </summary>
    /// <param name="metadata">The <see cref="IntPtr"/> to the metadata containing <paramref name="key"/>.</param>
    /// <param name="model">The metadata model.</param>
    /// <param name="key">The key to the specified metadata value.</param>
    /// <returns>The metadata value, or null if it does not exist.</returns>
    public static string GetTagValueString(IntPtr metadata, FREE_IMAGE_MDMODEL model, string key)
    {
        // Returns null in two cases: GetMetadata finds no tag for the key, or the tag exists but
        // its value pointer is zero. ASCII tags are read straight from native memory as a
        // NUL-terminated ANSI string. Every other type is rendered through MetadataTag2.ToString,
        // which asks FreeImage for its text form with a null camera make, so a numeric tag comes
        // back as formatted text rather than raw bytes. The tag pointer is only wrapped here and
        // never freed.
        IntPtr tag = IntPtr.Zero;
        if (FreeImageNative.GetMetadata(model, metadata, key, ref tag))
        {
            var tagObj = new MetadataTag2(tag, model);
            IntPtr tagValue = tagObj.GetTagValuePointer();
            if (IntPtr.Zero.Equals(tagValue))
            {
                return null;
            }
            var tagType = tagObj.GetTagType();
            if (tagType == MetadataType.FIDT_ASCII)
            {
                return Marshal.PtrToStringAnsi(tagValue);
            }
            else
            {
                return tagObj.ToString();
            }
        }
        //For non-existing metadata returns null
        return null;
    }

    /// <summary>
    /// Gets the metadata value for <paramref name="key"/> of type <see cref="Int64"/>.
    /// </summary>
    /// <param name="metadata">The <see cref="IntPtr"/> to the metadata containing the value of <paramref name="key"/>.</param>
    /// <param name="model">The metadata model.</param>
    /// <param name="key">The key to the specified metadata value.</param>
    /// <returns>The metadata value of type <see cref="Int64"/>.</returns>
    public static long ReadTagValueAsLong(IntPtr metadata, FREE_IMAGE_MDMODEL model, string key)
    {
        // Reads the first element of the tag value and widens it to long. Only offset 0, plus
        // offset 4 for a rational's denominator, is read, even when the tag count is greater than
        // one. Missing tags, zero value pointers and tag types without a case all yield 0, so
        // callers cannot tell an absent tag from a stored zero.
        IntPtr tag = IntPtr.Zero;
        if (FreeImageNative.GetMetadata(model, metadata, key, ref tag))
        {
            IntPtr value = FreeImageNative.GetTagValue(tag);
            if (IntPtr.Zero.Equals(value))
                return 0;
            MetadataType type = FreeImageNative.GetTagType(tag);
            switch (type)
            {
                case MetadataType.FIDT_BYTE: //Unsigned 8 bit
                    return Marshal.ReadByte(value);
                case MetadataType.FIDT_ASCII: //Ascii
                    // The text is parsed by Convert.ToInt64, so a stored "42" returns 42. Text
                    // that is not a whole number makes it throw FormatException, and a number
                    // outside the long range throws OverflowException.
                    return System.Convert.ToInt64(Marshal.PtrToStringAnsi(value));
                case MetadataType.FIDT_SHORT: //Unsigned 16 bit
                    // The cast to ushort restores the unsigned meaning of the 16 bits. A stored
                    // 0xFFFF reads as -1 through ReadInt16 and becomes 65535 here, where plain
                    // widening would give -1.
                    return (ushort)Marshal.ReadInt16(value);
                case MetadataType.FIDT_LONG: //Unsigned 32 Bit
                    // Same unsigned restore for 32 bits: a stored 0xFFFFFFFF becomes 4294967295
                    // instead of -1.
                    return (uint)Marshal.ReadInt32(value);
                case MetadataType.FIDT_RATIONAL: //Unsigned 64 Bit RATIO a/b
                    {
                        // Numerator and denominator are the unsigned 32-bit words at offsets 0 and
                        // 4. The long division truncates, so 7/2 returns 3 and 1/3 returns 0.
                        Int64 numerator = (uint)Marshal.ReadInt32(value);
                        Int64 denominator = (uint)Marshal.ReadInt32(value, 4);
                        return numerator / denominator;
                    }
                case MetadataType.FIDT_SBYTE: //Signed 8 bit
                    // Casting to sbyte keeps the sign, so a stored 0xFF returns -1. FIDT_BYTE and
                    // FIDT_UNDEFINED return 255 for the same byte.
                    return (sbyte)Marshal.ReadByte(value);
                case MetadataType.FIDT_UNDEFINED:
                    return Marshal.ReadByte(value);
                case MetadataType.FIDT_SSHORT://Signed 16 bit
                    return Marshal.ReadInt16(value);
                case MetadataType.FIDT_SLONG://Signed 32 bit
                    return Marshal.ReadInt32(value);
                case MetadataType.FIDT_SRATIONAL://Signed 64 Bit RATIO a/b
                    {
                        // Signed words this time. Long division truncates toward zero, so -7/2
                        // returns -3, not -4.
                        Int64 numerator = Marshal.ReadInt32(value);
                        Int64 denominator = Marshal.ReadInt32(value, 4);
                        return numerator / denominator;
                    }
                case MetadataType.FIDT_FLOAT://Float 32 bit
                    {
                        // Copying into a one-element array reads the native float. The cast to
                        // long truncates toward zero, so 2.9 gives 2 and -2.9 gives -2.
                        float[] buffer = new float[1];
                        Marshal.Copy(value, buffer, 0, 1);
                        return (Int64)buffer[0];
                    }
                case MetadataType.FIDT_DOUBLE://Float 64 bit
                    {
                        double[] buffer = new double[1];
                        Marshal.Copy(value, buffer, 0, 1);
                        return (Int64)buffer[0];
                    }
                case MetadataType.FIDT_IFD:
                case MetadataType.FIDT_PALETTE:
                    {
                        // Both types are read as signed 32-bit values, so a word with its top bit
                        // set comes back negative, unlike FIDT_LONG above.
                        return Marshal.ReadInt32(value);
                    }
                case MetadataType.FIDT_LONG8:
                case MetadataType.FIDT_SLONG8:
                case MetadataType.FIDT_IFD8:
                    // The eight bytes are reinterpreted as a signed long with no further
                    // conversion.
                    return Marshal.ReadInt64(value);
            }
        }
        //For non-existing metadata returns 0
        return 0;
    }

    /// <summary>
    /// Sets the metadata <paramref name="value"/> for <paramref name="key"/> of type <see cref="string"/>.
    /// </summary>
    /// <param name="metadata">The <see cref="IntPtr"/> to the metadata.</param>
    /// <param name="model">The metadata model.</param>
    /// <param name="key">The key to the specified metadata value.</param>
    /// <param name="value">The new metadata value.</param>
    public static void SetTagAscii(IntPtr metadata, FREE_IMAGE_MDMODEL model, string key, string value)
    {
        // Every SetTag method follows the same sequence. It creates an empty native tag; sets key,
        // type, element count and byte length; points the tag at a native buffer; and attaches it
        // with SetMetadata. Only then are the tag deleted and the buffer freed, since the tag
        // points into the buffer until SetMetadata has returned. If CreateTag returns zero, the
        // method does nothing and reports nothing.
        IntPtr tag = FreeImageNative.CreateTag();
        if (tag != IntPtr.Zero)
        {
            // StringToHGlobalAnsi appends a terminating NUL, which is why count and length below
            // are one more than the character count: "abc" is stored with count 4 and length 4. A
            // null value passes this call, which then returns zero, but throws at value.Length on
            // the next lines.
            IntPtr ptr = Marshal.StringToHGlobalAnsi(value);
            FreeImageNative.SetTagKey(tag, key);
            FreeImageNative.SetTagType(tag, MetadataType.FIDT_ASCII);
            FreeImageNative.SetTagCount(tag, value.Length + 1);
            FreeImageNative.SetTagLength(tag, value.Length + 1);
            FreeImageNative.SetTagValue(tag, ptr);
            FreeImageNative.SetMetadata(model, metadata, key, tag);
            FreeImageNative.DeleteTag(tag);
            Marshal.FreeHGlobal(ptr);
        }
    }

    /// <summary>
    /// Sets the metadata <paramref name="value"/> for <paramref name="key"/> of type <see cref="byte"/>.
    /// </summary>
    /// <param name="metadata">The <see cref="IntPtr"/> to the metadata.</param>
    /// <param name="model">The metadata model.</param>
    /// <param name="key">The key to the specified metadata value.</param>
    /// <param name="value">The new metadata value.</param>
    public static void SetTagByte(IntPtr metadata, FREE_IMAGE_MDMODEL model, string key, byte value)
    {
        IntPtr tag = FreeImageNative.CreateTag();
        if (tag != IntPtr.Zero)
        {
            // One byte of native memory holds the value, matching count 1 and length 1 for a
            // single FIDT_BYTE element.
            IntPtr data = Marshal.AllocHGlobal(1);
            Marshal.WriteByte(data, value);
            FreeImageNative.SetTagKey(tag, key);
            FreeImageNative.SetTagType(tag, MetadataType.FIDT_BYTE);
            FreeImageNative.SetTagCount(tag, 1);
            FreeImageNative.SetTagLength(tag, 1);
            FreeImageNative.SetTagValue(tag, data);
            FreeImageNative.SetMetadata(model, metadata, key, tag);
            FreeImageNative.DeleteTag(tag);
            Marshal.FreeHGlobal(data);
        }
    }

    /// <summary>
    /// Sets the metadata <paramref name="value"/> for <paramref name="key"/> of type <see cref="Int16"/>.
    /// </summary>
    /// <param name="metadata">The <see cref="IntPtr"/> to the metadata.</param>
    /// <param name="model">The metadata model.</param>
    /// <param name="key">The key to the specified metadata value.</param>
    /// <param name="value">The new metadata value.</param>
    public static void SetTagShort(IntPtr metadata, FREE_IMAGE_MDMODEL model, string key, short value)
    {
        IntPtr tag = FreeImageNative.CreateTag();
        if (tag != IntPtr.Zero)
        {
            // Two bytes hold one FIDT_SHORT element. A negative short keeps its bit pattern, so -1
            // stored here reads back through ReadTagValueAsLong as 65535.
            IntPtr data = Marshal.AllocHGlobal(2);
            Marshal.WriteInt16(data, value);
            FreeImageNative.SetTagKey(tag, key);
            FreeImageNative.SetTagType(tag, MetadataType.FIDT_SHORT);
            FreeImageNative.SetTagCount(tag, 1);
            FreeImageNative.SetTagLength(tag, 2);
            FreeImageNative.SetTagValue(tag, data);
            FreeImageNative.SetMetadata(model, metadata, key, tag);
            FreeImageNative.DeleteTag(tag);
            Marshal.FreeHGlobal(data);
        }
    }

    /// <summary>
    /// Sets the metadata <paramref name="value"/> for <paramref name="key"/> of type <see cref="Int32"/>.
    /// </summary>
    /// <param name="metadata">The <see cref="IntPtr"/> to the metadata.</param>
    /// <param name="model">The metadata model.</param>
    /// <param name="key">The key to the specified metadata value.</param>
    /// <param name="value">The new metadata value.</param>
    public static void SetTagInt(IntPtr metadata, FREE_IMAGE_MDMODEL model, string key, int value)
    {
        IntPtr tag = FreeImageNative.CreateTag();
        if (tag != IntPtr.Zero)
        {
            // Four bytes, tagged FIDT_LONG. As with SetTagShort, the int bit pattern is written
            // as-is, so -1 reads back through ReadTagValueAsLong as 4294967295.
            IntPtr data = Marshal.AllocHGlobal(4);
            Marshal.WriteInt32(data, value);
            FreeImageNative.SetTagKey(tag, key);
            FreeImageNative.SetTagType(tag, MetadataType.FIDT_LONG);
            FreeImageNative.SetTagCount(tag, 1);
            FreeImageNative.SetTagLength(tag, 4);
            FreeImageNative.SetTagValue(tag, data);
            FreeImageNative.SetMetadata(model, metadata, key, tag);
            FreeImageNative.DeleteTag(tag);
            Marshal.FreeHGlobal(data);
        }
    }

    /// <summary>
    /// Sets the metadata <paramref name="value"/> for <paramref name="key"/> of type <see cref="Int64"/>.
    /// </summary>
    /// <param name="metadata">The <see cref="IntPtr"/> to the metadata.</param>
    /// <param name="model">The metadata model.</param>
    /// <param name="key">The key to the specified metadata value.</param>
    /// <param name="value">The new metadata value.</param>
    public static void SetTagLong(IntPtr metadata, FREE_IMAGE_MDMODEL model, string key, long value)
    {
        IntPtr tag = FreeImageNative.CreateTag();
        if (tag != IntPtr.Zero)
        {
            // Eight bytes, tagged FIDT_LONG8. ReadTagValueAsLong reads this type with ReadInt64,
            // so any long written here reads back unchanged.
            IntPtr data = Marshal.AllocHGlobal(8);
            Marshal.WriteInt64(data, value);
            FreeImageNative.SetTagKey(tag, key);
            FreeImageNative.SetTagType(tag, MetadataType.FIDT_LONG8);
            FreeImageNative.SetTagCount(tag, 1);
            FreeImageNative.SetTagLength(tag, 8);
            FreeImageNative.SetTagValue(tag, data);
            FreeImageNative.SetMetadata(model, metadata, key, tag);
            FreeImageNative.DeleteTag(tag);
            Marshal.FreeHGlobal(data);
        }
    }

    /// <summary>
    /// Sets the metadata <paramref name="value"/> for <paramref name="key"/> as an array of <paramref name="count"/> palette entries.
    /// </summary>
    /// <param name="metadata">The <see cref="IntPtr"/> to the metadata.</param>
    /// <param name="model">The metadata model.</param>
    /// <param name="key">The key to the specified metadata value.</param>
    /// <param name="value">The new metadata value.</param>
    /// <param name="count">The number of entries in <paramref name="value"/>.</param>
    public static void SetTagRawArray(IntPtr metadata, FREE_IMAGE_MDMODEL model, string key, IntPtr value, int count)
    {
        // Unlike the other setters, no buffer is allocated or freed here. The value memory stays
        // owned by the caller and must remain valid until this method returns. The length is four
        // bytes per entry, so count 256 gives a length of 1024.
        IntPtr tag = FreeImageNative.CreateTag();
        if (tag != IntPtr.Zero)
        {
            FreeImageNative.SetTagKey(tag, key);
            FreeImageNative.SetTagType(tag, MetadataType.FIDT_PALETTE);
            FreeImageNative.SetTagCount(tag, count);
            FreeImageNative.SetTagLength(tag, 4 * count);
            FreeImageNative.SetTagValue(tag, value);
            FreeImageNative.SetMetadata(model, metadata, key, tag);
            FreeImageNative.DeleteTag(tag);
        }
    }

    #endregion

    #region Conversion Methods

    /// <summary>
    /// Builds a temporary FreeBitmap from the image only to ask whether it holds the key under the
    /// numeric model, then disposes it before returning. Every call therefore pays for a fresh
    /// conversion of the whole image.
    /// </summary>
    public static bool HasMetadataTag(Image image, string key, int model)
    {
        bool hasValue;
        using (IImageFrame imageFrame = FreeBitmap.FromImage(image))
        {
            hasValue = imageFrame.HasValue(key, model);
        }
        return hasValue;
    }

    /// <summary>
    /// Converts a <see cref="System.Drawing.Image"/> into a FreeImage bitmap and saves it to <paramref name="destinationPath"/>.
    /// </summary>
    /// <param name="image">The <see cref="Image"/> to convert.</param>
    /// <param name="destinationPath">The file to save to.</param>
    /// <param name="format">The <see cref="FREE_IMAGE_FORMAT"/> to save this instance to.</param>
    /// <param name="flags">The save flags.</param>
    /// <param name="handler">A method called with the bitmap handle before it is saved.</param>
    /// <returns>True if the image was saved.</returns>
    public static bool SaveSystemImage(Image image, string destinationPath, FREE_IMAGE_FORMAT format, int flags, HandleCallback handler)
    {
        // Three routes produce a native bitmap. Images of 48 and 64 bits per pixel are copied
        // pixel by pixel into 16-bit-per-channel FreeImage bitmaps; every other pixel format is
        // encoded as BMP and reloaded through a FreeImage memory stream. Each route passes its
        // bitmap to SaveNormalized and unloads it afterwards, so the handle given to the handler
        // lives only for the duration of this call.
        bool isSaved;
        byte[] buffer;
        IntPtr dib = IntPtr.Zero;
        // GetPixelFormatSize counts bits for the whole pixel, so 48 means three 16-bit channels
        // and 64 means four.
        int bitsPerPixel = Image.GetPixelFormatSize(image.PixelFormat);
        if (bitsPerPixel == 48)
        {
            int width = image.Width;
            int height = image.Height;
            LanguageLayout pixel = new LanguageLayout();
            Rectangle rect = new Rectangle(0, 0, width, height);
            // Drawing the source into a new Bitmap of the same pixel format gives a buffer that
            // can be locked in exactly that layout, whatever kind of Image the caller passed.
            Bitmap copy = new Bitmap(width, height, image.PixelFormat);
            using (Graphics g = Graphics.FromImage(copy))
            {
                g.PageUnit = GraphicsUnit.Pixel;
                g.DrawImage(image, rect);
            }
            BitmapData data = copy.LockBits(rect, ImageLockMode.ReadOnly, copy.PixelFormat);
            // The native bitmap is FIT_RGB16 with the same width and height at 48 bits. GetLine
            // reports its row size in bytes, and one buffer of that size is reused for every
            // converted row.
            dib = FreeImageNative.AllocateT(FreeImageType.FIT_RGB16, width, height, 48, 0xFF0000, 0x00FF00, 0x0000FF);
            int lineSize = FreeImageNative.GetLine(dib);
            buffer = new byte[lineSize];
            int offset = 0;
            // offset marks the start of each source row and advances by the locked Stride, which
            // may include padding beyond width * 6 bytes. Moving position from offset, not from
            // the end of the previous row, skips that padding.
            for (int y = 0; y < height; y++)
            {
                int position = offset;
                // A new MemoryStream and BinaryWriter are wrapped around the same buffer for each
                // row, so writing starts again at byte 0 of the buffer every time.
                using (Stream stream = new MemoryStream(buffer))
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    for (int x = 0; x < width; x++)
                    {
                        // The three 16-bit words of each source pixel, at offsets 0, 2 and 4, go
                        // into ThirdValue, SecondValue and FirstValue in that reversed order
                        // before ImageProcessor writes them. position then moves 6 bytes to the
                        // next pixel; a 3-pixel row reads bytes 0 to 17.
                        pixel.ThirdValue = Marshal.ReadInt16(data.Scan0, position);
                        pixel.SecondValue = Marshal.ReadInt16(data.Scan0, position + 2);
                        pixel.FirstValue = Marshal.ReadInt16(data.Scan0, position + 4);
                        ImageProcessor.WriteRgb16Pixel(writer, pixel);
                        position += 6;
                    }
                }
                IntPtr scanLine = FreeImageNative.GetScanLine(dib, height - y - 1);
                Marshal.Copy(buffer, 0, scanLine, lineSize);
                offset += data.Stride;
            }
            // The lock is released and the GDI+ copy disposed before saving; only the native
            // bitmap is used from here on.
            copy.UnlockBits(data);
            copy.Dispose();
            isSaved = SaveNormalized(dib, destinationPath, format, flags, handler);
            FreeImageNative.Unload(dib);
        }
        else if (bitsPerPixel == 64)
        {
            int width = image.Width;
            int height = image.Height;
            // Same flow as the 48-bit branch, with four 16-bit words per pixel written into a
            // 64-bit FIT_RGBA16 bitmap.
            BoundsRecord pixel = new BoundsRecord();
            Rectangle rect = new Rectangle(0, 0, width, height);
            Bitmap copy = new Bitmap(width, height, image.PixelFormat);
            using (Graphics g = Graphics.FromImage(copy))
            {
                g.PageUnit = GraphicsUnit.Pixel;
                g.DrawImage(image, rect);
            }
            BitmapData data = copy.LockBits(rect, ImageLockMode.ReadOnly, copy.PixelFormat);
            dib = FreeImageNative.AllocateT(FreeImageType.FIT_RGBA16, width, height, 64, 0xFF0000, 0x00FF00, 0x0000FF);
            int lineSize = FreeImageNative.GetLine(dib);
            buffer = new byte[lineSize];
            int offset = 0;
            for (int y = 0; y < height; y++)
            {
                int position = offset;
                using (Stream stream = new MemoryStream(buffer))
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Words at offsets 0, 2, 4 and 6 go into Right, Top, Left and Bottom in
                        // that order. position then advances 8 bytes per pixel.
                        pixel.Right = Marshal.ReadInt16(data.Scan0, position);
                        pixel.Top = Marshal.ReadInt16(data.Scan0, position + 2);
                        pixel.Left = Marshal.ReadInt16(data.Scan0, position + 4);
                        pixel.Bottom = Marshal.ReadInt16(data.Scan0, position + 6);
                        ImageProcessor.WriteRgba16Pixel(writer, pixel);
                        position += 8;
                    }
                }
                IntPtr scanLine = FreeImageNative.GetScanLine(dib, height - y - 1);
                Marshal.Copy(buffer, 0, scanLine, lineSize);
                offset += data.Stride;
            }
            copy.UnlockBits(data);
            copy.Dispose();
            isSaved = SaveNormalized(dib, destinationPath, format, flags, handler);
            FreeImageNative.Unload(dib);
        }
        else
        {
            //Saves the source to a memory stream
            using (MemoryStream ms = new MemoryStream())
            {
                // Encoding as BMP lets the load below name FIF_BMP directly instead of detecting
                // the format from the bytes.
                image.Save(ms, ImageFormat.Bmp);
                ms.Flush();
                buffer = ms.ToArray();
            }

            //Copies the stream into an HGLOBAL and loads it as a bitmap
            IntPtr mpt = Marshal.AllocHGlobal(buffer.Length);
            // The bytes are copied into unmanaged memory because OpenMemory takes a native
            // pointer. The order of clean-up matters: the bitmap is unloaded first, then the
            // memory stream is closed, and only then is the block that stream reads from freed.
            Marshal.Copy(buffer, 0, mpt, buffer.Length);
            IntPtr stream = FreeImageNative.OpenMemory(mpt, buffer.Length);
            dib = FreeImageNative.LoadFromMemory(FREE_IMAGE_FORMAT.FIF_BMP, stream, 0);
            isSaved = SaveNormalized(dib, destinationPath, format, flags, handler);
            FreeImageNative.Unload(dib);

            //Clean up memory
            if (!stream.Equals(IntPtr.Zero))
                FreeImageNative.CloseMemory(stream);
            Marshal.FreeHGlobal(mpt);
        }
        return isSaved;
    }

    #endregion

    #region Formats

    /// <summary>
    /// Nothing is writable as FIF_UNKNOWN. A plain FIT_BITMAP must pass two checks, general write
    /// support and export support for its exact bit depth, so a format that exports 24-bit but not
    /// 32-bit rejects a 32-bit bitmap. Every other image type is judged only by
    /// FIFSupportsExportType for that type.
    /// </summary>
    public static bool CanSaveBitmap(IntPtr dib, FREE_IMAGE_FORMAT format)
    {
        bool canSave = false;
        if (format != FREE_IMAGE_FORMAT.FIF_UNKNOWN)
        {
            FreeImageType type = FreeImageNative.GetImageType(dib);
            if (type == FreeImageType.FIT_BITMAP)
            {
                int bpp = FreeImageNative.GetBPP(dib);
                canSave = FreeImageNative.FIFSupportsWriting(format) && FreeImageNative.FIFSupportsExportBPP(format, bpp);
            }
            else
            {
                canSave = FreeImageNative.FIFSupportsExportType(format, type);
            }
        }
        return canSave;
    }

    /// <summary>
    /// FreeImage returns a pointer to its own string, which is copied here into a managed string. A
    /// zero pointer becomes null.
    /// </summary>
    public static string GetFormatDescription(FREE_IMAGE_FORMAT format)
    {
        IntPtr ptr = FreeImageNative.GetFIFDescription(format);
        if (ptr == IntPtr.Zero)
        {
            return null;
        }
        return Marshal.PtrToStringAnsi(ptr);
    }

    /// <summary>
    /// Same pattern; the extension list comes back as one string, exactly as FreeImage returns it,
    /// without splitting.
    /// </summary>
    public static string GetFormatExtensions(FREE_IMAGE_FORMAT format)
    {
        IntPtr ptr = FreeImageNative.GetFIFExtensionList(format);
        if (ptr == IntPtr.Zero)
        {
            return null;
        }
        return Marshal.PtrToStringAnsi(ptr);
    }

    /// <summary>
    /// Same pattern for the MIME type: null when FreeImage returns no pointer.
    /// </summary>
    public static string GetFormatMimeType(FREE_IMAGE_FORMAT format)
    {
        IntPtr ptr = FreeImageNative.GetFIFMimeType(format);
        if (ptr == IntPtr.Zero)
        {
            return null;
        }
        return Marshal.PtrToStringAnsi(ptr);
    }

    #endregion

    #region IO

    /// <summary>
    /// The wrappers from here to SaveAs32Bit each make a converted copy, hand it to SaveNormalized,
    /// and unload it afterwards; the input bitmap is not passed on or freed. This one converts to
    /// the requested pixel type with the scaling argument of ConvertToType set to true.
    /// </summary>
    public static bool SaveWithImageType(FreeImageType type, IntPtr dib, string destination, FREE_IMAGE_FORMAT format, int flags, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ConvertToType(dib, type, true);
        bool isSaved = SaveNormalized(converted, destination, format, flags, handler);
        FreeImageNative.Unload(converted);
        return isSaved;
    }

    /// <summary>
    /// ConvertToStandardType, with its scaling argument set, turns a non-standard pixel type into a
    /// standard bitmap. SaveNormalized can then adjust its bit depth for the target format.
    /// </summary>
    public static bool SaveDirect(IntPtr dib, string destination, FREE_IMAGE_FORMAT format, int flags, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ConvertToStandardType(dib, true);
        bool isSaved = SaveNormalized(converted, destination, format, flags, handler);
        FreeImageNative.Unload(converted);
        return isSaved;
    }

    /// <summary>
    /// Tone-maps the image with the Reinhard 2005 operator, both numeric parameters passed as 0,
    /// giving a low dynamic range bitmap for formats that cannot hold float pixels.
    /// </summary>
    public static bool SaveRescaled(IntPtr dib, string destination, FREE_IMAGE_FORMAT format, int flags, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ToneMapping(dib, ColorSpace.FITMO_REINHARD05, 0d, 0d);
        bool isSaved = SaveNormalized(converted, destination, format, flags, handler);
        FreeImageNative.Unload(converted);
        return isSaved;
    }

    /// <summary>
    /// ConvertTo24Bits copy, used by SaveAdaptive for FIT_RGB16 images bound for formats outside
    /// its list.
    /// </summary>
    public static bool SaveAs24Bit(IntPtr dib, string destination, FREE_IMAGE_FORMAT format, int flags, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ConvertTo24Bits(dib);
        bool isSaved = SaveNormalized(converted, destination, format, flags, handler);
        FreeImageNative.Unload(converted);
        return isSaved;
    }

    /// <summary>
    /// ConvertTo32Bits copy, used by SaveAdaptive for FIT_RGBA16 images bound for formats outside
    /// its list.
    /// </summary>
    public static bool SaveAs32Bit(IntPtr dib, string destination, FREE_IMAGE_FORMAT format, int flags, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ConvertTo32Bits(dib);
        bool isSaved = SaveNormalized(converted, destination, format, flags, handler);
        FreeImageNative.Unload(converted);
        return isSaved;
    }

    /// <summary>
    /// The last adjustment before writing. It reads the bit depth once, and for each format either
    /// passes the bitmap through or makes a converted copy, saves through SaveBitmapFile, and
    /// unloads the copy. The input bitmap is never unloaded here. Formats without a case are saved
    /// unchanged. An unsupported combination throws inside SaveBitmapFile, so false here means the
    /// native save itself reported failure.
    /// </summary>
    public static bool SaveNormalized(IntPtr dib, string destination, FREE_IMAGE_FORMAT format, int flags, HandleCallback handler)
    {
        bool isSaved;
        IntPtr converted;
        int bpp = FreeImageNative.GetBPP(dib);
        switch (format)
        {
            case FREE_IMAGE_FORMAT.FIF_TARGA:
                // Bitmaps of 4 bits or fewer, such as 1-bit monochrome, are widened to 8 bits
                // before a Targa write; deeper images go through unchanged.
                if (bpp <= 4)
                {
                    converted = FreeImageNative.ConvertTo8Bits(dib);
                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                    FreeImageNative.Unload(converted);
                }
                else
                {
                    isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_GIF:
                // GIF takes palette images. 24-bit input is quantized directly with the NeuQuant
                // option. Any other depth above 8, such as 16 or 32, is first converted to 24 bits
                // and quantized, and the intermediate 24-bit copy is unloaded before saving.
                // Images of 8 bits or fewer pass through unchanged.
                if (bpp == 24)
                {
                    converted = FreeImageNative.ColorQuantize(dib, BitmapFlags.FIQ_NNQUANT);
                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                    FreeImageNative.Unload(converted);
                }
                else if (bpp > 8)
                {
                    IntPtr rgb = FreeImageNative.ConvertTo24Bits(dib);
                    converted = FreeImageNative.ColorQuantize(rgb, BitmapFlags.FIQ_NNQUANT);
                    FreeImageNative.Unload(rgb);
                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                    FreeImageNative.Unload(converted);
                }
                else
                {
                    isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_PNG:
            case FREE_IMAGE_FORMAT.FIF_TIFF:
                // Only 16-bit input is widened to 24 bits for PNG and TIFF; every other bit depth
                // is written as it is.
                if (bpp == 16)
                {
                    converted = FreeImageNative.ConvertTo24Bits(dib);
                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                    FreeImageNative.Unload(converted);
                }
                else
                {
                    isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_J2K:
            case FREE_IMAGE_FORMAT.FIF_JP2:
            case FREE_IMAGE_FORMAT.FIF_WEBP:
                // JPEG 2000 and WebP get at least 24 bits, so an 8-bit palette image, for example,
                // is expanded to 24-bit first.
                if (bpp < 24)
                {
                    converted = FreeImageNative.ConvertTo24Bits(dib);
                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                    FreeImageNative.Unload(converted);
                }
                else
                {
                    isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_PBM:
            case FREE_IMAGE_FORMAT.FIF_PBMRAW:
            case FREE_IMAGE_FORMAT.FIF_WBMP:
                // These formats get 1-bit data, so any deeper image is reduced with
                // Floyd-Steinberg dithering rather than a simple threshold.
                if (bpp == 1)
                {
                    isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                }
                else
                {
                    converted = FreeImageNative.Dither(dib, FREE_IMAGE_DITHER.FID_FS);
                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                    FreeImageNative.Unload(converted);
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_PGM:
            case FREE_IMAGE_FORMAT.FIF_PGMRAW:
                // Only 8-bit bitmaps pass untouched; anything else, 24-bit color included, is
                // converted to 8 bits first.
                if (bpp == 8)
                {
                    isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                }
                else
                {
                    converted = FreeImageNative.ConvertTo8Bits(dib);
                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                    FreeImageNative.Unload(converted);
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_JPEG:
            case FREE_IMAGE_FORMAT.FIF_PPM:
            case FREE_IMAGE_FORMAT.FIF_PPMRAW:
            case FREE_IMAGE_FORMAT.FIF_XPM:
                // These formats are written from 24-bit data only. A 32-bit image loses its alpha
                // channel in ConvertTo24Bits, and an 8-bit image is expanded.
                if (bpp == 24)
                {
                    isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                }
                else
                {
                    converted = FreeImageNative.ConvertTo24Bits(dib);
                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                    FreeImageNative.Unload(converted);
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_HDR:
                // HDR accepts only FIT_RGBF; every other type, ordinary 8-bit bitmaps included, is
                // converted with ConvertToRGBF first.
                if (FreeImageNative.GetImageType(dib) == FreeImageType.FIT_RGBF)
                {
                    isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                }
                else
                {
                    converted = FreeImageNative.ConvertToRGBF(dib);
                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                    FreeImageNative.Unload(converted);
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_EXR:
                // EXR keeps the three float types as they are and converts any other type to
                // FIT_RGBF.
                switch (FreeImageNative.GetImageType(dib))
                {
                    case FreeImageType.FIT_FLOAT:
                    case FreeImageType.FIT_RGBF:
                    case FreeImageType.FIT_RGBAF:
                        isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                        break;
                    default:
                        converted = FreeImageNative.ConvertToRGBF(dib);
                        isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                        FreeImageNative.Unload(converted);
                        break;
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_JXR:
                // JPEG XR is decided on three levels. Standard bitmaps are adjusted by color type,
                // the listed 16-bit and float types pass through, and any remaining type is
                // converted to FIT_RGBF.
                switch (FreeImageNative.GetImageType(dib))
                {
                    case FreeImageType.FIT_BITMAP:
                        switch (FreeImageNative.GetColorType(dib))
                        {
                            case ColorType.FIC_MINISBLACK:
                                // A 4-bit black-is-zero image is expanded with ConvertToGreyscale;
                                // other depths of that color type, such as 1 or 8 bits, pass
                                // through.
                                if (bpp == 4)
                                {
                                    converted = FreeImageNative.ConvertToGreyscale(dib);
                                    isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                                    FreeImageNative.Unload(converted);
                                }
                                else
                                {
                                    isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                                }
                                break;
                            case ColorType.FIC_MINISWHITE:
                                // White-is-zero images go through ConvertToGreyscale at any depth,
                                // and palette images below are expanded to 24 bits.
                                converted = FreeImageNative.ConvertToGreyscale(dib);
                                isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                                FreeImageNative.Unload(converted);
                                break;
                            case ColorType.FIC_PALETTE:
                                converted = FreeImageNative.ConvertTo24Bits(dib);
                                isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                                FreeImageNative.Unload(converted);
                                break;
                            default:
                                isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                                break;
                        }
                        break;
                    case FreeImageType.FIT_UINT16:
                    case FreeImageType.FIT_FLOAT:
                    case FreeImageType.FIT_RGB16:
                    case FreeImageType.FIT_RGBA16:
                    case FreeImageType.FIT_RGBF:
                    case FreeImageType.FIT_RGBAF:
                        isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                        break;
                    default:
                        converted = FreeImageNative.ConvertToRGBF(dib);
                        isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                        FreeImageNative.Unload(converted);
                        break;
                }
                break;
            case FREE_IMAGE_FORMAT.FIF_PFM:
                {
                    // PFM keeps FIT_FLOAT and FIT_RGBF and converts every other type, FIT_RGBAF
                    // included, to FIT_RGBF.
                    FreeImageType type = FreeImageNative.GetImageType(dib);
                    if (type == FreeImageType.FIT_FLOAT || type == FreeImageType.FIT_RGBF)
                    {
                        isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                    }
                    else
                    {
                        converted = FreeImageNative.ConvertToRGBF(dib);
                        isSaved = SaveBitmapFile(converted, destination, format, flags, handler);
                        FreeImageNative.Unload(converted);
                    }
                    break;
                }
            default:
                // Formats with no case, BMP among them, are saved without conversion.
                isSaved = SaveBitmapFile(dib, destination, format, flags, handler);
                break;
        }
        return isSaved;
    }

    /// <summary>
    /// First-stage choice for single-file saves, by pixel type and then by format. For the formats
    /// listed under a type, the bitmap goes to SaveNormalized as is. Otherwise it is first
    /// converted to float or to a standard type, to 24 or 32 bits, or tone-mapped. For example,
    /// FIT_UINT16 saved as PNG goes straight to SaveNormalized; saved as EXR it becomes FIT_FLOAT;
    /// saved as JPEG it goes through SaveDirect and then gets 24 bits inside SaveNormalized. Types
    /// without a case, FIT_BITMAP included, go straight to SaveNormalized.
    /// </summary>
    public static bool SaveAdaptive(IntPtr dib, string destination, FREE_IMAGE_FORMAT format, int flags, HandleCallback handler)
    {
        switch (FreeImageNative.GetImageType(dib))
        {
            case FreeImageType.FIT_INT16:
            case FreeImageType.FIT_UINT32:
            case FreeImageType.FIT_INT32:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                        return SaveNormalized(dib, destination, format, flags, handler);
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        return SaveWithImageType(FreeImageType.FIT_FLOAT, dib, destination, format, flags, handler);
                    default:
                        return SaveDirect(dib, destination, format, flags, handler);
                }
            case FreeImageType.FIT_FLOAT:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        return SaveNormalized(dib, destination, format, flags, handler);
                    default:
                        return SaveDirect(dib, destination, format, flags, handler);
                }
            case FreeImageType.FIT_DOUBLE:
            case FreeImageType.FIT_COMPLEX:
                // Double and complex data reach the file unconverted only for TIFF; any other
                // format gets a standard-type copy.
                if (format == FREE_IMAGE_FORMAT.FIF_TIFF)
                    return SaveNormalized(dib, destination, format, flags, handler);
                return SaveDirect(dib, destination, format, flags, handler);
            case FreeImageType.FIT_UINT16:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_PGM:
                    case FREE_IMAGE_FORMAT.FIF_PGMRAW:
                    case FREE_IMAGE_FORMAT.FIF_PNG:
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_HDR:
                    case FREE_IMAGE_FORMAT.FIF_J2K:
                    case FREE_IMAGE_FORMAT.FIF_JP2:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        return SaveNormalized(dib, destination, format, flags, handler);
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                        return SaveWithImageType(FreeImageType.FIT_FLOAT, dib, destination, format, flags, handler);
                    default:
                        return SaveDirect(dib, destination, format, flags, handler);
                }
            case FreeImageType.FIT_RGB16:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_PNG:
                    case FREE_IMAGE_FORMAT.FIF_PPM:
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_HDR:
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_J2K:
                    case FREE_IMAGE_FORMAT.FIF_JP2:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        return SaveNormalized(dib, destination, format, flags, handler);
                    default:
                        // FIT_RGB16 bound for any unlisted format, such as JPEG or BMP, is reduced
                        // to 24 bits first.
                        return SaveAs24Bit(dib, destination, format, flags, handler);
                }
            case FreeImageType.FIT_RGBA16:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_PNG:
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_J2K:
                    case FREE_IMAGE_FORMAT.FIF_JP2:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        return SaveNormalized(dib, destination, format, flags, handler);
                    default:
                        // FIT_RGBA16 bound for an unlisted format is converted to 32 bits rather
                        // than 24.
                        return SaveAs32Bit(dib, destination, format, flags, handler);
                }
            case FreeImageType.FIT_RGBAF:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        return SaveNormalized(dib, destination, format, flags, handler);
                    default:
                        // Float RGBA images bound for formats outside this short list are
                        // tone-mapped through SaveRescaled, as are the float RGB images below.
                        return SaveRescaled(dib, destination, format, flags, handler);
                }
            case FreeImageType.FIT_RGBF:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_HDR:
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        return SaveNormalized(dib, destination, format, flags, handler);
                    default:
                        return SaveRescaled(dib, destination, format, flags, handler);
                }
            default:
                return SaveNormalized(dib, destination, format, flags, handler);
        }
    }

    /// <summary>
    /// The next five methods are the page counterparts of SaveWithImageType through SaveAs32Bit.
    /// Each makes a converted copy, passes it to SaveBitmapHandle to append to multiBitmap, and
    /// unloads it afterwards; the caller's bitmap is not freed.
    /// </summary>
    public static void SaveTypedCopy(FreeImageType type, IntPtr multiBitmap, IntPtr dib, FREE_IMAGE_FORMAT format, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ConvertToType(dib, type, true);
        SaveBitmapHandle(multiBitmap, converted, format, handler);
        FreeImageNative.Unload(converted);
    }

    public static void SaveUnconverted(IntPtr multiBitmap, IntPtr dib, FREE_IMAGE_FORMAT format, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ConvertToStandardType(dib, true);
        SaveBitmapHandle(multiBitmap, converted, format, handler);
        FreeImageNative.Unload(converted);
    }

    public static void SaveRescaledBits(IntPtr multiBitmap, IntPtr dib, FREE_IMAGE_FORMAT format, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ToneMapping(dib, ColorSpace.FITMO_REINHARD05, 0d, 0d);
        SaveBitmapHandle(multiBitmap, converted, format, handler);
        FreeImageNative.Unload(converted);
    }

    public static void SaveTo24Bits(IntPtr multiBitmap, IntPtr dib, FREE_IMAGE_FORMAT format, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ConvertTo24Bits(dib);
        SaveBitmapHandle(multiBitmap, converted, format, handler);
        FreeImageNative.Unload(converted);
    }

    public static void SaveTo32Bits(IntPtr multiBitmap, IntPtr dib, FREE_IMAGE_FORMAT format, HandleCallback handler)
    {
        IntPtr converted = FreeImageNative.ConvertTo32Bits(dib);
        SaveBitmapHandle(multiBitmap, converted, format, handler);
        FreeImageNative.Unload(converted);
    }

    /// <summary>
    /// Page counterpart of SaveNormalized. It applies the same per-format bit-depth rules but ends
    /// in AppendBitmapPage instead of a file write. It returns no status, so an unsupported
    /// combination shows up only as the exception from AppendBitmapPage.
    /// </summary>
    public static void SaveBitmapHandle(IntPtr multiBitmap, IntPtr dib, FREE_IMAGE_FORMAT format, HandleCallback handler)
    {
        IntPtr converted;
        int bpp = FreeImageNative.GetBPP(dib);
        switch (format)
        {
            case FREE_IMAGE_FORMAT.FIF_TARGA:
                // Same Targa rule as for single saves. The 8-bit copy is unloaded only after
                // AppendBitmapPage returns, so it stays valid while the page is added.
                if (bpp <= 4)
                {
                    converted = FreeImageNative.ConvertTo8Bits(dib);
                    AppendBitmapPage(multiBitmap, converted, format, handler);
                    FreeImageNative.Unload(converted);
                }
                else
                {
                    AppendBitmapPage(multiBitmap, dib, format, handler);
                }
                return;
            case FREE_IMAGE_FORMAT.FIF_GIF:
                // As in SaveNormalized, the intermediate 24-bit copy is unloaded as soon as
                // quantization has produced the 8-bit page, before the append.
                if (bpp == 24)
                {
                    converted = FreeImageNative.ColorQuantize(dib, BitmapFlags.FIQ_NNQUANT);
                    AppendBitmapPage(multiBitmap, converted, format, handler);
                    FreeImageNative.Unload(converted);
                }
                else if (bpp > 8)
                {
                    IntPtr rgb = FreeImageNative.ConvertTo24Bits(dib);
                    converted = FreeImageNative.ColorQuantize(rgb, BitmapFlags.FIQ_NNQUANT);
                    FreeImageNative.Unload(rgb);
                    AppendBitmapPage(multiBitmap, converted, format, handler);
                    FreeImageNative.Unload(converted);
                }
                else
                {
                    AppendBitmapPage(multiBitmap, dib, format, handler);
                }
                return;
            case FREE_IMAGE_FORMAT.FIF_PNG:
            case FREE_IMAGE_FORMAT.FIF_TIFF:
                if (bpp == 16)
                {
                    converted = FreeImageNative.ConvertTo24Bits(dib);
                    AppendBitmapPage(multiBitmap, converted, format, handler);
                    FreeImageNative.Unload(converted);
                }
                else
                {
                    AppendBitmapPage(multiBitmap, dib, format, handler);
                }
                return;
            case FREE_IMAGE_FORMAT.FIF_J2K:
            case FREE_IMAGE_FORMAT.FIF_JP2:
            case FREE_IMAGE_FORMAT.FIF_WEBP:
                if (bpp < 24)
                {
                    converted = FreeImageNative.ConvertTo24Bits(dib);
                    AppendBitmapPage(multiBitmap, converted, format, handler);
                    FreeImageNative.Unload(converted);
                }
                else
                {
                    AppendBitmapPage(multiBitmap, dib, format, handler);
                }
                return;
            case FREE_IMAGE_FORMAT.FIF_PBM:
            case FREE_IMAGE_FORMAT.FIF_PBMRAW:
            case FREE_IMAGE_FORMAT.FIF_WBMP:
                // Pages that are already 1-bit are appended directly; deeper ones get a dithered
                // copy.
                if (bpp == 1)
                {
                    AppendBitmapPage(multiBitmap, dib, format, handler);
                }
                else
                {
                    converted = FreeImageNative.Dither(dib, FREE_IMAGE_DITHER.FID_FS);
                    AppendBitmapPage(multiBitmap, converted, format, handler);
                    FreeImageNative.Unload(converted);
                }
                return;
            case FREE_IMAGE_FORMAT.FIF_PGM:
            case FREE_IMAGE_FORMAT.FIF_PGMRAW:
                if (bpp == 8)
                {
                    AppendBitmapPage(multiBitmap, dib, format, handler);
                }
                else
                {
                    converted = FreeImageNative.ConvertTo8Bits(dib);
                    AppendBitmapPage(multiBitmap, converted, format, handler);
                    FreeImageNative.Unload(converted);
                }
                return;
            case FREE_IMAGE_FORMAT.FIF_JPEG:
            case FREE_IMAGE_FORMAT.FIF_PPM:
            case FREE_IMAGE_FORMAT.FIF_PPMRAW:
            case FREE_IMAGE_FORMAT.FIF_XPM:
                if (bpp == 24)
                {
                    AppendBitmapPage(multiBitmap, dib, format, handler);
                }
                else
                {
                    converted = FreeImageNative.ConvertTo24Bits(dib);
                    AppendBitmapPage(multiBitmap, converted, format, handler);
                    FreeImageNative.Unload(converted);
                }
                return;
            case FREE_IMAGE_FORMAT.FIF_HDR:
                // HDR pages must be FIT_RGBF, converted with ConvertToRGBF when they are not.
                if (FreeImageNative.GetImageType(dib) == FreeImageType.FIT_RGBF)
                {
                    AppendBitmapPage(multiBitmap, dib, format, handler);
                }
                else
                {
                    converted = FreeImageNative.ConvertToRGBF(dib);
                    AppendBitmapPage(multiBitmap, converted, format, handler);
                    FreeImageNative.Unload(converted);
                }
                return;
            case FREE_IMAGE_FORMAT.FIF_EXR:
                switch (FreeImageNative.GetImageType(dib))
                {
                    case FreeImageType.FIT_FLOAT:
                    case FreeImageType.FIT_RGBF:
                    case FreeImageType.FIT_RGBAF:
                        AppendBitmapPage(multiBitmap, dib, format, handler);
                        return;
                    default:
                        converted = FreeImageNative.ConvertToRGBF(dib);
                        AppendBitmapPage(multiBitmap, converted, format, handler);
                        FreeImageNative.Unload(converted);
                        return;
                }
            case FREE_IMAGE_FORMAT.FIF_JXR:
                // JPEG XR pages follow the same three-level choice as SaveNormalized: color type
                // for standard bitmaps, pass-through for the listed 16-bit and float types, and
                // FIT_RGBF for the rest.
                switch (FreeImageNative.GetImageType(dib))
                {
                    case FreeImageType.FIT_BITMAP:
                        switch (FreeImageNative.GetColorType(dib))
                        {
                            case ColorType.FIC_MINISBLACK:
                                if (bpp == 4)
                                {
                                    converted = FreeImageNative.ConvertToGreyscale(dib);
                                    AppendBitmapPage(multiBitmap, converted, format, handler);
                                    FreeImageNative.Unload(converted);
                                }
                                else
                                {
                                    AppendBitmapPage(multiBitmap, dib, format, handler);
                                }
                                return;
                            case ColorType.FIC_MINISWHITE:
                                converted = FreeImageNative.ConvertToGreyscale(dib);
                                AppendBitmapPage(multiBitmap, converted, format, handler);
                                FreeImageNative.Unload(converted);
                                return;
                            case ColorType.FIC_PALETTE:
                                converted = FreeImageNative.ConvertTo24Bits(dib);
                                AppendBitmapPage(multiBitmap, converted, format, handler);
                                FreeImageNative.Unload(converted);
                                return;
                            default:
                                AppendBitmapPage(multiBitmap, dib, format, handler);
                                return;
                        }
                    case FreeImageType.FIT_UINT16:
                    case FreeImageType.FIT_FLOAT:
                    case FreeImageType.FIT_RGB16:
                    case FreeImageType.FIT_RGBA16:
                    case FreeImageType.FIT_RGBF:
                    case FreeImageType.FIT_RGBAF:
                        AppendBitmapPage(multiBitmap, dib, format, handler);
                        return;
                    default:
                        converted = FreeImageNative.ConvertToRGBF(dib);
                        AppendBitmapPage(multiBitmap, converted, format, handler);
                        FreeImageNative.Unload(converted);
                        return;
                }
            case FREE_IMAGE_FORMAT.FIF_PFM:
                {
                    FreeImageType type = FreeImageNative.GetImageType(dib);
                    if (type == FreeImageType.FIT_FLOAT || type == FreeImageType.FIT_RGBF)
                    {
                        AppendBitmapPage(multiBitmap, dib, format, handler);
                    }
                    else
                    {
                        converted = FreeImageNative.ConvertToRGBF(dib);
                        AppendBitmapPage(multiBitmap, converted, format, handler);
                        FreeImageNative.Unload(converted);
                    }
                    return;
                }
            default:
                AppendBitmapPage(multiBitmap, dib, format, handler);
                return;
        }
    }

    /// <summary>
    /// Page counterpart of SaveAdaptive, using the same type-and-format table. It routes each page
    /// to SaveBitmapHandle directly or through one of the page conversion helpers above.
    /// WriteMultiPage and MultiPageWriter send every page through here.
    /// </summary>
    public static void SaveBitmapHandleTyped(IntPtr multiBitmap, IntPtr dib, FREE_IMAGE_FORMAT format, HandleCallback handler)
    {
        switch (FreeImageNative.GetImageType(dib))
        {
            case FreeImageType.FIT_INT16:
            case FreeImageType.FIT_UINT32:
            case FreeImageType.FIT_INT32:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                        SaveBitmapHandle(multiBitmap, dib, format, handler);
                        return;
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        // Integer pages bound for EXR, PFM or JPEG XR become FIT_FLOAT copies
                        // before the format rules are applied.
                        SaveTypedCopy(FreeImageType.FIT_FLOAT, multiBitmap, dib, format, handler);
                        return;
                    default:
                        SaveUnconverted(multiBitmap, dib, format, handler);
                        return;
                }
            case FreeImageType.FIT_FLOAT:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        SaveBitmapHandle(multiBitmap, dib, format, handler);
                        return;
                    default:
                        SaveUnconverted(multiBitmap, dib, format, handler);
                        return;
                }
            case FreeImageType.FIT_DOUBLE:
            case FreeImageType.FIT_COMPLEX:
                if (format == FREE_IMAGE_FORMAT.FIF_TIFF)
                    SaveBitmapHandle(multiBitmap, dib, format, handler);
                else
                    SaveUnconverted(multiBitmap, dib, format, handler);
                // Double and complex pages are kept as they are only for TIFF; every other format
                // gets a standard-type copy.
                return;
            case FreeImageType.FIT_UINT16:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_PGM:
                    case FREE_IMAGE_FORMAT.FIF_PGMRAW:
                    case FREE_IMAGE_FORMAT.FIF_PNG:
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_HDR:
                    case FREE_IMAGE_FORMAT.FIF_J2K:
                    case FREE_IMAGE_FORMAT.FIF_JP2:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        SaveBitmapHandle(multiBitmap, dib, format, handler);
                        return;
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                        SaveTypedCopy(FreeImageType.FIT_FLOAT, multiBitmap, dib, format, handler);
                        return;
                    default:
                        SaveUnconverted(multiBitmap, dib, format, handler);
                        return;
                }
            case FreeImageType.FIT_RGB16:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_PNG:
                    case FREE_IMAGE_FORMAT.FIF_PPM:
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_HDR:
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_J2K:
                    case FREE_IMAGE_FORMAT.FIF_JP2:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        SaveBitmapHandle(multiBitmap, dib, format, handler);
                        return;
                    default:
                        SaveTo24Bits(multiBitmap, dib, format, handler);
                        return;
                }
            case FreeImageType.FIT_RGBA16:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_PNG:
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_J2K:
                    case FREE_IMAGE_FORMAT.FIF_JP2:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        SaveBitmapHandle(multiBitmap, dib, format, handler);
                        return;
                    default:
                        SaveTo32Bits(multiBitmap, dib, format, handler);
                        return;
                }
            case FreeImageType.FIT_RGBAF:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        SaveBitmapHandle(multiBitmap, dib, format, handler);
                        return;
                    default:
                        SaveRescaledBits(multiBitmap, dib, format, handler);
                        return;
                }
            case FreeImageType.FIT_RGBF:
                switch (format)
                {
                    case FREE_IMAGE_FORMAT.FIF_TIFF:
                    case FREE_IMAGE_FORMAT.FIF_HDR:
                    case FREE_IMAGE_FORMAT.FIF_EXR:
                    case FREE_IMAGE_FORMAT.FIF_PFM:
                    case FREE_IMAGE_FORMAT.FIF_JXR:
                        SaveBitmapHandle(multiBitmap, dib, format, handler);
                        return;
                    default:
                        SaveRescaledBits(multiBitmap, dib, format, handler);
                        return;
                }
            default:
                SaveBitmapHandle(multiBitmap, dib, format, handler);
                return;
        }
    }

    /// <summary>
    /// End point for single saves. It throws InvalidOperationException when CanSaveBitmap rejects
    /// the format and the bitmap's depth or type, so an unsupported combination is never reported
    /// as false. The handler runs on the exact bitmap about to be written, which may be a converted
    /// copy; changes it makes, such as added metadata, reach the file but not the caller's bitmap.
    /// On Windows NT the path goes to the wide-character SaveU, elsewhere to the ANSI Save.
    /// </summary>
    private static bool SaveBitmapFile(IntPtr dib, string destination, FREE_IMAGE_FORMAT format, int flags, HandleCallback handler)
    {
        if (!CanSaveBitmap(dib, format))
            throw new InvalidOperationException(ApplicationUtilities.GetResourceString(errorResourceFileName, StringTable.LookupString(-1936460234)));

        //Calls the handler if one exists
        if (handler != null) handler(dib);

        //Save the FIBITMAP with the specified information
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            return FreeImageNative.SaveU(format, dib, destination, flags);
        else
            return FreeImageNative.Save(format, dib, destination, flags);
    }

    /// <summary>
    /// Page counterpart of SaveBitmapFile, with the same check and the same handler order.
    /// AppendPage then adds the bitmap to the open multi-page handle; its native result is not
    /// returned.
    /// </summary>
    private static void AppendBitmapPage(IntPtr multiBitmap, IntPtr dib, FREE_IMAGE_FORMAT format, HandleCallback handler)
    {
        if (!CanSaveBitmap(dib, format))
            throw new InvalidOperationException(ApplicationUtilities.GetResourceString(errorResourceFileName, StringTable.LookupString(-1936460234)));

        //Calls the handler if one exists
        if (handler != null) handler(dib);

        FreeImageNative.AppendPage(multiBitmap, dib);
    }

    /// <summary>
    /// Writes the frames to a temporary file, reads that file back as one image, and deletes the
    /// file. The result stays null when WriteMultiPage returns false, for example with no frames or
    /// an unmapped format index. The read stream is closed before the file is deleted.
    /// </summary>
    public static IImageFrame ConvertPagesToImage(int formatIndex, HandleCallback handler, IImageFrame[] frames)
    {
        IImageFrame result = null;
        // GetTempFileName already creates an empty file at this path, and WriteMultiPage opens it
        // with create-new set.
        string tempFile = Path.GetTempFileName();
        if (WriteMultiPage(tempFile, formatIndex, handler, frames))
        {
            using (Stream stream = File.OpenRead(tempFile))
            {
                result = ImageWrapper.FromStream(stream, tempFile, null);
            }
        }
        // Runs whether WriteMultiPage returned true or false.
        FileUtilities.DeleteFileIfExists(tempFile);
        return result;
    }

    /// <summary>
    /// Writes every page of every frame into one multi-page file at destination, opened with
    /// create-new set. A null or empty frame array, or a format index that maps to FIF_UNKNOWN,
    /// returns false before anything is opened. A failure to open the file throws. Null entries in
    /// the array are skipped. The return value is that of CloseMultiBitmap, which runs only after
    /// all pages have been appended.
    /// </summary>
    public static bool WriteMultiPage(string destination, int formatIndex, HandleCallback handler, IImageFrame[] frames)
    {
        if (frames == null)
            return false;
        if (frames.Length == 0)
            return false;

        FREE_IMAGE_FORMAT format = FormatFromIndex(formatIndex);
        int flags = 0;
        if (format == FREE_IMAGE_FORMAT.FIF_UNKNOWN)
            return false;
        // JPEG and TIFF get a format-specific non-zero open flag; every other format opens with 0.
        switch (format)
        {
            case FREE_IMAGE_FORMAT.FIF_JPEG:
                flags = 4;
                break;
            case FREE_IMAGE_FORMAT.FIF_TIFF:
                flags = 1;
                break;
        }

        // The boolean arguments ask FreeImage to create a new file, open it writable, and keep its
        // page cache in memory until the file is closed.
        IntPtr multiBitmap = FreeImageNative.OpenMultiBitmap(format, destination, true, false, true, flags);
        if (IntPtr.Zero.Equals(multiBitmap))
            throw new InvalidOperationException(ApplicationUtilities.GetResourceString(errorResourceFileName, StringTable.LookupString(-1936459365)));

        foreach (IImageFrame frame in frames)
        {
            if (frame == null)
                continue;
            IEnumerator enumerator = frame.GetEnumerator();
            // A frame that is itself a FreeBitmap already holds native pages, so each FreeBitmap
            // it enumerates is passed on by handle, and enumerated items of any other type are
            // ignored. For any other frame, each enumerated IImageFrame is converted into a
            // temporary FreeBitmap from the image its GetThumbnail returns.
            FreeBitmap bitmap = frame as FreeBitmap;
            if (bitmap != null)
            {
                while (enumerator.MoveNext())
                {
                    bitmap = enumerator.Current as FreeBitmap;
                    if (bitmap != null)
                    {
                        SaveBitmapHandleTyped(multiBitmap, bitmap.GetHandle(), format, handler);
                    }
                }
            }
            else
            {
                while (enumerator.MoveNext())
                {
                    IImageFrame page = enumerator.Current as IImageFrame;
                    if (page != null)
                    {
                        // The using block disposes each temporary FreeBitmap right after its page
                        // is appended; the frame's own objects are not disposed here.
                        using (bitmap = FreeBitmap.FromImage(page.GetThumbnail()))
                        {
                            SaveBitmapHandleTyped(multiBitmap, bitmap.GetHandle(), format, handler);
                        }
                    }
                }
            }
        }
        // The pages are handed to the file through this close call, and its result becomes the
        // method's result.
        return FreeImageNative.CloseMultiBitmap(multiBitmap, 0);
    }

    /// <summary>
    /// Loads a file into a native bitmap handle, using the wide-character LoadU on Windows NT and
    /// the ANSI Load elsewhere.
    /// </summary>
    public static IntPtr OpenHandle(FREE_IMAGE_FORMAT format, string fileName, int flags)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            return FreeImageNative.LoadU(format, fileName, flags);
        return FreeImageNative.Load(format, fileName, flags);
    }

    /// <summary>
    /// Guesses the format from the file name alone, with the same platform split between
    /// wide-character and ANSI calls.
    /// </summary>
    public static FREE_IMAGE_FORMAT DetectFormatFromFile(string fileName)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            return FreeImageNative.GetFIFFromFilenameU(fileName);
        return FreeImageNative.GetFIFFromFilename(fileName);
    }

    /// <summary>
    /// Inspects the file's contents rather than its name. MultiPageWriter tries this first and
    /// falls back to DetectFormatFromFile when it returns FIF_UNKNOWN.
    /// </summary>
    public static FREE_IMAGE_FORMAT DetectFormatFromBuffer(string fileName, int size)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            return FreeImageNative.GetFileTypeU(fileName, size);
        return FreeImageNative.GetFileType(fileName, size);
    }

    /// <summary>
    /// Checks every FREE_IMAGE_FORMAT member, FIF_UNKNOWN included, against the loaded FreeImage
    /// library. The readable ones are returned as boxed enum values in Enum.GetValues order.
    /// </summary>
    public static IList GetReadableFormats()
    {
        IList formats = new ArrayList();
        Array values = Enum.GetValues(typeof(FREE_IMAGE_FORMAT));
        foreach (FREE_IMAGE_FORMAT format in values)
        {
            if (FreeImageNative.FIFSupportsReading(format))
            {
                formats.Add(format);
            }
        }
        return formats;
    }

    /// <summary>
    /// Same scan as GetReadableFormats, filtered by write support instead of read support.
    /// </summary>
    public static IList GetWritableFormats()
    {
        IList formats = new ArrayList();
        Array values = Enum.GetValues(typeof(FREE_IMAGE_FORMAT));
        foreach (FREE_IMAGE_FORMAT format in values)
        {
            if (FreeImageNative.FIFSupportsWriting(format))
            {
                formats.Add(format);
            }
        }
        return formats;
    }

    #endregion

    #region Nested types

    /// <summary>
    /// Read-only view of a native metadata tag. It stores the pointer and model and asks
    /// FreeImageNative for each property when called; it neither copies nor frees the tag, so the
    /// tag must stay alive while this object is in use.
    /// </summary>
    internal sealed class MetadataTag2
    {
        private readonly IntPtr tag;
        private readonly FREE_IMAGE_MDMODEL model;
        /// <summary>
        /// Camera make passed to TagToString in ToString; the two-argument constructor leaves it
        /// null.
        /// </summary>
        private readonly string make;

        public MetadataTag2(IntPtr tag, FREE_IMAGE_MDMODEL model)
        {
            this.tag = tag;
            this.model = model;
        }

        public MetadataTag2(IntPtr tag, FREE_IMAGE_MDMODEL model, string make)
        {
            this.tag = tag;
            this.model = model;
            this.make = make;
        }

        /// <summary>
        /// Null when FreeImage returns no key pointer; otherwise an ANSI copy of the key.
        /// GetDescriptionText below follows the same rule.
        /// </summary>
        public string GetKeyName()
        {
            IntPtr ptr = FreeImageNative.GetTagKey(tag);
            if (ptr == IntPtr.Zero)
                return null;
            return Marshal.PtrToStringAnsi(ptr);
        }

        public string GetDescriptionText()
        {
            IntPtr ptr = FreeImageNative.GetTagDescription(tag);
            if (ptr == IntPtr.Zero)
                return null;
            return Marshal.PtrToStringAnsi(ptr);
        }

        public int GetTagLength()
        {
            return FreeImageNative.GetTagLength(tag);
        }

        public MetadataType GetTagType()
        {
            return FreeImageNative.GetTagType(tag);
        }

        public int GetTagCount()
        {
            return FreeImageNative.GetTagCount(tag);
        }

        public int GetTagOffset()
        {
            return FreeImageNative.GetTagOffset(tag);
        }

        public IntPtr GetTagValuePointer()
        {
            return FreeImageNative.GetTagValue(tag);
        }

        /// <summary>
        /// Asks FreeImage to format the tag as text for its model and make, and returns null when
        /// no text pointer comes back. GetTagValueString relies on this for every non-ASCII tag.
        /// </summary>
        public override string ToString()
        {
            IntPtr ptr = FreeImageNative.TagToString(model, tag, make);
            if (ptr == IntPtr.Zero)
                return null;
            return Marshal.PtrToStringAnsi(ptr);
        }
    }

    /// <summary>
    /// Keeps one multi-page file open between calls. The expected order is: construct; call OpenNew
    /// or OpenAppend to obtain the native handle; write pages with AppendPages or Matches as often
    /// as needed; then call Dispose, which closes the handle. isStarted records whether a first
    /// page has been written, and that decides which callback each later page receives. The format
    /// and open flags are fixed at construction.
    /// </summary>
    internal sealed class MultiPageWriter : IItemFilter, IDisposable
    {
        /// <summary>
        /// False after OpenNew until the first page is written, and true after OpenAppend. Once
        /// true, pages receive the later-page callback passed to WritePages.
        /// </summary>
        private bool isStarted;
        private readonly int formatIndex;
        private readonly string fileName;
        private readonly int openFlags;
        private readonly FREE_IMAGE_FORMAT format;
        /// <summary>
        /// Native multi-page handle: zero until OpenNew or OpenAppend succeeds, and zero again
        /// after Dispose.
        /// </summary>
        private IntPtr handle;
        private readonly HandleCallback pageCallback;
        private readonly HandleCallback documentCallback;

        /// <summary>
        /// Both callbacks are optional. The chained constructor resolves the format and the open
        /// flags first.
        /// </summary>
        public MultiPageWriter(string fileName, int formatIndex, HandleCallback pageCallback, HandleCallback documentCallback)
            : this(fileName, formatIndex)
        {
            this.pageCallback = pageCallback;
            this.documentCallback = documentCallback;
        }

        public MultiPageWriter(string fileName, int formatIndex, HandleCallback pageCallback)
            : this(fileName, formatIndex)
        {
            this.pageCallback = pageCallback;
        }

        /// <summary>
        /// An index with no mapping leaves format as FIF_UNKNOWN and openFlags as 0; nothing in the
        /// constructor rejects it.
        /// </summary>
        public MultiPageWriter(string fileName, int formatIndex)
        {
            this.fileName = fileName;
            this.formatIndex = formatIndex;
            format = FreeImageHelper.FormatFromIndex(formatIndex);
            switch (format)
            {
                case FREE_IMAGE_FORMAT.FIF_JPEG:
                    openFlags = 4;
                    return;
                case FREE_IMAGE_FORMAT.FIF_TIFF:
                    openFlags = 1;
                    return;
            }
        }

        /// <summary>
        /// The finalizer passes false, and ReleaseHandle returns at once in that case, so the
        /// native handle is closed only through Dispose.
        /// </summary>
        ~MultiPageWriter()
        {
            ReleaseHandle(false);
        }

        public void Dispose()
        {
            ReleaseHandle(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second Dispose is harmless: the handle is reset to zero after CloseMultiBitmap, and a
        /// zero handle returns early.
        /// </summary>
        protected void ReleaseHandle(bool disposing)
        {
            if (!disposing)
                return;
            if (IntPtr.Zero.Equals(handle))
                return;
            FreeImageNative.CloseMultiBitmap(handle, 0);
            handle = IntPtr.Zero;
        }

        public int GetFormatIndex()
        {
            return formatIndex;
        }

        public string GetFileName()
        {
            return fileName;
        }

        /// <summary>
        /// Opens the file with create-new set and throws when no handle comes back. isStarted is
        /// reset, so the next page written is treated as the first page.
        /// </summary>
        public void OpenNew()
        {
            handle = FreeImageNative.OpenMultiBitmap(format, fileName, true, false, true, openFlags);
            if (IntPtr.Zero.Equals(handle))
                throw new InvalidOperationException(ApplicationUtilities.GetResourceString(FreeImageHelper.errorResourceFileName, StringTable.LookupString(-1936459365)));
            isStarted = false;
        }

        /// <summary>
        /// Opens the existing file without create-new. isStarted is set, so no appended page is
        /// treated as the first page or receives the first-page callback.
        /// </summary>
        public void OpenAppend()
        {
            handle = FreeImageNative.OpenMultiBitmap(format, fileName, false, false, true, openFlags);
            if (IntPtr.Zero.Equals(handle))
                throw new InvalidOperationException(ApplicationUtilities.GetResourceString(FreeImageHelper.errorResourceFileName, StringTable.LookupString(-1936459365)));
            isStarted = true;
        }

        /// <summary>
        /// On a writer opened with OpenNew, the first page gets only documentCallback and later
        /// pages get no callback. After OpenAppend, no page gets a callback.
        /// </summary>
        public bool AppendPages(IImageFrame frames, PageCallback progress)
        {
            return WritePages(frames, progress, documentCallback, null);
        }

        /// <summary>
        /// The first page gets both callbacks through Delegate.Combine, pageCallback running before
        /// documentCallback; Combine yields whichever is non-null, or null when both are null.
        /// Later pages get pageCallback alone.
        /// </summary>
        public bool Matches(IImageFrame frames, PageCallback progress)
        {
            return WritePages(frames, progress, (HandleCallback)Delegate.Combine(pageCallback, documentCallback), pageCallback);
        }

        /// <summary>
        /// Detects the file's format by content, then by name, and builds a FreeBitmap from that
        /// format and the current handle. Only when documentCallback is set is it run on the
        /// bitmap's handle and the change committed; otherwise the FreeBitmap is just created and
        /// disposed.
        /// </summary>
        public void SaveToFile()
        {
            FREE_IMAGE_FORMAT fileFormat = FreeImageHelper.DetectFormatFromBuffer(fileName, 0);
            if (fileFormat == FREE_IMAGE_FORMAT.FIF_UNKNOWN)
                fileFormat = FreeImageHelper.DetectFormatFromFile(fileName);
            using (FreeBitmap bitmap = new FreeBitmap(fileFormat, handle, 0, true, false))
            {
                if (documentCallback != null)
                {
                    documentCallback(bitmap.GetHandle());
                    bitmap.Commit();
                }
            }
        }

        /// <summary>
        /// Like SaveToFile, but the bitmap's own handle gets documentCallback and then
        /// pageCallback, followed by one commit that runs even when both are null. Each further
        /// frame is fetched and disposed, but it is given pageCallback and committed only when that
        /// callback is set.
        /// </summary>
        public void FlushPages()
        {
            FREE_IMAGE_FORMAT fileFormat = FreeImageHelper.DetectFormatFromBuffer(fileName, 0);
            if (fileFormat == FREE_IMAGE_FORMAT.FIF_UNKNOWN)
                fileFormat = FreeImageHelper.DetectFormatFromFile(fileName);
            using (FreeBitmap bitmap = new FreeBitmap(fileFormat, handle, 0, true, false))
            {
                if (documentCallback != null)
                    documentCallback(bitmap.GetHandle());
                if (pageCallback != null)
                    pageCallback(bitmap.GetHandle());
                bitmap.Commit();
                // Index 0 is skipped, since the callbacks above already ran on the bitmap's own
                // handle. GetFrameCount is evaluated again on every pass.
                for (int i = 1; i < bitmap.GetFrameCount(); i++)
                {
                    FreeBitmap page = bitmap.GetFrame(i) as FreeBitmap;
                    if (page != null)
                    {
                        using (page)
                        {
                            if (pageCallback != null)
                            {
                                pageCallback(page.GetHandle());
                                page.Commit();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends each page of frames, choosing between firstPageCallback and nextPageCallback by
        /// isStarted. After every page it reports progress through one CancelEventDetails seeded
        /// with the frame count and X resolution. It returns true for null frames and when every
        /// page is written. It returns false as soon as the progress callback sets Cancel; pages
        /// already appended stay in the open file.
        /// </summary>
        private bool WritePages(IImageFrame frames, PageCallback progress, HandleCallback firstPageCallback, HandleCallback nextPageCallback)
        {
            if (frames == null)
                return true;

            bool cancel = false;
            long frameCount = frames.GetFrameCount();
            CancelEventDetails details = new CancelEventDetails(frameCount, frames.GetXResolution());
            IEnumerator enumerator = frames.GetEnumerator();
            // Same split as WriteMultiPage: a FreeBitmap is enumerated for its native pages, and
            // any other frame is converted page by page from GetThumbnail.
            FreeBitmap bitmap = frames as FreeBitmap;
            if (bitmap != null)
            {
                while (enumerator.MoveNext())
                {
                    bitmap = enumerator.Current as FreeBitmap;
                    if (bitmap == null)
                        continue;
                    if (isStarted)
                    {
                        FreeImageHelper.SaveBitmapHandleTyped(handle, bitmap.GetHandle(), format, nextPageCallback);
                    }
                    else
                    {
                        FreeImageHelper.SaveBitmapHandleTyped(handle, bitmap.GetHandle(), format, firstPageCallback);
                        isStarted = true;
                    }
                    // Position counts the pages written so far, so for three pages the progress
                    // callback sees positions 1, 2 and 3.
                    details.SetPosition(details.GetPosition() + 1L);
                    if (progress != null)
                    {
                        progress(details);
                        cancel = details.Cancel;
                    }
                    // Cancel is read only after a progress call, so with no progress callback the
                    // loop never stops early.
                    if (cancel)
                        return false;
                }
            }
            else
            {
                while (enumerator.MoveNext())
                {
                    IImageFrame page = enumerator.Current as IImageFrame;
                    if (page == null)
                        continue;
                    using (bitmap = FreeBitmap.FromImage(page.GetThumbnail()))
                    {
                        if (isStarted)
                        {
                            FreeImageHelper.SaveBitmapHandleTyped(handle, bitmap.GetHandle(), format, nextPageCallback);
                        }
                        else
                        {
                            FreeImageHelper.SaveBitmapHandleTyped(handle, bitmap.GetHandle(), format, firstPageCallback);
                            isStarted = true;
                        }
                        details.SetPosition(details.GetPosition() + 1L);
                        if (progress != null)
                        {
                            progress(details);
                            cancel = details.Cancel;
                        }
                        // The temporary FreeBitmap is still disposed when cancelling, because the
                        // return happens inside the using block.
                        if (cancel)
                            return false;
                    }
                }
            }

            // After the last page the details are flagged and progress runs once more, so three
            // pages produce four progress calls. Cancelling on this final call still returns false
            // even though every page was appended.
            details.SetFlagged(true);
            if (progress != null)
            {
                progress(details);
                cancel = details.Cancel;
            }
            if (cancel)
                return false;
            return true;
        }
    }

    /// <summary>
    /// Receives a native bitmap handle just before it is saved or appended, or inside SaveToFile
    /// and FlushPages, so the callee can change that bitmap in place. The code that invokes the
    /// callback keeps ownership of the handle and unloads any converted copy itself.
    /// </summary>
    public delegate void HandleCallback(IntPtr handle);

    #endregion
}

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

using ZenviNex;
using ZenviNex.FreeImageAPI;

/// <summary>
/// A frame over a FreeImage bitmap, or over one page of a FreeImage multi-page bitmap. The frame
/// frees the native handle on Dispose when it owns it; pages of a multi-page bitmap are locked
/// when first asked for and written back by Commit.
/// </summary>
internal sealed class FreeBitmap : IImageFrame
{
    #region Fields

    /// <summary>
    /// FIF_LOAD_NOPIXELS: load the header and metadata only.
    /// </summary>
    private const int LoadNoPixels = 0x8000;

    private readonly FREE_IMAGE_FORMAT format;
    private IntPtr handle;
    private readonly bool isMultiPage;
    private readonly bool ownsHandle;
    private int index;
    private IntPtr page;
    private string fileName;
    private byte[] data;
    private Image image;
    private IImageFactory factory;
    private bool isDisposed;

    #endregion

    /// <param name="format">The format the bitmap was read from, or FIF_UNKNOWN.</param>
    /// <param name="handle">A FIBITMAP, or a FIMULTIBITMAP when <paramref name="isMultiPage"/> is set.</param>
    /// <param name="index">The page the frame describes.</param>
    /// <param name="isMultiPage">Whether the handle is a multi-page bitmap.</param>
    /// <param name="ownsHandle">Whether Dispose unloads (or closes) the handle.</param>
    public FreeBitmap(FREE_IMAGE_FORMAT format, IntPtr handle, int index, bool isMultiPage, bool ownsHandle)
    {
        this.format = format;
        this.handle = handle;
        this.index = index;
        this.isMultiPage = isMultiPage;
        this.ownsHandle = ownsHandle;
    }

    ~FreeBitmap()
    {
        Dispose(false);
    }

    #region Loading

    /// <summary>
    /// A frame over a copy of a System.Drawing image, as 32-bit pixels.
    /// </summary>
    public static FreeBitmap FromImage(Image source)
    {
        int width = source.Width;
        int height = source.Height;
        using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(source, new Rectangle(0, 0, width, height));
            }
            BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] raw = new byte[bits.Stride * height];
            Marshal.Copy(bits.Scan0, raw, 0, raw.Length);
            bitmap.UnlockBits(bits);
            IntPtr dib = FreeImageNative.ConvertFromRawBits(raw, width, height, bits.Stride, 32, 0xFF0000, 0x00FF00, 0x0000FF, true);
            if (dib == IntPtr.Zero)
            {
                throw new OutOfMemoryException();
            }
            return new FreeBitmap(FREE_IMAGE_FORMAT.FIF_UNKNOWN, dib, 0, false, true);
        }
    }

    /// <summary>
    /// Loads an image from its bytes; the format comes from the bytes, else from the file name.
    /// Null when FreeImage cannot read it.
    /// </summary>
    public static FreeBitmap FromBytes(byte[] bytes, string name, bool loadFull)
    {
        GCHandle pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
        IntPtr stream = FreeImageNative.OpenMemory(pin.AddrOfPinnedObject(), bytes.Length);
        try
        {
            FREE_IMAGE_FORMAT fif = FreeImageNative.GetFileTypeFromMemory(stream, 0);
            if (fif == FREE_IMAGE_FORMAT.FIF_UNKNOWN && name != null)
            {
                fif = FormatFromName(name);
            }
            if (fif == FREE_IMAGE_FORMAT.FIF_UNKNOWN || !FreeImageNative.FIFSupportsReading(fif))
            {
                return null;
            }
            IntPtr dib = FreeImageNative.LoadFromMemory(fif, stream, loadFull ? 0 : LoadNoPixels);
            if (dib == IntPtr.Zero)
            {
                return null;
            }
            FreeBitmap bitmap = new FreeBitmap(fif, dib, 0, false, true);
            bitmap.data = bytes;
            bitmap.fileName = name;
            return bitmap;
        }
        finally
        {
            FreeImageNative.CloseMemory(stream);
            pin.Free();
        }
    }

    /// <summary>
    /// Loads an image from a stream, read to its end.
    /// </summary>
    public static FreeBitmap FromStream(Stream stream, string name, bool loadFull, ProcessCallback progress)
    {
        using (MemoryStream buffer = new MemoryStream())
        {
            stream.CopyTo(buffer);
            return FromBytes(buffer.ToArray(), name, loadFull);
        }
    }

    /// <summary>
    /// Loads an image file; TIFF, GIF and icon files of more than one page stay open as a
    /// multi-page bitmap. Null when FreeImage cannot read it.
    /// </summary>
    public static FreeBitmap FromFile(string file, bool loadFull)
    {
        bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        FREE_IMAGE_FORMAT fif = windows ? FreeImageNative.GetFileTypeU(file, 0) : FreeImageNative.GetFileType(file, 0);
        if (fif == FREE_IMAGE_FORMAT.FIF_UNKNOWN)
        {
            fif = FormatFromName(file);
        }
        if (fif == FREE_IMAGE_FORMAT.FIF_UNKNOWN || !FreeImageNative.FIFSupportsReading(fif))
        {
            return null;
        }
        int flags = loadFull ? 0 : LoadNoPixels;
        FreeBitmap bitmap = null;
        if (fif == FREE_IMAGE_FORMAT.FIF_TIFF || fif == FREE_IMAGE_FORMAT.FIF_GIF || fif == FREE_IMAGE_FORMAT.FIF_ICO)
        {
            IntPtr multi = FreeImageNative.OpenMultiBitmap(fif, file, false, true, true, flags);
            if (multi != IntPtr.Zero)
            {
                if (FreeImageNative.GetPageCount(multi) > 1)
                {
                    bitmap = new FreeBitmap(fif, multi, 0, true, true);
                }
                else
                {
                    FreeImageNative.CloseMultiBitmap(multi, 0);
                }
            }
        }
        if (bitmap == null)
        {
            IntPtr dib = windows ? FreeImageNative.LoadU(fif, file, flags) : FreeImageNative.Load(fif, file, flags);
            if (dib == IntPtr.Zero)
            {
                return null;
            }
            bitmap = new FreeBitmap(fif, dib, 0, false, true);
        }
        bitmap.fileName = file;
        return bitmap;
    }

    private static FREE_IMAGE_FORMAT FormatFromName(string name)
    {
        return Environment.OSVersion.Platform == PlatformID.Win32NT ? FreeImageNative.GetFIFFromFilenameU(name) : FreeImageNative.GetFIFFromFilename(name);
    }

    #endregion

    #region Native handle

    /// <summary>
    /// The FIBITMAP of the frame; for a page of a multi-page bitmap, the page, locked on first use.
    /// </summary>
    public IntPtr GetHandle()
    {
        if (!isMultiPage)
        {
            return handle;
        }
        if (page == IntPtr.Zero && handle != IntPtr.Zero)
        {
            page = FreeImageNative.LockPage(handle, index);
        }
        return page;
    }

    /// <summary>
    /// Writes the locked page back into its multi-page bitmap; a single bitmap has nothing to write.
    /// </summary>
    public void Commit()
    {
        if (isMultiPage && page != IntPtr.Zero)
        {
            FreeImageNative.UnlockPage(handle, page, true);
            page = IntPtr.Zero;
        }
    }

    private void ReleasePage()
    {
        if (isMultiPage && page != IntPtr.Zero)
        {
            FreeImageNative.UnlockPage(handle, page, false);
            page = IntPtr.Zero;
        }
        if (image != null)
        {
            image.Dispose();
            image = null;
        }
    }

    private FreeBitmap Wrap(IntPtr dib)
    {
        if (dib == IntPtr.Zero)
        {
            return null;
        }
        FreeBitmap copy = new FreeBitmap(format, dib, 0, false, true);
        copy.fileName = fileName;
        return copy;
    }

    #endregion

    #region Frame interface

    public int GetPageCount()
    {
        return GetFrameCount();
    }

    /// <summary>
    /// The index of the page SetIndex chose, as the other frames of the viewer give it here.
    /// </summary>
    public int GetHeight()
    {
        return index;
    }

    public void SetIndex(int index)
    {
        if (index != this.index)
        {
            ReleasePage();
            this.index = index;
        }
    }

    public int GetFrameCount()
    {
        return isMultiPage ? FreeImageNative.GetPageCount(handle) : 1;
    }

    public int GetBitsPerPixel()
    {
        return FreeImageNative.GetBPP(GetHandle());
    }

    public long GetFileSize()
    {
        if (data != null)
        {
            return data.LongLength;
        }
        return fileName != null && File.Exists(fileName) ? new FileInfo(fileName).Length : 0L;
    }

    public string GetFileName()
    {
        return fileName;
    }

    public string GetFormatName()
    {
        IntPtr name = FreeImageNative.GetFormatFromFIF(format);
        return name == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(name);
    }

    public string GetCreator()
    {
        return GetSoftware();
    }

    public Size GetSize()
    {
        IntPtr dib = GetHandle();
        return new Size(FreeImageNative.GetWidth(dib), FreeImageNative.GetHeight(dib));
    }

    public Point GetOffset()
    {
        return Point.Empty;
    }

    /// <summary>
    /// The page as a 32-bit System.Drawing bitmap, made on first use; images of other pixel types
    /// are brought to 8 bits a channel first (floating-point colour by tone mapping).
    /// </summary>
    public Image GetThumbnail()
    {
        if (image != null || isDisposed)
        {
            return image;
        }
        IntPtr dib = GetHandle();
        IntPtr standard = IntPtr.Zero;
        switch (FreeImageNative.GetImageType(dib))
        {
            case FreeImageType.FIT_BITMAP:
            case FreeImageType.FIT_RGB16:
            case FreeImageType.FIT_RGBA16:
                break;
            case FreeImageType.FIT_RGBF:
            case FreeImageType.FIT_RGBAF:
                standard = FreeImageNative.ToneMapping(dib, ZenviNex.FreeImageAPI.ColorSpace.FITMO_REINHARD05, 0d, 0d);
                break;
            default:
                standard = FreeImageNative.ConvertToStandardType(dib, true);
                break;
        }
        IntPtr bits32 = FreeImageNative.ConvertTo32Bits(standard == IntPtr.Zero ? dib : standard);
        if (standard != IntPtr.Zero)
        {
            FreeImageNative.Unload(standard);
        }
        if (bits32 == IntPtr.Zero)
        {
            return null;
        }
        try
        {
            int width = FreeImageNative.GetWidth(bits32);
            int height = FreeImageNative.GetHeight(bits32);
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            BitmapData target = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            byte[] row = new byte[width * 4];
            // FreeImage keeps the bottom row first.
            for (int y = 0; y < height; y++)
            {
                Marshal.Copy(FreeImageNative.GetScanLine(bits32, height - 1 - y), row, 0, row.Length);
                Marshal.Copy(row, 0, new IntPtr(target.Scan0.ToInt64() + (long)y * target.Stride), row.Length);
            }
            bitmap.UnlockBits(target);
            int dpiX = GetXResolution();
            int dpiY = GetYResolution();
            if (dpiX > 0 && dpiY > 0)
            {
                bitmap.SetResolution(dpiX, dpiY);
            }
            image = bitmap;
        }
        finally
        {
            FreeImageNative.Unload(bits32);
        }
        return image;
    }

    public Icon GetIconImage()
    {
        return null;
    }

    public string GetCaption()
    {
        return null;
    }

    public int GetXResolution()
    {
        return (int)Math.Round(FreeImageNative.GetDotsPerMeterX(GetHandle()) * 0.0254);
    }

    public int GetYResolution()
    {
        return (int)Math.Round(FreeImageNative.GetDotsPerMeterY(GetHandle()) * 0.0254);
    }

    public ImageFormat GetImageFormat()
    {
        switch (format)
        {
            case FREE_IMAGE_FORMAT.FIF_BMP:
                return ImageFormat.Bmp;
            case FREE_IMAGE_FORMAT.FIF_ICO:
                return ImageFormat.Icon;
            case FREE_IMAGE_FORMAT.FIF_JPEG:
                return ImageFormat.Jpeg;
            case FREE_IMAGE_FORMAT.FIF_PNG:
                return ImageFormat.Png;
            case FREE_IMAGE_FORMAT.FIF_TIFF:
                return ImageFormat.Tiff;
            case FREE_IMAGE_FORMAT.FIF_GIF:
                return ImageFormat.Gif;
            default:
                return null;
        }
    }

    public IImageFrame Duplicate()
    {
        return GetFrame(index);
    }

    public object Clone()
    {
        return GetFrame(index);
    }

    public IImageFactory GetFactory()
    {
        if (factory == null)
        {
            factory = new ImageProcessor(this);
        }
        return factory;
    }

    public string GetMake()
    {
        return GetTagText(FREE_IMAGE_MDMODEL.FIMD_EXIF_MAIN, "Make");
    }

    public string GetModel()
    {
        return GetTagText(FREE_IMAGE_MDMODEL.FIMD_EXIF_MAIN, "Model");
    }

    public string GetSoftware()
    {
        return GetTagText(FREE_IMAGE_MDMODEL.FIMD_EXIF_MAIN, "Software");
    }

    public string GetArtist()
    {
        return GetTagText(FREE_IMAGE_MDMODEL.FIMD_EXIF_MAIN, "Artist");
    }

    public string GetCopyright()
    {
        return GetTagText(FREE_IMAGE_MDMODEL.FIMD_EXIF_MAIN, "Copyright");
    }

    /// <summary>
    /// The bytes the frame was read from, or null.
    /// </summary>
    public byte[] GetRawData()
    {
        if (data != null)
        {
            return data;
        }
        return fileName != null && File.Exists(fileName) ? File.ReadAllBytes(fileName) : null;
    }

    /// <summary>
    /// A frame of the thumbnail stored in the image, or null when there is none.
    /// </summary>
    public IImageFrame GetCopy()
    {
        IntPtr thumbnail = FreeImageNative.GetThumbnail(GetHandle());
        return thumbnail == IntPtr.Zero ? null : Wrap(FreeImageNative.Clone(thumbnail));
    }

    public int GetOrientation()
    {
        IntPtr value = GetTagValue(FREE_IMAGE_MDMODEL.FIMD_EXIF_MAIN, "Orientation");
        return value == IntPtr.Zero ? 0 : Marshal.ReadInt16(value);
    }

    /// <summary>
    /// The shutter speed value (APEX) as stored, or the default value when there is none.
    /// </summary>
    public SRational GetExposure()
    {
        IntPtr value = GetTagValue(FREE_IMAGE_MDMODEL.FIMD_EXIF_EXIF, "ShutterSpeedValue");
        return value == IntPtr.Zero ? new SRational() : new SRational(Marshal.ReadInt32(value), Marshal.ReadInt32(value, 4));
    }

    /// <summary>
    /// The page at the index: bound to its multi-page bitmap (Commit writes it back), or a copy of
    /// a single bitmap.
    /// </summary>
    public IImageFrame GetFrame(int index)
    {
        if (!isMultiPage)
        {
            return Wrap(FreeImageNative.Clone(handle));
        }
        // A page can be locked once at a time.
        if (index == this.index)
        {
            ReleasePage();
        }
        FreeBitmap frame = new FreeBitmap(format, handle, index, true, false);
        frame.fileName = fileName;
        return frame;
    }

    /// <summary>
    /// The thumbnail stored in the image, as JPEG bytes, or null.
    /// </summary>
    public byte[] GetThumbnailData()
    {
        IntPtr thumbnail = FreeImageNative.GetThumbnail(GetHandle());
        if (thumbnail == IntPtr.Zero)
        {
            return null;
        }
        IntPtr stream = FreeImageNative.OpenMemory(IntPtr.Zero, 0);
        try
        {
            IntPtr bytes = IntPtr.Zero;
            int size = 0;
            if (!FreeImageNative.SaveToMemory(FREE_IMAGE_FORMAT.FIF_JPEG, thumbnail, stream, 0) || !FreeImageNative.AcquireMemory(stream, ref bytes, ref size))
            {
                return null;
            }
            byte[] result = new byte[size];
            Marshal.Copy(bytes, result, 0, size);
            return result;
        }
        finally
        {
            FreeImageNative.CloseMemory(stream);
        }
    }

    public IImageFrame Crop(int width, int height, int interpolation)
    {
        return GetFactory().GetResized(width, height, interpolation);
    }

    public void FillInfo(ImageInfoDataSet info)
    {
        ImageInfoExtractor.AddImageInfo(info, this);
    }

    /// <summary>
    /// Saves the page to a file, in the format of the file name, else in the frame's own.
    /// </summary>
    public bool HasTag(string file)
    {
        FREE_IMAGE_FORMAT fif = FormatFromName(file);
        if (fif == FREE_IMAGE_FORMAT.FIF_UNKNOWN)
        {
            fif = format;
        }
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        {
            return FreeImageNative.SaveU(fif, GetHandle(), file, 0);
        }
        return FreeImageNative.Save(fif, GetHandle(), file, 0);
    }

    /// <summary>
    /// Writes the bytes the frame was read from to a file; false when there are none.
    /// </summary>
    public bool HasProperty(string file)
    {
        byte[] bytes = GetRawData();
        if (bytes == null)
        {
            return false;
        }
        File.WriteAllBytes(file, bytes);
        return true;
    }

    /// <summary>
    /// Saves the page at the index to a file.
    /// </summary>
    public bool HasValue(string file, int index)
    {
        using (IImageFrame frame = GetFrame(index))
        {
            return frame.HasTag(file);
        }
    }

    /// <summary>
    /// Moves to the first page.
    /// </summary>
    public bool IsIndexed()
    {
        return IsFrameValid(0);
    }

    /// <summary>
    /// Moves to the last page.
    /// </summary>
    public bool IsAnimated()
    {
        return IsFrameValid(GetFrameCount() - 1);
    }

    public bool MovePrevious()
    {
        return IsFrameValid(index - 1);
    }

    /// <summary>
    /// Moves to the next page.
    /// </summary>
    public bool IsReadOnly()
    {
        return IsFrameValid(index + 1);
    }

    /// <summary>
    /// Moves to the page at the index; false, staying where it is, when there is no such page.
    /// </summary>
    public bool IsFrameValid(int index)
    {
        if (index < 0 || index >= GetFrameCount())
        {
            return false;
        }
        SetIndex(index);
        return true;
    }

    /// <summary>
    /// A copy turned upside down.
    /// </summary>
    public IImageFrame Flip()
    {
        IntPtr dib = FreeImageNative.Clone(GetHandle());
        FreeImageNative.FlipVertical(dib);
        return Wrap(dib);
    }

    /// <summary>
    /// A copy turned a quarter clockwise (FreeImage turns counter-clockwise for positive angles).
    /// </summary>
    public IImageFrame Rotate()
    {
        return Wrap(FreeImageNative.Rotate(GetHandle(), -90d));
    }

    public IEnumerator GetFrames(int start, int count)
    {
        return new RangeEnumerator(this, start, start + count - 1);
    }

    public IEnumerator GetEnumerator()
    {
        return new RangeEnumerator(this);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    #region Private Methods

    private void Dispose(bool disposing)
    {
        if (isDisposed)
        {
            return;
        }
        isDisposed = true;
        if (disposing)
        {
            ReleasePage();
        }
        if (ownsHandle && handle != IntPtr.Zero)
        {
            if (isMultiPage)
            {
                FreeImageNative.CloseMultiBitmap(handle, 0);
            }
            else
            {
                FreeImageNative.Unload(handle);
            }
        }
        handle = IntPtr.Zero;
    }

    private IntPtr GetTagValue(FREE_IMAGE_MDMODEL model, string key)
    {
        IntPtr tag = IntPtr.Zero;
        if (!FreeImageNative.GetMetadata(model, GetHandle(), key, ref tag))
        {
            return IntPtr.Zero;
        }
        return FreeImageNative.GetTagValue(tag);
    }

    /// <summary>
    /// An ASCII tag, or null.
    /// </summary>
    private string GetTagText(FREE_IMAGE_MDMODEL model, string key)
    {
        IntPtr value = GetTagValue(model, key);
        return value == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(value);
    }

    #endregion
}

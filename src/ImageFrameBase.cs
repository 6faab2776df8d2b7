using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

using ZenviNex;

/// <summary>
/// A frame over a System.Drawing image, an icon, or both, with the bytes it was read from when
/// there are any. Subclasses for icons and cursors override the protected members; the frame
/// interface is implemented on top of them.
/// </summary>
internal class ImageFrameBase : IImageFrame
{
    #region EXIF tags read by the getters

    private const int TagMake = 0x010F;
    private const int TagModel = 0x0110;
    private const int TagOrientation = 0x0112;
    private const int TagSoftware = 0x0131;
    private const int TagArtist = 0x013B;
    private const int TagCopyright = 0x8298;
    private const int TagShutterSpeed = 0x9201;
    private const int TagThumbnailData = 0x501B;

    #endregion

    /// <summary>
    /// 0 for a plain image, 1 for an icon, 2 for a cursor.
    /// </summary>
    private readonly short kind;
    private Icon icon;
    private Image image;
    private readonly byte[] data;
    private readonly bool ownsImage;
    private readonly bool ownsIcon;
    private int index;
    private IImageFactory factory;
    private bool isDisposed;

    /// <param name="kind">0 for a plain image, 1 for an icon, 2 for a cursor.</param>
    /// <param name="icon">The icon, or null.</param>
    /// <param name="image">The image, or null to make it from the bytes or the icon when asked.</param>
    /// <param name="data">The bytes the frame was read from, or null.</param>
    /// <param name="ownsImage">Whether the frame disposes the image it was given.</param>
    /// <param name="ownsIcon">Whether the frame disposes the icon it was given.</param>
    public ImageFrameBase(short kind, Icon icon, Image image, byte[] data, bool ownsImage, bool ownsIcon)
    {
        this.kind = kind;
        this.icon = icon;
        this.image = image;
        this.data = data;
        this.ownsImage = ownsImage;
        this.ownsIcon = ownsIcon;
    }

    ~ImageFrameBase()
    {
        Dispose(false);
    }

    #region Members the subclasses override

    /// <summary>
    /// The number of pages, or of animation frames when the image has no pages.
    /// </summary>
    protected virtual int GetFrameCount()
    {
        Image current = GetThumbnail();
        if (current == null)
        {
            return 0;
        }
        int count = 0;
        foreach (Guid guid in current.FrameDimensionsList)
        {
            count = Math.Max(count, current.GetFrameCount(new FrameDimension(guid)));
        }
        return Math.Max(count, 1);
    }

    /// <summary>
    /// A new frame holding a copy of the frame at the index.
    /// </summary>
    protected virtual IImageFrame CreateFrame(int index)
    {
        Image current = GetThumbnail();
        lock (current)
        {
            SelectFrame(current, index);
            Bitmap copy = new Bitmap(current);
            SelectFrame(current, this.index);
            return new ImageWrapper(copy);
        }
    }

    /// <summary>
    /// A new frame of the given size, drawn with the interpolation mode given by its number.
    /// </summary>
    public virtual IImageFrame ResizeImage(int width, int height, int interpolation)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.InterpolationMode = (InterpolationMode)Enum.ToObject(typeof(InterpolationMode), interpolation);
            graphics.DrawImage(GetThumbnail(), new Rectangle(0, 0, width, height));
        }
        return new ImageWrapper(bitmap);
    }

    /// <summary>
    /// Writes the bytes the frame was read from; false when there are none.
    /// </summary>
    protected virtual bool WriteRawBytes(Stream output)
    {
        if (data == null)
        {
            return false;
        }
        output.Write(data, 0, data.Length);
        return true;
    }

    /// <summary>
    /// Encodes the image in its own format, or as PNG when the format has no encoder.
    /// </summary>
    protected virtual bool WriteMemoryTo(Stream output)
    {
        Image current = GetThumbnail();
        if (current == null)
        {
            return false;
        }
        ImageFormat format = current.RawFormat;
        if (ImageFormat.MemoryBmp.Equals(format) || ImageFormat.Icon.Equals(format) || ImageFormat.Emf.Equals(format) || ImageFormat.Wmf.Equals(format))
        {
            format = ImageFormat.Png;
        }
        current.Save(output, format);
        return true;
    }

    protected virtual string GetDisplayName()
    {
        Image current = GetThumbnail();
        if (current == null)
        {
            return null;
        }
        // The name of the ImageFormat property that matches, as "Png" or "Jpeg".
        foreach (PropertyInfo property in typeof(ImageFormat).GetProperties(BindingFlags.Public | BindingFlags.Static))
        {
            if (current.RawFormat.Equals(property.GetValue(null, null)))
            {
                return property.Name;
            }
        }
        return null;
    }

    protected virtual string GetResourceText()
    {
        return GetTagText(TagSoftware);
    }

    protected virtual int GetVersion()
    {
        return kind;
    }

    public virtual void CopyTo(ImageInfoDataSet dataSet)
    {
        ImagePropertyFiller.FillDataSetProperties(dataSet, this);
    }

    /// <summary>
    /// Saves the frame to a file, encoded; a false result can leave an empty file behind.
    /// </summary>
    public virtual bool SaveToFile(string fileName)
    {
        using (Stream stream = File.Create(fileName))
        {
            return WriteMemoryTo(stream);
        }
    }

    public virtual Point GetOrigin()
    {
        return Point.Empty;
    }

    public virtual object Clone()
    {
        if (data != null)
        {
            return ImageWrapper.FromBytes(data);
        }
        Image current = GetThumbnail();
        return current == null ? null : new ImageWrapper((Image)current.Clone());
    }

    #endregion

    #region Frame interface

    public bool IsLoaded()
    {
        return image != null || icon != null || data != null;
    }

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
        this.index = index;
        Image current = GetThumbnail();
        if (current != null)
        {
            SelectFrame(current, index);
        }
    }

    int IImageFrame.GetFrameCount()
    {
        return GetFrameCount();
    }

    public int GetBitsPerPixel()
    {
        Image current = GetThumbnail();
        return current == null ? 0 : Image.GetPixelFormatSize(current.PixelFormat);
    }

    public long GetFileSize()
    {
        return data == null ? 0L : data.LongLength;
    }

    public string GetFileName()
    {
        return null;
    }

    string IImageFrame.GetFormatName()
    {
        return GetDisplayName();
    }

    string IImageFrame.GetCreator()
    {
        return GetResourceText();
    }

    public Size GetSize()
    {
        Image current = GetThumbnail();
        if (current != null)
        {
            return current.Size;
        }
        return icon == null ? Size.Empty : icon.Size;
    }

    Point IImageFrame.GetOffset()
    {
        return GetOrigin();
    }

    /// <summary>
    /// The image; for an icon it is decoded from the bytes, or drawn from the icon, on first use.
    /// </summary>
    public Image GetThumbnail()
    {
        if (image == null && !isDisposed)
        {
            if (data != null)
            {
                image = Image.FromStream(new MemoryStream(data));
            }
            else if (icon != null)
            {
                image = icon.ToBitmap();
            }
        }
        return image;
    }

    public Icon GetIconImage()
    {
        return icon;
    }

    /// <summary>
    /// The storage kind that vector and document frames report; a frame over a bitmap has none.
    /// </summary>
    public string GetCaption()
    {
        return null;
    }

    public int GetXResolution()
    {
        Image current = GetThumbnail();
        return current == null ? -1 : (int)current.HorizontalResolution;
    }

    public int GetYResolution()
    {
        Image current = GetThumbnail();
        return current == null ? -1 : (int)current.VerticalResolution;
    }

    public ImageFormat GetImageFormat()
    {
        Image current = GetThumbnail();
        return current == null ? null : current.RawFormat;
    }

    public IImageFrame Duplicate()
    {
        return CreateFrame(index);
    }

    public IImageFactory GetFactory()
    {
        if (factory == null)
        {
            factory = new ImageOperations(this);
        }
        return factory;
    }

    public string GetMake()
    {
        return GetTagText(TagMake);
    }

    public string GetModel()
    {
        return GetTagText(TagModel);
    }

    public string GetSoftware()
    {
        return GetTagText(TagSoftware);
    }

    public string GetArtist()
    {
        return GetTagText(TagArtist);
    }

    public string GetCopyright()
    {
        return GetTagText(TagCopyright);
    }

    /// <summary>
    /// The bytes the frame was read from, or null.
    /// </summary>
    public byte[] GetRawData()
    {
        return data;
    }

    /// <summary>
    /// A frame of the thumbnail stored in the image's EXIF data, or null when there is none.
    /// </summary>
    public IImageFrame GetCopy()
    {
        byte[] thumbnail = GetThumbnailData();
        return thumbnail == null ? null : ImageWrapper.FromBytes(thumbnail);
    }

    public int GetOrientation()
    {
        PropertyItem item = GetTag(TagOrientation);
        return item == null || item.Value.Length < 2 ? 0 : BitConverter.ToInt16(item.Value, 0);
    }

    /// <summary>
    /// The shutter speed value (APEX) as stored, or the default value when there is none.
    /// </summary>
    public SRational GetExposure()
    {
        PropertyItem item = GetTag(TagShutterSpeed);
        if (item == null || item.Value.Length < 8)
        {
            return new SRational();
        }
        return new SRational(BitConverter.ToInt32(item.Value, 0), BitConverter.ToInt32(item.Value, 4));
    }

    IImageFrame IImageFrame.GetFrame(int index)
    {
        return CreateFrame(index);
    }

    /// <summary>
    /// The thumbnail stored in the image's EXIF data, or null.
    /// </summary>
    public byte[] GetThumbnailData()
    {
        PropertyItem item = GetTag(TagThumbnailData);
        return item == null ? null : item.Value;
    }

    IImageFrame IImageFrame.Crop(int width, int height, int interpolation)
    {
        return ResizeImage(width, height, interpolation);
    }

    void IImageFrame.FillInfo(ImageInfoDataSet info)
    {
        CopyTo(info);
    }

    bool IImageFrame.HasTag(string fileName)
    {
        return SaveToFile(fileName);
    }

    /// <summary>
    /// Writes the bytes the frame was read from to a file.
    /// </summary>
    public bool HasProperty(string fileName)
    {
        using (Stream stream = File.Create(fileName))
        {
            return WriteRawBytes(stream);
        }
    }

    /// <summary>
    /// Saves the frame at the index to a file.
    /// </summary>
    public bool HasValue(string fileName, int index)
    {
        using (IImageFrame frame = CreateFrame(index))
        {
            return frame.HasTag(fileName);
        }
    }

    /// <summary>
    /// Moves to the first frame.
    /// </summary>
    public bool IsIndexed()
    {
        return IsFrameValid(0);
    }

    /// <summary>
    /// Moves to the last frame.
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
    /// Moves to the next frame.
    /// </summary>
    public bool IsReadOnly()
    {
        return IsFrameValid(index + 1);
    }

    /// <summary>
    /// Moves to the frame at the index; false, staying where it is, when there is no such frame.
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
        Image copy = new Bitmap(GetThumbnail());
        copy.RotateFlip(RotateFlipType.RotateNoneFlipY);
        return new ImageWrapper(copy);
    }

    /// <summary>
    /// A copy turned a quarter clockwise.
    /// </summary>
    public IImageFrame Rotate()
    {
        Image copy = new Bitmap(GetThumbnail());
        copy.RotateFlip(RotateFlipType.Rotate90FlipNone);
        return new ImageWrapper(copy);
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
            // An image made here from the bytes or the icon is always the frame's own.
            if (image != null && (ownsImage || data != null || icon != null))
            {
                image.Dispose();
            }
            if (icon != null && ownsIcon)
            {
                icon.Dispose();
            }
        }
        image = null;
        icon = null;
    }

    private static void SelectFrame(Image current, int index)
    {
        Guid[] dimensions = current.FrameDimensionsList;
        if (dimensions.Length > 0 && index >= 0 && index < current.GetFrameCount(new FrameDimension(dimensions[0])))
        {
            current.SelectActiveFrame(new FrameDimension(dimensions[0]), index);
        }
    }

    private PropertyItem GetTag(int id)
    {
        Image current = GetThumbnail();
        if (current == null || Array.IndexOf(current.PropertyIdList, id) < 0)
        {
            return null;
        }
        return current.GetPropertyItem(id);
    }

    /// <summary>
    /// An ASCII tag without its trailing zero, or null.
    /// </summary>
    private string GetTagText(int id)
    {
        PropertyItem item = GetTag(id);
        return item == null ? null : System.Text.Encoding.ASCII.GetString(item.Value).TrimEnd('\0');
    }

    #endregion
}

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

using ZenviNex;

/// <summary>
/// A frame over a sequence of frames read from a RIFF file (an animated cursor, a video). The
/// subclasses read the frames; the frame interface is answered from the frame read last, or from
/// the frame the file's first chunk gave. On its own it is a sequence of that one frame.
/// </summary>
internal class FrameSequenceBase : IImageFrame
{
    private readonly ArchiveStream decoder;
    private readonly IImageFrame image;
    private bool isDisposed;

    public FrameSequenceBase(ArchiveStream decoder, IImageFrame image)
    {
        this.decoder = decoder;
        this.image = image;
    }

    ~FrameSequenceBase()
    {
        Dispose(false);
    }

    /// <summary>
    /// The file the frames are read from.
    /// </summary>
    protected ArchiveStream Decoder
    {
        get { return decoder; }
    }

    /// <summary>
    /// The frame the file's first chunk gave.
    /// </summary>
    protected IImageFrame CurrentImage
    {
        get { return image; }
    }

    #region Members the subclasses override

    protected virtual IImageFrame ReadCurrentFrame()
    {
        return ReadFrame(GetCurrentFrame());
    }

    /// <summary>
    /// A new frame of the frame at the index, or null when there is none.
    /// </summary>
    protected virtual IImageFrame ReadFrame(int index)
    {
        return index == 0 && image != null ? image.Duplicate() : null;
    }

    /// <summary>
    /// The frame the interface is answered from.
    /// </summary>
    protected virtual IImageFrame GetBaseImage()
    {
        return image;
    }

    protected virtual int GetStreamLength()
    {
        return image == null ? 0 : 1;
    }

    protected virtual int GetCurrentFrame()
    {
        return 0;
    }

    /// <summary>
    /// Moves to the frame at the index; false when there is no such frame.
    /// </summary>
    public virtual bool SeekFrame(int index)
    {
        return index >= 0 && index < GetStreamLength();
    }

    protected virtual int GetDisplayIndex()
    {
        return 0;
    }

    protected virtual int GetBitDepth()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? 0 : frame.GetBitsPerPixel();
    }

    protected virtual Size GetFrameSize()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? Size.Empty : frame.GetSize();
    }

    protected virtual string GetMediaTypeName()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetFileName();
    }

    protected virtual string GetDescription()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetCreator();
    }

    protected virtual string GetFormatName()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetFormatName();
    }

    /// <summary>
    /// Seconds a frame, as a fraction; the default value when it is not known.
    /// </summary>
    protected virtual SRational GetFrameRate()
    {
        return new SRational();
    }

    public virtual void ReadMetadata(ImageInfoDataSet dataSet)
    {
        IImageFrame frame = GetBaseImage();
        if (frame != null)
        {
            frame.FillInfo(dataSet);
        }
    }

    /// <summary>
    /// Releases what the sequence holds: the first frame and the file.
    /// </summary>
    public virtual void Unload()
    {
        if (image != null)
        {
            image.Dispose();
        }
        if (decoder != null)
        {
            decoder.Release();
        }
    }

    protected virtual IImageFactory GetOrCreateMetadata()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetFactory();
    }

    public virtual object Clone()
    {
        return new FrameSequenceBase(decoder.Clone() as ArchiveStream, image == null ? null : image.Duplicate());
    }

    public virtual IEnumerator GetEnumerator()
    {
        return new RangeEnumerator(this);
    }

    #endregion

    #region Frame interface

    public int GetPageCount()
    {
        return GetStreamLength();
    }

    /// <summary>
    /// The index of the frame shown, as the viewer's frames give it here.
    /// </summary>
    public int GetHeight()
    {
        return GetCurrentFrame();
    }

    public void SetIndex(int index)
    {
        SeekFrame(index);
    }

    public int GetFrameCount()
    {
        return GetStreamLength();
    }

    public int GetBitsPerPixel()
    {
        return GetBitDepth();
    }

    public long GetFileSize()
    {
        return decoder == null || decoder.GetStream() == null ? 0L : decoder.GetStream().Length;
    }

    public string GetFileName()
    {
        return GetMediaTypeName();
    }

    string IImageFrame.GetFormatName()
    {
        return GetFormatName();
    }

    public string GetCreator()
    {
        return GetDescription();
    }

    public Size GetSize()
    {
        return GetFrameSize();
    }

    public Point GetOffset()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? Point.Empty : frame.GetOffset();
    }

    public Image GetThumbnail()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetThumbnail();
    }

    public Icon GetIconImage()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetIconImage();
    }

    public string GetCaption()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetCaption();
    }

    public int GetXResolution()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? -1 : frame.GetXResolution();
    }

    public int GetYResolution()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? -1 : frame.GetYResolution();
    }

    public ImageFormat GetImageFormat()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetImageFormat();
    }

    public IImageFrame Duplicate()
    {
        return ReadCurrentFrame();
    }

    public IImageFactory GetFactory()
    {
        return GetOrCreateMetadata();
    }

    public string GetMake()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetMake();
    }

    public string GetModel()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetModel();
    }

    public string GetSoftware()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetSoftware();
    }

    public string GetArtist()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetArtist();
    }

    public string GetCopyright()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetCopyright();
    }

    public byte[] GetRawData()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetRawData();
    }

    public IImageFrame GetCopy()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetCopy();
    }

    public int GetOrientation()
    {
        return GetDisplayIndex();
    }

    public SRational GetExposure()
    {
        return GetFrameRate();
    }

    public IImageFrame GetFrame(int index)
    {
        return ReadFrame(index);
    }

    public byte[] GetThumbnailData()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.GetThumbnailData();
    }

    public IImageFrame Crop(int width, int height, int interpolation)
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.Crop(width, height, interpolation);
    }

    public void FillInfo(ImageInfoDataSet info)
    {
        ReadMetadata(info);
    }

    public bool HasTag(string fileName)
    {
        IImageFrame frame = GetBaseImage();
        return frame != null && frame.HasTag(fileName);
    }

    public bool HasProperty(string fileName)
    {
        IImageFrame frame = GetBaseImage();
        return frame != null && frame.HasProperty(fileName);
    }

    public bool HasValue(string fileName, int index)
    {
        using (IImageFrame frame = ReadFrame(index))
        {
            return frame != null && frame.HasTag(fileName);
        }
    }

    /// <summary>
    /// Moves to the first frame.
    /// </summary>
    public bool IsIndexed()
    {
        return SeekFrame(0);
    }

    /// <summary>
    /// Moves to the last frame.
    /// </summary>
    public bool IsAnimated()
    {
        return SeekFrame(GetStreamLength() - 1);
    }

    public bool MovePrevious()
    {
        return SeekFrame(GetCurrentFrame() - 1);
    }

    /// <summary>
    /// Moves to the next frame.
    /// </summary>
    public bool IsReadOnly()
    {
        return SeekFrame(GetCurrentFrame() + 1);
    }

    public bool IsFrameValid(int index)
    {
        return SeekFrame(index);
    }

    public IImageFrame Flip()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.Flip();
    }

    public IImageFrame Rotate()
    {
        IImageFrame frame = GetBaseImage();
        return frame == null ? null : frame.Rotate();
    }

    public IEnumerator GetFrames(int start, int count)
    {
        return new RangeEnumerator(this, start, start + count - 1);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

    private void Dispose(bool disposing)
    {
        if (isDisposed)
        {
            return;
        }
        isDisposed = true;
        if (disposing)
        {
            Unload();
        }
    }
}

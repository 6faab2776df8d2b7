using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

using ZenviNex;

/// <summary>
/// Enumerable over frames, clonable and disposable; copies returned by the methods below need their
/// own disposal.
/// </summary>
internal interface IImageFrame : IEnumerable, ICloneable, IDisposable
{
    /// <summary>
    /// The number of pages, as VideoReader, PdfPageSource and SvgImage give it.
    /// </summary>
    int GetPageCount();
    int GetHeight();
    /// <summary>
    /// Chooses which frame the other getters describe.
    /// </summary>
    void SetIndex(int index);
    int GetFrameCount();
    int GetBitsPerPixel();
    long GetFileSize();
    string GetFileName();
    string GetFormatName();
    string GetCreator();
    Size GetSize();
    Point GetOffset();
    Image GetThumbnail();
    Icon GetIconImage();
    string GetCaption();
    int GetXResolution();
    int GetYResolution();
    ImageFormat GetImageFormat();
    /// <summary>
    /// Duplicate and GetCopy both give new frames; the caller owns each.
    /// </summary>
    IImageFrame Duplicate();
    IImageFactory GetFactory();
    string GetMake();
    string GetModel();
    string GetSoftware();
    string GetArtist();
    string GetCopyright();
    byte[] GetRawData();
    IImageFrame GetCopy();
    int GetOrientation();
    SRational GetExposure();
    IImageFrame GetFrame(int index);
    byte[] GetThumbnailData();
    /// <summary>
    /// Takes one size, so the crop region is square.
    /// </summary>
    IImageFrame Crop(int x, int y, int size);
    /// <summary>
    /// Writes this frame's details into the given info set.
    /// </summary>
    void FillInfo(ImageInfoDataSet info);
    bool HasTag(string tag);
    bool HasProperty(string name);
    bool HasValue(string name, int value);
    /// <summary>
    /// Moving between frames, as VideoReader and PdfPageSource implement it: IsIndexed moves to the
    /// first frame, IsAnimated to the last, MovePrevious and IsReadOnly one frame back and on, and
    /// IsFrameValid to the index; each gives false when there is no such frame.
    /// </summary>
    bool IsIndexed();
    bool IsAnimated();
    bool MovePrevious();
    bool IsReadOnly();
    bool IsFrameValid(int index);
    IImageFrame Flip();
    IImageFrame Rotate();
    /// <summary>
    /// Enumerates count frames starting at start.
    /// </summary>
    IEnumerator GetFrames(int start, int count);
}

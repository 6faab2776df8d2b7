/*
 * Three independent types. ImageCollection2 wraps a record collection and, optionally, the
 * AudioDecoder it came from, and answers image-frame and sheet queries: most members return fixed
 * defaults, while sheet, page, view and color-profile calls go to the records or decoder.
 * ResourceMessage finds a named manifest resource in the executing assembly or in one loaded from
 * a file path, and picks a binary or ResX reader by the stream's first four bytes. TextDocument2
 * holds text decoded with the platform default encoding and returns it as its description.
 */
#pragma warning disable CS1591
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using ZenviNex;
#pragma warning restore CS1591

/// <summary>
/// Only the records and decoder fields back real answers. Every other query returns a constant,
/// such as 0, null, false or an empty Size or Point.
/// </summary>
[DefaultMember("Item")]
internal sealed class ImageCollection2 : IEnumerable, ICloneable, IDisposable, IImageFrame, ISheetCollection
{
    private bool disposed;
    /// <summary>
    /// Stays null when built from a bare record collection. Page and sheet counts then report -1.
    /// </summary>
    private AudioDecoder decoder;
    /// <summary>
    /// The instance owns these records: ReleaseInner disposes them and sets the field to null,
    /// after which GetSheets, GetImageAt and Clone would throw NullReferenceException.
    /// </summary>
    private IRecordCollection records;
    public ImageCollection2(AudioDecoder source)
    {
        // The records come from the decoder itself, and the decoder is kept for counts, the color
        // profile and ToString.
        records = source.GetSource();
        decoder = source;
    }
    public ImageCollection2(IRecordCollection source)
    {
        records = source;
    }
    [SpecialName]
    public int GetWidth()
    {
        return 0;
    }
    [SpecialName]
    public int GetHeight()
    {
        return 0;
    }
    [SpecialName]
    public void SetIndex(int index)
    {
    }
    [SpecialName]
    public int GetBitsPerPixel()
    {
        return 0;
    }
    [SpecialName]
    public long GetFileSize()
    {
        return 0L;
    }
    [SpecialName]
    public string GetFileName()
    {
        return null;
    }
    [SpecialName]
    public string GetFormatName()
    {
        return null;
    }
    [SpecialName]
    public string GetCreator()
    {
        return null;
    }
    [SpecialName]
    public Size GetSize()
    {
        return Size.Empty;
    }
    [SpecialName]
    public Point GetOffset()
    {
        return Point.Empty;
    }
    [SpecialName]
    public Image GetThumbnail()
    {
        return null;
    }
    [SpecialName]
    public Icon GetIconImage()
    {
        return null;
    }
    [SpecialName]
    public string GetCaption()
    {
        return null;
    }
    [SpecialName]
    public int GetXResolution()
    {
        return -1;
    }
    [SpecialName]
    public int GetYResolution()
    {
        return 1;
    }
    [SpecialName]
    public ImageFormat GetImageFormat()
    {
        return null;
    }
    [SpecialName]
    public IImageFrame Duplicate()
    {
        return null;
    }
    [SpecialName]
    public IImageFactory GetFactory()
    {
        return null;
    }
    [SpecialName]
    public int GetPageCount()
    {
        // -1 separates "no decoder" from a real count of zero.
        if (decoder == null)
        {
            return -1;
        }
        return decoder.GetPageCount();
    }
    [SpecialName]
    public int GetSheetCount()
    {
        if (decoder == null)
        {
            return -1;
        }
        return decoder.GetSheetCount();
    }
    [SpecialName]
    public IList GetSheets()
    {
        return records.GetItems();
    }
    [SpecialName]
    public string GetMake()
    {
        return null;
    }
    [SpecialName]
    public string GetModel()
    {
        return null;
    }
    [SpecialName]
    public string GetSoftware()
    {
        return null;
    }
    [SpecialName]
    public string GetArtist()
    {
        return null;
    }
    [SpecialName]
    public string GetCopyright()
    {
        return null;
    }
    [SpecialName]
    public byte[] GetRawData()
    {
        return null;
    }
    [SpecialName]
    public IImageFrame GetCopy()
    {
        return null;
    }
    [SpecialName]
    public int GetOrientation()
    {
        return 0;
    }
    [SpecialName]
    public SRational GetExposure()
    {
        var exposure = default(SRational);
        return exposure;
    }
    [SpecialName]
    public int GetFrameCount()
    {
        return 0;
    }
    [SpecialName]
    public IImageFrame GetFrame(int index)
    {
        return null;
    }
    public byte[] GetThumbnailData()
    {
        return null;
    }
    public IImageFrame Crop(int x, int y, int size)
    {
        return null;
    }
    public void FillInfo(ImageInfoDataSet info)
    {
    }
    public IImageFrame GetImageAt(int sheet, int page)
    {
        // The view comes from a clone rather than from the held records, and the clone is not
        // disposed here. If Clone returns something that is not an IRecordCollection, copy is null
        // and the next line throws.
        IRecordCollection copy = (records.Clone() as IRecordCollection);
        return copy.GetViewAt(sheet, page);
    }
    public IImageStream GetColorProfile()
    {
        // Without a decoder, the first region of the records is tried. Any exception is swallowed,
        // and control falls through to return decoder, which is null on this path.
        if (decoder == null)
        {
            try
            {
                return records.GetFirstRegion();
            }
            catch
            {
            }
        }
        // With a decoder present, the decoder itself serves as the color profile stream.
        return decoder;
    }
    public MediaSettings GetMediaSettings()
    {
        return null;
    }
    public bool HasTag(string tag)
    {
        return false;
    }
    public bool HasProperty(string name)
    {
        return false;
    }
    public bool HasValue(string name, int value)
    {
        return false;
    }
    public bool IsIndexed()
    {
        return false;
    }
    public bool IsAnimated()
    {
        return false;
    }
    public bool MovePrevious()
    {
        return false;
    }
    public bool IsReadOnly()
    {
        return false;
    }
    public bool IsFrameValid(int index)
    {
        return false;
    }
    public IImageFrame Flip()
    {
        return null;
    }
    public IImageFrame Rotate()
    {
        return null;
    }
    public IEnumerator GetFrames(int start, int count)
    {
        // Enumerates this collection from start over count items. GetEnumerator uses the same
        // enumerator type without bounds.
        return new RangeEnumerator(this, start, count);
    }
    public IEnumerator GetEnumerator()
    {
        return new RangeEnumerator(this);
    }
    private void Dispose(bool disposing)
    {
        // Repeated Dispose calls return here, so the records are released at most once through
        // this path.
        if (disposed)
        {
            return;
        }
        // Owned objects are released only on an explicit dispose.
        if (disposing)
        {
            ReleaseInner();
        }
        disposed = true;
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    public void ReleaseInner()
    {
        // The null check lets ReleaseInner run more than once. The decoder is not disposed here.
        if (records != null)
        {
            records.Dispose();
            records = null;
        }
    }
    /// <summary>
    /// The copy is built on a clone of the records and has no decoder, so its page and sheet
    /// counts report -1.
    /// </summary>
    public object Clone()
    {
        return new ImageCollection2(records.Clone() as IRecordCollection);
    }
    public override string ToString()
    {
        if (decoder != null)
        {
            // With a decoder, the text describes the decoder rather than this wrapper.
            return decoder.ToString();
        }
        return base.ToString();
    }
}
/// <summary>
/// A null assemblyPath means the resource is read from the executing assembly. Otherwise it is read
/// from the assembly file at that path.
/// </summary>
internal sealed class ResourceMessage : ImageTypes
{
    private readonly string assemblyPath;
    public ResourceMessage(string path, string name, ItemCallback itemCallback, ProcessCallback processCallback) : base(name, itemCallback, processCallback)
    {
        assemblyPath = path;
        // Runs only after assemblyPath is assigned, so anything it triggers sees the path. The
        // base constructor runs before the field is set.
        ValidateResourceSet();
    }
    public ResourceMessage(IFileSet fileSet, string path, string name, ItemCallback itemCallback, ProcessCallback processCallback) : base(fileSet, name, itemCallback, processCallback)
    {
        assemblyPath = path;
        ValidateResourceSet();
    }
    protected override void WriteName(StringWriter writer, object item)
    {
        // Four layouts: with no path, just the name or a formatted name plus item path. With a
        // path, the path is written first, then a format with the name and, if there is an item,
        // its path.
        string name = this.resourceName;
        if (assemblyPath == null)
        {
            if (item == null)
            {
                writer.Write(name);
                return;
            }
            writer.Write(StringTable.LookupString(-1936661847), (object)name, (object)GetPathOf(item));
            return;
        }
        writer.Write(assemblyPath);
        if (item == null)
        {
            writer.Write(StringTable.LookupString(-1936497281), (object)name);
            return;
        }
        writer.Write(StringTable.LookupString(-1936497408), (object)name, (object)GetPathOf(item));
    }
    protected override System.Resources.ResourceSet LoadResourceSet()
    {
        IResourceReader reader = null;
        Assembly assembly = null;
        if (assemblyPath == null)
        {
            assembly = Assembly.GetExecutingAssembly();
        }
        else
        {
            // Assembly.LoadFile loads the assembly from exactly this file path.
            assembly = Assembly.LoadFile(assemblyPath);
        }
        Stream stream = assembly.GetManifestResourceStream(this.resourceName);
        if (stream == null)
        {
            // A missing resource yields null instead of an exception.
            return null;
        }
        // A stream under four bytes cannot hold the header. Sending it straight to the ResX reader
        // also avoids ReadUInt32 throwing EndOfStreamException.
        if (stream.Length < 4L)
        {
            reader = new ResXResourceReader(stream);
        }
        else
        {
            BinaryReader binaryReader = new BinaryReader(stream);
            uint magic = binaryReader.ReadUInt32();
            // Rewinds after peeking, so the chosen reader starts at the header.
            stream.Position = 0L;
            // Streams starting with this little-endian value go to the binary ResourceReader. All
            // others go to ResXResourceReader.
            if (magic == 0xBEEFCACE)
            {
                reader = new ResourceReader(stream);
            }
            else
            {
                reader = new ResXResourceReader(stream);
            }
        }
        // The returned set wraps the reader. The stream is not closed here.
        return new ResourceSet(reader);
    }
    public override string ToString()
    {
        if (assemblyPath == null)
        {
            // Formats use only the resource name when no path is set, or the path and the name
            // otherwise.
            return string.Format(StringTable.LookupString(-1936497378), (object)resourceName);
        }
        return string.Format(StringTable.LookupString(-1936661847), (object)assemblyPath, (object)this.resourceName);
    }
}
/// <summary>
/// The text is fixed at construction. GetDescription and ToString both return it unchanged,
/// including null.
/// </summary>
internal sealed class TextDocument2 : IDescribed
{
    private readonly string text;
    public TextDocument2(string text)
    {
        this.text = text;
    }
    public static TextDocument2 FromBytes(byte[] data)
    {
        // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET Core,
        // so the same bytes can decode differently across runtimes. Null data makes GetString
        // throw ArgumentNullException.
        Encoding encoding = Encoding.Default;
        return new TextDocument2(encoding.GetString(data));
    }
    public static TextDocument2 FromStream(Stream stream)
    {
        // Reads from the stream's current position to the end, and detects a byte order mark
        // before falling back to the default encoding. The reader is not disposed, so the stream
        // stays open for the caller.
        StreamReader reader = new StreamReader(stream, Encoding.Default);
        return new TextDocument2(reader.ReadToEnd());
    }
    [SpecialName]
    public string GetDescription()
    {
        return text;
    }
    public override string ToString()
    {
        return text;
    }
}

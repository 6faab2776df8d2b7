using System.IO;

/// <summary>
/// The part of StreamHelper that makes frames.
/// </summary>
internal sealed partial class StreamHelper
{
    /// <summary>
    /// A frame of the packed DIB at the stream's position (as the clipboard holds one), made a
    /// bitmap file and handed to the loader, or decoded by GDI+ when there is no loader.
    /// </summary>
    public static IImageFrame ReadDib(Stream stream, IImageLoader loader)
    {
        using (MemoryStream file = CreateBitmapFile(stream))
        {
            if (loader == null)
            {
                return ImageWrapper.FromBytes(file.ToArray());
            }
            return loader.ConvertStream(file, null, null, null, new object[0]);
        }
    }

    /// <summary>
    /// A frame of a DIB that comes in two blocks, its header and the rest (colour table and bits),
    /// as a clipboard may hand them.
    /// </summary>
    public static IImageFrame ReadFrame(Stream header, Stream rest, IImageLoader loader)
    {
        MemoryStream dib = new MemoryStream();
        header.CopyTo(dib);
        rest.CopyTo(dib);
        dib.Position = 0;
        return ReadDib(dib, loader);
    }
}

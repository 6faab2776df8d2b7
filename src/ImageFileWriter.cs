using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

/// <summary>
/// Writes an image to a file in the image's own format, or as PNG when that format has no
/// encoder (bitmaps in memory, icons and metafiles).
/// </summary>
internal sealed class ImageFileWriter : IDisposable
{
    private readonly Stream stream;

    public ImageFileWriter(string path)
    {
        stream = File.Create(path);
    }

    public void Write(Image image)
    {
        ImageFormat format = image.RawFormat;
        if (ImageFormat.MemoryBmp.Equals(format) || ImageFormat.Icon.Equals(format) || ImageFormat.Emf.Equals(format) || ImageFormat.Wmf.Equals(format))
        {
            format = ImageFormat.Png;
        }
        image.Save(stream, format);
    }

    public void Dispose()
    {
        stream.Dispose();
    }
}

using System.Drawing;
using System.IO;

/// <summary>
/// A frame over a System.Drawing image: a bitmap or a metafile, decoded by GDI+.
/// </summary>
internal sealed class ImageWrapper : ImageFrameBase
{
    /// <summary>
    /// Wraps the image, which the frame then owns and disposes.
    /// </summary>
    public ImageWrapper(Image image)
        : this(image, true)
    {
    }

    /// <summary>
    /// Wraps the image; the frame disposes it only when it owns it.
    /// </summary>
    public ImageWrapper(Image image, bool ownsImage)
        : base((short)0, null, image, null, ownsImage, false)
    {
    }

    private ImageWrapper(byte[] data)
        : base((short)0, null, null, data, true, false)
    {
    }

    /// <summary>
    /// A frame decoded from the bytes, which it keeps so it can write them back unchanged.
    /// </summary>
    public static IImageFrame FromBytes(byte[] data)
    {
        if (data == null)
        {
            return null;
        }
        ImageWrapper frame = new ImageWrapper(data);
        // Decoding now makes bytes GDI+ cannot read fail here rather than at first use.
        frame.GetThumbnail();
        return frame;
    }

    public static IImageFrame FromStream(Stream stream)
    {
        return FromStream(stream, null, null);
    }

    /// <summary>
    /// Reads the rest of the stream with progress reports; null when the reading is cancelled.
    /// </summary>
    public static IImageFrame FromStream(Stream stream, string fileName, ProcessCallback progress)
    {
        return FromBytes(FileUtilities.ReadStreamWithProgress(stream, fileName, progress));
    }
}

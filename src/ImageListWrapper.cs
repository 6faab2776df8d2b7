using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A frame over the images of an image list (a resource's ImageListStreamer), one page an image;
/// the first image is the frame's own.
/// </summary>
internal sealed class ImageListWrapper : ImageFrameBase
{
    private readonly ImageList list;

    public ImageListWrapper(ImageListStreamer streamer, bool ownsImage)
        : this(CreateList(streamer), ownsImage)
    {
    }

    private ImageListWrapper(ImageList list, bool ownsImage)
        : base((short)0, null, list.Images.Count > 0 ? list.Images[0] : null, null, ownsImage, false)
    {
        this.list = list;
    }

    private static ImageList CreateList(ImageListStreamer streamer)
    {
        ImageList list = new ImageList();
        list.ImageStream = streamer;
        return list;
    }

    protected override int GetFrameCount()
    {
        return list.Images.Count;
    }

    protected override IImageFrame CreateFrame(int index)
    {
        return new ImageWrapper(list.Images[index]);
    }
}

using ZenviNex;

/// <summary>
/// The frame's information, through the viewer's image information reader.
/// </summary>
internal sealed partial class FreeBitmap
{
    partial void AddFrameInfo(ImageInfoDataSet info)
    {
        ImageInfoExtractor.AddImageInfo(info, this);
    }
}

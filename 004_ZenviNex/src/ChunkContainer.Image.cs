/// <summary>
/// The frame of a RIFF container, through the frame reader of animated cursors.
/// </summary>
internal sealed partial class ChunkContainer
{
    /// <summary>
    /// The frame the file's chunks give: the first of them that decodes as an image, as the
    /// frames of an animated cursor do; null when none does.
    /// </summary>
    public IImageFrame GetImage()
    {
        foreach (DataBlock chunk in GetChunks())
        {
            IImageFrame frame = FrameSequence.CreateFrame(chunk as DataEntry);
            if (frame != null)
            {
                return frame;
            }
        }
        return null;
    }
}

using System;

using ZenviNex.FreeImageAPI;

/// <summary>
/// Writes the picture and the files chosen with it as the frames of an animation (an animated
/// GIF): the record's size is the animation's, its orientation the loop count and its model the
/// comment; each frame is placed at the record's offset and shown for its exposure in
/// milliseconds, with its quality, smoothing and format bytes as the frame's local-palette,
/// interlace and disposal flags (FreeImage's animation metadata).
/// </summary>
internal sealed class ExportAction : EncodeOperation
{
    private readonly ExportRecord record;

    public ExportAction(int format, IImageFrame frame, string name, string caption, string[] inputFiles, string path, ExportRecord record)
        : base(format, frame, name, caption, inputFiles, path)
    {
        this.record = record;
    }

    protected override FreeImageHelper.MultiPageWriter CreateWriter(string path, int format)
    {
        return new FreeImageHelper.MultiPageWriter(path, format, new FreeImageHelper.HandleCallback(WriteFrameTags), new FreeImageHelper.HandleCallback(WriteAnimationTags));
    }

    private void WriteAnimationTags(IntPtr dib)
    {
        FreeImageHelper.SetTagShort(dib, FREE_IMAGE_MDMODEL.FIMD_ANIMATION, "LogicalWidth", (short)record.Size.Width);
        FreeImageHelper.SetTagShort(dib, FREE_IMAGE_MDMODEL.FIMD_ANIMATION, "LogicalHeight", (short)record.Size.Height);
        FreeImageHelper.SetTagInt(dib, FREE_IMAGE_MDMODEL.FIMD_ANIMATION, "Loop", record.Orientation);
        if (record.Model != null)
        {
            FreeImageHelper.SetTagAscii(dib, FREE_IMAGE_MDMODEL.FIMD_COMMENTS, "Comment", record.Model);
        }
    }

    private void WriteFrameTags(IntPtr dib)
    {
        FreeImageHelper.SetTagShort(dib, FREE_IMAGE_MDMODEL.FIMD_ANIMATION, "FrameLeft", (short)record.OffsetX);
        FreeImageHelper.SetTagShort(dib, FREE_IMAGE_MDMODEL.FIMD_ANIMATION, "FrameTop", (short)record.OffsetY);
        FreeImageHelper.SetTagByte(dib, FREE_IMAGE_MDMODEL.FIMD_ANIMATION, "NoLocalPalette", record.Quality);
        FreeImageHelper.SetTagByte(dib, FREE_IMAGE_MDMODEL.FIMD_ANIMATION, "Interlaced", record.Smoothing);
        FreeImageHelper.SetTagInt(dib, FREE_IMAGE_MDMODEL.FIMD_ANIMATION, "FrameTime", record.Exposure);
        FreeImageHelper.SetTagByte(dib, FREE_IMAGE_MDMODEL.FIMD_ANIMATION, "DisposalMethod", record.Format);
    }
}

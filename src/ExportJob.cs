/*
 * Encodes a job's frame and targets through an FfmpegWriter at a stored quality level, with
 * optional media settings. Resolve writes the frame, runs PerformEach over the targets and checks
 * the output with Matches. Any failing step returns null. The label is used as the output path, or
 * a temporary file when it is null, and the temporary file is deleted in every case.
 */
using System.IO;

sealed class ExportJob : TaggedEntry
{
    private readonly int saveQuality = 0;

    /// <summary>
    /// Null when the six-argument constructor is used, and passed to the writer unchanged.
    /// </summary>
    private readonly MediaSettings mediaSettings;

    public ExportJob(int quality, 
        IImageFrame frame, string path, 
        string title, string[] extensions, string descrip, 
        MediaSettings settings) 
        : this(quality, frame, path, title, extensions, descrip)
    {
        // Runs after the chained constructor has set the quality and base state.
        this.mediaSettings = settings;
    }

    public ExportJob(int quality, 
        IImageFrame frame, string path, 
        string title, string[] extensions, string descrip) 
        : base(frame, path, title, extensions, descrip)
    {
        this.saveQuality = quality;
    }

    public int GetLevel()
    {
        return this.saveQuality;
    }

    protected override IImageLoader CreateDefaultFactory()
    {
        return ContextFactory.CreateLoader();
    }

    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        IImageFrame targetImage = null;

        string sourcePath = GetLabel();
        string tempFilePath = sourcePath;
        // Path.GetTempFileName creates an empty file, so one exists on disk before the writer
        // opens it.
        if (tempFilePath == null)
             tempFilePath = Path.GetTempFileName();

        try 
        {
            using (FfmpegHelper.FfmpegWriter writer = new FfmpegHelper.FfmpegWriter(
                tempFilePath, this.saveQuality, this.mediaSettings))
            {
                // Early returns still pass through the finally block, so the temporary file is
                // removed.
                if (!writer.WriteFrameCopy(GetFrame(), new PageCallback(HandleValidating)))
                    return null;

                if (!PerformEach(context, writer, GetTargets()))
                    return null;

                if (!writer.Matches(null, new PageCallback(HandleValidating)))
                    return null;
            }

            // The file is read back only once the writer is disposed, so its output is complete;
            // a cancelled job returns null.
            if (!GetEnabled())
                targetImage = VideoReader.FromFile(tempFilePath);
        }
        finally
        {
            // Tests sourcePath, so a path taken from the label is never deleted.
            if (sourcePath == null)
                FileUtilities.DeleteFileIfExists(tempFilePath);
        }

        return targetImage;
    }
}

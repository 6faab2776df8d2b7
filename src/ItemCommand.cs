using System.IO;

/// <summary>
/// Saves the frames of a picture, each as a file of its own in a folder, in the format of the save
/// dialog's filter (ImageUtilities.SaveImage); the files are named after the document with the
/// frame's number. The last file written is read back as the result. Its closing notice is raised
/// last in every case.
/// </summary>
internal sealed class ItemCommand : BatchCommand
{
    private readonly string folder;
    private readonly int format;
    private readonly int first;
    private readonly int last;

    /// <summary>
    /// Saves every frame.
    /// </summary>
    public ItemCommand(IImageFrame frame, string name, string caption, string folder, int format)
        : this(frame, name, caption, folder, format, 0, frame.GetFrameCount() - 1)
    {
    }

    /// <param name="first">The index of the first frame saved.</param>
    /// <param name="last">The index of the last frame saved.</param>
    public ItemCommand(IImageFrame frame, string name, string caption, string folder, int format, int first, int last)
        : base(frame, name, caption, null, false)
    {
        this.folder = folder;
        this.format = format;
        this.first = first;
        this.last = last;
    }

    /// <summary>
    /// Null when a frame cannot be saved or the command is cancelled; the files written stay.
    /// </summary>
    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        string baseName = Path.GetFileNameWithoutExtension(GetDisplayName());
        string extension = ImageUtilities.Names[format];
        string path = null;
        IImageFrame frame = GetFrame();
        for (int index = first; index <= last; index++)
        {
            if (GetEnabled())
            {
                return null;
            }
            path = Path.Combine(folder, Path.ChangeExtension(baseName + "-" + (index + 1), extension));
            using (IImageFrame page = frame.GetFrame(index))
            {
                if (page == null || !ImageUtilities.SaveImage(path, page, format))
                {
                    return null;
                }
            }
        }
        return path == null ? null : FreeBitmap.FromFile(path, true);
    }
}

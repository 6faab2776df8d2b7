/// <summary>
/// Writes the picture, then the files chosen with it, as the pages of one file in the format of the
/// save dialog's filter (FreeImage's multi-page writer: TIFF, GIF, ICO), and reads the file back.
/// </summary>
internal class EncodeOperation : TaggedEntry
{
    private readonly int format;

    /// <param name="format">The save dialog's filter index of the format.</param>
    /// <param name="path">The file written.</param>
    public EncodeOperation(int format, IImageFrame frame, string name, string caption, string[] inputFiles, string path)
        : base(frame, name, caption, inputFiles, path)
    {
        this.format = format;
    }

    protected virtual FreeImageHelper.MultiPageWriter CreateWriter(string path, int format)
    {
        return new FreeImageHelper.MultiPageWriter(path, format);
    }

    /// <summary>
    /// Null when a page is refused or the command is cancelled; the pages written stay in the file.
    /// </summary>
    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        using (FreeImageHelper.MultiPageWriter writer = CreateWriter(GetLabel(), format))
        {
            writer.OpenNew();
            if (!writer.Matches(GetFrame(), new PageCallback(HandleValidating)))
            {
                return null;
            }
            if (!PerformEach(context, writer, GetTargets()))
            {
                return null;
            }
        }
        return GetEnabled() ? null : FreeBitmap.FromFile(GetLabel(), true);
    }
}

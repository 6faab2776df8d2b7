/// <summary>
/// Writes the picture and the files chosen with it as the pages of a PDF file, its document
/// information (title, author, subject, keywords) taken from the four texts of the export dialog
/// when they are to be written, the creator being the program, and its passwords and permissions
/// from the display options; the file is read back.
/// </summary>
internal sealed class ExportRequest : TaggedEntry
{
    private readonly string title;
    private readonly string author;
    private readonly string subject;
    private readonly string keywords;
    private readonly string creator;
    private readonly DisplayOptions options;
    private readonly bool withInformation;

    public ExportRequest(IImageFrame frame, string name, string caption, string[] inputFiles, string path,
        string title, string author, string subject, string keywords, string creator, DisplayOptions options, bool withInformation)
        : base(frame, name, caption, inputFiles, path)
    {
        this.title = title;
        this.author = author;
        this.subject = subject;
        this.keywords = keywords;
        this.creator = creator;
        this.options = options;
        this.withInformation = withInformation;
    }

    /// <summary>
    /// Null when a page is refused or the command is cancelled; then no file is written.
    /// </summary>
    protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
    {
        using (PdfDocumentBuilder builder = withInformation
            ? new PdfDocumentBuilder(title, author, subject, keywords, creator, options)
            : new PdfDocumentBuilder(null, null, null, null, creator, options))
        {
            if (!builder.Matches(GetFrame(), new PageCallback(HandleValidating)))
            {
                return null;
            }
            if (!PerformEach(context, builder, GetTargets()) || GetEnabled())
            {
                return null;
            }
            builder.SaveToFile(GetLabel());
        }
        return PdfPageSource.CreateFromFile(GetLabel(), new ItemCallback(HandleStarting));
    }
}

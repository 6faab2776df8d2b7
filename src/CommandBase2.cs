/// <summary>
/// A command over a document: it loads the document's file through the document's file set and
/// loader.
/// </summary>
internal abstract class CommandBase2 : CommandBase
{
    private readonly ImageDocument document;

    /// <param name="mru">Whether the file goes into the recent files.</param>
    /// <param name="blackList">Whether a file that fails may be taken out of the recent files.</param>
    protected CommandBase2(ImageDocument document, bool mru, bool blackList)
        : base(document.GetFileSet(), document.GetFilePath(), document.GetDisplayName(), document.GetLoader(), mru, blackList)
    {
        this.document = document;
    }

    public ImageDocument GetDocument()
    {
        return document;
    }
}

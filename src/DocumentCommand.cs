/// <summary>
/// Loads a file into an open document: the file is queried from the file set through the loader
/// and raised as the result, for the document given.
/// </summary>
internal sealed class DocumentCommand : ExecutableBase
{
    private readonly ImageDocument document;

    public DocumentCommand(ImageDocument document, IFileSet fileSet, string path, string title, IImageLoader loader)
        : base(fileSet, path, path, title, loader, false, false)
    {
        this.document = document;
    }

    public ImageDocument GetDocument()
    {
        return document;
    }
}

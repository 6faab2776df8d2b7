/// <summary>
/// The local files: an item is a path, loaded by the loader given, or by the loader that opens a
/// file when none is given. Also holds the name lists that pick a text document for data no image
/// loader claims.
/// </summary>
internal sealed class ResourceLoader2 : FileSystemEntry
{
    /// <summary>
    /// Name endings of XML documents.
    /// </summary>
    public static readonly string[] MarkerNames = { ".xml", ".xsl", ".xslt", ".xsd", ".config", ".manifest", ".resx" };

    /// <summary>
    /// Name endings of plain-text documents.
    /// </summary>
    public static readonly string[] ReservedPaths = { ".txt", ".log", ".ini", ".inf", ".csv", ".cfg" };

    /// <summary>
    /// Beginnings of the names that text files go by without an ending.
    /// </summary>
    public static readonly string[] ExactFileNames = { "readme", "license", "copying", "changelog", "authors", "install" };

    public ResourceLoader2()
    {
    }

    public ResourceLoader2(string path)
        : base(path)
    {
    }

    protected override object Execute(string path, int index, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
    {
        if (loader == null)
        {
            loader = ContextFactory.CreateLoader();
        }
        return loader.ConvertFile(GetNameOf(path), callback, progress, new object[0]);
    }
}

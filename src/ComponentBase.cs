/// <summary>
/// An object embedded in the preview's rich text, made from a file, and its kind.
/// </summary>
internal abstract class ComponentBase
{
    private readonly string path;
    private readonly int kind;

    protected ComponentBase(string path, int kind)
    {
        this.path = path;
        this.kind = kind;
    }

    /// <summary>
    /// The file the object is made from.
    /// </summary>
    public string GetPath()
    {
        return path;
    }
}

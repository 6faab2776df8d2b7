/// <summary>
/// An object embedded in the clipboard's data (OLE), as OleHelper extracts it.
/// </summary>
internal sealed class DataObjectResult
{
    private readonly object value;

    public DataObjectResult(object value)
    {
        this.value = value;
    }
}

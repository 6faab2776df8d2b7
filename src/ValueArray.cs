/// <summary>
/// The items of a TWAIN enumeration with its current and default index.
/// </summary>
internal sealed class ValueArray
{
    private object[] items;
    private int currentIndex;
    private int defaultIndex;

    public object[] GetItems()
    {
        return items;
    }

    public void SetItems(object[] value)
    {
        items = value;
    }

    public void SetCurrentIndex(int value)
    {
        currentIndex = value;
    }

    public void SetDefaultIndex(int value)
    {
        defaultIndex = value;
    }
}

internal sealed class TextHolder : IRichEditCallback
{
    private readonly string _eventName;

    public TextHolder(string name)
    {
        _eventName = name;
    }

    public string Text()
    {
        return _eventName;
    }

    public override string ToString()
    {
        return _eventName;
    }

    /// <summary>
    /// Reports whether the editor may grow by asking the helper about the stored name; the size
    /// argument is not read.
    /// </summary>
    public bool TryResize(ZenviNex.OleHelper.IRichEditOle editor, ref System.Drawing.Size sizeAvail)
    {
        return ZenviNex.OleHelper.CanExpand(editor, _eventName);
    }
}

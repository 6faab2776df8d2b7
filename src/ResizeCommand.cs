/// <summary>
/// Opens another view of a document whose frame holds several streams or sheets (video and audio
/// streams, the sheets of a collection): the view at the sheet and page chosen, raised as the
/// result for the same document.
/// </summary>
internal sealed class ResizeCommand : CommandBase2
{
    private readonly int page;
    private readonly int sheet;

    public ResizeCommand(ImageDocument document, int page, int sheet)
        : base(document, false, false)
    {
        this.page = page;
        this.sheet = sheet;
    }

    /// <summary>
    /// False when the document's frame has no sheets or gives no view there.
    /// </summary>
    protected override bool ExecuteCommands(ZenviNex.ICustomContext context)
    {
        ISheetCollection sheets = GetDocument().GetFrame() as ISheetCollection;
        IImageFrame view = sheets == null ? null : sheets.GetImageAt(sheet, page);
        if (view == null)
        {
            return false;
        }
        RaiseCommandResult(new ZenviNex.CommandResultEventArgs(this, view));
        return true;
    }
}

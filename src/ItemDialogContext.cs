/// <summary>
/// The work of a progress dialog over an item command (the frames of a picture, each saved to a
/// file of its own): run as a command's is, closing the dialog when the command closes.
/// </summary>
internal sealed class ItemDialogContext : CommandDialogContext
{
    public ItemDialogContext(ProgressDialog dialog, ItemCommand command)
        : base(dialog, command)
    {
    }
}

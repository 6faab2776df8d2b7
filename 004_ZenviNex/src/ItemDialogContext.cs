/// <summary>
/// The work of a progress dialog over an item command (the frames or pages of an image, each
/// saved to a file): run as a command's is.
/// </summary>
internal sealed class ItemDialogContext : CommandDialogContext
{
    public ItemDialogContext(ProgressDialog dialog, ContextBase command)
        : base(dialog, command)
    {
    }
}

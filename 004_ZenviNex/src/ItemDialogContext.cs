using System.ComponentModel;

using ZenviNex;

/// <summary>
/// The work of a progress dialog over an item command (the frames of a picture, each saved to a
/// file of its own): run as a command's is, closing the dialog when the command completes.
/// </summary>
internal sealed class ItemDialogContext : CommandDialogContext
{
    private readonly ItemCommand item;

    public ItemDialogContext(ProgressDialog dialog, ItemCommand command)
        : base(dialog, command)
    {
        item = command;
    }

    protected override void AddHandlers()
    {
        item.AddResultHandler(new Command.CommandResultEventHandler(OnResult));
        item.AddExceptionHandler(new Command.CommandExceptionEventHandler(OnException));
        item.AddClosingHandler(new CancelEventHandler(OnClosing));
    }

    protected override void RemoveHandlers()
    {
        item.RemoveResultHandler(new Command.CommandResultEventHandler(OnResult));
        item.RemoveExceptionHandler(new Command.CommandExceptionEventHandler(OnException));
        item.RemoveClosingHandler(new CancelEventHandler(OnClosing));
    }
}

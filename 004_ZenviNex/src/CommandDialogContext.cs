using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// The work of a progress dialog: runs a command with the dialog's executor, counts the bytes of
/// the files it has done, asks for a password where a file needs one, keeps the last error as the
/// dialog's message, and closes the dialog when the command has closed: OK when it made its result
/// and was not cancelled. Cancel sets the command's cancel flag.
/// </summary>
internal class CommandDialogContext : BackgroundOperation
{
    private readonly ProgressDialog dialog;
    private readonly ImageCommand command;
    private bool succeeded;

    public CommandDialogContext(ProgressDialog dialog, ContextBase command)
        : this(dialog, (ImageCommand)command)
    {
    }

    protected CommandDialogContext(ProgressDialog dialog, ImageCommand command)
        : base(dialog)
    {
        this.dialog = dialog;
        this.command = command;
    }

    public override void Execute(CommandExecutor executor)
    {
        AddHandlers();
        executor.PrepareCommand(command);
        executor.ProcessQueue();
    }

    internal void Cancel()
    {
        command.SetEnabled(true);
    }

    protected override void ReleaseResources()
    {
        RemoveHandlers();
    }

    protected virtual void AddHandlers()
    {
        ContextBase context = (ContextBase)command;
        BatchCommand batch = command as BatchCommand;
        if (batch != null)
        {
            batch.AddProcessing(new CommandBase.StateChangedHandler(OnProcessing));
            batch.AddFinished(new CommandBase.SelectionChangedHandler(OnFinished));
        }
        context.AddResultHandler(new Command.CommandResultEventHandler(OnResult));
        context.AddExceptionHandler(new Command.CommandExceptionEventHandler(OnException));
        context.AddClosingHandler(new CancelEventHandler(OnClosing));
    }

    protected virtual void RemoveHandlers()
    {
        ContextBase context = (ContextBase)command;
        BatchCommand batch = command as BatchCommand;
        if (batch != null)
        {
            batch.RemoveProcessing(new CommandBase.StateChangedHandler(OnProcessing));
            batch.RemoveFinished(new CommandBase.SelectionChangedHandler(OnFinished));
        }
        context.RemoveResultHandler(new Command.CommandResultEventHandler(OnResult));
        context.RemoveExceptionHandler(new Command.CommandExceptionEventHandler(OnException));
        context.RemoveClosingHandler(new CancelEventHandler(OnClosing));
    }

    private void OnProcessing(object sender, CommandEventArgs e)
    {
        ConfirmProceed(e.GetProgress());
    }

    private void OnFinished(object sender, CommandArgs e)
    {
        ExtractionProgress progress = e.GetProgress();
        bytesDone += progress.GetBytesDone();
        if (progress.GetError() != null)
        {
            pendingMessage = progress.GetError().Message;
        }
    }

    protected void OnResult(object sender, CommandResultEventArgs e)
    {
        succeeded = e.Value != null;
    }

    protected void OnException(object sender, CommandExceptionEventArgs e)
    {
        pendingMessage = e.GetException().Message;
    }

    /// <summary>
    /// The command's last event; its Cancel tells whether the command was cancelled.
    /// </summary>
    protected void OnClosing(object sender, CancelEventArgs e)
    {
        dialog.Finish(succeeded && !e.Cancel ? DialogResult.OK : DialogResult.Cancel);
    }
}

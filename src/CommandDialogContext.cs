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
    private readonly ContextBase command;
    private bool succeeded;

    public CommandDialogContext(ProgressDialog dialog, ContextBase command)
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

    private void AddHandlers()
    {
        BatchCommand batch = command as BatchCommand;
        if (batch != null)
        {
            batch.AddProcessing(new CommandBase.StateChangedHandler(OnProcessing));
            batch.AddFinished(new CommandBase.SelectionChangedHandler(OnFinished));
        }
        command.AddResultHandler(new Command.CommandResultEventHandler(OnResult));
        command.AddExceptionHandler(new Command.CommandExceptionEventHandler(OnException));
        command.AddClosingHandler(new CancelEventHandler(OnClosing));
    }

    private void RemoveHandlers()
    {
        BatchCommand batch = command as BatchCommand;
        if (batch != null)
        {
            batch.RemoveProcessing(new CommandBase.StateChangedHandler(OnProcessing));
            batch.RemoveFinished(new CommandBase.SelectionChangedHandler(OnFinished));
        }
        command.RemoveResultHandler(new Command.CommandResultEventHandler(OnResult));
        command.RemoveExceptionHandler(new Command.CommandExceptionEventHandler(OnException));
        command.RemoveClosingHandler(new CancelEventHandler(OnClosing));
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

    private void OnResult(object sender, CommandResultEventArgs e)
    {
        succeeded = e.Value != null;
    }

    private void OnException(object sender, CommandExceptionEventArgs e)
    {
        pendingMessage = e.GetException().Message;
    }

    /// <summary>
    /// The command's last event; its Cancel tells whether the command was cancelled.
    /// </summary>
    private void OnClosing(object sender, CancelEventArgs e)
    {
        dialog.Finish(succeeded && !e.Cancel ? DialogResult.OK : DialogResult.Cancel);
    }
}

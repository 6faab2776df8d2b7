using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZenviNex;

/// <summary>
/// The work of a progress dialog: runs a command with the dialog's executor, counts the bytes of
/// the files it has done, asks for a password where a file needs one, keeps the last error as the
/// dialog's message, stops the command when Cancel was pressed, and closes the dialog when the
/// command has closed (OK when it made its result).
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
        BatchCommand batch = command as BatchCommand;
        if (batch != null)
        {
            batch.AddProcessing(new CommandBase.StateChangedHandler(OnProcessing));
            batch.AddFinished(new CommandBase.SelectionChangedHandler(OnFinished));
        }
        command.AddResultHandler(new Command.CommandResultEventHandler(OnResult));
        command.AddExceptionHandler(new Command.CommandExceptionEventHandler(OnException));
        command.AddClosingHandler(new CancelEventHandler(OnClosing));
        executor.PrepareCommand(command);
        executor.ProcessQueue();
    }

    protected override void ReleaseResources()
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
        if (dialog.IsCancelled())
        {
            command.SetEnabled(true);
        }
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

    private void OnClosing(object sender, CancelEventArgs e)
    {
        dialog.Finish(succeeded ? DialogResult.OK : DialogResult.Cancel);
    }
}

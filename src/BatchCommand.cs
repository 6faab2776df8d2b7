/*
 * Runs one EntryCommand per path and re-raises each command's processing, finished, validating and
 * exception events as its own, with itself as sender. PerformEach builds a single file set and
 * loader for the whole call, attaches forwarding handlers to each command before running it, and
 * stops at the first command whose Perform returns false. Whenever GetEnabled() returns true, the
 * handlers mark the passing progress or details as cancelled before re-raising, and PerformEach
 * returns false before starting the next path. A command's handlers are removed only when that
 * command raises its cancel event.
 */
using System;
using System.ComponentModel;

using ZenviNex;

/// <summary>
/// Runs a command on each of a set of input files and forwards the events raised
/// while the files are processed.
/// </summary>
internal abstract class BatchCommand : ContextBase
{
    /// <summary>
    /// Passed unchanged to every EntryCommand that PerformEach creates.
    /// </summary>
    private readonly bool isSilent;

    /// <summary>
    /// Stored as given; GetTargets returns this same array reference, so callers see and can change
    /// the batch's own array.
    /// </summary>
    private string[] inputFiles;

    /// <summary>
    /// Subscriber lists for the re-raised events; each stays null until a handler is added, which
    /// the Raise methods check for.
    /// </summary>
    private CommandBase.StateChangedHandler processing;
    private CommandBase.SelectionChangedHandler finished;
    private BatchEventHandler validating;

    public BatchCommand(IImageFrame frame, string executable, string argument, string[] inputFiles, bool isSilent) : base(frame, executable, argument)
    {
        this.isSilent = isSilent;
        this.inputFiles = inputFiles;
    }

    /// <summary>
    /// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
    /// handler when the delegate field is replaced.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddProcessing(CommandBase.StateChangedHandler handler)
    {
        processing = (CommandBase.StateChangedHandler)System.Delegate.Combine(processing, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveProcessing(CommandBase.StateChangedHandler handler)
    {
        processing = (CommandBase.StateChangedHandler)System.Delegate.Remove(processing, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddFinished(CommandBase.SelectionChangedHandler handler)
    {
        finished = (CommandBase.SelectionChangedHandler)System.Delegate.Combine(finished, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveFinished(CommandBase.SelectionChangedHandler handler)
    {
        finished = (CommandBase.SelectionChangedHandler)System.Delegate.Remove(finished, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddValidating(BatchEventHandler handler)
    {
        validating = (BatchEventHandler)System.Delegate.Combine(validating, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveValidating(BatchEventHandler handler)
    {
        validating = (BatchEventHandler)System.Delegate.Remove(validating, handler);
    }

    public string[] GetTargets()
    {
        return inputFiles;
    }

    public void SetTargets(string[] value)
    {
        inputFiles = value;
    }

    /// <summary>
    /// Performs a command on each of the specified paths.
    /// </summary>
    protected virtual bool PerformEach(ICustomContext context, IItemFilter filter, string[] paths)
    {
        // A null path list counts as success with nothing run; an empty array also returns true
        // because the loop never executes.
        if (paths == null)
        {
            return true;
        }

        // The same file set and loader are shared by every command created in this call.
        IFileSet files = new ResourceLoader2();
        IImageLoader loader = CreateDefaultFactory();

        foreach (string path in paths)
        {
            // Checked before each path, so a true result ends the batch with false before the next
            // command is created.
            if (GetEnabled())
            {
                return false;
            }

            EntryCommand cmd = new EntryCommand(files, path, path, GetDisplayName(), loader, filter, isSilent);

            // Handlers are attached before Perform so events raised while the command runs reach
            // this batch's subscribers.
            AttachHandlers(cmd);

            // The first failing command ends the batch: with paths {a, b, c}, if b fails then c is
            // never created and false is returned.
            if (!cmd.Perform(context))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Called once per PerformEach call; override to give all commands in a batch a different
    /// loader.
    /// </summary>
    protected virtual IImageLoader CreateDefaultFactory()
    {
        return ContextFactory.CreateLoader();
    }

    protected virtual void HandleStarting(FileEventArgs e)
    {
        // When GetEnabled() is true, the progress is marked both cancelled and not to continue
        // before subscribers see it.
        if (GetEnabled())
        {
            e.Cancel = true;
            e.SetContinue(false);
        }

        // Wraps the raw progress with this batch as source, whereas ForwardProcessing passes the
        // command's own args on unchanged.
        RaiseProcessing(new CommandEventArgs(this, e));
    }

    protected virtual void HandleFinished(ExtractionProgress e)
    {
        if (GetEnabled())
        {
            e.Cancel = true;
            e.SetContinue(false);
        }

        RaiseFinished(new CommandArgs(this, e));
    }

    private void AttachHandlers(EntryCommand command)
    {
        command.AddProcessing(new CommandBase.StateChangedHandler(ForwardProcessing));
        command.AddFinished(new CommandBase.SelectionChangedHandler(ForwardFinished));
        command.AddExceptionHandler(new ZenviNex.Command.CommandExceptionEventHandler(HandleCommandException));
        command.AddCancelHandler(new CancelEventHandler(DetachCommand));
        command.AddValidating(new EntryCommand.ValidatingHandler(ForwardValidating));
    }

    private void DetachHandlers(EntryCommand command)
    {
        // Fresh delegates match the ones added in AttachHandlers because delegate equality
        // compares target and method, so each Remove drops the earlier handler.
        command.RemoveProcessing(new CommandBase.StateChangedHandler(ForwardProcessing));
        command.RemoveFinished(new CommandBase.SelectionChangedHandler(ForwardFinished));
        command.RemoveExceptionHandler(new ZenviNex.Command.CommandExceptionEventHandler(HandleCommandException));
        command.RemoveCancelHandler(new CancelEventHandler(DetachCommand));
        command.RemoveValidating(new EntryCommand.ValidatingHandler(ForwardValidating));
    }

    protected virtual void ForwardProcessing(object sender, CommandEventArgs e)
    {
        if (GetEnabled())
        {
            FileEventArgs args = e.GetProgress();
            args.Cancel = true;
            args.SetContinue(false);
        }

        RaiseProcessing(e);
    }

    protected virtual void ForwardFinished(object sender, CommandArgs e)
    {
        if (GetEnabled())
        {
            ExtractionProgress progress = e.GetProgress();
            progress.Cancel = true;
            progress.SetContinue(false);
        }

        RaiseFinished(e);
    }

    protected virtual void HandleCommandException(object sender, CommandExceptionEventArgs e)
    {
        // Cancel is cleared before subscribers run, so they must set it again to request
        // cancellation.
        e.Cancel = false;
        RaiseException(e);
    }

    protected virtual void DetachCommand(object sender, CancelEventArgs e)
    {
        // Runs when the command raises its cancel event, which is the only point where its
        // forwarding handlers are removed.
        DetachHandlers(sender as EntryCommand);
    }

    protected virtual void ForwardValidating(object sender, ResourceStatusEventArgs e)
    {
        if (GetEnabled())
        {
            // Validation only sets Cancel, with no SetContinue call as in the progress handlers.
            CancelEventDetails details = e.GetSender();
            details.Cancel = true;
        }

        RaiseValidating(e);
    }

    protected virtual void HandleValidating(CancelEventDetails e)
    {
        if (GetEnabled())
        {
            e.Cancel = true;
        }

        RaiseValidating(new ResourceStatusEventArgs(this, e));
    }

    protected virtual void RaiseProcessing(CommandEventArgs e)
    {
        // Raised with this batch as sender, so subscribers see the batch rather than the
        // individual EntryCommand.
        processing?.Invoke(this, e);
    }

    protected virtual void RaiseFinished(CommandArgs e)
    {
        finished?.Invoke(this, e);
    }

    protected virtual void RaiseValidating(ResourceStatusEventArgs e)
    {
        validating?.Invoke(this, e);
    }

    public delegate void BatchEventHandler(object sender, ResourceStatusEventArgs e);
}

/*
 * Wraps a file-set filter as a command and turns its run into a series of notifications. Perform
 * calls PerformCommand, which hands the stored parameter and two callbacks to the file set's
 * Filter; the filter calls back for each item and for progress, and each callback can be
 * pre-cancelled before handlers see it. The returned set goes to result handlers and an exception
 * goes to exception handlers, while cancel handlers get the last word on the outcome. The handler
 * lists are private delegate fields changed only through the synchronized Add and Remove pairs.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using ZenviNex;

#region CommandRunner Class

/// <summary>
/// Runs a filter over a file set and reports its progress to the registered handlers.
/// </summary>
internal sealed class CommandRunner : ImageCommand
{
    public delegate void ExecutingHandler(CommandRunner sender, FileEventArgs e);

    public delegate void ConfirmingHandler(CommandRunner sender, ExtractionProgress e);

    /// <summary>
    /// Set whose Filter does the work. It is not checked for null: a null set makes PerformCommand
    /// throw, and Perform reports that through the exception handlers.
    /// </summary>
    private readonly IFileSet fileSet;

    private readonly object parameter;

    #region Constructors and Destructor

    public CommandRunner(IFileSet fileSet, object parameter)
    {
        this.fileSet = fileSet;
        this.parameter = parameter;
    }

    #endregion

    #region Command Members

    private ExecutingHandler executingHandler;
    private ConfirmingHandler confirmingHandler;
    private ZenviNex.Command.CommandExceptionEventHandler executeExceptionEvent;
    private ZenviNex.Command.CommandResultEventHandler commandExecutedEvent;
    private CancelEventHandler commandExecutingEvent;

    /// <summary>
    /// Synchronized locks on this instance, so concurrent adds and removes on any handler list do
    /// not lose each other's changes; the Raise methods read the fields without that lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddExecutingHandler(ExecutingHandler value)
    {
        executingHandler += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveExecutingHandler(ExecutingHandler value)
    {
        executingHandler -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddConfirmingHandler(ConfirmingHandler value)
    {
        confirmingHandler += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveConfirmingHandler(ConfirmingHandler value)
    {
        confirmingHandler -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddExceptionHandler(ZenviNex.Command.CommandExceptionEventHandler value)
    {
        executeExceptionEvent += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveExceptionHandler(ZenviNex.Command.CommandExceptionEventHandler value)
    {
        executeExceptionEvent -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddResultHandler(ZenviNex.Command.CommandResultEventHandler value)
    {
        commandExecutedEvent += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveResultHandler(ZenviNex.Command.CommandResultEventHandler value)
    {
        commandExecutedEvent -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddCancelHandler(CancelEventHandler value)
    {
        commandExecutingEvent += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveCancelHandler(CancelEventHandler value)
    {
        commandExecutingEvent -= value;
    }

    /// <summary>
    /// The outcome is true only when filtering and the result handlers finish without throwing.
    /// After an exception it is the inverse of the Cancel flag the exception handlers leave. The
    /// finally block then passes the outcome to the cancel handlers as an initial Cancel, false for
    /// success. Their final Cancel decides the return value, so they can turn a failure into
    /// success or the reverse.
    /// </summary>
    public override bool Perform(ICustomContext context)
    {
        bool success = false;

        try
        {
            IFileSet result = PerformCommand(context);

            if (commandExecutedEvent != null)
            {
                commandExecutedEvent(this, new CommandResultEventArgs(this, result));
            }

            success = true;
        }
        catch (Exception ex)
        {
            CommandExceptionEventArgs e = new CommandExceptionEventArgs(this, ex, true);

            RaiseException(e);

            success = !e.Cancel;
        }
        finally
        {
            System.ComponentModel.CancelEventArgs e =
                new System.ComponentModel.CancelEventArgs(!success);

            OnCommandExecuted(e);

            success = !e.Cancel;
        }

        return success;
    }

    protected IFileSet PerformCommand(ICustomContext context)
    {
        // The new callbacks wrap RaiseExecuting for each item and RaiseConfirming for progress, so
        // this command's handlers are notified while filtering runs.
        return fileSet.Filter(parameter, new ItemCallback(RaiseExecuting),
            new ProcessCallback(RaiseConfirming));
    }

    #region Command Members Helper Methods

    /// <summary>
    /// When GetEnabled returns true, the progress is marked cancelled and told not to continue
    /// before any handler runs, so a handler can still reset it. With no handlers the cancellation
    /// stands.
    /// </summary>
    protected void RaiseConfirming(ExtractionProgress e)
    {
        if (GetEnabled())
        {
            e.Cancel = true;
            e.SetContinue(false);
        }

        if (confirmingHandler != null)
        {
            confirmingHandler(this, e);
        }
    }

    /// <summary>
    /// Same rule as RaiseConfirming, applied to each item the filter visits.
    /// </summary>
    protected void RaiseExecuting(FileEventArgs e)
    {
        if (GetEnabled())
        {
            e.Cancel = true;
            e.SetContinue(false);
        }

        if (executingHandler != null)
        {
            executingHandler(this, e);
        }
    }

    protected void RaiseException(CommandExceptionEventArgs e)
    {
        if (this.executeExceptionEvent != null)
        {
            this.executeExceptionEvent(this, e);
        }
    }

    protected void OnCommandExecuted(CancelEventArgs e)
    {
        if (commandExecutingEvent != null)
        {
            commandExecutingEvent(this, e);
        }
    }

    #endregion

    #endregion

    #region Operations

    public IFileSet GetExecutor()
    {
        return fileSet;
    }

    public object GetTarget()
    {
        return parameter;
    }

    #endregion
}

#endregion

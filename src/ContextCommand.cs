/*
 * Fetches a subset of the file set it was built with, reports it through a result event, and turns
 * any exception into an exception event. Perform raises a cancel event in its finally block on
 * every run, and the Cancel flag its handlers leave alone decides the return value. That flag
 * starts as the inverse of whether the work, or the exception handlers, counted as success.
 * Handler lists are changed under a lock on the instance.
 */
using System;
using System.ComponentModel;

using ZenviNex;

/// <summary>
/// A command which returns the subset of a file set as its result.
/// </summary>
internal sealed class ContextCommand : ImageCommand
{
    private readonly IFileSet fileSet;
    /// <summary>
    /// Opaque value handed back unchanged by GetTag; Perform does not use it.
    /// </summary>
    private readonly object tag;

    private ZenviNex.Command.CommandExceptionEventHandler commandException;
    private ZenviNex.Command.CommandResultEventHandler commandResult;
    private CancelEventHandler commandCancel;

    public ContextCommand(IFileSet fileSet, object tag)
    {
        this.fileSet = fileSet;
        this.tag = tag;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddExceptionHandler(ZenviNex.Command.CommandExceptionEventHandler handler)
    {
        commandException = (ZenviNex.Command.CommandExceptionEventHandler)System.Delegate.Combine(commandException, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveExceptionHandler(ZenviNex.Command.CommandExceptionEventHandler handler)
    {
        commandException = (ZenviNex.Command.CommandExceptionEventHandler)System.Delegate.Remove(commandException, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddResultHandler(ZenviNex.Command.CommandResultEventHandler handler)
    {
        commandResult = (ZenviNex.Command.CommandResultEventHandler)System.Delegate.Combine(commandResult, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveResultHandler(ZenviNex.Command.CommandResultEventHandler handler)
    {
        commandResult = (ZenviNex.Command.CommandResultEventHandler)System.Delegate.Remove(commandResult, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddCancelHandler(CancelEventHandler handler)
    {
        commandCancel = (CancelEventHandler)System.Delegate.Combine(commandCancel, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveCancelHandler(CancelEventHandler handler)
    {
        commandCancel = (CancelEventHandler)System.Delegate.Remove(commandCancel, handler);
    }

    public override bool Perform(ICustomContext context)
    {
        bool succeeded = false;
        try
        {
            IFileSet result = CreateResult(context);

            // CreateResult runs even with no result subscribers; exceptions thrown by subscribers
            // are caught below and reported like failures of CreateResult.
            if (commandResult != null)
            {
                commandResult.Invoke(this, new CommandResultEventArgs(this, result));
            }

            succeeded = true;
        }
        catch (Exception ex)
        {
            // After an exception, success depends on Cancel once the exception handlers have run:
            // if they leave it true, the command counts as failed.
            CommandExceptionEventArgs args = new CommandExceptionEventArgs(this, ex, true);
            RaiseException(args);
            succeeded = !args.Cancel;
        }
        finally
        {
            // Cancel starts true after a failure and false after a success, and cancel handlers
            // may flip it. Example: CreateResult throws, the exception handlers leave Cancel true,
            // so cancelArgs starts true; if a cancel handler sets it false, Perform returns true.
            CancelEventArgs cancelArgs = new CancelEventArgs(!succeeded);
            RaiseCancel(cancelArgs);
            succeeded = !cancelArgs.Cancel;
        }
        return succeeded;
    }

    /// <summary>
    /// Returns the subset of the file set as the command result.
    /// </summary>
    protected IFileSet CreateResult(ICustomContext context)
    {
        // The context argument is ignored; the result is whatever GetSubset returns on each call.
        return fileSet.GetSubset();
    }

    private void RaiseException(CommandExceptionEventArgs e)
    {
        commandException?.Invoke(this, e);
    }

    private void RaiseCancel(CancelEventArgs e)
    {
        commandCancel?.Invoke(this, e);
    }

    public IFileSet GetResultFactory()
    {
        // Returns the whole file set, not the subset that Perform reports.
        return fileSet;
    }

    public object GetTag()
    {
        return tag;
    }
}

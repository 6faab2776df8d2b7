using System;
using System.ComponentModel;

using ZenviNex;

/// <summary>
/// A command that makes a new frame from a source frame. Perform raises Validating first (a
/// listener may cancel), then the result or the exception, and Closing last in every case. The
/// enabled flag of ImageCommand is its cancel flag: once set, the command stops.
/// </summary>
internal abstract class ContextBase : ImageCommand
{
    private readonly IImageFrame frame;
    private readonly string name;
    private readonly string caption;

    private CommandResultEventHandler resultHandlers;
    private CommandExceptionEventHandler exceptionHandlers;
    private CancelEventHandler validatingHandlers;
    private CancelEventHandler closingHandlers;

    /// <param name="frame">The source frame.</param>
    /// <param name="name">The name shown while the command runs, as the document's file name.</param>
    /// <param name="caption">The caption of the command's messages.</param>
    protected ContextBase(IImageFrame frame, string name, string caption)
    {
        this.frame = frame;
        this.name = name;
        this.caption = caption;
    }

    /// <summary>
    /// Makes the new frame; null when nothing was made.
    /// </summary>
    protected abstract IImageFrame Resolve(ICustomContext context);

    /// <returns>true when a frame was made.</returns>
    public override bool Perform(ICustomContext context)
    {
        try
        {
            CancelEventArgs validating = new CancelEventArgs(GetEnabled());
            RaiseValidating(validating);
            if (validating.Cancel)
            {
                SetEnabled(true);
                return false;
            }
            IImageFrame result;
            try
            {
                result = Resolve(context);
            }
            catch (Exception ex)
            {
                // A listener that sets Cancel stops the rest of the work.
                RaiseException(new CommandExceptionEventArgs(this, ex, GetEnabled()));
                return false;
            }
            RaiseResult(new CommandResultEventArgs(this, result));
            return result != null;
        }
        finally
        {
            RaiseClosing(new CancelEventArgs(GetEnabled()));
        }
    }

    protected IImageFrame GetFrame()
    {
        return frame;
    }

    public string GetDisplayName()
    {
        return name;
    }

    public string GetCaption()
    {
        return caption;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddResultHandler(CommandResultEventHandler handler)
    {
        resultHandlers = (CommandResultEventHandler)Delegate.Combine(resultHandlers, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveResultHandler(CommandResultEventHandler handler)
    {
        resultHandlers = (CommandResultEventHandler)Delegate.Remove(resultHandlers, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddExceptionHandler(CommandExceptionEventHandler handler)
    {
        exceptionHandlers = (CommandExceptionEventHandler)Delegate.Combine(exceptionHandlers, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveExceptionHandler(CommandExceptionEventHandler handler)
    {
        exceptionHandlers = (CommandExceptionEventHandler)Delegate.Remove(exceptionHandlers, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddValidatingHandler(CancelEventHandler handler)
    {
        validatingHandlers = (CancelEventHandler)Delegate.Combine(validatingHandlers, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveValidatingHandler(CancelEventHandler handler)
    {
        validatingHandlers = (CancelEventHandler)Delegate.Remove(validatingHandlers, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddClosingHandler(CancelEventHandler handler)
    {
        closingHandlers = (CancelEventHandler)Delegate.Combine(closingHandlers, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveClosingHandler(CancelEventHandler handler)
    {
        closingHandlers = (CancelEventHandler)Delegate.Remove(closingHandlers, handler);
    }

    protected virtual void RaiseResult(CommandResultEventArgs e)
    {
        resultHandlers?.Invoke(this, e);
    }

    /// <summary>
    /// A listener that sets Cancel cancels this command too.
    /// </summary>
    protected virtual void RaiseException(CommandExceptionEventArgs e)
    {
        exceptionHandlers?.Invoke(this, e);
        if (e.Cancel)
        {
            SetEnabled(true);
        }
    }

    protected virtual void RaiseValidating(CancelEventArgs e)
    {
        validatingHandlers?.Invoke(this, e);
    }

    protected virtual void RaiseClosing(CancelEventArgs e)
    {
        closingHandlers?.Invoke(this, e);
    }
}

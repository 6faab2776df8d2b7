using System.ComponentModel;

using ZenviNex;

/// <summary>
/// One file of a BatchCommand: loads the file through the file set and the loader, and hands the
/// frame to the batch's filter (the writer of the batch's output). The listeners are kept as in
/// BatchCommand: item progress, overall progress, exceptions, the closing notice (the batch's
/// cancel handler) and the filter's page notices.
/// </summary>
internal sealed class EntryCommand : CommandBase
{
    public delegate void ValidatingHandler(object sender, ResourceStatusEventArgs e);

    private readonly IItemFilter filter;
    private ValidatingHandler validating;

    /// <param name="name">The file's name; the item is the path the file set opens.</param>
    /// <param name="silent">The batch's silent mode; the file's notices go through the batch.</param>
    public EntryCommand(IFileSet fileSet, object item, string name, string title, IImageLoader loader, IItemFilter filter, bool silent)
        : base(fileSet, item, title, loader, false, false)
    {
        this.filter = filter;
    }

    public void AddProcessing(StateChangedHandler handler) { StateChanged += handler; }
    public void RemoveProcessing(StateChangedHandler handler) { StateChanged -= handler; }
    public void AddFinished(SelectionChangedHandler handler) { SelectionChanged += handler; }
    public void RemoveFinished(SelectionChangedHandler handler) { SelectionChanged -= handler; }
    public void AddExceptionHandler(Command.CommandExceptionEventHandler handler) { ErrorRaised += handler; }
    public void RemoveExceptionHandler(Command.CommandExceptionEventHandler handler) { ErrorRaised -= handler; }
    public void AddCancelHandler(CancelEventHandler handler) { Closing += handler; }
    public void RemoveCancelHandler(CancelEventHandler handler) { Closing -= handler; }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddValidating(ValidatingHandler handler)
    {
        validating = (ValidatingHandler)System.Delegate.Combine(validating, handler);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveValidating(ValidatingHandler handler)
    {
        validating = (ValidatingHandler)System.Delegate.Remove(validating, handler);
    }

    /// <summary>
    /// False when the file gives no frame, the filter refuses it, or the command is cancelled.
    /// </summary>
    protected override bool ExecuteCommands(ICustomContext context)
    {
        IFileSet fileSet = GetFileSet();
        fileSet.Refresh();
        IImageFrame frame = fileSet.Query(GetFileName(), 0, GetImageLoader(), new ItemCallback(HandleStarting), new ProcessCallback(HandleFinished)) as IImageFrame;
        if (frame == null || GetEnabled())
        {
            return false;
        }
        using (frame)
        {
            return filter.Matches(frame, new PageCallback(HandleValidating));
        }
    }

    private void HandleValidating(CancelEventDetails e)
    {
        if (GetEnabled())
        {
            e.Cancel = true;
        }
        validating?.Invoke(this, new ResourceStatusEventArgs(this, e));
    }
}

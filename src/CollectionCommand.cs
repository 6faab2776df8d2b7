using System.Collections;
using System.ComponentModel;

using ZenviNex;

/// <summary>
/// Loads the entries chosen in the browse dialog from their file set (a folder, an archive, a disk
/// image), one sub-task after another, and passes the sub-tasks' events on to its own listeners:
/// each entry loaded reaches them as a result of its ExecutableBase, to open in a tab of its own.
/// </summary>
internal sealed class CollectionCommand : CommandBase
{
    private readonly ICollection items;

    /// <param name="items">The entries, as the file set names them.</param>
    /// <param name="source">The file the file set reads, or null.</param>
    public CollectionCommand(IFileSet fileSet, ICollection items, string source, string title, IImageLoader loader)
        : base(fileSet, source, title, loader, false, false)
    {
        this.items = items;
    }

    /// <summary>
    /// Null or no entries count as success. The run stops with false when it is cancelled before
    /// an entry or when an entry fails.
    /// </summary>
    protected override bool ExecuteCommands(ICustomContext context)
    {
        if (items == null)
        {
            return true;
        }
        IFileSet fileSet = GetFileSet();
        foreach (object item in items)
        {
            if (GetEnabled())
            {
                return false;
            }
            ExecutableBase task = new ExecutableBase(fileSet, item, fileSet.GetPathOf(item), GetTitle(), GetImageLoader(), false, false);
            task.StateChanged += new StateChangedHandler(OnItemStarting);
            task.SelectionChanged += new SelectionChangedHandler(OnItemFinished);
            task.ResultReady += new CommandResultEventHandler(OnItemResult);
            task.ErrorRaised += new CommandExceptionEventHandler(OnItemException);
            task.Closing += new CancelEventHandler(OnItemClosing);
            if (!task.Perform(context))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The sub-task's notices are passed on as they are; once this command is cancelled, the
    /// entry is cancelled and marked as failed first.
    /// </summary>
    private void OnItemStarting(object sender, CommandEventArgs e)
    {
        if (GetEnabled())
        {
            e.GetProgress().Cancel = true;
            e.GetProgress().SetContinue(false);
        }
        RaiseStateChanged(e);
    }

    private void OnItemFinished(object sender, CommandArgs e)
    {
        if (GetEnabled())
        {
            e.GetProgress().Cancel = true;
            e.GetProgress().SetContinue(false);
        }
        RaiseSelectionChanged(e);
    }

    private void OnItemResult(object sender, CommandResultEventArgs e)
    {
        RaiseCommandResult(e);
    }

    private void OnItemException(object sender, CommandExceptionEventArgs e)
    {
        RaiseCommandException(e);
    }

    /// <summary>
    /// Unhooks the sub-task once it is done.
    /// </summary>
    private void OnItemClosing(object sender, CancelEventArgs e)
    {
        ExecutableBase task = (ExecutableBase)sender;
        task.StateChanged -= new StateChangedHandler(OnItemStarting);
        task.SelectionChanged -= new SelectionChangedHandler(OnItemFinished);
        task.ResultReady -= new CommandResultEventHandler(OnItemResult);
        task.ErrorRaised -= new CommandExceptionEventHandler(OnItemException);
        task.Closing -= new CancelEventHandler(OnItemClosing);
    }
}

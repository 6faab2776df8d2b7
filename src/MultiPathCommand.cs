/*
 * Runs one child command per selected path, in array order, on the same context, and passes each
 * child's events on to this command's own listeners. Each child is an ExecutableBase built from
 * this command's file set, title, image loader and flags, with the path given as both of its path
 * arguments. Handlers are attached before each child runs and detached when that child raises
 * Closing. The batch stops early, returning false, if GetEnabled() returns true or a child's
 * Perform returns false.
 */
using System;
using System.ComponentModel;

using ZenviNex;

internal sealed class MultiPathCommand : CommandBase
{
    /// <summary>
    /// Holds the array reference passed to the constructor; GetPaths returns that same reference.
    /// </summary>
    private readonly string[] m_selectedPaths;
    /// <summary>
    /// Counts the paths still to start after the current one, and is read by OnCommandException.
    /// With 3 paths it becomes 2, 1, then 0 as each child starts, so only the last child's errors
    /// see 0.
    /// </summary>
    private int m_attemptCount;

    #region Constructors;

    /// <summary>
    /// The base receives null for its single path because this command keeps its own path list.
    /// </summary>
    public MultiPathCommand(
        IFileSet pHandler,
        string[] selectedPaths,
        string taskName,
        IImageLoader pLoader,
        bool pSubFolders,
        bool showIcon)
          : base(pHandler, null, taskName, pLoader, 
        pSubFolders, showIcon)
    {
        m_selectedPaths = selectedPaths;
    }

    #endregion
    
    protected override bool ExecuteCommands(ICustomContext context)
    {
        // A null or empty selection counts as success and runs no child.
        if (m_selectedPaths == null)
        {
            return true;
        }
        if (m_selectedPaths.Length <= 0)
        {
            return true;
        }
        m_attemptCount =  m_selectedPaths.Length;

        foreach (string path in m_selectedPaths)
        {
            // This is checked before every child, so a true result ends the batch with failure and
            // leaves the remaining paths unrun.
            if (GetEnabled())
            {
                return false;
            }
            // The count drops before the child runs, so it excludes the current path.
            m_attemptCount--;

            ExecutableBase task = new ExecutableBase(
                GetFileSet(),
                path,
                path,
                GetTitle(),
                GetImageLoader(),
                IsMru(),
                HasBlackListBehavior());

            // Handlers are attached before Perform so that events raised during the run reach this
            // command's listeners.
            ConfigTask( task ) ;

            // The first failing child ends the loop, and later paths are skipped.
            if (!task.Perform(context))
            {
                return false;
            }
        }

        return true;
    }
  
    private void ConfigTask(CommandBase task )
    {
        task.StateChanged += new CommandBase.StateChangedHandler( this.OnRequestStarting);
        task.SelectionChanged += new CommandBase.SelectionChangedHandler( this.OnSelectionChanged);
        task.ResultReady += new Command.CommandResultEventHandler( this.OnCommandResult);
        task.ErrorRaised += new Command.CommandExceptionEventHandler( this.OnCommandException);
        task.Closing += new CancelEventHandler( this.OnCancelling);
    }

    /// <summary>
    /// Delegate equality compares target and method, so these new delegates remove the ones that
    /// ConfigTask added.
    /// </summary>
    private void RemoveConfigTask(CommandBase task )
    {
        task.StateChanged -= new CommandBase.StateChangedHandler( this.OnRequestStarting);
        task.SelectionChanged -= new CommandBase.SelectionChangedHandler( this.OnSelectionChanged);
        task.ResultReady -= new Command.CommandResultEventHandler( this.OnCommandResult);
        task.ErrorRaised -= new Command.CommandExceptionEventHandler( this.OnCommandException);
        task.Closing -= new CancelEventHandler(this.OnCancelling);
    }

    /// <summary>
    /// When GetEnabled() is true, the progress is marked cancelled and not to continue before
    /// forwarding, so listeners see that state.
    /// </summary>
    protected void OnRequestStarting(object sender, CommandEventArgs e)
    {
        if (GetEnabled())
        {
            FileEventArgs progress = e.GetProgress();
            progress.Cancel = true;
            progress.SetContinue(false);
        }
        RaiseStateChanged(e);
    }

    /// <summary>
    /// This applies the same cancellation rule as OnRequestStarting, using the extraction progress
    /// of a selection change.
    /// </summary>
    protected void OnSelectionChanged(object sender, CommandArgs e)
    {
        if (GetEnabled())
        {
            ExtractionProgress progress = e.GetProgress();
            progress.Cancel = true;
            progress.SetContinue(false);
        }
        RaiseSelectionChanged(e);
    }

    protected void OnCommandResult(object sender, CommandResultEventArgs e)
    {
        RaiseCommandResult(e);
    }

    protected void OnCommandException(object sender, CommandExceptionEventArgs e)
    {
        // Cancel is forced false only for the last path's errors; for earlier paths the child's
        // value is forwarded unchanged.
        if (m_attemptCount == 0)
        {
            e.Cancel = false;
        }
        RaiseCommandException(e);
    }

    protected void OnCancelling(object sender, CancelEventArgs e)
    {
        // Each child detaches this command's handlers from itself when it raises Closing.
        this.RemoveConfigTask(sender as CommandBase);
    }

    public string[] GetPaths()
    {
        return m_selectedPaths;
    }
}

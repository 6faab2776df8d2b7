using System;
using System.ComponentModel;

using ZenviNex;

/// <summary>
/// A command that loads items of a file set through a loader. StateChanged tells that an item
/// starts, SelectionChanged that it is done; ResultReady hands on what was loaded, ErrorRaised an
/// exception, and Closing is raised last in every case. The enabled flag of ImageCommand is its
/// cancel flag: once set, the command stops.
/// </summary>
internal abstract class CommandBase : ImageCommand
{
    public delegate void StateChangedHandler(object sender, CommandEventArgs e);

    public delegate void SelectionChangedHandler(object sender, CommandArgs e);

    private readonly IFileSet fileSet;
    private readonly object item;
    private readonly string title;
    private readonly IImageLoader loader;
    private readonly bool mru;
    private readonly bool blackList;

    public event StateChangedHandler StateChanged;
    public event SelectionChangedHandler SelectionChanged;
    public event CommandResultEventHandler ResultReady;
    public event CommandExceptionEventHandler ErrorRaised;
    public event CancelEventHandler Closing;

    /// <param name="fileSet">The file set the item is loaded from.</param>
    /// <param name="item">The item, a path for the file sets of the file system.</param>
    /// <param name="title">The caption of the command's messages.</param>
    /// <param name="loader">The loader, or null for the file set's own choice.</param>
    /// <param name="mru">Whether a loaded item goes into the recent files.</param>
    /// <param name="blackList">Whether a failed item may be taken out of the recent files.</param>
    protected CommandBase(IFileSet fileSet, object item, string title, IImageLoader loader, bool mru, bool blackList)
    {
        this.fileSet = fileSet;
        this.item = item;
        this.title = title;
        this.loader = loader;
        this.mru = mru;
        this.blackList = blackList;
    }

    /// <summary>
    /// Does the work; false when it failed or was cancelled.
    /// </summary>
    protected abstract bool ExecuteCommands(ICustomContext context);

    public override bool Perform(ICustomContext context)
    {
        try
        {
            return ExecuteCommands(context);
        }
        catch (Exception ex)
        {
            RaiseCommandException(new CommandExceptionEventArgs(this, ex, GetEnabled()));
            return false;
        }
        finally
        {
            RaiseClosing(new CancelEventArgs(GetEnabled()));
        }
    }

    public IFileSet GetFileSet()
    {
        return fileSet;
    }

    public IImageLoader GetImageLoader()
    {
        return loader;
    }

    public string GetTitle()
    {
        return title;
    }

    /// <summary>
    /// The item's path, or null when the item is not a path.
    /// </summary>
    public string GetFileName()
    {
        return item as string;
    }

    /// <summary>
    /// The name shown while the command runs: the path, or the title when there is none.
    /// </summary>
    public string GetDisplayName()
    {
        return GetFileName() ?? title;
    }

    public bool IsMru()
    {
        return mru;
    }

    public bool HasBlackListBehavior()
    {
        return blackList;
    }

    /// <summary>
    /// The item callback handed to the file set: once the command is cancelled, the item is
    /// cancelled and marked as failed before the listeners see it.
    /// </summary>
    protected virtual void HandleStarting(FileEventArgs e)
    {
        if (GetEnabled())
        {
            e.Cancel = true;
            e.SetContinue(false);
        }
        RaiseStateChanged(new CommandEventArgs(this, e));
    }

    /// <summary>
    /// The progress callback handed to the file set, cancelled in the same way.
    /// </summary>
    protected virtual void HandleFinished(ExtractionProgress e)
    {
        if (GetEnabled())
        {
            e.Cancel = true;
            e.SetContinue(false);
        }
        RaiseSelectionChanged(new CommandArgs(this, e));
    }

    protected virtual void RaiseStateChanged(CommandEventArgs e)
    {
        StateChanged?.Invoke(this, e);
    }

    protected virtual void RaiseSelectionChanged(CommandArgs e)
    {
        SelectionChanged?.Invoke(this, e);
    }

    protected virtual void RaiseCommandResult(CommandResultEventArgs e)
    {
        ResultReady?.Invoke(this, e);
    }

    /// <summary>
    /// A listener that sets Cancel cancels this command too.
    /// </summary>
    protected virtual void RaiseCommandException(CommandExceptionEventArgs e)
    {
        ErrorRaised?.Invoke(this, e);
        if (e.Cancel)
        {
            SetEnabled(true);
        }
    }

    protected virtual void RaiseClosing(CancelEventArgs e)
    {
        Closing?.Invoke(this, e);
    }
}

using System;
using System.ComponentModel;

using ZenviNex;

/// <summary>
/// Loads one item of a file set through a loader and raises what was loaded as its result. Perform
/// runs CanPerform, reports an exception through ErrorRaised, and raises the cancel notice
/// (Closing) last in every case, cancelled when the item failed; a listener that clears Cancel
/// turns the failure into success.
/// </summary>
internal class ExecutableBase : CommandBase
{
    private readonly object item;
    private readonly string path;

    /// <param name="fileSet">The file set the item is loaded from.</param>
    /// <param name="item">The item, a path for the file sets of the file system.</param>
    /// <param name="path">The item's name, the path of the document it opens.</param>
    /// <param name="title">The caption of the command's messages.</param>
    /// <param name="loader">The loader, or null for the file set's own choice.</param>
    /// <param name="mru">Whether a loaded item goes into the recent files.</param>
    /// <param name="blackList">Whether a failed item may be taken out of the recent files.</param>
    public ExecutableBase(IFileSet fileSet, object item, string path, string title, IImageLoader loader, bool mru, bool blackList)
        : base(fileSet, item, title, loader, mru, blackList)
    {
        this.item = item;
        this.path = path;
    }

    public override bool Perform(ICustomContext context)
    {
        bool success = false;
        try
        {
            success = CanPerform(context);
        }
        catch (Exception ex)
        {
            // A listener that clears Cancel lets the run go on as if the item had loaded.
            CommandExceptionEventArgs e = new CommandExceptionEventArgs(this, ex, true);
            RaiseCommandException(e);
            success = !e.Cancel;
        }
        finally
        {
            CancelEventArgs e = new CancelEventArgs(!success);
            RaiseCancel(e);
            success = !e.Cancel;
        }
        return success;
    }

    protected override bool ExecuteCommands(ICustomContext context)
    {
        return CanPerform(context);
    }

    /// <summary>
    /// Queries the item; false when the file set gives nothing or the command was cancelled.
    /// </summary>
    protected virtual bool CanPerform(ICustomContext context)
    {
        IFileSet fileSet = GetFileSet();
        fileSet.Refresh();
        object result = fileSet.Query(item, 0, GetImageLoader(), new ItemCallback(HandleStarting), new ProcessCallback(HandleFinished));
        if (result == null || GetEnabled())
        {
            return false;
        }
        RaiseCommandResult(new CommandResultEventArgs(this, result));
        return true;
    }

    protected virtual void RaiseCancel(CancelEventArgs e)
    {
        RaiseClosing(e);
    }

    public object GetData()
    {
        return item;
    }

    public string GetPath()
    {
        return path;
    }
}

using ZenviNex;

/// <summary>
/// The command that opens one item of a file set: the file set gives the item through the loader
/// and the result goes to the listeners. Subclasses that follow a session of their own replace
/// the work.
/// </summary>
internal class ExecutableBase : CommandBase
{
    private readonly object data;
    private readonly string path;

    /// <param name="data">The item the file set opens, a path for the file sets of the file system.</param>
    /// <param name="path">The item's name.</param>
    public ExecutableBase(IFileSet fileSet, object data, string path, string title, IImageLoader loader, bool mru, bool blackList)
        : base(fileSet, data, title, loader, mru, blackList)
    {
        this.data = data;
        this.path = path;
    }

    /// <summary>
    /// False when the item gives nothing or the command is cancelled.
    /// </summary>
    protected override bool ExecuteCommands(ICustomContext context)
    {
        IFileSet fileSet = GetFileSet();
        fileSet.Refresh();
        object result = fileSet.Query(data, 0, GetImageLoader(), new ItemCallback(HandleStarting), new ProcessCallback(HandleFinished));
        if (result == null || GetEnabled())
        {
            return false;
        }
        RaiseCommandResult(new CommandResultEventArgs(this, result));
        return true;
    }

    public object GetData()
    {
        return data;
    }

    public string GetPath()
    {
        return path;
    }

    public IImageLoader GetContext()
    {
        return GetImageLoader();
    }
}

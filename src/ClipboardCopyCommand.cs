using System;
using System.Collections;
using System.ComponentModel;

using ZenviNex;

/// <summary>
/// Hands a file to a program or service (IQueryMatcher: mail, the clipboard's link and reference
/// services, sharing): the context of the hand-over is made first, then the matcher is asked with
/// the file's path. ItemChecked and ShowMessage pass on the matcher's item and progress notices,
/// ResultReady the outcome, ErrorRaised an exception, and Closing is raised last in every case. The
/// enabled flag of ImageCommand is its cancel flag.
/// </summary>
internal class ClipboardCopyCommand : ImageCommand
{
    public delegate void ItemCheckedHandler(object sender, CommandEventArgs e);

    public delegate void MessageHandler(object sender, CommandArgs e);

    private readonly IQueryMatcher matcher;
    private readonly string name;
    private readonly string title;
    private IDictionary values;

    public event ItemCheckedHandler ItemChecked;
    public event MessageHandler ShowMessage;
    public event CommandResultEventHandler ResultReady;
    public event CommandExceptionEventHandler ErrorRaised;
    public event CancelEventHandler Closing;

    /// <param name="matcher">The service the file is handed to.</param>
    /// <param name="name">The file's path.</param>
    /// <param name="title">The caption of the command's messages.</param>
    public ClipboardCopyCommand(IQueryMatcher matcher, string name, string title)
    {
        this.matcher = matcher;
        this.name = name;
        this.title = title;
    }

    public string GetName()
    {
        return name;
    }

    public string GetTitle()
    {
        return title;
    }

    /// <returns>false when the context could not be made or the service refused the file.</returns>
    public override bool Perform(ICustomContext context)
    {
        try
        {
            if (!OnEnsureContext(context))
            {
                return false;
            }
            bool result = matcher.TryMatch(values, name, new ItemCallback(HandleItem), new ProcessCallback(HandleProgress));
            ResultReady?.Invoke(this, new CommandResultEventArgs(this, result));
            return result;
        }
        catch (Exception ex)
        {
            CommandExceptionEventArgs e = new CommandExceptionEventArgs(this, ex, GetEnabled());
            ErrorRaised?.Invoke(this, e);
            if (e.Cancel)
            {
                SetEnabled(true);
            }
            return false;
        }
        finally
        {
            Closing?.Invoke(this, new CancelEventArgs(GetEnabled()));
        }
    }

    /// <summary>
    /// Makes the values handed to the service with the file; here none.
    /// </summary>
    protected virtual bool OnEnsureContext(ICustomContext context)
    {
        return SetContext(new Hashtable());
    }

    protected bool SetContext(IDictionary values)
    {
        this.values = values;
        return values != null;
    }

    private void HandleItem(FileEventArgs e)
    {
        if (GetEnabled())
        {
            e.Cancel = true;
            e.SetContinue(false);
        }
        ItemChecked?.Invoke(this, new CommandEventArgs(this, e));
    }

    private void HandleProgress(ExtractionProgress e)
    {
        if (GetEnabled())
        {
            e.Cancel = true;
            e.SetContinue(false);
        }
        ShowMessage?.Invoke(this, new CommandArgs(this, e));
    }
}

/*
 * Ties a command to a scanner session. The constructor subscribes to the scanner's session,
 * message and session-closed notifications, and RaiseCancel unsubscribes them; that happens when
 * Perform fails or when the session closes. Perform succeeds when the scanner opens the item taken
 * from GetData. Message payloads start an item listing whose callbacks feed the Handle methods,
 * and session events are forwarded as command results.
 */
using System;
using System.ComponentModel;

using ZenviNex;

#region ObservingCommand Class

/// <summary>
/// Runs a command that follows the session of a scanner.
/// </summary>
internal sealed class ObservingCommand : ExecutableBase
{
    private readonly TwainScanner scanner;

    #region Constructors and Destructor

    public ObservingCommand(TwainScanner scanner, object parameter, string name,
        string text, IImageLoader loader, bool firstOption, bool secondOption)
        : base(scanner, parameter, name, text, loader, firstOption, secondOption)
    {
        this.scanner = scanner;

        if (scanner != null)
        {
            this.scanner.AddSessionListener(new SessionEventHandler(OnSessionEvent));
            this.scanner.AddMessageHandler(new EventHandler(OnMessage));
            this.scanner.AddSessionClosedHandler(new EventHandler(OnSessionClosed));
        }
    }

    #endregion

    #region Command Members

    /// <summary>
    /// A failed open or an exception leads to the cancel handlers with Cancel starting true, and
    /// only if they clear it does Perform return true. The scanner handlers are detached either
    /// way, and success skips that step.
    /// </summary>
    public override bool Perform(ICustomContext context)
    {
        bool success = false;

        try
        {
            success = CanPerform(context);
        }
        catch (Exception ex)
        {
            CommandExceptionEventArgs e = new CommandExceptionEventArgs(this, ex, true);

            RaiseCommandException(e);

            success = !e.Cancel;
        }
        finally
        {
            if (!success)
            {
                CancelEventArgs e = new CancelEventArgs(true);

                RaiseCancel(e);

                success = !e.Cancel;
            }
        }

        return success;
    }

    protected override bool CanPerform(ICustomContext context)
    {
        if (scanner == null)
        {
            return false;
        }

        // A data object of another type becomes null and is still passed to TryOpenItem.
        NameIndexPair item = GetData() as NameIndexPair;

        return scanner.TryOpenItem(item);
    }

    protected override void RaiseCancel(CancelEventArgs e)
    {
        if (scanner != null)
        {
            // Removal matches delegates by target and method, so these new instances detach the
            // ones added in the constructor.
            scanner.RemoveSessionListener(new SessionEventHandler(OnSessionEvent));
            scanner.RemoveMessageHandler(new EventHandler(OnMessage));
            scanner.RemoveSessionClosedHandler(new EventHandler(OnSessionClosed));
        }

        base.RaiseCancel(e);
    }

    protected void HandleExecuting(object sender, CommandEventArgs e)
    {
        if (GetEnabled())
        {
            FileEventArgs args = e.GetProgress();
            args.Cancel = true;
            args.SetContinue(false);
        }

        RaiseStateChanged(e);
    }

    protected void HandleConfirming(object sender, CommandArgs e)
    {
        if (GetEnabled())
        {
            ExtractionProgress progress = e.GetProgress();
            progress.Cancel = true;
            progress.SetContinue(false);
        }

        RaiseSelectionChanged(e);
    }

    #endregion

    #region Scanner Handlers

    private void OnSessionEvent(IFileSet fileSet, KeyValueEventArgs e)
    {
        RaiseCommandResult(new CommandResultEventArgs(this, e.SecondValue()));
    }

    private void OnMessage(object sender, EventArgs e)
    {
        // Only PayloadEventArgs start a listing; other arguments are ignored. Exceptions go to the
        // exception handlers and are not rethrown, and their Cancel flag is not read here.
        try
        {
            PayloadEventArgs args = e as PayloadEventArgs;

            if (args != null && scanner != null)
            {
                scanner.ListItems(args.GetPayload(), 0, GetImageLoader(),
                    new ItemCallback(HandleStarting), new ProcessCallback(HandleFinished));
            }
        }
        catch (Exception ex)
        {
            CommandExceptionEventArgs exceptionArgs = new CommandExceptionEventArgs(this, ex, true);

            RaiseCommandException(exceptionArgs);
        }
    }

    private void OnSessionClosed(object sender, EventArgs e)
    {
        // Cancel starts as GetEnabled's value, and RaiseCancel detaches the scanner handlers
        // regardless.
        CancelEventArgs args = new CancelEventArgs(GetEnabled());

        RaiseCancel(args);
    }

    #endregion
}

#endregion

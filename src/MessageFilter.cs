using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Hooks application messages and raises events when certain type
/// of messages are posted.
/// </summary>
internal sealed class MessageFilter : IMessageFilter
{
    /// <summary>
    /// The scanner is asked for its source manager on every message, so each raised event carries
    /// whatever manager is current at that moment.
    /// </summary>
    private readonly TwainScanner scanner;
    private ValueEventHandler primaryHandler;
    private ValueEventHandler secondaryHandler;

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageFilter"/> class.
    /// </summary>
    /// <param name="scanner">
    /// A <see cref="TwainScanner"/> for which to intercept messages.
    /// </param>
    public MessageFilter(TwainScanner scanner)
    {
        this.scanner = scanner;
    }

    /// <summary>
    /// Synchronized locks on this instance, so adding and removing listeners from other threads
    /// cannot lose a delegate combination.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddPrimaryListener(ValueEventHandler value)
    {
        primaryHandler += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemovePrimaryListener(ValueEventHandler value)
    {
        primaryHandler -= value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSecondaryListener(ValueEventHandler value)
    {
        secondaryHandler += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSecondaryListener(ValueEventHandler value)
    {
        secondaryHandler -= value;
    }

    private void RaisePrimary()
    {
        // Reading the field twice can race with a concurrent remove; the null check and the call
        // are not under the same lock.
        if (primaryHandler != null)
        {
            primaryHandler(this, new PayloadEventArgs(scanner.GetSourceManager()));
        }
    }

    private void RaiseSecondary()
    {
        if (secondaryHandler != null)
        {
            secondaryHandler(this, new PayloadEventArgs(scanner.GetSourceManager()));
        }
    }

    /// <inheritdoc />
    bool IMessageFilter.PreFilterMessage(ref Message e)
    {
        MessageProcessor processor = scanner.GetSourceManager();
        FilterResult filterResult = processor.ProcessWindowMessage(ref e);
        // A message that is not the source's returns false so it is dispatched normally; every other
        // result, a device event included, is reported as handled and not dispatched further.
        if (filterResult == FilterResult.NotHandled)
        {
            return false;
        }
        switch (filterResult)
        {
            case FilterResult.CloseDsReq:
                RaisePrimary();
                break;
            case FilterResult.CloseDsOk:
                RaisePrimary();
                break;
            case FilterResult.XferReady:
                // Order matters: secondary listeners take the images before primary listeners
                // close the source.
                RaiseSecondary();
                RaisePrimary();
                break;
            case FilterResult.DeviceEvent:
                break;
        }
        return true;
    }
}

using System;

/// <summary>
/// The data of a scanner message: the source manager that was current when the message came.
/// </summary>
internal sealed class PayloadEventArgs : EventArgs
{
    private readonly MessageProcessor payload;

    public PayloadEventArgs(MessageProcessor payload)
    {
        this.payload = payload;
    }

    public MessageProcessor GetPayload()
    {
        return payload;
    }
}

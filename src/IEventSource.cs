/*
 * Declares members for attaching and detaching StatusEventHandler instances and for reading,
 * writing and resetting an EntryInfo state.
 */
using System.Runtime.CompilerServices;

internal interface IEventSource
{
    [MethodImpl(MethodImplOptions.Synchronized)]
    void Attach(StatusEventHandler handler);
    [MethodImpl(MethodImplOptions.Synchronized)]
    void Detach(StatusEventHandler handler);
    EntryInfo GetState();
    void SetState(EntryInfo entry);
    void Reset();
}

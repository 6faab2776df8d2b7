/// <summary>
/// What MessageProcessor.ProcessWindowMessage made of a window message while a TWAIN source is
/// open: not its message, handled by the source, or a source event.
/// </summary>
internal enum FilterResult
{
    NotHandled,
    Handled,
    XferReady,
    CloseDsReq,
    CloseDsOk,
    DeviceEvent,
}

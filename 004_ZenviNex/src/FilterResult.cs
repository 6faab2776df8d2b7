/// <summary>
/// What MessageProcessor.ProcessWindowMessage made of a window message while a TWAIN source is
/// open: not its message, handled by the source, a source event, or a mouse button the filter
/// passes on.
/// </summary>
internal enum FilterResult
{
    NotHandled,
    Handled,
    Failure,
    XferReady,
    CloseDsReq,
    CloseDsOk,
    DeviceEvent,
    LButtonDown,
    RButtonDown,
    LButtonUp,
    RButtonUp,
}

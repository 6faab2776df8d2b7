/// <summary>
/// Delegate for handlers that take ISettingsCollection and NodeEventArgs.
/// </summary>
internal delegate void RequestHandler(ISettingsCollection settings, NodeEventArgs e);

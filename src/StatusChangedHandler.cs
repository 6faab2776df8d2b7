/// <summary>
/// Delegate for handlers that take a sender and StatusEventArgs.
/// </summary>
internal delegate void StatusChangedHandler(object sender, StatusEventArgs e);

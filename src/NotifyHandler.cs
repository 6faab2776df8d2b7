/// <summary>
/// Delegate for handlers that take a sender and ProgressEventArgs.
/// </summary>
internal delegate void NotifyHandler(object sender, ProgressEventArgs e);

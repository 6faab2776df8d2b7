/// <summary>
/// Sets the status bar's text; the main window posts it to its own thread.
/// </summary>
internal delegate void StatusTextInvoker(string text);

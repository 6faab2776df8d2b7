/// <summary>
/// Event handler shape whose arguments are a StatusCancelEventArgs.
/// </summary>
internal delegate void ProgressEventHandler(object sender, StatusCancelEventArgs e);

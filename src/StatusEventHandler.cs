/// <summary>
/// Event handler shape whose arguments are an ItemEventArgs.
/// </summary>
internal delegate void StatusEventHandler(object sender, ItemEventArgs e);

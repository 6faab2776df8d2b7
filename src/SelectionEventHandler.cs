/// <summary>
/// Event handler whose sender is typed as MessageProcessor, with KeyValueEventArgs.
/// </summary>
internal delegate void SelectionEventHandler(MessageProcessor sender, KeyValueEventArgs e);

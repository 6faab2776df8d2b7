/// <summary>
/// Event handler whose sender is the IFileSet that raised it, with KeyValueEventArgs.
/// </summary>
internal delegate void SessionEventHandler(IFileSet sender, KeyValueEventArgs e);

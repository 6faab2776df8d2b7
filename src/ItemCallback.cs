/// <summary>
/// Callback taking FileEventArgs, passed alongside a ProcessCallback to walking, filtering and
/// matching calls.
/// </summary>
internal delegate void ItemCallback(FileEventArgs e);

/// <summary>
/// Handler shape for item events with FileEventArgs; IDirectoryWalker listeners use it.
/// </summary>
internal delegate void ItemEventHandler(object sender, FileEventArgs e);

/// <summary>
/// Handler shape for file events carrying CultureEventArgs; IStatusStore listeners use it.
/// </summary>
internal delegate void FileEventHandler(object sender, CultureEventArgs e);

/// <summary>
/// A document with the frame a command made for it, and whether the document counts as changed
/// (or goes into the recent files); the main window posts it to its own thread.
/// </summary>
internal delegate void ItemPairHandler(ImageDocument document, IImageFrame frame, bool flag);

/// <summary>
/// The kind of storage a frame reports as its caption: the PDF pages give Document, the SVG
/// pictures Vector.
/// </summary>
internal enum ImageStorageType
{
	Document,
	Vector
}

/// <summary>
/// The picture type of a frame, which the status bar shows before the page number when it is
/// known (ImageDocument.GetFramePictureType).
/// </summary>
internal enum FramePictureType
{
    Unknown = 0,
}

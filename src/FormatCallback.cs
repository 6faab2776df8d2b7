/// <summary>
/// Callback that receives an image format value with its file extension string.
/// </summary>
internal delegate void FormatCallback(ZenviNex.FreeImageAPI.FREE_IMAGE_FORMAT format, string extension);

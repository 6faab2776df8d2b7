/// <summary>
/// Declares conversion of a stream, byte array or file path into an IImageFrame, taking callbacks
/// and extra arguments, and lists supported extensions.
/// </summary>
internal interface IImageLoader
{
    IImageFrame ConvertStream(System.IO.Stream stream, string name, ItemCallback itemCallback, ProcessCallback processCallback, object[] args);
    IImageFrame ConvertBytes(byte[] data, ItemCallback itemCallback, object[] args);
    IImageFrame ConvertFile(string path, ItemCallback itemCallback, ProcessCallback processCallback, object[] args);
    string[] GetSupportedExtensions();
}

using System.IO;

/// <summary>
/// Loads cursor files as IconImage2 frames, which keep every image and its hot spot. Reached
/// through MediaLoader, which picks it by the cursor signature, so it names no extensions.
/// </summary>
internal sealed class CursorImageLoader : IImageLoader
{
    public IImageFrame ConvertBytes(byte[] data, ItemCallback itemCallback, params object[] args)
    {
        return IconImage2.Load(data);
    }

    public IImageFrame ConvertStream(Stream stream, string fileName, ItemCallback itemCallback, ProcessCallback processCallback, params object[] args)
    {
        return IconImage2.CreateFromStream(stream, fileName, processCallback);
    }

    public IImageFrame ConvertFile(string fileName, ItemCallback itemCallback, ProcessCallback processCallback, params object[] args)
    {
        using (Stream stream = File.OpenRead(fileName))
        {
            return IconImage2.CreateFromStream(stream, fileName, processCallback);
        }
    }

    public string[] GetSupportedExtensions()
    {
        return new string[0];
    }
}

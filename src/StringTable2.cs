/// <summary>
/// Loads images by handing byte arrays, streams and files to IconImage, and reports one extension
/// string fetched from StringTable when the class is first used.
/// </summary>
internal sealed class StringTable2 : IImageLoader {
    internal static readonly string[] Entries2;

    public StringTable2() {
    }

    /// <summary>
    /// Runs once per type, so the extension lookup happens a single time and every loader instance
    /// shares the resulting one-element array.
    /// </summary>
    static StringTable2() {
        string[] extensions = new string[1];
        extensions[0] = StringTable.LookupString(-1936511483);
        Entries2 = extensions;
    }

    public IImageFrame ConvertBytes(byte[] data, ItemCallback itemCallback, params object[] args) {
        return IconImage.FromBytes(data);
    }

    public IImageFrame ConvertStream(System.IO.Stream stream, string fileName, ItemCallback itemCallback, ProcessCallback processCallback, params object[] args) {
        return IconImage.FromStream(stream, fileName, processCallback);
    }

    public IImageFrame ConvertFile(string fileName, ItemCallback itemCallback, ProcessCallback processCallback, params object[] args) {
        IImageFrame frame = null;
        // The using block closes the file stream as soon as FromStream returns or throws.
        using (System.IO.Stream stream = System.IO.File.OpenRead(fileName)) {
            frame = IconImage.FromStream(stream, fileName, processCallback);
        }
        return frame;
    }

    /// <summary>
    /// Returns the shared static array itself, not a copy.
    /// </summary>
    public string[] GetSupportedExtensions() {
        return Entries2;
    }
}

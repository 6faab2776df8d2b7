using System.IO;
using System.Net;

/// <summary>
/// The files behind URIs that are not local: an item is a URI, downloaded whole and handed to the
/// loader given, or to the loader that opens a file when none is given.
/// </summary>
internal sealed class FileResource2 : FileSystemEntry
{
    public FileResource2()
    {
    }

    /// <returns>The loaded item, or null when the download is cancelled.</returns>
    protected override object Execute(string uri, int index, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
    {
        if (loader == null)
        {
            loader = ContextFactory.CreateLoader();
        }
        byte[] data;
        using (WebResponse response = WebRequest.Create(uri).GetResponse())
        using (Stream stream = response.GetResponseStream())
        {
            data = FileUtilities.ReadStreamWithProgress(stream, uri, progress);
        }
        if (data == null)
        {
            return null;
        }
        using (MemoryStream memory = new MemoryStream(data))
        {
            return loader.ConvertStream(memory, uri, callback, progress, new object[0]);
        }
    }
}

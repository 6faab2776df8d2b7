using System.IO;
using System.Resources;

/// <summary>
/// The resources of a .resources or .resx file on disk as a set of items, one a resource. The
/// file is read when the set is made, so a file that holds no resources fails there.
/// </summary>
internal sealed class NewDocument : ImageTypes
{
    public NewDocument(string fileName, ItemCallback itemCallback, ProcessCallback processCallback)
        : base(fileName, itemCallback, processCallback)
    {
        ValidateResourceSet();
    }

    public NewDocument(IFileSet parent, string fileName, ItemCallback itemCallback, ProcessCallback processCallback)
        : base(parent, fileName, itemCallback, processCallback)
    {
        ValidateResourceSet();
    }

    /// <summary>
    /// The binary format is told by its magic number (0xBEEFCACE); any other file is read as ResX.
    /// </summary>
    protected override ResourceSet LoadResourceSet()
    {
        Stream stream = File.OpenRead(this.resourceName);
        byte[] magic = new byte[4];
        int count = stream.Read(magic, 0, magic.Length);
        stream.Position = 0L;
        IResourceReader reader;
        if (count == 4 && System.BitConverter.ToUInt32(magic, 0) == 0xBEEFCACE)
        {
            reader = new ResourceReader(stream);
        }
        else
        {
            reader = new ResXResourceReader(stream);
        }
        return new ResourceSet(reader);
    }

    /// <summary>
    /// The file's path for the set itself, the resource's name for an item.
    /// </summary>
    protected override void WriteName(StringWriter writer, object item)
    {
        writer.Write(item == null ? this.resourceName : GetPathOf(item));
    }
}

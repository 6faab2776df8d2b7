/*
 * Holds a document as an in-memory byte array, built from a stream or a file path, and reuses
 * those bytes to decode an image frame, read text or write a file. The path and stream factories
 * all funnel into FromStreamWithName, which reads the whole stream before building the document.
 */
#region Using Directives

using System.IO;

#endregion

internal sealed class BinaryDocument : BinaryDocumentBase, IAssetSource
{
    public BinaryDocument(byte[] data) :
        base(data, 0)
    {
    }
    public static BinaryDocument FromStream(Stream stream)
    {
        return FromStreamWithName(stream, null, null);
    }

    public static BinaryDocument FromStreamWithName(Stream stream, string name, ProcessCallback progress)
    {
        byte[] data = (byte[])FileUtilities.ReadStreamWithProgress(stream, name, progress);
        // A null read result gives a null document rather than an exception.
        if (data == null)
            return null;
 
        return new BinaryDocument(data);
    }

    public static BinaryDocument FromPath(string path)
    {
        return FromPathWithOptions(path, null);
    }
    public static BinaryDocument FromPathWithOptions(string path, ProcessCallback progress)
    {
        BinaryDocument document = null;
        
        // The file stream is disposed once the bytes are read, even if reading throws.
        using (Stream stream = File.OpenRead(path))
            document = FromStreamWithName(stream, path, progress);

        return document;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IImageFrame Load()
    {
        IImageFrame image = null;

        ArchiveStream reader = new ArchiveStream((Stream)new MemoryStream(this.GetBytes()));
        image = reader.CreateDecoder(-1, -1);            
        // Release runs only when no frame comes back; a returned frame leaves the reader
        // unreleased.
        if (image == null)
            reader.Release();
        return image;
    }

    protected override string ReadText()
    {
        string @string = (string)null;
        using (ArchiveStream reader = new ArchiveStream((Stream)new MemoryStream(this.GetBytes())))
            @string = reader.ToString();
        return @string;
    }

    public bool SaveAs(string path)
    {
        // File.Create replaces any existing file, and failures surface as exceptions, so the
        // result is true whenever the method returns.
        using (Stream stream = (Stream)File.Create(path))
        {
            byte[] data = this.GetBytes();
            stream.Write(data, 0, data.Length);
        }
        return true;
    }
}

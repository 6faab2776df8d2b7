using System.IO;

/// <summary>
/// Copies length bytes that start offset bytes past the stream's current position; a stream
/// that cannot seek is read forward to the start.
/// </summary>
internal class StreamSection : StreamCopier
{
    private readonly Stream stream;
    private readonly long offset;

    public StreamSection(Stream stream, long length, long offset) : base(stream, length)
    {
        this.stream = stream;
        this.offset = offset;
    }

    protected override Stream OpenInput()
    {
        if (this.offset > 0)
        {
            if (this.stream.CanSeek)
            {
                this.stream.Seek(this.offset, SeekOrigin.Current);
            }
            else
            {
                new StreamCopier(this.stream, this.offset).CopyTo(null, null, null);
            }
        }
        return this.stream;
    }
}

using System.IO;

/// <summary>
/// Copies a stream, or its first bytes, to another stream in blocks, reporting each block to the
/// progress callback; the callback may stop the copy. A null output reads the data and drops it.
/// </summary>
internal class StreamCopier
{
    private const int BufferSize = 81920;
    private readonly Stream stream;
    private readonly long length;

    public StreamCopier(Stream stream) : this(stream, -1L)
    {
    }

    /// <summary>
    /// A negative length copies up to the end of the stream.
    /// </summary>
    public StreamCopier(Stream stream, long length)
    {
        this.stream = stream;
        this.length = length;
    }

    /// <summary>
    /// Returns false when the progress callback stopped the copy.
    /// </summary>
    public bool CopyTo(Stream output, ExtractionProgress progress, ProcessCallback callback)
    {
        return this.VerifyHash(output, this.OpenInput(), progress, callback);
    }

    protected virtual Stream OpenInput()
    {
        return this.stream;
    }

    /// <summary>
    /// Copies input to output; subclasses wrap the input in a check and verify it afterwards.
    /// </summary>
    protected virtual bool VerifyHash(Stream output, Stream input, ExtractionProgress progress, ProcessCallback callback)
    {
        if (progress != null && !progress.ShouldContinue())
        {
            return false;
        }
        byte[] buffer = new byte[BufferSize];
        long remaining = this.length;
        int count;
        while (remaining != 0 && (count = input.Read(buffer, 0, remaining < 0 || remaining > buffer.Length ? buffer.Length : (int)remaining)) > 0)
        {
            if (output != null)
            {
                output.Write(buffer, 0, count);
            }
            if (remaining > 0)
            {
                remaining -= count;
            }
            if (progress != null)
            {
                progress.SetBytesDone(progress.GetBytesDone() + count);
                if (callback != null)
                {
                    callback(progress);
                    if (!progress.ShouldContinue())
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }
}

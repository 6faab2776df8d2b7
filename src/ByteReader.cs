using System;
using System.IO;

/// <summary>
///     This class implements buffered input stream (something like java.io.BufferedInputStream).
/// </summary>
internal sealed class ByteReader
{
    /// <summary>
    /// </summary>
    /// <param name="bufferSize">buffersize for buffer </param>
    public ByteReader(int bufferSize)
    {
        // The buffer size is fixed here; each refill reads at most this many bytes.
        _buffer = new byte[bufferSize];
    }

    /// <summary>
    ///     check the end of the <see cref="Stream" /> was reached.
    /// </summary>
    /// <returns></returns>
    public bool IsAtEnd()
    {
        return _streamEndWasReached;
    }

    /// <summary>
    ///     Set <see cref="Stream" /> and reset process.
    /// </summary>
    /// <param name="stream">instance <see cref="Stream" />.</param>
    public void Attach(Stream stream)
    {
        _stream = stream;
        // Resetting _limit and _bufferOffset to zero forces the next read to fill the buffer from
        // the new stream.
        _absPos = 0;
        _limit = 0;
        _bufferOffset = 0;
        _streamEndWasReached = false;
    }

    /// <summary>
    ///     Read buffer to fill.
    /// </summary>
    /// <returns>true if bytes were read, otherwise false</returns>
    public bool FillBuffer()
    {
        if (_streamEndWasReached)
        {
            return false;
        }
        // Bytes consumed from the old block are folded into the absolute position before the block
        // is replaced, so GetPosition stays continuous across refills.
        _absPos += _bufferOffset;
        var numProcessedBytes = _stream.Read(_buffer, 0, _buffer.Length);

        _bufferOffset = 0;
        _limit = numProcessedBytes;
        // A read of zero bytes is taken as end of stream; after that FillBuffer never calls the
        // stream again until Attach resets the flag.
        _streamEndWasReached = (numProcessedBytes == 0);
        return (!_streamEndWasReached);
    }

    /// <summary>
    ///     Release <see cref="Stream" />.
    /// </summary>
    public void Detach()
    {
        _stream = null;
    }

    /// <summary>
    ///     Read from <see cref="Stream" />.
    /// </summary>
    /// <param name="buffer">byte read.</param>
    /// <returns>true if a byte was read</returns>
    public bool TryReadByte(ref byte buffer)
    {
        if (_bufferOffset >= _limit)
        {
            if (!FillBuffer())
            {
                return false;
            }
        }
        buffer = _buffer[_bufferOffset++];
        return true;
    }

    /// <summary>
    ///     Read <see cref="Stream" />.
    /// </summary>
    /// <returns>byte read, 0xFF at the end</returns>
    public byte ReadByte()
    {
        if (_bufferOffset >= _limit)
        {
            if (!FillBuffer())
            {
                // End of data returns 0xFF, which cannot be told apart from a real 0xFF byte; use
                // TryReadByte when that matters.
                return 0xFF;
            }
        }
        return _buffer[_bufferOffset++];
    }

    /// <summary>
    ///     Read from <see cref="Stream" />.
    /// </summary>
    /// <param name="buffer">buffer for fill and send to output.</param>
    /// <param name="off">begin</param>
    /// <param name="len">count bytes to read</param>
    /// <returns>count bytes read</returns>
    public int Read(byte[] buffer, int off, int len)
    {
        var remaining = len;
        var bytesRead = _limit - _bufferOffset;

        // Copies whatever is left in the block, refills, and repeats until the rest fits in the
        // current block.
        while (bytesRead < remaining)
        {
            Array.Copy(_buffer, _bufferOffset, buffer, off, bytesRead);

            _bufferOffset += bytesRead;
            off += bytesRead;
            remaining -= bytesRead;

            if (!FillBuffer())
            {
                // On end of stream the return is the count actually copied, which may be less than
                // len, including zero.
                return len - remaining;
            }
            bytesRead = _limit - _bufferOffset;
        }
        Array.Copy(_buffer, _bufferOffset, buffer, off, remaining);
        _bufferOffset += remaining;
        off += remaining;
        return len;
    }

    /// <summary>
    ///     Skip offset.
    /// </summary>
    /// <param name="offset">counts bytes to skip</param>
    /// <returns>is false the end position is outside the buffer</returns>
    public bool TrySkip(int offset)
    {
        var pos = _bufferOffset + offset;
        // Skipping only moves within the current block; a target past _limit or before its start
        // is refused and the offset is left unchanged.
        if (pos < 0 || pos > _limit)
        {
            return false;
        }
        _bufferOffset = pos;
        return true;
    }

    /// <summary>
    ///     Get current position.
    /// </summary>
    /// <returns>current position</returns>
    public long GetPosition()
    {
        // Position is bytes from all earlier blocks plus the offset in the current one.
        return _absPos + _bufferOffset;
    }

    #region Fields

    private readonly byte[] _buffer; // data block
    private int _limit; // limit
    private int _bufferOffset; // offset data
    private Stream _stream; // instance Stream
    private bool _streamEndWasReached; // stream was readed
    private long _absPos; // absolute position

    #endregion
}

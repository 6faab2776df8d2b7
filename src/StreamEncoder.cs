using System.IO;

/// <summary>
///     Passes encoding ranges to a <see cref="RangeCoder" /> writing to a stream.
/// </summary>
internal sealed class StreamEncoder : IRangeEncoder
{
    private readonly RangeCoder _outWindow;
    private readonly Stream _stream;

    #region Constructors

    /// <summary>
    ///     Initiliaze new instance.
    /// </summary>
    /// <param name="stream">instance <see cref="System.IO.Stream" />.</param>
    public StreamEncoder(Stream stream)
    {
        _stream = stream;
        _outWindow = new RangeCoder();
    }

    #endregion

    #region Functions

    /// <summary>
    ///     Encode a range.
    /// </summary>
    /// <param name="start">start of the range.</param>
    /// <param name="size">size of the range.</param>
    /// <param name="totalSize">total of all ranges.</param>
    public void Encode(uint start, uint size, uint totalSize)
    {
        _outWindow.Low = start;
        // High is the exclusive end of the range, so start 10 with size 4 gives High 14.
        _outWindow.High = start + size;
        _outWindow.Total = totalSize;
        // Normalize runs before WriteBytes so the bytes it makes ready are written in the same
        // call.
        _outWindow.Normalize();
        _outWindow.WriteBytes(_stream);
    }

    /// <summary>
    ///     Flush the pending bytes.
    /// </summary>
    public void Flush()
    {
        // Must be called after the last Encode so the bytes still held by the coder reach the
        // stream.
        _outWindow.Finish(_stream);
    }

    /// <summary>
    ///     Encode a range whose total is a power of two.
    /// </summary>
    /// <param name="value">start of the range, or its end when the mode is zero</param>
    /// <param name="bitCount">number of bits of the total</param>
    /// <param name="mode">non-zero for a range of size 1 &lt;&lt; bitCount</param>
    public void EncodeShifted(uint value, int bitCount, uint mode)
    {
        // With a non-zero mode, High is set to 1 << bitCount and value is the start; with zero
        // mode the range runs from 0 to value.
        if (mode != 0)
        {
            _outWindow.Low = value;
            _outWindow.High = 1u << bitCount;
        }
        else
        {
            _outWindow.Low = 0;
            _outWindow.High = value;
        }

        // The total is passed as a bit count, so 1 << bitCount is the total of all ranges;
        // bitCount 8 gives a total of 256.
        _outWindow.NormalizeShift(bitCount);
        _outWindow.WriteBytes(_stream);
    }

    #endregion
}

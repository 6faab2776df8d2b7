/*
 * Drives a RangeCoder over one input stream; Shift compares its value for a symbol with a
 * threshold and picks one of two range updates, returning 0 or 1.
 */
using System.IO;
        
internal sealed class RangeStreamCoder : IEntropyState
{
    private readonly RangeCoder fastReader;
    private Stream m_inputFile;

    public RangeStreamCoder(Stream inputFile)
    {
        m_inputFile = inputFile;
        fastReader  = new RangeCoder();
    }
    
    public RangeStreamCoder(Stream inputFile, byte[] buffer)
    {
        m_inputFile = inputFile;
        fastReader  = new RangeCoder(buffer);
    }
    
    public void Reset()
    {
        fastReader.aam( this.m_inputFile );
    }

    public uint Advance(uint bytesToRead)
    {
        fastReader.aah = bytesToRead;
        return fastReader.aao();
    }

    public void UpdateRange( uint bits, uint offset )
    {
        fastReader.aaf = bits;
        fastReader.aag = offset;
        // Both fields are set before aaq runs, and the stream is passed to aan only after that.
        fastReader.aaq();
        fastReader.aan(m_inputFile);
    }
    
    public uint Shift(uint threshold, int symbol)
    {
        uint extra = fastReader.aap(symbol);
        
        // With threshold 5, extra 3 gives UpdateRange(0, 5) and returns 0, while extra 7 with
        // symbol 3 gives UpdateRange(5, 8) and returns 1.
        if (extra < threshold)
        {
            UpdateRange(0, threshold);
            return 0;
        }
        UpdateRange(threshold, 1u << symbol );
        return 1;
    }
}

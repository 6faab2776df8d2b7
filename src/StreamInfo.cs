/*
 * Holds public fields describing one media stream and formats them into a one-line summary. The
 * summary has the index and sequence, then the title, a codec name when ArrayCodec knows the code,
 * a channel layout when Bits is positive, then Total, and finally seconds when Milliseconds is
 * nonzero.
 */
using System;
using System.Text;

internal sealed class StreamInfo
{
    public int Index;

    public int Sequence;

    public string Title;

    public int Reserved;

    public int Code;

    public int Milliseconds;

    public int Total;

    public int Bits;

    public long Ticks;

    public int Marker;

    public StreamInfo(int index)
    {
        this.Index = index;
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.AppendFormat(StringTable.LookupString(-1936616010), this.Index, this.Sequence);

        builder.Append(this.Title);

        string infoText = ArrayCodec.GetCodecName(this.Code);
        if (infoText != null)
        {
            builder.AppendFormat(StringTable.LookupString(-1936616889), infoText);
        }

        if (this.Bits > 0)
        {
            // Ticks serves as the channel layout. When it is zero, a layout is guessed from Bits,
            // and nothing is appended if that guess is also zero.
            long layout = this.Ticks;
            if (layout == 0)
            {
                layout = FfmpegHelper.GuessChannelLayout(this.Bits);
            }

            if (layout != 0)
            {
                builder.Append(',');
                builder.Append(FfmpegHelper.GetChannelLayoutString(layout, this.Bits));
            }
        }

        builder.AppendFormat(StringTable.LookupString(-1936616885), this.Total);
        if (this.Milliseconds != 0)
        {
            // Decimal division keeps the fraction, so 1500 milliseconds gives 1.5 instead of the
            // integer 1.
            builder.AppendFormat(StringTable.LookupString(-1936616867), Convert.ToDecimal(this.Milliseconds) / 1000);
        }

        return builder.ToString();
    }
}

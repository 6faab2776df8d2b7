internal sealed class MediaSettings {
    public string Title;
    public string Author;
    public int Width;
    public int Height;
    public int BitRate = 64000;
    public int SampleRate = 44100;
    public int BitDepth;
    public long Duration;
    public int Channels;
    public int Quality;
    public string Language;
    public int Bitrate;
    public int Profile;
    public int BufferSize = 200000;
    public ZenviNex.SRational FrameRate = new ZenviNex.SRational(25, 1);
    public System.Drawing.Size FrameSize;
    public ZenviNex.SRational AspectRatio;
    public string Encoder;
    public int Level;
    public int Tracks;
    public int Flags;
    public int Layer;
    public int Version;
    public int Mode;
    /// <summary>
    /// -1 means no stream is chosen.
    /// </summary>
    public int StreamIndex = -1;
    public MediaSettings() {
        Encoder = StringTable.LookupString(-1936616028);
    }
    /// <summary>
    /// The encoder is picked from the pixel depth rather than the fixed default.
    /// </summary>
    public MediaSettings(int bitsPerPixel) {
        Encoder = FfmpegHelper.GetPixelFormatForBitsPerPixel(bitsPerPixel);
    }
}

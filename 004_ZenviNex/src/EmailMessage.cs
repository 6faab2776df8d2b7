internal abstract class TaggedEntry : BatchCommand
{
  private string label;

  public TaggedEntry(IImageFrame frame, string name, string title, string[] items, string label)
    : base(frame, name, title, items, true)
  {
    this.label = label;
  }

  public string GetLabel()
  {
    return this.label;
  }

  public void SetLabel(string value)
  {
    this.label = value;
  }
}
internal sealed class BoxShape : ContextBase
{
  private float width;
  private float height;
  private float depth;

  public BoxShape(IImageFrame frame, string name, string title, float width, float height, float depth)
    : base(frame, name, title)
  {
    this.width = width;
    this.height = height;
    this.depth = depth;
  }

  public float GetWidth()
  {
    return this.width;
  }

  public void SetWidth(float value)
  {
    this.width = value;
  }

  public float GetHeight()
  {
    return this.height;
  }

  public void SetHeight(float value)
  {
    this.height = value;
  }

  public float GetDepth()
  {
    return this.depth;
  }

  public void SetDepth(float value)
  {
    this.depth = value;
  }

  protected override IImageFrame Resolve(ZenviNex.ICustomContext context)
  {
    // The three values go to the colour adjustment in width, height, depth order.
    return new ImageProcessor(this.GetFrame()).GetColorAdjusted(this.width, this.height, this.depth);
  }
}
internal sealed class KindedNode: TaggedEntry {
    private short kind;
    public KindedNode(short kind, IImageFrame frame, string name, string title, string[] arguments, string extension) : base(frame, name, title, arguments, extension) {
        this.kind = kind;
    }
    public short GetKind() {
        return kind;
    }
    public void SetKind(short kind) {
        this.kind = kind;
    }
    /// <summary>
    /// Returns null if preparation fails, if any target step fails, or if the step is canceled. It
    /// also returns null when kind is neither 1 nor 2.
    /// </summary>
    protected override IImageFrame Resolve(ZenviNex.ICustomContext context) {
        IImageFrame result = null;
        using (StreamHelper.Decoder decoder = new StreamHelper.Decoder(kind)) {
            if (!decoder.Matches(GetFrame(), new PageCallback(HandleValidating))) {
                return null;
            }
            if (!PerformEach(context, decoder, GetTargets())) {
                return null;
            }
            if (!GetEnabled()) {
                string fileName = GetLabel();
                using (System.IO.Stream stream = CreateStream(fileName)) {
                    decoder.WriteTo(stream);
                    // The encoded data is read back from the same stream, so it must be rewound
                    // after writing.
                    stream.Position = 0L;
                    switch (kind) {
                    case 1:
                        result = IconImage.FromStream(stream, fileName, new ProcessCallback(HandleFinished));
                        break;
                    case 2:
                        result = IconImage2.CreateFromStream(stream, fileName, new ProcessCallback(HandleFinished));
                        break;
                    }
                }
            }
        }
        return result;
    }
    /// <summary>
    /// With no label the result stays in memory. Otherwise a file of that name is created or
    /// overwritten.
    /// </summary>
    private static System.IO.Stream CreateStream(string fileName) {
        if (fileName == null) {
            return new System.IO.MemoryStream();
        }
        return System.IO.File.Create(fileName);
    }
}

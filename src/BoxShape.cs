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

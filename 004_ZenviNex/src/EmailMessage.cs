internal sealed class CellKey
{
  public ushort Row;
  public ushort Column;
  public string Name;
  public string Alias;
  public CellKey()
  {
  }

  public CellKey(ushort row, ushort column)
  {
    this.Row = row;
    this.Column = column;
  }

  public override int GetHashCode()
  {
    // Name and Alias are left out of the hash, so keys that differ only in them share a bucket;
    // equal keys still hash alike.
    return this.Row.GetHashCode() ^ this.Column.GetHashCode();
  }

  public override bool Equals(object obj)
  {
    CellKey other = obj as CellKey;
    if (other == null)
      return false;
    // Equality needs all four fields to match, so a key built from row and column alone never
    // equals one that also carries a name or alias.
    if (this.Name != other.Name)
      return false;
    if (this.Row != other.Row)
      return false;
    if (this.Alias != other.Alias)
      return false;
    return this.Column == other.Column;
  }

  public override string ToString()
  {
    // Prints the alias when set, otherwise only the column number; the row never appears.
    if (this.Alias != null)
      return this.Alias;
    return this.Column.ToString();
  }
}
internal class TaggedEntry : BatchCommand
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

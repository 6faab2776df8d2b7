using System.Collections;

internal sealed class RangeEnumerator : IEnumerator
{
  private readonly IImageFrame source;
  private IImageFrame current;
  private readonly int startIndex;
  private readonly int endIndex;
  private readonly int frameCount;
  private int index;

  public RangeEnumerator(IImageFrame source)
  {
    this.source = source;
    this.frameCount = source.GetFrameCount();
    // The default range ends at the last frame; with zero frames it is -1, so MoveNext returns
    // false at once.
    this.endIndex = this.frameCount - 1;
    this.Reset();
  }

  public RangeEnumerator(IImageFrame source, int startIndex, int endIndex)
  {
    this.source = source;
    this.frameCount = source.GetFrameCount();
    this.startIndex = startIndex;
    this.endIndex = endIndex;
    this.Reset();
  }

  public object Current
  {
    get
    {
      // Frames load lazily on first read and are cached until the next move or reset.
      if (this.current == null)
        this.current = this.source.GetFrame(this.index);
      return this.current;
    }
  }

  public bool MoveNext()
  {
    if (this.current != null)
    {
      // Disposing here means a frame taken from Current must not be used after MoveNext.
      this.current.Dispose();
      this.current = null;
    }
    // An end index past the last frame is clamped by the frame count.
    if (this.index < this.endIndex && this.index < this.frameCount - 1)
    {
      ++this.index;
      return true;
    }
    return false;
  }

  public void Reset()
  {
    if (this.current != null)
    {
      this.current.Dispose();
      this.current = null;
    }
    // Starting one before startIndex makes the first MoveNext land on startIndex, e.g. 2 becomes
    // 1, then 2.
    this.index = this.startIndex - 1;
  }
}

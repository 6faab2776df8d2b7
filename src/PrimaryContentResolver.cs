/// <summary>Turns an image a quarter turn counter-clockwise (the factory's GetBrightened).</summary>
internal sealed class PrimaryContentResolver : ContextBase
{
  /// <summary>Initializes a new instance of the PrimaryContentResolver class.</summary>
  ///
  /// <param name="image">An image.</param>
  /// <param name="fileName">Filename of the source file.</param>
  /// <param name="directory">Directory of the file.</param>
  public PrimaryContentResolver(IImageFrame image, string fileName, string directory) : base(image, fileName, directory)
  {}

  protected override IImageFrame Resolve(ZenviNex.ICustomContext customContext)
  {
    return this.GetFrame().GetFactory().GetBrightened();
  }
}

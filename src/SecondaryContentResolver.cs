/// <summary>Turns an image a quarter turn clockwise (the factory's GetContrasted).</summary>
internal sealed class SecondaryContentResolver : ContextBase
{
  /// <summary>Initializes a new instance of the SecondaryContentResolver class.</summary>
  ///
  /// <param name="image">An image.</param>
  /// <param name="fileName">Filename of the source file.</param>
  /// <param name="directory">Directory of the file.</param>
  public SecondaryContentResolver(IImageFrame image, string fileName, string directory) : base(image, fileName, directory)
  {}

  protected override IImageFrame Resolve(ZenviNex.ICustomContext customContext)
  {
    return this.GetFrame().GetFactory().GetContrasted();
  }
}

using ZenviNex;

internal sealed class ImageContextHandler : ContextBase
{
	public ImageContextHandler(IImageFrame frame, string name, string description)
		: base(frame, name, description)
	{
	}

	/// <summary>
	/// Always a fresh frame from the wrapped frame's factory, the picture in 48 bits a pixel (its
	/// GetNegative); the context argument is not used.
	/// </summary>
	protected override IImageFrame Resolve(ICustomContext context)
	{
		return GetFrame().GetFactory().GetNegative();
	}
}

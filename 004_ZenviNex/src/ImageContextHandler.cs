using ZenviNex;

internal sealed class ImageContextHandler : ContextBase
{
	public ImageContextHandler(IImageFrame frame, string name, string description)
		: base(frame, name, description)
	{
	}

	/// <summary>
	/// The root context is always a fresh frame from the wrapped frame's factory; the context
	/// argument is not used.
	/// </summary>
	protected override IImageFrame Resolve(ICustomContext context)
	{
		return GetFrame().GetFactory().GetNegative();
	}
}

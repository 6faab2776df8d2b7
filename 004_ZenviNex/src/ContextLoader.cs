/// <summary>
/// Ignores the passed context; always resolves from the selection image's factory.
/// </summary>
internal sealed class ContextLoader:ContextBase{public ContextLoader(IImageFrame frame,string selKey,string selName):base(frame,selKey,selName){}protected override IImageFrame ResolveTarget(ZenviNex.ICustomContext context){return ReadSelectionImage().GetFactory().UnderlineSelectionMargin();}}

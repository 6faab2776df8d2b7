/// <summary>
/// Ignores the passed context; always resolves from the selection image's factory: the picture
/// in 64 bits a pixel (its GetSharpen).
/// </summary>
internal sealed class ContextLoader:ContextBase{public ContextLoader(IImageFrame frame,string selKey,string selName):base(frame,selKey,selName){}protected override IImageFrame Resolve(ZenviNex.ICustomContext context){return GetFrame().GetFactory().GetSharpen();}}

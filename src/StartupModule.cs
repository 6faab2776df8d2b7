using System.Collections;
using System.Windows.Forms;
using ZenviNex;

/// <summary>
/// The startup module that <see cref="AppBootstrap"/> runs: the visual styles handler, then the
/// message loop on PasswordAppContext, whose main window opens the files given, until the last
/// window closes.
/// </summary>
internal sealed class StartupModule : IApplicationModule
{
	public void Init()
	{
		// The visual styles handler the forms look up in the bootstrap's context, disposed with the
		// bootstrap.
		AppBootstrap bootstrap = AppBootstrap.GetInstance();
		IVisualStylesHandler handler = new SkyboundVisualStylesHandler();
		((IDictionary)bootstrap.Context)[typeof(IVisualStylesHandler).FullName] = handler;
		bootstrap.Disposer.Disposed += delegate { handler.Dispose(); };
		Application.Run(PasswordAppContext.GetInstance());
	}
}

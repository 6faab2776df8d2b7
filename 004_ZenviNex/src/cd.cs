using System.Windows.Forms;
using ZenviNex;

/// <summary>
/// The startup module that <see cref="AppBootstrap"/> runs: the message loop on PasswordAppContext,
/// whose main window opens the files given, until the last window closes.
/// </summary>
internal sealed class cd : IApplicationModule
{
	public void Init()
	{
		Application.Run(PasswordAppContext.GetInstance());
	}
}

using System;
using ZenviNex;

/// <summary>
/// The startup module that <see cref="AppBootstrap"/> runs. It is to run the message loop on
/// PasswordAppContext, whose main window is not in the build yet (see README); until then it
/// refuses to start.
/// </summary>
internal sealed class cd : IApplicationModule
{
	public void Init()
	{
		throw new NotSupportedException("The main window is not in the build yet.");
	}
}

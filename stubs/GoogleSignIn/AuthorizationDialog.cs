// Stand-in for the sign-in dialog of GoogleAuthenticator (src/ResourceEntry2.cs). With no sign-in
// service (GoogleAuthFlow) there is no page to show: the dialog closes at once as cancelled.
using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// The sign-in dialog; it is always cancelled and its result holds no token.
/// </summary>
internal sealed class AuthorizationDialog : Form
{
	private readonly IOAuthProvider provider;
	private readonly Hashtable result = new Hashtable();

	public AuthorizationDialog(IOAuthProvider provider)
	{
		this.provider = provider;
	}

	public object GetResult()
	{
		return this.result;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		this.DialogResult = DialogResult.Cancel;
	}
}

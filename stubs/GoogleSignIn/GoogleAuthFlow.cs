// Stand-in for the Google sign-in service (GoogleAuthenticator's provider, src/ResourceEntry2.cs).
// The service is not rebuilt: no consent page is offered and no token is ever issued or refreshed.
using System;
using ZenviNex;

/// <summary>
/// A sign-in provider that signs no one in: it gives no consent link and no token.
/// </summary>
internal sealed class GoogleAuthFlow : IOAuthProvider
{
	private readonly string clientId;

	public GoogleAuthFlow(string clientId, string clientSecret, string scope, string redirectUri)
	{
		this.clientId = clientId;
	}

	public string GetClientId()
	{
		return this.clientId;
	}

	public string GetAuthorizationUrl(Uri redirectUri, string state)
	{
		throw new NotSupportedException("No sign-in service is in this build.");
	}

	public OAuth2Token RequestToken(string code)
	{
		return null;
	}

	public OAuth2Token RefreshToken(string refreshToken)
	{
		return null;
	}
}

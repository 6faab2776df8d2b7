/*
 * Writes an OAuth2 token into the headers of a WebClient or WebRequest as the token type, a space,
 * then the access token. A null target or token throws ArgumentNullException first.
 */
using System;
using System.Net;
using ZenviNex;

internal sealed class AuthHeaderApplier : IWebAuthorizer
{
	public AuthHeaderApplier()
	{
	}

	public void ApplyToClient(WebClient client, OAuth2Token token)
	{
		if (client == null)
		{
			throw new ArgumentNullException(StringTable.LookupString(-1936617225));
		}
		if (token == null)
		{
			throw new ArgumentNullException(StringTable.LookupString(-1936617224));
		}
		// The indexer replaces any earlier value for this header, so applying twice leaves one
		// header. For example, type Bearer and token abc give "Bearer abc".
		client.Headers[StringTable.LookupString(-1936617332)] = token.TokenType + " " + token.AccessToken;
	}

	public void ApplyToRequest(WebRequest request, OAuth2Token token)
	{
		if (request == null)
		{
			throw new ArgumentNullException(StringTable.LookupString(-1936617320));
		}
		if (token == null)
		{
			throw new ArgumentNullException(StringTable.LookupString(-1936617224));
		}
		request.Headers[StringTable.LookupString(-1936617332)] = token.TokenType + " " + token.AccessToken;
	}
}

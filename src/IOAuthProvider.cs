/*
 * OAuth 2 client that builds the authorization URL and returns an OAuth2Token for an authorization
 * code or a refresh token.
 */
using System;

using ZenviNex;

internal interface IOAuthProvider
{
    string GetClientId();
    string GetAuthorizationUrl(Uri redirectUri, string state);
    OAuth2Token RequestToken(string code);
    OAuth2Token RefreshToken(string refreshToken);
}

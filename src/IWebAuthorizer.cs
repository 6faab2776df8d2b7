/*
 * Applies an OAuth2Token to either a WebClient or a single WebRequest.
 */
using System.Net;

using ZenviNex;

internal interface IWebAuthorizer
{
    void ApplyToClient(WebClient client, OAuth2Token token);
    void ApplyToRequest(WebRequest request, OAuth2Token token);
}

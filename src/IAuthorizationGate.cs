/*
 * Asks whether authorization can go ahead for a window owner, a WebClient or a WebRequest.
 */
using System.Net;
using System.Windows.Forms;

internal interface IAuthorizationGate
{
    bool CanAuthorize(IWin32Window owner);
    bool CanAuthorizeClient(WebClient client);
    bool CanAuthorizeRequest(WebRequest request);
}

/*
 * Keeps a TokensDto with get and set, StatusChangedHandler listeners, a Save call and an
 * authorization gate.
 */
using ZenviNex;

internal interface ITokenStore
{
    void AddTokensListener(StatusChangedHandler handler);
    void RemoveTokensListener(StatusChangedHandler handler);
    TokensDto GetTokens();
    void SetTokens(TokensDto tokens);
    IAuthorizationGate GetAuthorizationGate();
    void Save();
}

using System.Runtime.CompilerServices;

using ZenviNex;

/// <summary>
/// Holds the sign-in tokens (the "tokens" section), caching them in the shared context and
/// persisting them beside the application settings, as SettingsManager does for its section.
/// </summary>
internal sealed class TokenStore : ITokenStore
{
    private const string TokensSection = "tokens";

    private static ITokenStore instance;

    private ICustomContext context;

    private ISettingsProvider settingsProvider;

    private StatusChangedHandler tokensChanged;

    public static ITokenStore GetInstance()
    {
        lock (typeof(TokenStore))
        {
            if (instance == null)
            {
                instance = new TokenStore();
            }
        }
        return instance;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddTokensListener(StatusChangedHandler handler)
    {
        this.tokensChanged += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveTokensListener(StatusChangedHandler handler)
    {
        this.tokensChanged -= handler;
    }

    public TokensDto GetTokens()
    {
        ICustomContext ctx = this.GetContext();
        var tokens = ctx[TokensSection] as TokensDto;
        if (tokens == null)
        {
            tokens = (TokensDto)this.GetSettingsProvider().GetSettings(typeof(TokensDto), TokensSection);
            ctx[TokensSection] = tokens;
        }
        return tokens;
    }

    public void SetTokens(TokensDto tokens)
    {
        ICustomContext ctx = this.GetContext();
        if (tokens != null)
        {
            this.GetSettingsProvider().SetSettings(typeof(TokensDto), TokensSection, tokens);
            ctx[TokensSection] = tokens;
        }
        else
        {
            ctx.Remove(TokensSection);
        }
    }

    public IAuthorizationGate GetAuthorizationGate()
    {
        return new GoogleAuthenticator(this);
    }

    public void Save()
    {
        var tokens = this.GetContext()[TokensSection] as TokensDto;
        if (tokens != null)
        {
            this.SetTokens(tokens);
        }
    }

    private ICustomContext GetContext()
    {
        if (this.context == null)
        {
            this.context = AppBootstrap.GetInstance().Context;
            this.context.Changed += (sender, e) =>
            {
                if (TokensSection.Equals(e.Key) && this.tokensChanged != null)
                {
                    this.tokensChanged(this, new StatusEventArgs());
                }
            };
        }
        return this.context;
    }

    private ISettingsProvider GetSettingsProvider()
    {
        if (this.settingsProvider == null)
        {
            this.settingsProvider =
                new XmlSettingsProvider(
                    new FileStorageProvider(
                        ApplicationUtilities.GetApplicationKeyName(null),
                        ApplicationUtilities.GetUserAppDataLocation(),
                        "xml"));
        }
        return this.settingsProvider;
    }
}

/*
 * XML root Tokens holding one OAuth2Token field, null until set or loaded.
 */
using System.Xml.Serialization;

namespace ZenviNex;

[XmlRoot("Tokens", IsNullable = false)]
public sealed class TokensDto
{
    public TokensDto()
        : base() { }

    public OAuth2Token GoogleToken;
}

/// <summary>
/// Names of the licence files and resources. The values are not in this source; these are plain
/// names of this build. The vendor's key and schemas that would sit under them are not in this
/// source either, so no licence validates.
/// </summary>
internal static class StringLiterals
{
    /// <summary>Extension of the licence files and of the embedded licence resources.</summary>
    public const string ConfigFolder = "config";

    /// <summary>Extension of the embedded resource holding the vendor's public signing key.</summary>
    public const string DataKeyXml = "key";

    /// <summary>Name of the embedded schema that comes before the licence schema.</summary>
    public const string DataKeyXsd = "DataKey";

    /// <summary>Process name under which the licence files sit in a subfolder of that name.</summary>
    public const string LibraryType = "ZenviNex";

    /// <summary>Key of the feature dictionary in a licence's attributes.</summary>
    public const string Feature = "Feature";
}

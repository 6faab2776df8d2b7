namespace ZenviNex;

/// <summary>
/// Only static members are used, so the private constructor below keeps the class from being
/// instantiated.
/// </summary>
public sealed class ResourceHelper
{
    private ResourceHelper() { }

    public static string GetResourceName(string name)
    {
        // Passes this type so the lookup is rooted in this assembly and its namespace, not the
        // caller's.
        return ApplicationUtilities.GetResourceName(typeof(ResourceHelper), name);
    }

    /// <summary>
    /// Names of string resources, each the name it stands for.
    /// </summary>
    public static class StringResource
    {
        public const string FileDialog = nameof(FileDialog);
    }
}

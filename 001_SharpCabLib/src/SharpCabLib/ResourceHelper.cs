using System.Resources;

namespace SharpCabLib
{
    /// <summary>
    /// The library's error messages, read by key from its message resource. That resource is
    /// not in this source, so a lookup stops here (MissingManifestResourceException).
    /// </summary>
    internal static class ResourceHelper
    {
        private static readonly ResourceManager Messages = new ResourceManager("SharpCabLib.Messages", typeof(ResourceHelper).Assembly);

        public static string GetMessageResourceString(string key)
        {
            return Messages.GetString(key);
        }
    }
}

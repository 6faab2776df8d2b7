using System.Resources;

namespace SharpCabLib
{
    /// <summary>
    /// The library's error messages, read by key from its message table
    /// (Resources/Messages.resx).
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

using System.ComponentModel;

namespace SharpCabLib
{
    /// <summary>
    /// Raised when encrypted data needs a password: set Password, or Skip to pass over the item,
    /// or Cancel to stop reading.
    /// </summary>
    public class AskingPasswordEventArgs : CancelEventArgs
    {
        public string Password;
        public bool Skip;
    }
}

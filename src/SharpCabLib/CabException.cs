using System;

namespace SharpCabLib
{
    /// <summary>
    /// Thrown when archive data is damaged or cannot be read.
    /// </summary>
    public class CabException : Exception
    {
        public CabException(string message) : base(message)
        {
        }
    }
}

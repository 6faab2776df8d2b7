using System;

namespace SharpCabLib.Rar
{
    /// <summary>
    /// A time stored in an archive, kept as UTC.
    /// </summary>
    public sealed class RarTime
    {
        private readonly DateTime utc;

        public RarTime(DateTime utc)
        {
            this.utc = utc;
        }

        /// <summary>
        /// The time in local time.
        /// </summary>
        public DateTime ToDate()
        {
            return utc.ToLocalTime();
        }

        public override string ToString()
        {
            return ToDate().ToString();
        }
    }
}

/*
 * Disposable contract adding one parameterless Init method to call on the source.
 */
using System;

namespace ZenviNex
{
    public interface ILoggingSource : IDisposable
    {
        void Init();
    }
}

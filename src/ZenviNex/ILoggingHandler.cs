/*
 * Disposable source of logs keyed by name or type, raising events for entries and exceptions.
 */
using System;

namespace ZenviNex
{
    public interface ILoggingHandler : IDisposable
    {
        event EntryLoggedEventHandler EntryLogged;
        event ExceptionLoggedEventHandler ExceptionLogged;
        ILog GetLog( string name );
        ILog GetLog( Type type );
    }
}

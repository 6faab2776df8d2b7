using System;
using System.Collections;

namespace ZenviNex
{
	/// <summary>
	/// Hands out one <see cref="Log"/> per name and raises <see cref="EntryLogged"/> and
	/// <see cref="ExceptionLogged"/>, with that log as the sender, for everything written to it.
	/// </summary>
	public class LoggingHandler : ILoggingHandler
	{
		#region Fields
		private readonly Hashtable logs = new Hashtable();
		#endregion

		#region Events
		public event EntryLoggedEventHandler EntryLogged;
		public event ExceptionLoggedEventHandler ExceptionLogged;
		#endregion

		#region Methods Public
		public ILog GetLog( string name )
		{
			lock( this.logs )
			{
				ILog log = this.logs[name ?? String.Empty] as ILog;
				if( log == null )
				{
					log = new HandlerLog( this, name );
					this.logs[name ?? String.Empty] = log;
				}
				return log;
			}
		}

		public ILog GetLog( Type type )
		{
			if( type == null )
				throw new ArgumentNullException( "type" );
			return GetLog( type.FullName );
		}

		public void Dispose()
		{
			this.EntryLogged = null;
			this.ExceptionLogged = null;
			lock( this.logs )
				this.logs.Clear();
		}
		#endregion

		#region HandlerLog
		/// <summary>
		/// The log handed out by <see cref="LoggingHandler"/>; it passes every entry to the handler.
		/// </summary>
		private sealed class HandlerLog : Log
		{
			private readonly LoggingHandler handler;

			public HandlerLog( LoggingHandler handler, string name ) : base( name )
			{
				this.handler = handler;
			}

			protected override void OnEntryLogged( ILog sender, EntryEventArgs e )
			{
				EntryLoggedEventHandler logged = this.handler.EntryLogged;
				if( logged != null )
					logged( sender, e );
			}

			protected override void OnExceptionLogged( ILog sender, ExceptionEventArgs e )
			{
				ExceptionLoggedEventHandler logged = this.handler.ExceptionLogged;
				if( logged != null )
					logged( sender, e );
			}
		}
		#endregion
	}
}

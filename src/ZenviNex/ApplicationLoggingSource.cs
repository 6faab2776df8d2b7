using System;
using System.Diagnostics;

namespace ZenviNex
{
	/// <summary>
	/// Represents a logging source that writes log events to <see cref="System.Diagnostics.Trace" />,
	/// filtered by a <see cref="System.Diagnostics.TraceSwitch" />.
	/// </summary>
	/// <remarks>This class consumes logging information from an <see cref="ILoggingHandler"/> by subscribing
	/// to its exception and entry events.</remarks>
	public class ApplicationLoggingSource : ILoggingSource
	{
		#region Fields

		private bool dDisposed;

		private ILoggingHandler dHandler;

		private readonly String dDisplay;

		private readonly String dDescription;

		/// <summary>
		/// Created lazily on first use, so the display name and description are fixed by then.
		/// </summary>
		private TraceSwitch dTrace;

		#endregion

		#region Constructors

		/// <overloads>Initializes a new instance of the <see cref="ApplicationLoggingSource"/> class.</overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationLoggingSource"/> class.
		/// </summary>
		/// <param name="handler">Sets the logging handler.</param>
		public ApplicationLoggingSource( ILoggingHandler handler )
		{
			dHandler = handler;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationLoggingSource"/> class.
		/// </summary>
		/// <param name="handler">Sets the logging handler.</param>
		/// <param name="displayName">Sets the display name.</param>
		public ApplicationLoggingSource( ILoggingHandler handler, String displayName )
		{
			dHandler = handler;
			dDisplay = displayName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationLoggingSource"/> class.
		/// </summary>
		/// <param name="handler">Sets the logging handler.</param>
		/// <param name="displayName">Sets the display name.</param>
		/// <param name="description">Sets the description.</param>
		public ApplicationLoggingSource( ILoggingHandler handler, String displayName, String description )
		{
			dHandler = handler;
			dDisplay = displayName;
			dDescription = description;
		}

		#endregion

		#region Properties

		private TraceSwitch Switch
		{
			get
			{
				// TraceSwitch reads its level from configuration using the display name.
				if( dTrace == null )
					dTrace = new TraceSwitch( dDisplay, dDescription );
				return dTrace;
			}
		}

		#endregion

		#region Destructors

		~ApplicationLoggingSource()
		{
			this.Dispose( false );
		}

		#endregion

		#region Properties

		protected String DisplayName
		{
			get
			{
				return dDisplay;
			}
		}

		protected String Description
		{
			get
			{
				return dDescription;
			}
		}

		#endregion

		#region Methods Protected

		/// <summary>
		/// Returns the value unchanged by default; override it to map names or descriptions to
		/// trace categories.
		/// </summary>
		protected virtual String GetCategory( String value )
		{
			return value;
		}

		private void OnExceptionLogged( object sender, ExceptionEventArgs e )
		{
			try
			{
				Exception error		= e.GetException();
				String description	= e.Description;

				// Without a description the exception message is used, which requires a non-null
				// exception.
				if( description == null )
					description = error.Message;

				bool show;
				// Unknown severities fall back to the verbose setting, so they appear only at the
				// most detailed switch level.
				switch( e.Severity )
				{
					case LoggingLevel.Information:
						show = this.Switch.TraceInfo;
						break;
					case LoggingLevel.Warning:
						show = this.Switch.TraceWarning;
						break;
					case LoggingLevel.Error:
						show = this.Switch.TraceError;
						break;
					default:
						show = this.Switch.TraceVerbose;
						break;
				}

				Trace.WriteLineIf( show, error.ToString(), GetCategory( description ) );
				// Flushed on every event so output is not lost if the process ends abruptly.
				Trace.Flush();
			}
			catch( Exception ex )
			{
				// Errors in logging are reported to the console instead of being rethrown into the
				// code that logged.
				ShowError( ex );
			}
		}

		private void OnEntryLogged( object sender, EntryEventArgs e )
		{
			try
			{
				String name = e.Name;

				bool show;
				switch( e.Severity )
				{
					case LoggingLevel.Information:
						show = this.Switch.TraceInfo;
						break;
					case LoggingLevel.Warning:
						show = this.Switch.TraceWarning;
						break;
					case LoggingLevel.Error:
						show = this.Switch.TraceError;
						break;
					default:
						show = this.Switch.TraceVerbose;
						break;
				}

				// The entry name becomes the trace category after passing through GetCategory.
				Trace.WriteLineIf( show, e.Value, this.GetCategory( name ) );
				Trace.Flush();
			}
			catch( Exception ex )
			{
				ShowError( ex );
			}
		}

		#endregion

		#region Methods Public

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion

		#region Methods Protected

		protected virtual void Dispose( bool disposing )
		{
			if( this.dDisposed )
				return;

			if( disposing )
				this.Cleanup();

			dDisposed = true;
		}

		protected virtual void Cleanup()
		{
			if( dHandler != null )
			{
				// Removing uses new delegates of the same method and target, which matches the
				// handlers added in Init.
				dHandler.ExceptionLogged -=
					new ExceptionLoggedEventHandler( this.OnExceptionLogged );
				dHandler.EntryLogged -= new EntryLoggedEventHandler( this.OnEntryLogged );
				// Clearing the handler makes repeated Cleanup and later Init calls do nothing.
				dHandler = null;
			}
		}

		public void Init()
		{
			// Calling Init twice subscribes twice, so each event is then written twice.
			if( dHandler != null )
			{
				dHandler.ExceptionLogged +=
					new ExceptionLoggedEventHandler( this.OnExceptionLogged );
				dHandler.EntryLogged += new EntryLoggedEventHandler( this.OnEntryLogged );
			}
		}

		protected virtual void ShowError( Exception ex )
		{
			// Null is rejected so that a missing exception does not produce a silent empty line.
			if( ex == null )
				throw new ArgumentNullException( "ex" );

			Console.WriteLine( ex.ToString() );
		} 
		#endregion
	}
}

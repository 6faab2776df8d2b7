using System;
using log4net;

namespace ZenviNex
{
	/// <summary>
	/// The LoggingSource for log4net.
	/// </summary>
	public class Log4NetLoggingSource : ILoggingSource, IDisposable
	{
		#region Fields
		private bool disposed = false;
		private ILoggingHandler rootHandler;
		/// <summary>
		/// Index 0 is the value and index 1 is the category, so "{1}: {0}" prints the category and
		/// then the value.
		/// </summary>
		private string format = "{1}: {0}"; 
		#endregion

		#region Constructors/Destructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Log4NetLoggingSource" /> class.
		/// </summary>
		/// <param name="handler">The handler.</param>
		public Log4NetLoggingSource(ILoggingHandler handler)
		{
			// Subscription waits for Init, so creating the source forwards nothing yet.
			this.rootHandler = handler;
		}

		/// <summary>
		/// Releases unmanaged resources and performs other cleanup operations before the <see cref="Log4NetLoggingSource"/> is reclaimed by garbage collection.
		/// </summary>
		~Log4NetLoggingSource() 
		{
			// Finalizer calls Dispose(false)
			Dispose(false);
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public void Dispose() 
		{
			// Dispose of the managed and unmanaged resources
			Dispose(true);

			// Indicate that the instance has been disposed.
			GC.SuppressFinalize(this);			
		}
		#endregion

		#region Protected
		/// <summary>
		/// The cleaning routine.
		/// </summary>
		/// <param name="disposing">If set to <c>true</c> we are disposing the object, in this case we need to dispose the managed resources held by the class.</param>		
		protected virtual void Dispose(bool disposing) 
		{
			// Check to see if Dispose has already been called.
			if (!this.disposed) 
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if (disposing)
				{
					// Dispose managed resources.
					Cleanup();
				}
			}
			// The flag is set even when the finalizer runs; the handler is unhooked only by an
			// explicit Dispose.
			disposed = true;         
		}
	
		/// <summary>
		/// Cleanups this instance.
		/// </summary>
		protected virtual void Cleanup()
		{
			if (this.rootHandler != null)
			{
				// Removing a new delegate for the same method and instance removes the one added
				// in Init.
				this.rootHandler.ExceptionLogged -= new ExceptionLoggedEventHandler(Root_ExceptionLogged);
				this.rootHandler.EntryLogged -= new EntryLoggedEventHandler(Root_EntryLogged);
				this.rootHandler = null;
			}
		}
		#endregion

		#region Public
		/// <summary>
		/// Inits this instance.
		/// </summary>
		public void Init()
		{
			// Calling Init twice subscribes twice, and then every event is logged twice.
			if (this.rootHandler != null)
			{
				this.rootHandler.ExceptionLogged += new ExceptionLoggedEventHandler(Root_ExceptionLogged);
				this.rootHandler.EntryLogged += new EntryLoggedEventHandler(Root_EntryLogged);
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the log format.
		/// </summary>
		/// <value>The log format.</value>
		public string LogFormat
		{
			get
			{
				return this.format;
			}
			set
			{
				this.format = value;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets the category.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The category,</returns>
		protected virtual string GetCategory(string value)
		{
			// Returns the value unchanged; subclasses may override it to reshape the category
			// text.
			return value;
		}
		#endregion

		#region Private
		private void Root_ExceptionLogged(object sender, ExceptionEventArgs e)
		{
			try
			{
				// Events whose sender is not an ILog are dropped without logging.
				ILog log = sender as ILog;
				if (log != null) 
				{
					// The log4net logger has the same name as the sender, so logger configuration
					// applies per source.
					log4net.ILog sl = log4net.LogManager.GetLogger(log.Name);
					Exception ex = e.GetException();
					string message = e.Description;
					// A missing description falls back to the exception message; a null exception
					// then throws and is reported through ShowError.
					if (message == null) 
						message = ex.Message;
					switch (e.Severity)
					{
						case LoggingSeverity.Information:
							if (sl.IsInfoEnabled) sl.Info(GetCategory(message), ex);
							break;
						case LoggingSeverity.Warning:
							if (sl.IsWarnEnabled) sl.Warn(GetCategory(message), ex);
							break;
						// Fatal maps to log4net Error and Emergency maps to log4net Fatal, so the
						// levels are shifted down by one.
						case LoggingSeverity.Fatal:
							if (sl.IsErrorEnabled) sl.Error(GetCategory(message), ex);
							break;
						case LoggingSeverity.Emergency:
							if (sl.IsFatalEnabled) sl.Fatal(GetCategory(message), ex);
							break;
						default:
							// Any severity not listed, including Debug, is logged at Debug level.
							if (sl.IsDebugEnabled) sl.Debug(GetCategory(message), ex);
							break;
					}
				}
			} 
			catch (Exception ex)
			{
				// Failures are caught so that a logging error never reaches the code that raised
				// the event.
				ShowError(ex);
			}
		}

		private void Root_EntryLogged(object sender, EntryEventArgs e)
		{
			try
			{
				ILog log = sender as ILog;
				if (log != null) 
				{
					log4net.ILog sl = log4net.LogManager.GetLogger(log.Name);
					string name = e.Name;
					switch (e.Severity)
					{
						case LoggingSeverity.Information:
							// The format uses the category as argument 1 and the value as argument
							// 0.
							if (sl.IsInfoEnabled) sl.InfoFormat(this.format, e.Value, GetCategory(name));
							break;
						case LoggingSeverity.Warning:
							if (sl.IsWarnEnabled) sl.WarnFormat(this.format, e.Value, GetCategory(name));
							break;
						case LoggingSeverity.Fatal:
							if (sl.IsErrorEnabled) sl.ErrorFormat(this.format, e.Value, GetCategory(name));
							break;
						case LoggingSeverity.Emergency:
							if (sl.IsFatalEnabled) sl.FatalFormat(this.format, e.Value, GetCategory(name));
							break;
						default:
							if (sl.IsDebugEnabled) sl.DebugFormat(this.format, e.Value, GetCategory(name));
							break;
					}
				}
			} 
			catch (Exception ex)
			{
				ShowError(ex);
			}			
		}
		
		/// <summary>
		/// Shows the error.
		/// </summary>
		/// <param name="ex">The <see cref="Exception"/> instance containing the event data.</param>
		protected virtual void ShowError(Exception ex)
		{
			if (ex == null) throw new ArgumentNullException("ex");
			// Written to the console, since reporting through the log itself could fail again.
			Console.WriteLine(ex.ToString());
		}
		#endregion
	}
}

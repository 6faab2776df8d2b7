using System;

namespace ZenviNex
{
	/// <summary>
	/// Arguments of <see cref="ILoggingHandler.ExceptionLogged"/>: the exception written to a log.
	/// </summary>
	public class ExceptionEventArgs : EventArgs
	{
		#region Fields
		private readonly Exception exception;
		private readonly string description;
		private readonly int severity;
		#endregion

		#region Constructors
		/// <summary>
		/// An exception without a description, logged as fatal.
		/// </summary>
		public ExceptionEventArgs( object sender, Exception exception ) : this( sender, exception, null )
		{
		}

		public ExceptionEventArgs( object sender, Exception exception, string description ) : this( sender, exception, description, LoggingSeverity.Fatal )
		{
		}

		public ExceptionEventArgs( object sender, Exception exception, string description, int level )
		{
			this.exception = exception;
			this.description = description;
			this.severity = level;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The description, or null when the exception message stands for it.
		/// </summary>
		public string Description
		{
			get { return this.description; }
		}

		public int Severity
		{
			get { return this.severity; }
		}
		#endregion

		#region Methods
		public Exception GetException()
		{
			return this.exception;
		}
		#endregion
	}
}

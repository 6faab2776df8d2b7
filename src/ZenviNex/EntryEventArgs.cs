using System;

namespace ZenviNex
{
	/// <summary>
	/// Arguments of <see cref="ILoggingHandler.EntryLogged"/>: the entry written to a log.
	/// </summary>
	public class EntryEventArgs : EventArgs
	{
		#region Fields
		private readonly string value;
		private readonly string name;
		private readonly int severity;
		#endregion

		#region Constructors
		/// <summary>
		/// An entry without a name, logged as information.
		/// </summary>
		public EntryEventArgs( object sender, string value ) : this( sender, value, null )
		{
		}

		/// <summary>
		/// A named entry, logged as information.
		/// </summary>
		public EntryEventArgs( object sender, string value, string name ) : this( sender, value, name, LoggingSeverity.Information )
		{
		}

		public EntryEventArgs( object sender, string value, string name, int level )
		{
			this.value = value;
			this.name = name;
			this.severity = level;
		}
		#endregion

		#region Properties
		public string Value
		{
			get { return this.value; }
		}

		public string Name
		{
			get { return this.name; }
		}

		public int Severity
		{
			get { return this.severity; }
		}
		#endregion
	}
}

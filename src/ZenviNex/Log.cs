using System;

namespace ZenviNex
{
	/// <summary>
	/// Base class for implementation classes for receive log messages. This class
	/// must be derived.
	/// </summary>
	internal abstract class Log : ILog
	{
		#region Fields

		/// <summary>
		/// Null when the parameterless constructor is used.
		/// </summary>
		private readonly String dName;

		#endregion

		#region Constructors

		/// <overloads>Initializes a new instance of the <see cref="Log"/> class.</overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="Log"/> class.
		/// </summary>
		protected Log()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Log"/> class with a specified component
		/// name.
		/// </summary>
		/// <param name="name">Sets the name of the log component. The value can be <see langword="null"/>.</param>
		protected Log( String name )
		{
			// Null is accepted and is returned unchanged by Name.
			dName = name;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Returns the name given at construction, or null.
		/// </summary>
		public String Name
		{
			get
			{
				return dName;
			}
		}

		#endregion

		#region Methods Protected

		/// <summary>
		/// Handles a logged entry.
		/// </summary>
		/// <param name="sender">Sets the log that raised the entry.</param>
		/// <param name="e">Sets the entry arguments.</param>
		protected abstract void OnEntryLogged( ILog sender, EntryEventArgs e );

		/// <summary>
		/// Handles a logged exception.
		/// </summary>
		/// <param name="sender">Sets the log that raised the exception.</param>
		/// <param name="e">Sets the exception arguments.</param>
		protected abstract void OnExceptionLogged( ILog sender, ExceptionEventArgs e );

		#endregion

		#region Methods Public

		/// <overloads>Writes an entry to this <see cref="Log"/>.</overloads>
		/// <summary>
		/// Writes an entry to this <see cref="Log"/>.
		/// </summary>
		/// <param name="sender">Sets the sender of the log entry event.</param>
		/// <param name="value">Sets the value or description of the message to log.</param>
		public void WriteEntry( Object sender, String value )
		{
			// Each overload builds its own argument object and passes this log as the sender of
			// the handler, while the sender argument travels inside the arguments. Any default
			// name or severity is set by EntryEventArgs, not here.
			EntryEventArgs args = new EntryEventArgs( sender, value );
			OnEntryLogged( this, args );
		}

		/// <summary>
		/// Writes an entry to this <see cref="Log"/>.
		/// </summary>
		/// <param name="sender">Sets the sender of the log entry event.</param>
		/// <param name="value">Sets the value or description of the message to log.</param>
		/// <param name="name">Sets the name of the entry.</param>
		public void WriteEntry( Object sender, String value, String name )
		{
			// Same dispatch as the shorter overload, adding the entry name so the handler can use
			// it as a category.
			EntryEventArgs args = new EntryEventArgs( sender, value, name );
			OnEntryLogged( this, args );
		}

		/// <summary>
		/// Writes an entry to this <see cref="Log"/>.
		/// </summary>
		/// <param name="sender">Sets the sender of the log entry event.</param>
		/// <param name="value">Sets the value or description of the message to log.</param>
		/// <param name="name">Sets the name of the entry.</param>
		/// <param name="level">Sets the severity level of the entry.</param>
		public void WriteEntry( Object sender, String value, String name, int level )
		{
			// The level is passed through unchecked; the receiving handler decides how each value
			// is filtered.
			EntryEventArgs args = new EntryEventArgs( sender, value, name, level );
			OnEntryLogged( this, args );
		}

		/// <overloads>Writes an exception to this <see cref="Log"/>.</overloads>
		/// <summary>
		/// Writes an exception to this <see cref="Log"/>.
		/// </summary>
		/// <param name="sender">Sets the sender of the log entry event.</param>
		/// <param name="exception">Sets the exception information.</param>
		public void WriteException( Object sender, Exception exception )
		{
			// The exception is not checked for null here; handlers that read its message or text
			// need a non-null value.
			ExceptionEventArgs args = new ExceptionEventArgs( sender, exception );
			OnExceptionLogged( this, args );
		}

		/// <summary>
		/// Writes an exception to this <see cref="Log"/>.
		/// </summary>
		/// <param name="sender">Sets the sender of the log entry event.</param>
		/// <param name="exception">Sets the exception information.</param>
		/// <param name="description">Sets the description of the message to log.</param>
		public void WriteException( Object sender, Exception exception, String description )
		{
			// A null description is allowed; the trace source falls back to the exception message.
			ExceptionEventArgs args = new ExceptionEventArgs( sender, exception, description );
			OnExceptionLogged( this, args );
		}

		/// <summary>
		/// Writes an exception to this <see cref="Log"/>.
		/// </summary>
		/// <param name="sender">Sets the sender of the log entry event.</param>
		/// <param name="exception">Sets the exception information.</param>
		/// <param name="description">Sets the description of the message to log.</param>
		/// <param name="level">Sets the severity level of the entry.</param>
		public void WriteException( Object sender, Exception exception, String description, int level )
		{
			// The level is passed through without validation, like the entry overloads.
			ExceptionEventArgs args = new ExceptionEventArgs( sender, exception, description, level );
			OnExceptionLogged( this, args );
		}

		#endregion
	}
}

using System;
using System.ComponentModel;

namespace ZenviNex {

	/// <summary>
	/// Event can be used by the CommandExecutor to report an exception thrown by a command.
	/// </summary>
	public class CommandExceptionEventArgs : CancelEventArgs {
		private readonly Command command;
		private readonly Exception ex;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="command">command in which exception occured</param>
		/// <param name="ex">exception occured</param>
		/// <param name="cancel">is the event arg canceled? True if yes, False if no (CancelEventArgs)</param>
		public CommandExceptionEventArgs(Command command, Exception ex, bool cancel)
			: base(cancel) 
		{
			// This overload lets the caller set the initial Cancel value.
			this.command = command;
			this.ex = ex;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="command">command in which exception occured</param>
		/// <param name="ex">exception occured</param>
		public CommandExceptionEventArgs(Command command, Exception ex) {
			// This overload leaves Cancel at its CancelEventArgs default of false.
			this.command = command;
			this.ex = ex;
		}

		/// <summary>
		/// return exception of this event arg
		/// </summary>
		public virtual Exception GetException() { return ex; }

		/// <summary>
		/// return command of this event arg
		/// </summary>
		public Command Command {
			get { return command; }
		}
	}
}

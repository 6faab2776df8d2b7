using System;

namespace ZenviNex {

	/// <summary>
	/// Describes CommandResultEventArgs. Triggered after Command execution with results.
	/// </summary>
	public class CommandResultEventArgs : EventArgs {
		private readonly Command command;
		private readonly object value;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="command">command processed</param>
		/// <param name="value">value of the process</param>
		public CommandResultEventArgs(Command command, object value) {
			// Both values are stored as given. Value may be null when a command produced no
			// result.
			this.command = command;
			this.value = value;
		}


		/// <summary>
		/// return result of the processed command
		/// </summary>
		public object Value {
			get { return value; }
		}

		/// <summary>
		/// return command (of this event arg)
		/// </summary>
		public Command Command {
			get { return command; }
		}
	}
}

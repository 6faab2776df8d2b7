namespace ZenviNex {
	
	/// <summary>
	/// Abstract class Command provides the effective framework as a
	/// base class for all command classes.
	/// Use as a sublass and implemment all virtual functions approriately.
	/// </summary>
	public abstract class Command {
		/// <summary>
		/// abstract method for performing the command. The methods should return
		/// true if the processing was successful.
		/// </summary>
		/// <param name="context">the context object (<see cref="ZenviNex.CustomContext"/>) container.</param>
		/// <returns>true in case of successful processing.false otherwise</returns>
		public abstract bool Perform(ICustomContext context);

		/// <summary>
		/// Constructor for derived commands.
		/// </summary>
		protected Command() {
		}

		/// <summary>
		/// Event handler delegate used to report exceptions of a command.
		/// </summary>
		public delegate void CommandExceptionEventHandler(object sender, CommandExceptionEventArgs args);

		/// <summary>
		/// Event handler delegate used to report the result of a command.
		/// </summary>
		public delegate void CommandResultEventHandler(object sender, CommandResultEventArgs args);
	}
}

using System;
using System.Collections;

namespace ZenviNex {
	/// <summary>
	/// The basic command executor. Contains a queue into which commands are queued. Commands
	/// are executed synchronously by using "<see cref="ProcessQueue"/>".
	/// Commands themselves may fill the queue; commands may also execute commands already on the queue
	/// before the executing command has reached the end of processing. After a command has completed,
	/// the next command is retrieved from the command queue.
	/// </summary>
	public class CommandExecutor {
		
		/// <summary>
		/// signature of the command executor event handler. The method is
		/// invoked whenever the command queue is cleared.
		/// </summary>
		public event EventHandler ExecutorClear;

		/// <summary>
		/// Event handler for failures.
		/// </summary>
		public event ExecutorFailureEventHandler ExecutorFailure;
		public delegate void ExecutorFailureEventHandler(object sender, CommandExceptionEventArgs e);


		// queue, in which the queued commands are stored. Sequence perserving, so first command in is first command out.
		private Queue		commandQueue;

		/// <summary>
		/// Generates an instance; the command queue is created on first use.
		/// </summary>
		public CommandExecutor() {}

		/// <summary>
		/// context is automatically created upon use
		/// </summary>
		private ICustomContext staticContext;

		/// <summary>
		/// returns the context object. Creates it if the context
		/// object is not set.
		/// </summary>
		public virtual ICustomContext Context {
			get {
				// The lock makes sure concurrent first reads create only one context. Subclasses
				// that override Context do not go through it.
				lock(this) {
					if(staticContext == null) {
						staticContext = new CustomContext();
					}
				}
				return staticContext; 
			}
		}

		/// <summary>
		/// provides a lazy instantiation of the queue of commands
		/// </summary>
		protected Queue CommandQueue {
			get {
				// The queue is created on first use without a lock.
				if(commandQueue == null) {
					commandQueue = new Queue();
				}
				return commandQueue;
			}
		}

		/// <summary>
		/// checks whether or not the queue is empty.
		/// </summary>
		/// <value>
		/// true if the queue is empty, false otherwise
		/// </value>
		public bool QueueEmpty {
			get { return CommandQueue.Count == 0; }
		}


		/// <summary>
		/// performs the command and catches and reports all possible
		/// exceptions.
		/// </summary>
		/// <param name="command">
		/// The command to perform.
		/// This method will call the command's <see cref="Command.Perform"/> method.
		/// </param>
		/// <returns>
		/// true if successful. false if the command is null or an exception was thrown.
		/// </returns>
		public virtual bool PerformCommand(Command command) {
			if(command == null) {
				return false;
			}

			bool result;
			try {
				// The first command performed creates the context if none exists yet.
				result = command.Perform(Context);
			}
			catch(Exception e) {
				// Exceptions are reported through ExecutorFailure and turned into false. A plain
				// false returned by Perform is not reported.
				ProcessException(command, e);
				return false;
			}

			return result;
		}

		/// <summary>
		/// Add a Command to the command queue. This command is not executed before
		/// ProcessQueue() is called.
		/// </summary>
		public void PrepareCommand(Command command) {
			if(command != null) {
				lock(CommandQueue.SyncRoot) {
					CommandQueue.Enqueue(command);
				}
			}
		}

		/// <summary>
		/// Removes and returns the next queued command, or null if the queue is empty.
		/// </summary>
		public Command ExtractCommand() {
			// Lets a running command pull the next queued command and perform it before it
			// finishes itself.
			if (CommandQueue.Count > 0) {
				return (Command)CommandQueue.Dequeue();
			}
			else 
				return null;
		}

		/// <summary>
		/// Processes the queued commands in fifo order (queue). The next command is retrieved
		/// only after the previous command has completed (synchronous execution).
		/// </summary>
		public virtual void ProcessQueue() {
			// Count is checked again on every pass, so commands queued during Perform run in this
			// same call.
			while(CommandQueue.Count > 0) {
				Command command = (Command)CommandQueue.Dequeue();
				PerformCommand(command);
			}
		}

		/// <summary>
		/// clears the command queue. Any outstanding commands are not performed and are simply dropped.
		/// Triggers the "<see cref="ExecutorClear"/>" event.
		/// </summary>
		public virtual void ClearQueue() {
			// The event is raised before the queue is emptied, so handlers still see the dropped
			// commands.
			if(ExecutorClear != null) {
				ExecutorClear(this, EventArgs.Empty);
			}

			CommandQueue.Clear();
		}

		/// <summary>
		/// Processes exceptions. Triggers the <see cref="ExecutorFailure"/> event.
		/// </summary>
		public virtual void ProcessException(Command command, Exception ex){
			if(ExecutorFailure != null) {
				ExecutorFailure(this, new CommandExceptionEventArgs(command, ex));
			}
		}
	}
}

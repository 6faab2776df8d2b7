using System.Threading;

namespace ZenviNex
{
	/// <summary>
	/// Executes commands in pool threads.
	/// </summary>
	public class PoolCommandExecutor : CommandExecutor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PoolCommandExecutor"/> class.
		/// </summary>
		public PoolCommandExecutor()
			: base()
		{ }	

		/// <summary>
		/// Performs a command in pool threads
		/// </summary>
		/// <param name="command">The command.</param>
		/// <returns>Returns true on success.</returns>
		public override bool PerformCommand(Command command)
		{
			// Returns as soon as the command is queued, so true means queued, not completed.
			return ThreadPool.QueueUserWorkItem(new WaitCallback(RunQueuedCommand), command);
		}

		private void RunQueuedCommand(object commandObject)
		{
			// The cast cannot fail, because the state passed to the queue is always a Command.
			Command command = (Command)commandObject;
			// Runs the base implementation on the pool thread; calling the override here would
			// queue the command again forever.
			base.PerformCommand(command);
		}
	}
}

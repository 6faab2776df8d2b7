/*
 * Runs one listing request: Perform loads the matching items from the file set, refreshing it
 * first if asked, and passes them to the result handlers. Failures go to the exception handlers.
 * The cancel handlers run last in every case, and their answer decides what Perform returns.
 * Handler lists are changed under a lock on the instance, while Perform reads them without one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using ZenviNex;

#region Command Classes

/// <summary>
/// A command which loads the matching items of an <see cref="IFileSet"/>
/// and reports them through its result handlers.
/// </summary>
internal sealed class ListCommand : ImageCommand
{
	private readonly IFileSet source;
	private readonly bool refreshFirst;
	private readonly object tag;
	private readonly string[] arguments;

	private Command.CommandExceptionEventHandler exceptionHandler;
	private Command.CommandResultEventHandler resultHandler;
	private CancelEventHandler cancelHandler;

	public ListCommand(IFileSet source, bool refreshFirst, object tag, string[] arguments)
	{
		this.source = source;
		this.refreshFirst = refreshFirst;
		this.tag = tag;
		this.arguments = arguments;
	}

	#region Handlers

	/// <summary>
	/// Synchronized locks on this instance, so concurrent calls to any of the six add and remove
	/// methods do not lose delegates.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddExceptionHandler(Command.CommandExceptionEventHandler handler)
	{
		this.exceptionHandler += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveExceptionHandler(Command.CommandExceptionEventHandler handler)
	{
		this.exceptionHandler -= handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddResultHandler(Command.CommandResultEventHandler handler)
	{
		this.resultHandler += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveResultHandler(Command.CommandResultEventHandler handler)
	{
		this.resultHandler -= handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddCancelHandler(CancelEventHandler handler)
	{
		this.cancelHandler += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveCancelHandler(CancelEventHandler handler)
	{
		this.cancelHandler -= handler;
	}

	#endregion

	public override bool Perform(ICustomContext context)
	{
		bool result = false;
		try {
			object items = this.LoadItems(context);
			// An exception from LoadItems or from a result handler is caught below and routed to
			// the exception handlers.
			if (this.resultHandler != null) {
				this.resultHandler(this, new CommandResultEventArgs(this, items));
			}
			result = true;
		} catch (Exception e) {
			CommandExceptionEventArgs args = new CommandExceptionEventArgs(this, e, true);
			this.OnException(args);
			// A failure still counts as success if the exception handlers leave args.Cancel false.
			result = !args.Cancel;
		} finally {
			// The cancel args start cancelled when the work failed, and the final Cancel value
			// decides the return, so cancel handlers can turn success into false or failure into
			// true. Example: LoadItems throws, the exception handler leaves Cancel true, result
			// becomes false, the cancel args start with Cancel true, and Perform returns false
			// unless a cancel handler clears it.
			CancelEventArgs cancelArgs = new CancelEventArgs(!result);
			this.OnCancel(cancelArgs);
			result = !cancelArgs.Cancel;
		}
		return result;
	}

	protected ICollection LoadItems(ICustomContext context)
	{
		// The refresh runs before the query only when the constructor asked for it, and the
		// arguments go to GetMatching unchanged.
		if (this.refreshFirst) {
			this.source.Refresh();
		}
		return this.source.GetMatching(this.arguments);
	}

	protected void OnException(CommandExceptionEventArgs e)
	{
		if (this.exceptionHandler != null) {
			this.exceptionHandler(this, e);
		}
	}

	protected void OnCancel(CancelEventArgs e)
	{
		if (this.cancelHandler != null) {
			this.cancelHandler(this, e);
		}
	}

	#region Read-only Values

	public IFileSet GetSource()
	{
		return this.source;
	}

	public bool GetRefreshFirst()
	{
		return this.refreshFirst;
	}

	public object GetTag()
	{
		return this.tag;
	}

	/// <summary>
	/// Returns the same array the constructor received.
	/// </summary>
	public string[] GetArguments()
	{
		return this.arguments;
	}

	#endregion
}

#endregion

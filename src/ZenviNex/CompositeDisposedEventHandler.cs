/*
 * Lets owners subscribe to Disposed and calls the subscribers each time Dispose is called; the
 * handler list is never cleared, so a second Dispose raises the event again.
 */
using System;

namespace ZenviNex
{
	/// <summary>
	/// Raises the <see cref="Disposed"/> event when it is disposed.
	/// </summary>
	internal sealed class CompositeDisposedEventHandler : IDisposeCoordinator
	{
		#region Fields

		private EventHandler dDisposed;

		#endregion

		#region Properties

		public event EventHandler Disposed
		{
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				// Synchronized on the instance, so concurrent subscriptions do not lose a handler.
				dDisposed = (EventHandler)Delegate.Combine(dDisposed, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(
				System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				dDisposed = (EventHandler)Delegate.Remove(dDisposed, value);
			}
		}

		#endregion

		#region Methods Public

		public void Dispose()
		{
			if( dDisposed != null )
				dDisposed( this, EventArgs.Empty );
			GC.SuppressFinalize( this );
		}

		#endregion
	}
}

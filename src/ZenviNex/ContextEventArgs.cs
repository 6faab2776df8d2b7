using System;

namespace ZenviNex {

	/// <summary>
	/// Base event arguments carrying the <see cref="ZenviNex.ICustomContext"/> that raised an event.
	/// </summary>
	public class ContextEventArgs : EventArgs {
		private readonly ICustomContext context;

		/// <summary>
		/// Constructor for creating ContextEventArgs from container class CustomContext.
		/// </summary>
		public ContextEventArgs(ICustomContext context) {
			// The context is stored as given, so handlers can read it back through Context.
			this.context = context;
		}


		/// <summary>
		/// Returns the context which initiated the event.
		/// </summary>
		public ICustomContext Context {
			get { return context; }
		}
	}
}

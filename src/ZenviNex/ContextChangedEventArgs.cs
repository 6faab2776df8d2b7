using System;

namespace ZenviNex {
	/// <summary>
	/// Event used by <see cref="ZenviNex.CustomContext"/> to trigger a callback after an entry
	/// of the context has been added, changed or removed.
	/// </summary>
	public class ContextChangedEventArgs : ContextEventArgs {
		private readonly object key;

		/// <summary>
		/// Constructor for creating ContextChangedEventArgs from container class CustomContext.
		/// </summary>
		public ContextChangedEventArgs(ICustomContext context, object key)
			: base(context) {
			// Holds the affected key. For Remove and Clear the event is raised before the entry
			// goes, and for Add and set after it is stored.
			this.key = key;
		}


		/// <summary>
		/// returns the key of the context entry that has changed.
		/// </summary>
		/// <remarks>the key is of type Object</remarks>
		public object Key {
			get { return key; }
		}
	}
}

using System;
using System.Collections;


namespace ZenviNex {
	/// <summary>
	/// Extends <see cref="System.Collections.Hashtable"/> with a context changing event.
	/// The event is based on ContextChangedEventArgs, which is a subtype of EventArgs.
	/// </summary>
	/// <remarks>
	/// Adding, setting, removing and clearing entries triggers the "<see cref="Changed"/>" event
	/// for each affected key.
	/// </remarks>
	[Serializable()]
	public sealed class CustomContext : Hashtable, ICustomContext {
		/// <summary>
		/// Event for context changes, adding or removing (Dictionary) from the context class.
		/// </summary>
		public event ChangedEventHandler Changed;


		/// <summary>
		/// serialization constructor
		/// </summary>
		private CustomContext(
			System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info,context) {
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public CustomContext() {}


		/// <summary>
		/// Get object data for serialization.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info,context);
		}

		/// <summary>
		/// Adds an object value by a specific key. The method causes a context changed event
		/// to be triggered.
		/// </summary>
		/// <param name="key">the key.</param>
		/// <param name="value">the value to store.</param>
		public override void Add(object key, object value) {
			// Hashtable.Add throws on a duplicate or null key, and in that case no Changed event
			// is raised.
			base.Add(key, value);
			if(Changed!=null)
				Changed(this, new ContextChangedEventArgs(this, key));
		}

		/// <summary>
		/// Clears the context.<seealso cref="Hashtable"/>
		/// </summary>
		public override void Clear() {
			// One event is raised per key before anything is removed, so handlers can still read
			// the values. A handler must not change the context here, because that would break the
			// key enumeration.
			foreach(object key in base.Keys)
				if(Changed!=null)
					Changed(this, new ContextChangedEventArgs(this, key));

			base.Clear();
		}
		

		/// <summary>
		/// Removed an entry from the context class.
		/// </summary>
		/// <remarks>
		/// <seealso cref="Hashtable"/>
		/// </remarks>
		public override void Remove(object key) {
			// The event is raised before removal, even when the key is not present.
			if(Changed!=null)
				Changed(this, new ContextChangedEventArgs(this, key));
			base.Remove(key);
		}
		

		/// <summary>
		/// Copies the Hashtable into an array passed as a parameter.
		/// </summary>
		/// <remarks>
		/// <seealso cref="System.Collections.Hashtable"/>
		/// </remarks>
		public void CopyTo(DictionaryEntry[] array, int index) {
			base.CopyTo(array, index);
		}
		
		/// <summary>
		/// Gets or sets a stored value by its key. Setting a value causes a <see cref="Changed"/>
		/// event to be triggered.
		/// </summary>
		/// <param name="key">the hash key.</param>
		public override Object this[object key] {
			get {
				return base[key];
			}
			set {
				// The event is raised whether the key was new or replaced, even when the value is
				// unchanged.
				base[key] = value;
				if(Changed!=null)
					Changed(this, new ContextChangedEventArgs(this, key));
			}
		}
	}
}

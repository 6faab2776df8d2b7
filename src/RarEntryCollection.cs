/*
 * Wraps a single RAR entry in a collection whose enumerator yields that entry once.
 */
using System;
using System.Collections;
using SharpCabLib.Rar;

/// <summary>
/// Entry collection holding a single entry
/// </summary>
sealed class RarEntryCollection : EntryCollectionBase {
	/// <summary>
	/// Initializes the collection with one entry
	/// </summary>
	internal RarEntryCollection(RarFile rarFile, RarEntry entry) : base(rarFile, new SingleEntryEnumerator(entry)) {
	}
	sealed class SingleEntryEnumerator : IEnumerator {
		readonly RarEntry entry;
		/// <summary>
		/// Holds -1 before the first MoveNext, 0 while on the entry, and 1 once past it.
		/// </summary>
		int state;

		public SingleEntryEnumerator(RarEntry entry) {
			this.entry = entry;
			this.Reset();
		}

		#region IEnumerator implementation
		public object Current {
			get {
				// Throws both before the first MoveNext and after the end.
				if(state == 0)
					return entry;
				else
					throw new InvalidOperationException();
			}
		}
		public bool MoveNext() {
			if (state < 1) {
				state++;
			}
			// The first call moves -1 to 0 and returns true. Later calls stay at 1 and return
			// false.
			return state < 1;
		}
		public void Reset() {
			state = -1;

		}
		#endregion
	}
}

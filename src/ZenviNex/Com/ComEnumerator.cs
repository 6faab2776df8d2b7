using System;
using System.Collections;

namespace ZenviNex.Com
{
	/// <summary>
	/// Enumerates a COM collection and hands each COM item out wrapped in the item interface.
	/// </summary>
	internal sealed class ComEnumerator : IEnumerator
	{
		private readonly IEnumerator _enumerator;
		private readonly Type _itemType;

		public ComEnumerator(IEnumerator enumerator, Type itemType) {
			_enumerator = enumerator;
			_itemType = itemType;
		}

		public object Current {
			get {
				object value = _enumerator.Current;
				if (value != null && System.Runtime.InteropServices.Marshal.IsComObject(value))
					return ComWrapper.Wrap(value, _itemType);
				return value;
			}
		}

		public bool MoveNext() {
			return _enumerator.MoveNext();
		}

		public void Reset() {
			_enumerator.Reset();
		}
	}
}

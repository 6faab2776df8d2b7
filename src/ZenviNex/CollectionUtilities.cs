using System;
using System.Collections;

namespace ZenviNex
{
	/// <summary>
	/// Represents a utility class that searches collections.
	/// </summary>
	public sealed class CollectionUtilities
	{
		private CollectionUtilities()
		{
		}

		/// <summary>
		/// Returns the first item the predicate accepts, or null when none does.
		/// </summary>
		public static object Find(ICollection collection, IPredicate predicate)
		{
			foreach (object item in collection)
			{
				if (predicate.Evaluate(item))
				{
					return item;
				}
			}
			return null;
		}
	}
}

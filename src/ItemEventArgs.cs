using System;

/// <summary>
/// Arguments carrying a single entry.
/// </summary>
sealed class ItemEventArgs : EventArgs
{
	#region Private Fields

	/// <summary>
	/// Backing variable for the Item method.
	/// </summary>
	private readonly EntryInfo _item;

	#endregion

	#region Constructors

	/// <summary>
	/// Initialize an instance.
	/// </summary>
	public ItemEventArgs(EntryInfo item)
	{
		// The entry may be null; it is stored as passed.
		_item = item;
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Get the entry.
	/// </summary>
	public EntryInfo Item()
	{
		return _item;
	}

	//------------------------------------------------------------------------

	#endregion
}

using System;
using System.Collections;

/// <summary>
/// Read-only collection of IList instances.
/// </summary>
[global::System.Reflection.DefaultMember("Item")]
internal sealed class ReadOnlyRowCollection : System.Collections.ReadOnlyCollectionBase
{
	public ReadOnlyRowCollection(IList list)
	{
		// Items are copied once at construction, so later changes to the source list are not
		// reflected.
		InnerList.AddRange(list);
	}

	public IList GetList(int index)
	{
		// Throws InvalidCastException if an item is not an IList.
		return (IList)InnerList[index];
	}

	public int IndexOfList(IList value)
	{
		return InnerList.IndexOf(value);
	}

	public bool ContainsList(IList value)
	{
		return InnerList.Contains(value);
	}

	/// <summary>
	/// Prints one line per contained list, in stored order.
	/// </summary>
	public override string ToString()
	{
		int index = 0;
		string[] values = new string[InnerList.Count];
		foreach (IList val in InnerList)
		{
			values[index++] = FileUtilities.ToString(val);
		}
		return string.Join(global::System.Environment.NewLine, values);
	}
}

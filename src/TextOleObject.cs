/*
 * Wraps an id that serves as both label and string form, and answers resize requests by asking
 * OleHelper for that id's extent.
 */
using System.Drawing;

using ZenviNex;

#region class TextOleObject

internal sealed class TextOleObject : IRichEditCallback
{
	private readonly string id;
	public TextOleObject(string id)
	{
		this.id = id;
	}

	public string GetLabel()
	{
		return this.id;
	}

	public override string ToString()
	{
		return this.id;
	}

	public bool TryResize(OleHelper.IRichEditOle annotationContainer, ref Size size)
	{
		return OleHelper.GetObjectExtent(annotationContainer, this.id);
	}
}

#endregion

/*
 * Wraps a file name as a rich-edit callback: TryResize opens that file into the control's text
 * document and reports success without changing size.
 */
using System.Drawing;

internal sealed class DocumentSource : IRichEditCallback
{
	private readonly string fileName;

	public DocumentSource(string fileName)
	{
		this.fileName = fileName;
	}

	public string GetSourcePath()
	{
		return fileName;
	}

	public bool TryResize(ZenviNex.OleHelper.IRichEditOle richEditOle, ref Size size)
	{
		ZenviNex.OleHelper.ITextDocument textDocument = richEditOle as ZenviNex.OleHelper.ITextDocument;
		object obj = fileName;
		textDocument.Open(ref obj, 307, 0);
		return true;
	}
}

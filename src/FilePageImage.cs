using System.IO;

/// <summary>
/// A PDF file on disk; Load opens it as a PdfPageSource. A password request goes to the item
/// callback as a FileEventArgs whose options hold the password entry, as the archives ask theirs.
/// </summary>
internal sealed class FilePageImage : IAssetSource
{
	private readonly string fileName;

	private readonly ItemCallback callback;

	public FilePageImage(string fileName, ItemCallback callback)
	{
		this.fileName = fileName;
		this.callback = callback;
	}

	/// <summary>
	/// Null when the password request is declined.
	/// </summary>
	public IImageFrame Load()
	{
		PdfPageSource pages = new PdfPageSource(this);
		if (this.callback != null)
		{
			pages.AddPageChanged(new ProgressEventHandler(this.OnPasswordRequest));
		}
		if (!pages.LoadFile(this.fileName))
		{
			pages.Dispose();
			return null;
		}
		return pages;
	}

	public bool SaveAs(string path)
	{
		File.Copy(this.fileName, path, true);
		return true;
	}

	private void OnPasswordRequest(object sender, StatusCancelEventArgs e)
	{
		e.SetStatusText(EncodedImage.AskPassword(this.callback, this.fileName, e));
	}
}

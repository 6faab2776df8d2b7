using System.Collections;
using System.IO;

/// <summary>
/// A PDF document held as its bytes; Load opens it as a PdfPageSource, which reads it through
/// OpenStream.
/// </summary>
internal sealed class EncodedImage : IAssetSource, IStreamSource
{
	private readonly byte[] data;

	private readonly ItemCallback callback;

	public EncodedImage(byte[] data, ItemCallback callback)
	{
		this.data = data;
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
		if (!pages.LoadFromSource(this))
		{
			pages.Dispose();
			return null;
		}
		return pages;
	}

	public Stream OpenStream()
	{
		return new MemoryStream(this.data, false);
	}

	public bool SaveAs(string path)
	{
		File.WriteAllBytes(path, this.data);
		return true;
	}

	private void OnPasswordRequest(object sender, StatusCancelEventArgs e)
	{
		e.SetStatusText(AskPassword(this.callback, null, e));
	}

	/// <summary>
	/// Asks the callback for the password under the entry the archives use; a cancel or a declined
	/// item sets the status flag, which ends the load.
	/// </summary>
	internal static string AskPassword(ItemCallback callback, string fileName, StatusCancelEventArgs e)
	{
		IDictionary options = new Hashtable();
		options.Add(StringTable.LookupString(-1936697105), null);
		FileEventArgs args = new FileEventArgs(fileName, false, options);
		callback(args);
		e.SetStatusFlag(args.Cancel || !args.ShouldContinue());
		return options[StringTable.LookupString(-1936697105)] as string;
	}
}

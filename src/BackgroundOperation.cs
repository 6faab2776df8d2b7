using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using ZenviNex;

internal abstract class BackgroundOperation : IDisposable 
{
	#region Private Fields

	private bool _disposed;
	protected Form ownerForm;
	protected ILog log;

	protected string pendingMessage;
	protected long bytesDone;
	protected long bytesTotal;
	protected bool isBusy;

	#endregion


	#region Constructors

	/// <summary>
	/// Creator of the classes which derive from this.
	/// </summary>
	/// <param name="ownerForm"></param>
	protected BackgroundOperation(Form ownerForm)
	{
		this.ownerForm = ownerForm;
	}
	
	/// <summary>
	/// Destructor.
	/// </summary>
	~BackgroundOperation()
	{
		Dispose(false);
	}

	#endregion


	#region Public Methods

	/// <summary>
	/// Get the number of bytes processed so far.
	/// </summary>
	public long GetBytesDone()
	{
		return bytesDone;
	}

	//-----------------------------------------------------------

	/// <summary>
	/// Get the total number of bytes to process.
	/// </summary>
	public long GetBytesTotal()
	{
		return bytesTotal;
	}

	//---------------------------------------------------------------

	/// <summary>
	/// Returns whether a dialog is being displayed.
	/// </summary>
	public bool IsBusy()
	{
		return isBusy;
	}

	//-------------------------------------------------------------

	public string TakeMessage()
	{
		string val = pendingMessage;
		if (pendingMessage != null)
			pendingMessage = null; // Destructive get.

		return val; 
	}

	//----------------------------------------------------------------

	public abstract void Execute(CommandExecutor executor);

	//----------------------------------------------------------------

	/// <summary>
	/// Prepend the title to the each description line and append the location
	/// coda short description.
	/// </summary>
	protected static string FormatMessage(string codaShortDescription,
		string title, string desc)
	{
		string result = null;
		using (StringWriter writer = new StringWriter())
		{
			if (desc != null)
				writer.WriteLine("{0}{1}", title, desc);
			else
				writer.WriteLine(title);
			writer.WriteLine(codaShortDescription);
			result = writer.ToString();
		}
		return result;
	}

	//-----------------------------------------------------------

	#region Protected Methods

	/// <summary>
	/// Displays the password dialog, dispatching into the main thread if needed.
	/// </summary>
	/// <param name="info"></param>
	/// <returns></returns>
	protected DialogResult ShowDialogSafe(IDictionary info)
	{
		// Dialogs must be shown on the UI thread; Invoke blocks the worker until the user answers.
		if (ownerForm != null && ownerForm.InvokeRequired)
		{
			return (DialogResult)ownerForm.Invoke(
				new ShowDialogHandler(ShowPasswordDialog),
					info);
		}

		return ShowPasswordDialog(info);
	}

	//--------------------------------------------------------------

	private DialogResult ShowPasswordDialog(IDictionary info)
	{
		DialogResult res = DialogResult.None;

		using (PasswordForm dlg
			= new PasswordForm())
		{
			ICustomContext ctx = dlg.GetContext();
			// isBusy is true only while the modal dialog is open.
			isBusy = true;

			res = dlg.ShowDialog(ownerForm);
			isBusy = false;

			if (res == DialogResult.OK ||
				res == DialogResult.Yes)
			{
				// Only the password is useful here.
				info[StringTable.LookupString(-1936697105)] =
					((IDictionary)ctx)[StringTable.LookupString(-1936697210)] as string;
			}
		}

		return res;
	}
	

	//-----------------------
	/// <summary>
	/// Wrapper for MessageBox.Show that dispatches into the main thread if it's not.
	/// </summary>
	protected DialogResult ShowMessage(string text, string caption,
		MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		if (ownerForm != null && ownerForm.InvokeRequired)
		{
			return (DialogResult)ownerForm.Invoke(
				new ShowMessageHandler(DoShowMessage), 
				text, caption, buttons, icon);
		}

		return DoShowMessage(text, caption, buttons, icon);
	}


	//----------------------------------------------------
	/// <summary>
	/// This is marked private because it should never be called directly.
	/// </summary>
	private DialogResult DoShowMessage(string text, string caption, 
		MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		DialogResult fileWarning;
		isBusy = true;
		fileWarning = MessageBox.Show(ownerForm, text, caption, buttons, icon);
		isBusy = false;
		return fileWarning;
	}

	//----------------------------------------------------
	/// <summary>
	/// Asks for a password when the item requires one.
	/// </summary>
	protected bool ConfirmProceed(FileEventArgs e)
	{
		IDictionary info = e.GetOptions();
		if (info == null)
			return true;

		// A prompt is only needed when the info holds the password key.
		if (!info.Contains(StringTable.LookupString(-1936697105)))
			return true;

		DialogResult res = ShowDialogSafe(info);
		switch (res)
		{
			case DialogResult.OK:
			case DialogResult.Yes:
				return true;
			case DialogResult.Cancel:
			case DialogResult.Abort:
				// Cancel or Abort stops the whole operation; other results only skip this item.
				e.Cancel = true;
				return false;
			default:
				return false;
		}
	}


	#endregion
	
	#endregion

	#region IDisposable Methods

	/// <summary>
	/// From the Dispose pattern.
	/// </summary>
	/// <param name="disposing"></param>
	private void Dispose(bool disposing)
	{
		if (!_disposed)
		{
			if (disposing)
			{
				// Managed resources are released only on explicit Dispose, never from the
				// finalizer.
				ReleaseResources();
			}

			_disposed = true;
		}
	}

	//-------------------------------------------------------

	protected abstract void ReleaseResources();

	//------------------------------------------------------------------------

	public void Dispose()
	{
		Dispose(true);
		// The finalizer is skipped since cleanup has already been done.
		GC.SuppressFinalize(this);
	}

	//------------------------------------------------------------------------
	#endregion

	#region Nested Types

	private delegate DialogResult ShowMessageHandler(string text, string caption,
		MessageBoxButtons buttons, MessageBoxIcon icon);

	private delegate DialogResult ShowDialogHandler(IDictionary info);

	#endregion
}

using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections;

using ZenviNex;

internal sealed partial class MainForm : Form
{
	private void StartCommand(IImageLoader context, IFileSet codec, string fileName, string displayName, bool mru, bool insertAtFirstPos)
	{
		try
		{
			if (GetDeviceSession().GetDeviceInfo() == AnchorSide.None)
			{
				MessageBox.Show(this, 
					ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936616159)), 
					displayName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
				return;
			}

			ExecutableBase cmd = new ExecutableBase(
				codec, 
				fileName, 
				fileName,
				displayName, 
				context, 
				mru, 
				insertAtFirstPos
				);

			AttachCommandHandlers(cmd);

			GetCommandExecutor().PrepareCommand(cmd);
			// Execute load command
			ProcessCommandQueue(GetCommandExecutor());
		}
		catch(Exception error)
		{
			GetLogger().WriteException(this, error);
		}
	}

	private void StartCommandForObject(IImageLoader context, IFileSet codec, object fromObject, string itemName, string displayName)
	{
		try
		{
			if (GetDeviceSession().GetDeviceInfo() == AnchorSide.None)
			{
				MessageBox.Show(this, 
					ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936616159)), 
					displayName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
				return;
			}

			ExecutableBase cmd = new ExecutableBase(
				codec, 
				fromObject,
				itemName, 
				displayName, 
				context, 
				false,
				false
				);

			AttachCommandHandlers(cmd);

			GetCommandExecutor().PrepareCommand(cmd);
			// Execute load command
			ProcessCommandQueue(GetCommandExecutor());
		}
		catch(Exception error)
		{
			GetLogger().WriteException(this, error);
		}
	}

	private void AttachCommandHandlers(CommandBase cmd)
	{
		cmd.StateChanged += new CommandBase.StateChangedHandler(this.OnTaskFinished);
		cmd.SelectionChanged += new CommandBase.SelectionChangedHandler(this.OnCommandStatus);
		cmd.ResultReady += new Command.CommandResultEventHandler(this.OnCommandResult2);
		cmd.ErrorRaised += new Command.CommandExceptionEventHandler(this.OnCommandException);
		cmd.Closing += new System.ComponentModel.CancelEventHandler(this.OnCommandClosing2);
	}

	private void DetachCommandHandlers(CommandBase cmd)
	{
		cmd.StateChanged -= new CommandBase.StateChangedHandler(this.OnTaskFinished);
		cmd.SelectionChanged -= new CommandBase.SelectionChangedHandler(this.OnCommandStatus);
		cmd.ResultReady -= new Command.CommandResultEventHandler(this.OnCommandResult2);
		cmd.ErrorRaised -= new Command.CommandExceptionEventHandler(this.OnCommandException);
		cmd.Closing -= new System.ComponentModel.CancelEventHandler(this.OnCommandClosing2);
	}

	private void OnTaskFinished(object sender, CommandEventArgs e)
	{
		try
		{
			FileEventArgs fileArgs = e.GetProgress();
			if (fileArgs.ShouldContinue())
			{
				if (!this.ConfirmSettingsPrompt(fileArgs))
				{
					fileArgs.SetContinue(false);
				}
			}
		}
		catch(Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void OnCommandStatus(object sender, CommandArgs e)
	{
		try
		{
			CommandBase command = e.GetCommand() as CommandBase;
			this.PostStatusText(string.Format(GetStatusFormat(), command.GetDisplayName()));
		}
		catch(Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void OnCommandResult2(object sender, CommandResultEventArgs e)
	{
		try
		{
			object value = e.Value;
			IImageFrame frame = value as IImageFrame;
			if (frame == null)
			{
				IAssetSource asset = value as IAssetSource;
				if (asset != null)
				{
					frame = asset.Load();
				}
			}
			if (frame != null)
			{
				ExecutableBase command = e.Command as ExecutableBase;
				IFileSet codec = command.GetFileSet();
				ImageDocument document = new ImageDocument(command.GetImageLoader(), codec, command.GetPath(), command.GetData(), command.GetTitle());
				this.PostCommandResult(document, frame, command.IsMru());
			}
			else
			{
				this.RunOnUiThread();
			}
		}
		catch(Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void OnCommandException(object sender, CommandExceptionEventArgs e)
	{
		try
		{
			Exception exception = e.GetException();
			CommandBase command = e.Command as CommandBase;
			if (command != null)
			{
				string sTempPath = command.GetFileName();
				using (StringWriter stringwr = new StringWriter())
				{
					stringwr.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { sTempPath }));
					stringwr.WriteLine(exception.Message);
					if (command.HasBlackListBehavior())
					{
						stringwr.Write(ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537532)));
						if (e.Cancel)
						{
							if (this.ShowMessageOnUi(stringwr.ToString(), command.GetTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
							{
								this.ForgetRecentFile(sTempPath);
							}
						}
						else
						{
							DialogResult result = this.ShowMessageOnUi(stringwr.ToString(), command.GetTitle(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
							if (result == DialogResult.Cancel)
							{
								e.Cancel = true;
							}
							else if (result == DialogResult.Yes)
							{
								this.ForgetRecentFile(sTempPath);
							}
						}
					}
					else if (e.Cancel)
					{
						this.ShowMessageOnUi(stringwr.ToString(), command.GetTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else if (this.ShowMessageOnUi(stringwr.ToString(), command.GetTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
				}
			}
			this.RunOnUiThread();
		}
		catch(Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void OnCommandClosing2(object sender, System.ComponentModel.CancelEventArgs e)
	{
		try
		{
			CommandBase command = sender as CommandBase;
			if (command == null)
			{
				return;
			}
			DetachCommandHandlers(command);
			if (command.IsMru())
			{
				this.RefreshRecentMenuSafely();
			}
			IFileSet codec = command.GetFileSet();
			if (codec != null)
			{
				codec.Dispose();
			}
		}
		catch(Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void RunOnUiThread()
	{
		if (this.IsDisposed)
		{
			return;
		}
		if (this.InvokeRequired)
		{
			this.BeginInvoke(new MethodInvoker(this.UpdateStatusText));
			return;
		}
		this.UpdateStatusText();
	}

	private void PostStatusText(string status)
	{
		if (this.IsDisposed)
		{
			return;
		}
		if (this.InvokeRequired)
		{
			StatusTextInvoker operation = new StatusTextInvoker(this.SetStatusText);
			object[] args = new object[] { status };
			this.BeginInvoke(operation, args);
			return;
		}
		this.SetStatusText(status);
	}

	private System.Windows.Forms.DialogResult ShowMessageOnUi(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		if (this.InvokeRequired)
		{
			MessageBoxHandler invoker = new MessageBoxHandler(this.ShowMessageBox);
			object[] arguments = new object[] { message, caption, buttons, icon };
			return (System.Windows.Forms.DialogResult) this.Invoke(invoker, arguments);
		}
		return this.ShowMessageBox(message, caption, buttons, icon);
	}

	private void PostCommandResult(ImageDocument document, IImageFrame frame, bool mru)
	{
		if (this.IsDisposed)
		{
			return;
		}
		if (this.InvokeRequired)
		{
			ItemPairHandler operation = new ItemPairHandler(this.ApplyCommandResult);
			object[] args = new object[] { document, frame, mru };
			this.BeginInvoke(operation, args);
			return;
		}
		this.ApplyCommandResult(document, frame, mru);
	}

	private void ApplyCommandResult(ImageDocument document, IImageFrame frame, bool mru)
	{
		try
		{
			if (document == null)
			{
				return;
			}
			document.SetFrame(frame);
			ImagePreviewPage page = new ImagePreviewPage(document);
			string error = this.AddTabPage(page, mru);
			if (error == null)
			{
				this.ActivateTab(page);
			}
		}
		catch(Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void PostCommandRefresh(ImageDocument document, IImageFrame frame, bool mru)
	{
		if (this.IsDisposed)
		{
			return;
		}
		if (this.InvokeRequired)
		{
			ItemPairHandler operation = new ItemPairHandler(this.ApplyCommandRefresh);
			object[] args = new object[] { document, frame, mru };
			this.BeginInvoke(operation, args);
			return;
		}
		this.ApplyCommandRefresh(document, frame, mru);
	}

	private void ApplyCommandRefresh(ImageDocument document, IImageFrame frame, bool mru)
	{
		try
		{
			if (document == null)
			{
				return;
			}
			document.SetFrame(frame);
			if (mru)
			{
				this.RecordRecentFile(document.GetFilePath());
				this.RefreshRecentMenu();
			}
		}
		catch(Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void SetStatusText(string status)
	{
		try
		{
			StatusBarPanel sbTemp = this.statusPanel;
			string sValue = status;
			sbTemp.Text = sValue;
		}
		catch(Exception error)
		{
			GetLogger().WriteException(this, error);
		}
	}

	private DialogResult ShowMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		return MessageBox.Show(this, message, caption, buttons, icon);
	}

	private void FinishTask(FileEventArgs e)
	{
		try
		{
			if (!e.ShouldContinue())
			{
				return;
			}
			if (!this.ConfirmSettingsPrompt(e))
			{
				e.SetContinue(false);
			}
		}
		catch(Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private bool ConfirmOverwrite(FileEventArgs e)
	{
		DialogResult dlgResult = DialogResult.OK;
		string pathName = e.GetFileName();
		bool overwrite = e.IsOverwrite();
		while (true)
		{
			dlgResult = DialogResult.OK;
			string message = null;
			string caption = null;
			if (System.IO.Directory.Exists(pathName))
			{
				message = ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936520770), new object[] { pathName });
				caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936521540));
				if (overwrite)
				{
					dlgResult = DialogResult.Yes;
				}
				else
				{
					dlgResult = this.ShowMessageOnUi(message, caption, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);
				}
			}
			else if (System.IO.File.Exists(pathName))
			{
				message = ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936521634), new object[] { pathName });
				caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936521540));
				if (overwrite)
				{
					dlgResult = this.ShowMessageOnUi(message, caption, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);
				}
				else
				{
					string other = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936521574));
					dlgResult = this.ShowMessageOnUi(message + ' ' + other, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
					if (dlgResult == DialogResult.Yes && System.IO.File.Exists(pathName))
					{
						FileAttributes attr = File.GetAttributes(pathName);
						if ((attr & (FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.System)) != 0)
						{
							message = ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936521611), new object[] { pathName });
							dlgResult = this.ShowMessageOnUi(message + ' ' + other, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
						}
					}
				}
			}

			switch (dlgResult)
			{
			case DialogResult.OK:
			case DialogResult.Yes:
				return this.ConfirmSettingsPrompt(e);
			case DialogResult.Ignore:
			case DialogResult.No:
				return false;
			case DialogResult.Cancel:
			case DialogResult.Abort:
				e.Cancel = true;
				return false;
			}
		}
	}

	private bool ConfirmSettingsPrompt(FileEventArgs e)
	{
		IDictionary settings = e.GetOptions();
		if (settings == null)
		{
			return true;
		}
		if (!settings.Contains(StringTable.LookupString(-1936697105)))
		{
			return true;
		}
		DialogResult dlgResult = this.PromptSettingsOnUi(settings);
		switch (dlgResult)
		{
		case DialogResult.OK:
		case DialogResult.Yes:
			return true;
		case DialogResult.Cancel:
		case DialogResult.Abort:
			e.Cancel = true;
			return false;
		default:
			return false;
		}
	}

	private DialogResult PromptSettingsOnUi(IDictionary settings)
	{
		if (this.InvokeRequired)
		{
			DictionaryDialogHandler invoker = new DictionaryDialogHandler(this.ShowSettingsDialog);
			object[] arguments = new object[] { settings };
			return (DialogResult) this.Invoke(invoker, arguments);
		}
		return this.ShowSettingsDialog(settings);
	}

	private DialogResult ShowSettingsDialog(IDictionary settings)
	{
		DialogResult result = DialogResult.None;
		using (PasswordForm form = new PasswordForm())
		{
			ICustomContext context = form.GetContext();
			result = form.ShowDialog(this);
			if (result == DialogResult.OK || result == DialogResult.Yes)
			{
				settings[StringTable.LookupString(-1936697105)] = ((IDictionary)context)[StringTable.LookupString(-1936697210)] as string;
			}
		}
		return result;
	}

	private bool TryOpenLocation(string location, string displayName)
	{
		if (location == null)
		{
			return false;
		}
		this.statusPanel.Text = string.Format(GetStatusFormat(), location);
		string path;
		IFileSet codec = null;
		IImageLoader context = ContextFactory.CreateLoader();
		Uri uri = ApplicationUtilities.CalculateUri(location);
		if (uri.IsFile)
		{
			codec = new ResourceLoader2();
			path = uri.LocalPath;
		}
		else
		{
			codec = new FileResource2();
			path = uri.ToString();
		}
		try
		{
			IImageFrame frame = codec.Query(path, 0, context, null, null) as IImageFrame;
			if (frame != null)
			{
				ImageDocument document = new ImageDocument(context, codec, path, path, displayName);
				document.SetFrame(frame);
				ImagePreviewPage page = new ImagePreviewPage(document);
				string error = this.AddTabPage(page, false);
				if (error == null)
				{
					return true;
				}
				this.ShowWarning(error, displayName);
			}
		}
		finally
		{
			if (codec != null)
			{
				codec.Dispose();
			}
		}
		return false;
	}

	private int CountOpenedLocations(string[] locations, string displayName)
	{
		int count = 0;
		if (locations == null)
		{
			return count;
		}
		for (int i = 0; i < locations.Length; i++)
		{
			if (this.TryOpenLocation(locations[i], displayName))
			{
				count++;
			}
		}
		return count;
	}

	private int AddItemsToTabs(IImageLoader context, IFileSet codec, string fileName, ICollection items, string displayName)
	{
		int count = 0;
		if (items.Count <= 0)
		{
			return count;
		}
		int firstIndex = this.documentTabs.TabCount;
		foreach (IImageFrame frame in items)
		{
			this.statusPanel.Text = string.Format(GetStatusFormat(), fileName);
			ImageDocument document = new ImageDocument(context, codec, fileName, Convert.ToString(count), displayName);
			document.SetFrame(frame);
			ImagePreviewPage page = new ImagePreviewPage(document);
			string error = this.AddTabPage(page, false);
			if (error == null)
			{
				count++;
			}
			else
			{
				this.ShowWarning(error, displayName);
			}
		}
		if (count > 0)
		{
			this.documentTabs.SelectedIndex = firstIndex;
			if (firstIndex == 0)
			{
				this.RefreshStatusBar();
			}
			this.SetPreviewEnabled(true);
		}
		return count;
	}

	private void RunNewFormAction()
	{
		try
		{
			this.ShowNewFormDialog();
		}
		catch(Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private int ShowNewFormDialog()
	{
		using (BrowserForm form = new BrowserForm())
		{
			string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537511));
			form.Text = caption;
			IDictionary values = (IDictionary)form.GetCustomContext();
			IFileSet codec = CreateDefaultSource();
			values[StringTable.LookupString(-1936518767)] = true;
			values[StringTable.LookupString(-1936696718)] = codec;
			values[StringTable.LookupString(-1936696747)] = codec.GetMatching(null);
			values[StringTable.LookupString(-1936579472)] = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537478));
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				codec = values[StringTable.LookupString(-1936696718)] as IFileSet;
				bool newWindow = Convert.ToBoolean(values[StringTable.LookupString(-1936579488)]);
				ICollection items = values[StringTable.LookupString(-1936696747)] as ICollection;
				if (newWindow)
				{
					MainForm target = new MainForm();
					GetApplication().Forms.Add(target);
					target.Show();
					target.RunCollectionTask(null, codec, items, null, caption);
				}
				else
				{
					this.RunCollectionTask(null, codec, items, null, caption);
				}
			}
		}
		return 0;
	}

	private static IFileSet CreateDefaultSource()
	{
		if (Application.OleRequired() == ApartmentState.Unknown)
		{
			return new ClipboardWrapper();
		}
		return new DataObjectWrapper();
	}

	private void ShowPathSourceDialog(string fileName)
	{
		using (BrowserForm form = new BrowserForm())
		{
			string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537573));
			form.Text = caption;
			IDictionary values = (IDictionary)form.GetCustomContext();
			try
			{
				IImageLoader context = ContextFactory.CreateLoader();
				IFileSet codec = new IconFileImage(fileName);
				values[StringTable.LookupString(-1936518767)] = true;
				values[StringTable.LookupString(-1936696718)] = codec;
				values[StringTable.LookupString(-1936696747)] = codec.GetMatching(null);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					codec = values[StringTable.LookupString(-1936696718)] as IFileSet;
					bool newWindow = Convert.ToBoolean(values[StringTable.LookupString(-1936579488)]);
					ICollection items = values[StringTable.LookupString(-1936696747)] as ICollection;
					if (newWindow)
					{
						MainForm target = new MainForm();
						GetApplication().Forms.Add(target);
						target.Show();
						target.RunCollectionTask(context, codec, items, fileName, caption);
					}
					else
					{
						this.RunCollectionTask(context, codec, items, fileName, caption);
					}
				}
			}
			catch(Exception error)
			{
				using (StringWriter stringwr = new StringWriter())
				{
					stringwr.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { fileName }));
					stringwr.WriteLine(error.Message);
					this.ShowWarning(stringwr.ToString(), caption);
				}
			}
		}
	}

	private void ShowCallbackSourceDialog(string fileName)
	{
		using (BrowserForm form = new BrowserForm())
		{
			string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537540));
			form.Text = caption;
			IDictionary values = (IDictionary)form.GetCustomContext();
			try
			{
				IImageLoader context = ContextFactory.CreateLoader();
				IFileSet codec = new ResourceEntry2(fileName, new ItemCallback(this.FinishTask));
				values[StringTable.LookupString(-1936518767)] = true;
				values[StringTable.LookupString(-1936696718)] = codec;
				values[StringTable.LookupString(-1936696747)] = codec.GetMatching(null);
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					codec = values[StringTable.LookupString(-1936696718)] as IFileSet;
					bool newWindow = Convert.ToBoolean(values[StringTable.LookupString(-1936579488)]);
					ICollection items = values[StringTable.LookupString(-1936696747)] as ICollection;
					if (newWindow)
					{
						MainForm target = new MainForm();
						GetApplication().Forms.Add(target);
						target.Show();
						target.RunCollectionTask(context, codec, items, fileName, caption);
					}
					else
					{
						this.RunCollectionTask(context, codec, items, fileName, caption);
					}
				}
			}
			catch(Exception error)
			{
				using (StringWriter stringwr = new StringWriter())
				{
					stringwr.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { fileName }));
					stringwr.WriteLine(error.Message);
					this.ShowWarning(stringwr.ToString(), caption);
				}
			}
		}
	}
}

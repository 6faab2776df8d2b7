using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ZenviNex;

internal sealed partial class MainForm4 : Form
{
	#region List handling

	private void MoveSelectedItems(bool down)
	{
		ListView.SelectedListViewItemCollection selectedItems = this.fileList.SelectedItems;
		if (down)
		{
			// A selection that already touches the end cannot move as a block, so nothing moves at
			// all rather than letting the selection bunch up.
			if (this.fileList.SelectedIndices.Contains(this.fileList.Items.Count - 1))
			{
				return;
			}
		}
		else if (this.fileList.SelectedIndices.Contains(0))
		{
			return;
		}

		ListViewItem[] items = new ListViewItem[selectedItems.Count];
		selectedItems.CopyTo(items, 0);
		if (down)
		{
			// Moving down walks the selection from the bottom up, so each item steps into a slot
			// its selected neighbour has already left; moving up keeps list order for the same
			// reason.
			Array.Reverse(items);
		}

		foreach (ListViewItem item in items)
		{
			int index = item.Index;
			if (down)
			{
				index++;
			}
			else
			{
				index--;
			}
			if (index >= 0 && index < this.fileList.Items.Count)
			{
				// BeginUpdate and EndUpdate wrap each single move so the list does not redraw
				// between the remove and the insert.
				this.fileList.BeginUpdate();
				// Removing and reinserting an item drops its focus, so the flag is captured first
				// and put back after the insert.
				bool focused = item.Focused;
				this.fileList.Items.Remove(item);
				this.fileList.Items.Insert(index, item);
				item.Focused = focused;
				this.fileList.EndUpdate();
			}
		}
		// Runs once after every move, not once per item.
		this.RestartRefreshTimer();
	}

	private void UpdateToolbarState(bool enabled)
	{
		this.itemMenuItem.Enabled = enabled;
		this.pasteButton.Enabled = this.CanPaste(enabled);
		this.addButton.Enabled = enabled;
		// Edit buttons need the outer switch and a loaded data model, so a null model keeps them
		// off even when the form is enabled.
		this.UpdateEditButtons(enabled && this.dataModel != null);
	}

	private void UpdateEditButtons(bool enabled)
	{
		this.deleteToolButton.Enabled = enabled;
		this.removeButton.Enabled = enabled;
		this.moveDownButton.Enabled = enabled;
		this.printButton.Enabled = enabled;
		this.cropButton.Enabled = enabled;
		this.helpButton.Enabled = enabled;
		this.redoButton.Enabled = enabled;
		this.editMenuItem.Enabled = enabled;
		this.fileMenuItem.Enabled = enabled;
		this.editMenuItem2.Enabled = enabled;
		this.helpMenuItem2.Enabled = enabled;
		this.closeMenuItem.Enabled = enabled;
		this.aboutMenuItem.Enabled = enabled;
	}

	private static void SetPreviewSize(PictureBox box, int percent)
	{
		if (percent > 0 && box.Image != null)
		{
			// Integer math truncates: a 333 by 200 image at 50 percent becomes 166 by 100. A
			// percent of zero or less leaves the size unchanged.
			box.Size = new Size(box.Image.Width * percent / 100, box.Image.Height * percent / 100);
		}
	}

	private int ComputeFitScale(Size size)
	{
		// A zero dimension yields scale 0, and Math.Min then returns 0 instead of dividing by
		// zero. Example: a 400 by 300 free area and an 800 by 300 image give 50 and 100, so 50.
		int widthScale = size.Width == 0
			? 0
			: (this.imagePanel.ClientSize.Width - this.previewBox.Left) * 100 / size.Width;
		int heightScale = size.Height == 0
			? 0
			: (this.imagePanel.ClientSize.Height - this.previewBox.Top) * 100 / size.Height;
		return Math.Min(widthScale, heightScale);
	}

	#endregion

	#region Input validation

	private bool ValidateWidthBox(TextBox box)
	{
		// An empty box is refilled with a default before checking, so blank input never counts as
		// an error.
		if (box.TextLength == 0)
		{
			box.Text = StringTable.LookupString(-1936697223);
		}
		// Any value Convert.ToInt32 accepts passes here, including zero and negatives.
		string error = GetIntegerError(box.Text);
		if (error == null)
		{
			this.errorProvider.SetError(box, null);
			return true;
		}
		this.errorProvider.SetError(box, error);
		return false;
	}

	private bool ValidateHeightBox(TextBox box)
	{
		if (box.TextLength == 0)
		{
			box.Text = StringTable.LookupString(-1936697223);
		}
		// Unlike the width check, this one rejects zero and negatives.
		string error = GetPositiveIntegerError(box.Text);
		if (error == null)
		{
			this.errorProvider.SetError(box, null);
			return true;
		}
		this.errorProvider.SetError(box, error);
		return false;
	}

	private static string GetPositiveIntegerError(string text)
	{
		if (text == null || text.Length == 0)
		{
			// Null or empty text counts as valid; callers fill in a default before this point.
			return null;
		}
		try
		{
			// Parse failures, such as non-numeric text or values beyond Int32 range, land in the
			// catch and report that exception's message.
			if (Convert.ToInt32(text) <= 0)
			{
				return ApplicationUtilities.FormatResourceString(
					ResourceHelper.GetResourceName(StringTable.LookupString(-1936616215)),
					StringTable.LookupString(-1936697343),
					new object[] { 0 });
			}
		}
		catch (Exception ex)
		{
			return ex.Message;
		}
		return null;
	}

	private static string GetIntegerError(string text)
	{
		if (text == null || text.Length == 0)
		{
			return null;
		}
		try
		{
			Convert.ToInt32(text);
		}
		catch (Exception ex)
		{
			return ex.Message;
		}
		return null;
	}

	/// <summary>
	/// This reads only errors already stored on the error provider and does not re-parse the text,
	/// so a box that was never validated passes.
	/// </summary>
	private bool AreInputsValid()
	{
		if (this.HasInputError(this.leftBox))
		{
			return false;
		}
		if (this.HasInputError(this.qualityTextBox))
		{
			return false;
		}
		if (this.HasInputError(this.widthBox))
		{
			return false;
		}
		if (this.HasInputError(this.heightBox))
		{
			return false;
		}
		return true;
	}

	private bool HasInputError(Control control)
	{
		string error = this.errorProvider.GetError(control);
		if (error == null)
		{
			return false;
		}
		// The error provider reports no error as an empty string, so both null and empty mean
		// valid.
		return error.Length > 0;
	}

	private void FocusSelectedItem()
	{
		// The private method called through reflection can clear focus, so the focused item is
		// captured first and focused again afterwards.
		ListViewItem item = this.fileList.FocusedItem;
		MethodUtilities.InvokePrivateMethod(this.fileList, StringTable.LookupString(-1936697319), new object[0]);
		if (item != null)
		{
			item.Focused = true;
		}
	}

	#endregion

	#region Batch command handling

	private void HandleItemClosing(object sender, CancelEventArgs e)
	{
		try
		{
			ContextBase context = sender as ContextBase;
			if (context != null)
			{
				this.SetStatusText(string.Format(this.GetWarningText(), context.GetDisplayName()));
			}
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void HandleCommandException(object sender, CommandExceptionEventArgs e)
	{
		try
		{
			string message = e.GetException().Message;
			ContextBase context = sender as ContextBase;
			// The cast is not null-checked, so a sender that is not a ContextBase throws and the
			// exception is logged by the catch below.
			string title = context.GetCaption();
			CommandBase command = e.Command as CommandBase;
			if (command != null)
			{
				string commandName = command.GetFileName();
				using (StringWriter writer = new StringWriter())
				{
					writer.WriteLine(ApplicationUtilities.FormatResourceString(
						imageResourceName,
						StringTable.LookupString(-1936616181),
						new object[] { commandName }));
					writer.WriteLine(message);
					// If the command already asks to cancel, only an OK prompt is shown. Otherwise
					// the user may choose Cancel to stop the remaining work.
					if (e.Cancel)
					{
						this.ShowMessage(writer.ToString(), title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else if (this.ShowMessage(writer.ToString(), title, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
				}
			}
			else if (e.Cancel)
			{
				this.ShowMessage(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else if (this.ShowMessage(message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
			{
				e.Cancel = true;
			}
			this.SetStatusText(null);
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void HandleCommandResult(object sender, CommandResultEventArgs e)
	{
		try
		{
			IImageFrame frame = e.Value as IImageFrame;
			if (frame != null)
			{
				// Results may arrive on a worker thread; BeginInvoke queues the update on the UI
				// thread without blocking the worker.
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new Action<IImageFrame>(this.ShowPreviewImage), new object[] { frame });
				}
				else
				{
					this.ShowPreviewImage(frame);
				}
			}
			else
			{
				this.SetStatusText(null);
			}
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void HandleCommandFinished(object sender, CommandEventArgs e)
	{
		try
		{
			FileEventArgs progress = e.GetProgress();
			if (progress.ShouldContinue())
			{
				if (!this.ConfirmSettingsPrompt(progress))
				{
					progress.SetContinue(false);
				}
			}
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void HandleCommandStarted(object sender, CommandArgs e)
	{
		try
		{
			CommandBase command = e.GetCommand() as CommandBase;
			if (command != null)
			{
				this.SetStatusText(string.Format(this.GetWarningText(), command.GetDisplayName()));
			}
			else
			{
				this.SetStatusText(this.GetTitleText());
			}
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Closing swaps this form's handlers off the batch, so no further events reach the form after
	/// the batch ends.
	/// </summary>
	private void HandleChildClosing(object sender, CancelEventArgs e)
	{
		try
		{
			BatchCommand batch = sender as BatchCommand;
			if (batch != null)
			{
				this.AttachQueueHandlers(batch);
			}
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void AttachCommandHandlers(BatchCommand batch)
	{
		batch.AddResultHandler(new Command.CommandResultEventHandler(this.HandleCommandResult));
		batch.AddExceptionHandler(new Command.CommandExceptionEventHandler(this.HandleCommandException));
		batch.AddValidatingHandler(new CancelEventHandler(this.HandleItemClosing));
		batch.AddClosingHandler(new CancelEventHandler(this.HandleChildClosing));
		batch.AddProcessing(new CommandBase.StateChangedHandler(this.HandleCommandFinished));
		batch.AddFinished(new CommandBase.SelectionChangedHandler(this.HandleCommandStarted));
	}

	private void AttachQueueHandlers(BatchCommand batch)
	{
		// Each removal must use the same handler methods added in AttachCommandHandlers, or the
		// form stays subscribed.
		batch.RemoveProcessing(new CommandBase.StateChangedHandler(this.HandleCommandFinished));
		batch.RemoveFinished(new CommandBase.SelectionChangedHandler(this.HandleCommandStarted));
		batch.RemoveResultHandler(new Command.CommandResultEventHandler(this.HandleCommandResult));
		batch.RemoveExceptionHandler(new Command.CommandExceptionEventHandler(this.HandleCommandException));
		batch.RemoveValidatingHandler(new CancelEventHandler(this.HandleItemClosing));
		batch.RemoveClosingHandler(new CancelEventHandler(this.HandleChildClosing));
	}

	private void RunCommand(BatchCommand command)
	{
		// With no layout anchor set, the command is refused with a warning and never queued or
		// given handlers.
		if (this.GetLayoutStore().GetDeviceInfo() == AnchorSide.None)
		{
			MessageBox.Show(
				this,
				ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936616159)),
				command.GetCaption(),
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation);
			return;
		}
		// Pending window messages are handled before the command is queued so the UI is up to date
		// when the work starts.
		Application.DoEvents();
		// Handlers are attached before the command is prepared so no early event is missed.
		this.AttachCommandHandlers(command);
		this.GetExecutor().PrepareCommand(command);
		ProcessPendingCommands(this.GetExecutor());
	}

	private void ExecuteCreateCommand()
	{
		string title = ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936697294));
		string target = ((IDictionary)this.GetContext())[StringTable.LookupString(-1936615962)] as string;
		this.RunCommand(new MetadataOperation(this.pageImage, target, title, null, this.GetCheckedPages(), false));
	}

	#endregion

	#region Task handling

	private void ProcessSelectedFiles(string[] files)
	{
		string title = ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936697130));
		this.StartConversion(this.imageLoader, files, title);
	}

	private void StartConversion(IImageLoader loader, string[] files, string title)
	{
		try
		{
			if (this.GetLayoutStore().GetDeviceInfo() == AnchorSide.None)
			{
				MessageBox.Show(
					this,
					ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936616159)),
					title,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			MultiPathCommand command = new MultiPathCommand(this.chooser, files, title, loader, false, false);
			this.AttachTaskHandlers(command);
			this.GetExecutor().PrepareCommand(command);
			ProcessPendingCommands(this.GetExecutor());
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void StartTask(IImageLoader loader, IFileSet fileSet, string path, string title)
	{
		try
		{
			if (this.GetLayoutStore().GetDeviceInfo() == AnchorSide.None)
			{
				MessageBox.Show(
					this,
					ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936616159)),
					title,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				return;
			}
			ExecutableBase command = new ExecutableBase(fileSet, path, path, title, loader, false, false);
			this.AttachTaskHandlers(command);
			this.GetExecutor().PrepareCommand(command);
			ProcessPendingCommands(this.GetExecutor());
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void AttachTaskHandlers(CommandBase command)
	{
		command.StateChanged += new CommandBase.StateChangedHandler(this.HandleTaskFinished);
		command.SelectionChanged += new CommandBase.SelectionChangedHandler(this.HandleTaskStarted);
		command.ResultReady += new Command.CommandResultEventHandler(this.HandleTaskResult);
		command.ErrorRaised += new Command.CommandExceptionEventHandler(this.HandleTaskException);
		command.Closing += new CancelEventHandler(this.HandleTaskClosing);
	}

	private void DetachTaskHandlers(CommandBase command)
	{
		command.StateChanged -= new CommandBase.StateChangedHandler(this.HandleTaskFinished);
		command.SelectionChanged -= new CommandBase.SelectionChangedHandler(this.HandleTaskStarted);
		command.ResultReady -= new Command.CommandResultEventHandler(this.HandleTaskResult);
		command.ErrorRaised -= new Command.CommandExceptionEventHandler(this.HandleTaskException);
		command.Closing -= new CancelEventHandler(this.HandleTaskClosing);
	}

	private void HandleTaskFinished(object sender, CommandEventArgs e)
	{
		try
		{
			FileEventArgs progress = e.GetProgress();
			if (progress.ShouldContinue())
			{
				if (!this.ConfirmSettingsPrompt(progress))
				{
					progress.SetContinue(false);
				}
			}
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void HandleTaskStarted(object sender, CommandArgs e)
	{
		try
		{
			CommandBase command = e.GetCommand() as CommandBase;
			// Unlike the batch handler, this one does not check the cast, so a null command throws
			// here and is logged.
			this.ShowStatusText(string.Format(this.GetHeaderText(), command.GetDisplayName()));
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void HandleTaskResult(object sender, CommandResultEventArgs e)
	{
		try
		{
			object value = e.Value;
			IImageFrame frame = value as IImageFrame;
			// A result may be a frame or a source that loads one; any other value is ignored.
			if (frame == null)
			{
				IAssetSource source = value as IAssetSource;
				if (source != null)
				{
					frame = source.Load();
				}
			}
			if (frame != null)
			{
				// The cast is not null-checked, so a task result from a non-ExecutableBase command
				// throws and is logged.
				ExecutableBase task = e.Command as ExecutableBase;
				IImageItem item = new ImageLayer2(task.GetPath(), frame, this.caption);
				this.ShowImage(item);
			}
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void HandleTaskException(object sender, CommandExceptionEventArgs e)
	{
		try
		{
			Exception exception = e.GetException();
			CommandBase command = e.Command as CommandBase;
			if (command != null)
			{
				string commandName = command.GetFileName();
				using (StringWriter writer = new StringWriter())
				{
					writer.WriteLine(ApplicationUtilities.FormatResourceString(
						imageResourceName,
						StringTable.LookupString(-1936616181),
						new object[] { commandName }));
					writer.WriteLine(exception.Message);
					if (e.Cancel)
					{
						this.ShowMessage(writer.ToString(), command.GetTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else if (this.ShowMessage(writer.ToString(), command.GetTitle(), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
				}
			}
			// The list is refreshed even when the command cast fails, so the view always reflects
			// the work finished so far.
			this.RefreshImageList();
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Handlers are removed when the task closes so the finished command holds no reference to the
	/// form.
	/// </summary>
	private void HandleTaskClosing(object sender, CancelEventArgs e)
	{
		try
		{
			CommandBase command = sender as CommandBase;
			if (command != null)
			{
				this.DetachTaskHandlers(command);
			}
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	#endregion

	#region Thread marshalling

	private void ShowImage(IImageItem item)
	{
		// Once the form is disposed, late events from background work are dropped instead of
		// touching disposed controls.
		if (this.IsDisposed)
		{
			return;
		}
		if (this.InvokeRequired)
		{
			// Invoke blocks the worker until the item is added, keeping adds in the order results
			// arrive; status updates use BeginInvoke and do not wait.
			this.Invoke(new Action<IImageItem>(this.AddImageItem), new object[] { item });
			return;
		}
		this.AddImageItem(item);
	}

	private void RefreshImageList()
	{
		if (this.IsDisposed)
		{
			return;
		}
		if (this.InvokeRequired)
		{
			this.Invoke(new MethodInvoker(this.fileList.Refresh));
			return;
		}
		this.fileList.Refresh();
	}

	private void ShowStatusText(string text)
	{
		if (this.IsDisposed)
		{
			return;
		}
		if (this.InvokeRequired)
		{
			this.BeginInvoke(new Action<string>(this.SetStatusLabel), new object[] { text });
			return;
		}
		this.SetStatusLabel(text);
	}

	private void SetStatusText(string text)
	{
		if (this.IsDisposed)
		{
			return;
		}
		if (this.InvokeRequired)
		{
			this.BeginInvoke(new Action<string>(this.SetStatusLabel), new object[] { text });
			return;
		}
		this.SetStatusLabel(text);
	}

	private DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		if (this.InvokeRequired)
		{
			// Invoke is needed here because the caller uses the chosen button, which BeginInvoke
			// cannot return.
			return (DialogResult)this.Invoke(new Func<string, string, MessageBoxButtons, MessageBoxIcon, DialogResult>(this.ShowMessageBox), new object[] { text, caption, buttons, icon });
		}
		return this.ShowMessageBox(text, caption, buttons, icon);
	}

	#endregion

	#region Image items

	private void AddImageItem(IImageItem item)
	{
		try
		{
			if (item == null)
			{
				return;
			}
			Icon icon = item.GetIcon();
			if (icon == null)
			{
				// Items without an icon get a stock one, so both image lists keep one entry per
				// list item.
				icon = SystemIcons.WinLogo;
			}
			// Both image lists get the icon at the same position, and that position, the item
			// count, is used as the image index.
			this.smallImages.Images.Add(icon);
			this.largeImageList.Images.Add(icon);
			ListViewItem listItem = new ListViewItem(item.GetPath(), this.fileList.Items.Count);
			listItem.Tag = item;
			listItem.Selected = true;
			listItem.Checked = true;
			this.fileList.Items.Add(listItem);
			listItem.Focused = true;
			this.hasChanges = true;
			this.OnLayersChanged();
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	private void InsertImageItem(int index, IImageItem item)
	{
		try
		{
			if (item == null)
			{
				return;
			}
			// The list stores a clone, so later changes to the caller's item do not affect the
			// list entry.
			IImageItem copy = item.Clone() as IImageItem;
			Icon icon = copy.GetIcon();
			if (icon == null)
			{
				icon = SystemIcons.WinLogo;
			}
			this.smallImages.Images.Add(icon);
			this.largeImageList.Images.Add(icon);
			// The image index is the count before the insert, which matches the icon just added at
			// the end of the image lists even when the row goes in earlier.
			ListViewItem listItem = new ListViewItem(copy.GetPath(), this.fileList.Items.Count);
			listItem.Tag = copy;
			listItem.Selected = true;
			listItem.Checked = copy.IsSelected();
			this.fileList.Items.Insert(index, listItem);
			listItem.Focused = true;
			this.hasChanges = true;
			this.OnLayersChanged();
		}
		catch (Exception ex)
		{
			this.ResolveLog().WriteException(this, ex);
		}
	}

	#endregion

	#region Cleanup

	protected override void OnClosed(EventArgs e)
	{
		// Queued commands are cleared first so no background result arrives while resources are
		// being freed.
		this.GetExecutor().ClearQueue();
		this.ReleasePreviewImage();
		this.ReleasePreviewBackground();
		// When the dialog is accepted, layers still in use are kept for the caller; any other
		// result frees every layer.
		if (this.DialogResult == DialogResult.OK)
		{
			this.DisposeUnusedLayers();
		}
		else
		{
			this.DisposeAllLayers();
		}
		this.fileList.Items.Clear();
		if (this.backgroundBrush != null)
		{
			this.backgroundBrush.Dispose();
			this.backgroundBrush = null;
		}
		if (this.chooser != null)
		{
			this.chooser.Dispose();
			this.chooser = null;
		}
		base.OnClosed(e);
	}

	private void ReleasePreviewBackground()
	{
		Image background = this.previewBox.BackgroundImage;
		if (background != null)
		{
			// The image is detached from the control before it is disposed, so the control never
			// paints a disposed image.
			this.previewBox.BackgroundImage = null;
			background.Dispose();
		}
	}

	private void ReleasePreviewImage()
	{
		this.previewBox.Image = null;
		if (this.currentImage != null)
		{
			this.currentImage.Dispose();
			this.currentImage = null;
		}
	}

	#endregion
}

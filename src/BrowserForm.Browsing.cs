using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using ZenviNex;

/// <summary>
/// The part of the browse window that the designer code and the other parts call: the context the
/// callers hand in and read back, filling the list from a file set, opening and leaving entries,
/// the preview of the focused entry, and the window's settings.
/// </summary>
internal sealed partial class BrowserForm : Form
{
	private MenuItem WordWrapMenu;

	internal ICustomContext GetCustomContext()
	{
		if (this.context == null)
		{
			this.context = new CustomContext();
		}
		return this.context;
	}

	private ILog GetLogger()
	{
		if (this.log == null)
		{
			this.log = AppBootstrap.GetInstance().LoggingHandler.GetLog(this.GetType());
		}
		return this.log;
	}

	private IImageLoader GetLoader()
	{
		if (this.commandContext == null)
		{
			this.commandContext = ContextFactory.CreateLoader();
		}
		return this.commandContext;
	}

	/// <summary>
	/// Load: the window's saved bounds, then the file set and the entries the caller put in the
	/// context.
	/// </summary>
	private void OnRefreshClick(object sender, EventArgs e)
	{
		try
		{
			this.RestoreSettings();
			IDictionary values = (IDictionary)this.GetCustomContext();
			this.ItemList.MultiSelect = Convert.ToBoolean(values[StringTable.LookupString(-1936518767)]);
			this.TitleFormat = values[StringTable.LookupString(-1936579472)] as string;
			this.ShowItem(values[StringTable.LookupString(-1936696718)] as IFileSet);
			this.FillList(values[StringTable.LookupString(-1936696747)] as ICollection);
			// An 8x8 tile of the checker brush behind the preview keeps transparent areas visible.
			this.patternBox.BackgroundImage = ImageUtilities.CreateFilledImage(this.GetCheckerBrush(), 8, 8);
		}
		catch (Exception ex)
		{
			this.GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// OK: the file set shown, the selected entries and the new-window choice go back to the
	/// caller.
	/// </summary>
	private void RunInitialTasks(object sender, EventArgs e)
	{
		try
		{
			ArrayList selected = new ArrayList();
			foreach (ListViewItem item in this.ItemList.SelectedItems)
			{
				selected.Add(item.Tag);
			}
			IDictionary values = (IDictionary)this.GetCustomContext();
			values[StringTable.LookupString(-1936696718)] = this.CurrentItem;
			values[StringTable.LookupString(-1936696747)] = selected;
			values[StringTable.LookupString(-1936579488)] = this.keepSettingsCheck.Checked;
		}
		catch (Exception ex)
		{
			this.GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// One row per entry: its name and icon, then its properties under the file set's column keys.
	/// </summary>
	private void FillList(ICollection entries)
	{
		this.ItemList.BeginUpdate();
		this.ItemList.Items.Clear();
		if (entries != null)
		{
			string[] keys = this.CurrentItem.GetFileNames();
			foreach (object entry in entries)
			{
				ListViewItem item = new ListViewItem(this.CurrentItem.GetPathOf(entry), this.CurrentItem.GetIndexOf(entry));
				item.Tag = entry;
				IDictionary properties = this.CurrentItem.GetProperties(entry);
				if (keys != null)
				{
					foreach (string key in keys)
					{
						item.SubItems.Add(properties == null ? String.Empty : Convert.ToString(properties[key]));
					}
				}
				this.ItemList.Items.Add(item);
			}
		}
		AutoSizeColumns(this.ItemList);
		this.ItemList.EndUpdate();
		this.FocusFirstItem();
	}

	/// <summary>
	/// Lists all the entries of the file set through a ListCommand, refreshing the set first when
	/// asked; its result shows the set and fills the list.
	/// </summary>
	private void Browse(IFileSet fileSet, bool refreshFirst)
	{
		ListCommand command = new ListCommand(fileSet, refreshFirst, null, null);
		command.AddResultHandler(this.OnListResult);
		command.AddExceptionHandler(this.OnCommandException);
		command.AddCancelHandler(this.OnCommandFinished);
		this.RunCommand(command);
	}

	/// <summary>
	/// Up: a ContextCommand gives the subset of the file set shown, which is then browsed.
	/// </summary>
	private void BrowseSubset()
	{
		ContextCommand command = new ContextCommand(this.CurrentItem, null);
		command.AddResultHandler(this.OnSubsetResult);
		command.AddExceptionHandler(this.OnCommandException);
		command.AddCancelHandler(this.OnCommandFinished);
		this.RunCommand(command);
	}

	private CommandExecutor GetExecutor()
	{
		if (this.commandExecutor == null)
		{
			this.commandExecutor = new SyncCommandExecutor();
		}
		return this.commandExecutor;
	}

	/// <summary>
	/// Queues the command and runs the queue; the window is busy until the command has finished.
	/// </summary>
	private void RunCommand(ImageCommand command)
	{
		this.activeCommand = command;
		this.SetBusy(true);
		this.GetExecutor().PrepareCommand(command);
		this.GetExecutor().ProcessQueue();
	}

	private void OnListResult(object sender, CommandResultEventArgs e)
	{
		this.InvokeOnForm(delegate
		{
			this.ShowItem(((ListCommand)e.Command).GetSource());
			this.FillList(e.Value as ICollection);
		});
	}

	private void OnSubsetResult(object sender, CommandResultEventArgs e)
	{
		this.InvokeOnForm(delegate
		{
			this.Browse((IFileSet)e.Value, false);
		});
	}

	private void OnCommandException(object sender, CommandExceptionEventArgs e)
	{
		this.GetLogger().WriteException(this, e.GetException());
	}

	/// <summary>
	/// Every command ends here, whatever its outcome; the window stays busy while a command
	/// started after it runs.
	/// </summary>
	private void OnCommandFinished(object sender, CancelEventArgs e)
	{
		this.InvokeOnForm(delegate
		{
			if (this.activeCommand == sender)
			{
				this.activeCommand = null;
				this.SetBusy(false);
			}
		});
	}

	/// <summary>
	/// The executor runs the commands on a worker thread: their handlers reach the controls on the
	/// window's thread and wait for it, so an exception there goes back to the command.
	/// </summary>
	private void InvokeOnForm(MethodInvoker method)
	{
		if (this.InvokeRequired)
		{
			this.Invoke(method);
		}
		else
		{
			method();
		}
	}

	/// <summary>
	/// An entry that is a file set of its own is browsed; any other entry is taken, as with OK.
	/// </summary>
	private void OpenFocusedItem()
	{
		ListViewItem item = this.ItemList.FocusedItem;
		if (item == null)
		{
			return;
		}
		IFileSet inner = this.CurrentItem.Filter(item.Tag, null, null);
		if (inner != null)
		{
			this.Browse(inner, false);
		}
		else
		{
			this.actionButton.PerformClick();
		}
	}

	private void OnToolBarClick(object sender, ToolBarButtonClickEventArgs e)
	{
		try
		{
			if (e.Button == this.ItemToolButton)
			{
				this.BrowseSubset();
			}
			else if (e.Button == this.reloadButton)
			{
				this.Browse(this.CurrentItem, true);
			}
			else if (e.Button == this.exportButton)
			{
				this.ExportSelected();
			}
			else if (e.Button.DropDownMenu != null)
			{
				((ContextMenu)e.Button.DropDownMenu).Show(this.mainToolBar, new Point(e.Button.Rectangle.Left, e.Button.Rectangle.Bottom));
			}
		}
		catch (Exception ex)
		{
			this.GetLogger().WriteException(this, ex);
		}
	}

	private IDeviceSession GetDeviceSession()
	{
		if (this.serviceHost == null)
		{
			this.serviceHost = ControllerFactory.CreateDeviceSession();
		}
		return this.serviceHost;
	}

	/// <summary>
	/// Copies the selected entries to a folder the user picks; unlicensed, the export is refused
	/// with a warning, as the other windows refuse their work.
	/// </summary>
	private void ExportSelected()
	{
		if (this.GetDeviceSession().GetDeviceInfo() == AnchorSide.None)
		{
			MessageBox.Show(
				this,
				ApplicationUtilities.GetResourceString(ResourceBaseName, StringTable.LookupString(-1936616159)),
				this.Text,
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation);
			return;
		}
		if (this.folderDialog.ShowDialog(this) != DialogResult.OK)
		{
			return;
		}
		ArrayList selected = new ArrayList();
		foreach (ListViewItem item in this.ItemList.SelectedItems)
		{
			selected.Add(item.Tag);
		}
		this.CurrentItem.TryApply(selected, this.folderDialog.SelectedPath, null, null);
	}

	private void OnColumnClick(object sender, ColumnClickEventArgs e)
	{
		try
		{
			this.SortByColumn(e.Column);
		}
		catch (Exception ex)
		{
			this.GetLogger().WriteException(this, ex);
		}
	}

	private void OnItemFocused(object sender, EventArgs e)
	{
		try
		{
			this.OnSelectionChanged();
		}
		catch (Exception ex)
		{
			this.GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// The preview follows the focused entry while the automatic preview is checked.
	/// </summary>
	private void OnSelectionChanged()
	{
		this.focusedItem = this.ItemList.FocusedItem;
		if (this.autoSelectCheck.Checked)
		{
			this.ShowItem(this.focusedItem);
		}
	}

	/// <summary>
	/// Previews an entry in the format chosen in the format box: an image in the picture box, a
	/// hex dump in the byte viewer, other data as text.
	/// </summary>
	private void ShowItem(ListViewItem item)
	{
		if (this.currentPreview != null)
		{
			this.patternBox.Image = null;
			this.currentPreview.Dispose();
			this.currentPreview = null;
		}
		if (this.activeControl != null)
		{
			this.activeControl.Visible = false;
			this.activeControl = null;
		}
		if (item == null)
		{
			return;
		}
		int format = Math.Max(this.formatCombo.SelectedIndex, 0);
		object result = this.CurrentItem.Query(item.Tag, format, this.GetLoader(), null, null);
		IImageFrame frame = result as IImageFrame;
		IBlockSource block = result as IBlockSource;
		if (frame != null)
		{
			this.currentPreview = frame;
			this.patternBox.Image = frame.GetThumbnail();
			this.activeControl = this.previewHost;
			this.ApplyZoom(this.patternBox, this.ComputeZoom(frame.GetSize()));
		}
		else if (block != null && format == 1)
		{
			ByteViewer viewer = this.GetHexViewer();
			if (viewer.Parent == null)
			{
				this.errorHost.Controls.Add(viewer);
				viewer.BringToFront();
			}
			viewer.SetBytes(block.GetBytes());
			this.activeControl = viewer;
		}
		else if (result != null)
		{
			this.ContentBox.Text = result.ToString();
			this.activeControl = this.SearchPanel;
		}
		if (this.activeControl != null)
		{
			this.activeControl.Visible = true;
		}
	}

	/// <summary>
	/// The scale that fits an image of the size into the preview, never above 1.
	/// </summary>
	private float ComputeZoom(Size size)
	{
		if (size.Width <= 0 || size.Height <= 0)
		{
			return 1f;
		}
		Size room = this.previewHost.ClientSize;
		return Math.Min(1f, Math.Min((float)room.Width / size.Width, (float)room.Height / size.Height));
	}

	/// <summary>
	/// Sizes the picture box to its image at the scale, centred in its host.
	/// </summary>
	private void ApplyZoom(PictureBox box, float zoom)
	{
		if (box.Image == null)
		{
			return;
		}
		box.SizeMode = PictureBoxSizeMode.StretchImage;
		box.Size = new Size((int)(box.Image.Width * zoom), (int)(box.Image.Height * zoom));
		Size room = box.Parent.ClientSize;
		box.Location = new Point(Math.Max((room.Width - box.Width) / 2, 0), Math.Max((room.Height - box.Height) / 2, 0));
	}

	private void ResetView()
	{
		this.GetViewMenu().Checked = false;
		this.ItemList.BeginUpdate();
		this.ItemList.Columns.Clear();
		this.ItemList.View = View.LargeIcon;
		this.ItemList.ArrangeIcons(this.ItemList.Alignment);
		this.ItemList.EndUpdate();
		this.ViewToolButton.ImageIndex = 0;
		this.LargeIconViewMenu.Checked = true;
	}

	private void FocusFirstItem()
	{
		if (this.ItemList.FocusedItem == null && this.ItemList.Items.Count > 0)
		{
			this.ItemList.Items[0].Focused = true;
			this.ItemList.EnsureVisible(0);
		}
	}

	/// <summary>
	/// Each column as wide as its widest text.
	/// </summary>
	private static void AutoSizeColumns(ListView list)
	{
		foreach (ColumnHeader column in list.Columns)
		{
			column.Width = -2;
		}
	}

	private void RestoreSettings()
	{
		LoadSettingsDto settings = this.GetSettingsStore().GetSettings2().LoadSettings;
		if (settings == null)
		{
			return;
		}
		Rectangle bounds = new Rectangle(settings.Left, settings.Top, settings.Width, settings.Height);
		if (!bounds.IsEmpty)
		{
			this.Bounds = bounds;
		}
		if (settings.PreviewWidth > 0)
		{
			this.errorHost.Width = settings.PreviewWidth;
		}
		if (settings.SelectedPath != null)
		{
			this.folderDialog.SelectedPath = settings.SelectedPath;
		}
	}

	/// <summary>
	/// Closing: the bounds (the normal ones when minimised or maximised), the preview width and
	/// the export folder.
	/// </summary>
	private void SaveSettings()
	{
		LoadSettingsDto settings = new LoadSettingsDto();
		Rectangle bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
		settings.Left = bounds.Left;
		settings.Top = bounds.Top;
		settings.Width = bounds.Width;
		settings.Height = bounds.Height;
		settings.PreviewWidth = this.errorHost.Width;
		settings.SelectedPath = this.folderDialog.SelectedPath;
		this.GetSettingsStore().GetSettings2().LoadSettings = settings;
	}

	private IAppSettingsStore GetSettingsStore()
	{
		if (this.historyStack == null)
		{
			this.historyStack = SettingsManager.GetInstance();
		}
		return this.historyStack;
	}
}

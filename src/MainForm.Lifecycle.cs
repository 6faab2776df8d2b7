/*
 * Runs the main window's lifecycle: startup wiring, layout persistence, the command runners with
 * their progress dialogs, and the handling of startup arguments. InitializeForm hooks menus,
 * restores the saved layout, shows or hides status panels, subscribes to session, options and
 * status events, and finally opens any files passed at startup. Commands are refused while the
 * device session reports AnchorSide.None. Otherwise their events are wired to this form and they
 * are either queued on the command executor or run inside a modal ProgressDialog that also feeds
 * the taskbar progress. SaveLayout writes the settings back, and DisposeResources detaches what
 * InitializeForm attached.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using ZenviNex;

internal sealed partial class MainForm : Form
{
	#region Command Common Methods

	/// <summary>
	/// Receives each command result. A result that is not an IImageFrame only triggers
	/// RunOnUiThread. A frame from a TaggedEntry becomes a document named by the entry's label and
	/// goes to PostCommandResult, flagged by whether the frame is an ImageWrapper. Any other frame
	/// is wrapped directly and handed to ProcessDocument on the UI thread.
	/// </summary>
	private void HandleCommandResult2(object sender, CommandResultEventArgs e)
	{
		try
		{
			IImageFrame frame = e.Value as IImageFrame;
			if (frame == null)
			{
				RunOnUiThread();
				return;
			}

			TaggedEntry entry = sender as TaggedEntry;
			if (entry != null)
			{
				ImageDocument document = new ImageDocument(entry.GetLabel());
				PostCommandResult(document, frame, frame is ImageWrapper);
			}
			else
			{
				ImageDocument document = new ImageDocument(frame);
				// Results can arrive on a worker thread, so ProcessDocument is marshalled with
				// BeginInvoke, which does not wait, instead of touching controls directly.
				if (this.InvokeRequired)
				{
					ItemPairHandler method = new ItemPairHandler(ProcessDocument);
					this.BeginInvoke(method, new object[] { document, null, false });
				}
				else
				{
					ProcessDocument(document, null, false);
				}
			}
		}
		catch (Exception ex)
		{
			// Exceptions are logged and swallowed so that a failing result handler does not
			// propagate back into the command that raised it.
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Wiring for queued commands, undone by WireCommandEventsAlt. Removal with fresh delegate
	/// instances works because C# delegates compare equal when target and method match.
	/// </summary>
	private void WireCommandEvents(BatchCommand command)
	{
		command.AddResultHandler(new Command.CommandResultEventHandler(HandleCommandResult2));
		command.AddExceptionHandler(new Command.CommandExceptionEventHandler(OnCommandException2));
		command.AddValidatingHandler(new CancelEventHandler(OnCommandValidating));
		command.AddClosingHandler(new CancelEventHandler(OnDocumentClosing));
		command.AddProcessing(new CommandBase.StateChangedHandler(OnItemChanged));
		command.AddFinished(new CommandBase.SelectionChangedHandler(OnCommandFailed));
	}

	private void WireCommandEventsAlt(BatchCommand command)
	{
		command.RemoveProcessing(new CommandBase.StateChangedHandler(OnItemChanged));
		command.RemoveFinished(new CommandBase.SelectionChangedHandler(OnCommandFailed));
		command.RemoveResultHandler(new Command.CommandResultEventHandler(HandleCommandResult2));
		command.RemoveExceptionHandler(new Command.CommandExceptionEventHandler(OnCommandException2));
		command.RemoveValidatingHandler(new CancelEventHandler(OnCommandValidating));
		command.RemoveClosingHandler(new CancelEventHandler(OnDocumentClosing));
	}

	/// <summary>
	/// Wiring for commands run in a progress dialog, undone by WireCommandEventsNoResultAlt. Unlike
	/// WireCommandEvents it adds no Processing handler, routes exceptions to OnCommandCompleted and
	/// closing to OnDocumentClosed.
	/// </summary>
	private void WireCommandEventsNoResult(BatchCommand command)
	{
		command.AddResultHandler(new Command.CommandResultEventHandler(HandleCommandResult2));
		command.AddExceptionHandler(new Command.CommandExceptionEventHandler(OnCommandCompleted));
		command.AddValidatingHandler(new CancelEventHandler(OnCommandValidating));
		command.AddClosingHandler(new CancelEventHandler(OnDocumentClosed));
		command.AddFinished(new CommandBase.SelectionChangedHandler(OnCommandFailed));
	}

	private void WireCommandEventsNoResultAlt(BatchCommand command)
	{
		command.RemoveFinished(new CommandBase.SelectionChangedHandler(OnCommandFailed));
		command.RemoveResultHandler(new Command.CommandResultEventHandler(HandleCommandResult2));
		command.RemoveExceptionHandler(new Command.CommandExceptionEventHandler(OnCommandCompleted));
		command.RemoveValidatingHandler(new CancelEventHandler(OnCommandValidating));
		command.RemoveClosingHandler(new CancelEventHandler(OnDocumentClosed));
	}

	#endregion

	/// <summary>
	/// Queues the command and returns true without waiting for it to finish. It returns false after
	/// a warning box when the session reports AnchorSide.None.
	/// </summary>
	private bool ExecuteCommand(BatchCommand command)
	{
		if (GetDeviceSession().GetDeviceInfo() == AnchorSide.None)
		{
			string message = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936616159));
			MessageBox.Show(this, message, command.GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}

		// Processes pending window messages before the command is wired and queued.
		System.Windows.Forms.Application.DoEvents();
		WireCommandEvents(command);
		GetCommandExecutor().PrepareCommand(command);
		// The queue is processed only if it is not empty, so the call is a no-op when
		// PrepareCommand left nothing queued.
		MainForm.ProcessCommandQueue(GetCommandExecutor());
		return true;
	}

	/// <summary>
	/// Runs the command inside a modal progress dialog and returns true only when the dialog ends
	/// with DialogResult.OK. The handlers added by WireCommandEventsNoResult are not removed in
	/// this method.
	/// </summary>
	private bool ShowCommandDialog(BatchCommand command)
	{
		if (GetDeviceSession().GetDeviceInfo() == AnchorSide.None)
		{
			string message = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936616159));
			MessageBox.Show(this, message, command.GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}

		bool status = false;
		WireCommandEventsNoResult(command);
		using (ProgressDialog progressDialog = new ProgressDialog())
		{
			progressDialog.Text = command.GetCaption();
			// The dialog's context dictionary carries the command wrapper and the executor under
			// two string-table keys. UpdateProgress later reads the wrapper back with the first
			// key.
			ICustomContext context = progressDialog.GetContext();
			((IDictionary)context)[StringTable.LookupString(-1936521121)] = new CommandDialogContext(progressDialog, command);
			((IDictionary)context)[StringTable.LookupString(-1936521147)] = GetCommandExecutor();
			progressDialog.AddElapsedHandler(new ElapsedEventHandler(UpdateProgress));
			if (progressDialog.ShowDialog(this) == DialogResult.OK)
			{
				status = true;
			}
			// The timer handler is detached before the dialog is disposed, so no progress update
			// fires against a disposed dialog.
			progressDialog.RemoveElapsedHandler(new ElapsedEventHandler(UpdateProgress));
		}
		// closeListener exists only when the taskbar is supported. Zeroing value, maximum and
		// state clears the taskbar progress once the dialog is closed.
		if (closeListener != null)
		{
			closeListener.SetProgressValue2(0);
			closeListener.SetProgressMaximum(0);
			closeListener.SetProgressState2(0);
		}
		return status;
	}

	/// <summary>
	/// Closing handler for item commands. It detaches every handler that WireItemEvents attached,
	/// so each ShowItemDialog wiring lasts until the command closes. Senders that are not
	/// ItemCommands are ignored.
	/// </summary>
	private void HandleItemCancel(object sender, CancelEventArgs e)
	{
		try
		{
			ItemCommand command = sender as ItemCommand;
			if (command == null)
			{
				return;
			}

			WireItemEventsNoResult(command);
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void WireItemEvents(ItemCommand command)
	{
		command.AddExceptionHandler(new Command.CommandExceptionEventHandler(OnCommandCompleted));
		command.AddValidatingHandler(new CancelEventHandler(OnCommandValidating));
		command.AddClosingHandler(new CancelEventHandler(HandleItemCancel));
		command.AddResultHandler(new Command.CommandResultEventHandler(HandleCommandResult2));
	}

	private void WireItemEventsNoResult(ItemCommand command)
	{
		command.RemoveResultHandler(new Command.CommandResultEventHandler(HandleCommandResult2));
		command.RemoveExceptionHandler(new Command.CommandExceptionEventHandler(OnCommandCompleted));
		command.RemoveValidatingHandler(new CancelEventHandler(OnCommandValidating));
		command.RemoveClosingHandler(new CancelEventHandler(HandleItemCancel));
	}

	/// <summary>
	/// Same flow as ShowCommandDialog, but for an ItemCommand, using ItemDialogContext and the item
	/// wiring. Its handlers are removed by HandleItemCancel rather than here.
	/// </summary>
	private bool ShowItemDialog(ItemCommand command)
	{
		if (GetDeviceSession().GetDeviceInfo() == AnchorSide.None)
		{
			string message = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936616159));
			MessageBox.Show(this, message, command.GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}

		bool status = false;
		WireItemEvents(command);
		using (ProgressDialog progressDialog = new ProgressDialog())
		{
			progressDialog.Text = command.GetCaption();
			ICustomContext context = progressDialog.GetContext();
			((IDictionary)context)[StringTable.LookupString(-1936521121)] = new ItemDialogContext(progressDialog, command);
			((IDictionary)context)[StringTable.LookupString(-1936521147)] = GetCommandExecutor();
			progressDialog.AddElapsedHandler(new ElapsedEventHandler(UpdateProgress));
			if (progressDialog.ShowDialog(this) == DialogResult.OK)
			{
				status = true;
			}
			progressDialog.RemoveElapsedHandler(new ElapsedEventHandler(UpdateProgress));
		}
		if (closeListener != null)
		{
			closeListener.SetProgressValue2(0);
			closeListener.SetProgressMaximum(0);
			closeListener.SetProgressState2(0);
		}
		return status;
	}

	/// <summary>
	/// Timer callback of the progress dialog that mirrors the operation's byte counts onto the
	/// taskbar progress. Nothing happens without a closeListener or when the context entry is not a
	/// BackgroundOperation.
	/// </summary>
	private void UpdateProgress(Object sender, ElapsedEventArgs e)
	{
		try
		{
			ProgressDialog progressDialog = sender as ProgressDialog;
			if (progressDialog == null)
			{
				return;
			}

			if (this.closeListener != null)
			{
				BackgroundOperation operation = ((IDictionary)progressDialog.GetContext())[StringTable.LookupString(-1936521121)] as BackgroundOperation;
				if (operation != null)
				{
					long bytesDone = operation.GetBytesDone();
					long bytesTotal = operation.GetBytesTotal();
					bool busy = operation.IsBusy();
					// The value is clamped to int.MaxValue because the taskbar setters take ints
					// while the byte counts are longs.
					int maximum = int.MaxValue;
					// Once bytes are done, the maximum is scaled by total/done. For example,
					// done=50 and total=200 give value 50 and maximum 50*200/50=200. If done is
					// 3,000,000,000, the value clamps to int.MaxValue and the scaled maximum is
					// capped at int.MaxValue as well. The state is 8 while busy, otherwise 2.
					if (bytesDone > 0L)
					{
						if (bytesDone < maximum)
						{
							maximum = Convert.ToInt32(bytesDone);
						}
						closeListener.SetProgressValue2(maximum);
						closeListener.SetProgressMaximum(Convert.ToInt32(Math.Min(maximum * bytesTotal / bytesDone, (long)int.MaxValue)));
						closeListener.SetProgressState2(busy ? 8 : 2);
					}
					else
					{
						// With nothing done yet, value and maximum both become the total
						// (clamped). For example, total=0 gives 0/0. The state is 8 while busy,
						// otherwise 1.
						if (bytesTotal < maximum)
						{
							maximum = Convert.ToInt32(bytesTotal);
						}
						closeListener.SetProgressValue2(maximum);
						closeListener.SetProgressMaximum(maximum);
						closeListener.SetProgressState2(busy ? 8 : 1);
					}
				}
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private static void ProcessCommandQueue(CommandExecutor commandExecutor)
	{
		if (!commandExecutor.QueueEmpty)
		{
			commandExecutor.ProcessQueue();
		}
	}

	/// <summary>
	/// Startup sequence; any exception is logged and the rest of the sequence is skipped. The
	/// dialog property is set to false on every file dialog, and the menu popup handlers are
	/// attached here and removed again in DisposeResources.
	/// </summary>
	private void InitializeForm()
	{
		try
		{
			PropertyUtilities.SetProperty(this.openFileDialog, StringTable.LookupString(-1936695925), false);
			PropertyUtilities.SetProperty(this.saveDialog, StringTable.LookupString(-1936695925), false);
			PropertyUtilities.SetProperty(this.importOpenDialog2, StringTable.LookupString(-1936695925), false);
			PropertyUtilities.SetProperty(this.openProfileDialog, StringTable.LookupString(-1936695925), false);
			PropertyUtilities.SetProperty(this.openBatchDialog, StringTable.LookupString(-1936695925), false);
			PropertyUtilities.SetProperty(this.exportDialogSource, StringTable.LookupString(-1936695925), false);
			PropertyUtilities.SetProperty(this.importDialogSource, StringTable.LookupString(-1936695925), false);
			PropertyUtilities.SetProperty(this.openDialog, StringTable.LookupString(-1936695925), false);
			PropertyUtilities.SetProperty(this.exportDialog2, StringTable.LookupString(-1936695925), false);
			PropertyUtilities.SetProperty(this.fileSaveDialog, StringTable.LookupString(-1936695925), false);
			// The drop-down menus and the three popup handlers are set up only when this property
			// check on mainMenu returns false. DisposeResources uses the same check so that
			// removal matches addition.
			if (!PropertyUtilities.IsPrivateReadable(mainMenu, StringTable.LookupString(-1936539581)))
			{
				newToolButton.DropDownMenu = editContextMenu;
				toolBarDropButton.DropDownMenu = sidebarContextMenu;
				EventUtilities.AddEventHandler(mainMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));
				EventUtilities.AddEventHandler(editContextMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));
				EventUtilities.AddEventHandler(sidebarContextMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));
			}
			EventUtilities.AddEventHandler(imageContextMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));
			EventUtilities.AddEventHandler(rulerContextMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));

			OptionsDto optionsDto = LoadOptions();
			// Any non-zero icon-size option selects largeIcons and 0 selects largeImageList, the
			// same rule OnToolBarOptionsChanged applies later.
			if (optionsDto.ToolBarIconSize != 0)
			{
				toolBar.ImageList = largeIcons;
			}
			else
			{
				toolBar.ImageList = largeImageList;
			}
			toolBar.Text = toolBar.AccessibleName;
			GetDockDragFilter().AddTopPanel(toolBar);
			// closeListener stays null on systems without taskbar support; every later use checks
			// for null.
			if (TaskbarJumpListManager.IsTaskbarSupported())
			{
				closeListener = new TaskbarJumpListManager(this);
			}

			// RestoreLayout must run before the check marks below, because it sets toolbar and
			// status bar visibility, isDirty and the status panel slots.
			RestoreLayout();

			openMenuItem.Checked = toolBar.Visible;
			aboutMenuItem.Checked = statusBar.Visible;
			recordMacroMenuItem.Checked = isDirty;
			statusBar.SendToBack();

			// RestoreLayout filled these five slots, leaving null for each panel the settings
			// hide. A null slot unchecks its menu item and removes the matching panel from the
			// status bar.
			StatusBarPanel[] statusPanels = GetStatusPanels();
			if (statusPanels[0] == null)
			{
				firstPanelMenuItem.Checked = false;
				statusBar.Panels.Remove(firstPanel);
			}
			else
			{
				firstPanelMenuItem.Checked = true;
			}
			if (statusPanels[1] == null)
			{
				colorPanelMenuItem.Checked = false;
				statusBar.Panels.Remove(secondPanel);
			}
			else
			{
				colorPanelMenuItem.Checked = true;
			}
			if (statusPanels[2] == null)
			{
				framePanelMenuItem.Checked = false;
				statusBar.Panels.Remove(framePanel);
			}
			else
			{
				framePanelMenuItem.Checked = true;
			}
			if (statusPanels[3] == null)
			{
				fourthPanelMenuItem.Checked = false;
				statusBar.Panels.Remove(fourthPanel);
			}
			else
			{
				fourthPanelMenuItem.Checked = true;
			}
			if (statusPanels[4] == null)
			{
				fifthPanelMenuItem.Checked = false;
				statusBar.Panels.Remove(colorPanel);
			}
			else
			{
				fifthPanelMenuItem.Checked = true;
			}

			// Each custom menu item is shown only when its command service reports IsMatchAll.
			// Item E simply follows item D.
			customMenuItemA.Visible = GetCommandService().IsMatchAll();
			customMenuItemC.Visible = GetReferenceCommandService().IsMatchAll();
			customMenuItemB.Visible = GetLinkCommandService().IsMatchAll();
			customMenuItemD.Visible = GetShareCommandService().IsMatchAll();
			customMenuItemE.Visible = customMenuItemD.Visible;

			LoadDialogStrings();
			statusPanel.Text = GetReadyText();
			// Editing starts disabled while the session reports AnchorSide.None.
			// OnCommandStateChanged keeps this in step with later view events.
			SetEditingEnabled(!(GetDeviceSession().GetDeviceInfo() == AnchorSide.None));
			GetDeviceSession().AddViewListener(new ViewEventHandler(OnCommandStateChanged));
			GetOptionsStore().AddOptionsListener(new OptionsChangedHandler(OnToolBarOptionsChanged));
			GetStatusStore().AddFileListener(new FileEventHandler(ApplyLocalizedText));
			GetEventSource().Attach(new StatusEventHandler(RefreshSafely));
			ApplyVisualStyles();
			// Startup files are opened last, after layout, handlers and visual styles are in
			// place.
			OpenStartupFiles();
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Enables editing unless the event context is AnchorSide.None; errors are logged.
	/// </summary>
	private void OnCommandStateChanged(object sender, LicenseCancelArgs e)
	{
		try
		{
			SetEditingEnabled(!(e.GetContext() == AnchorSide.None));
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Releases icons and the taskbar manager and detaches listeners, nulling each field so a
	/// repeated call skips work already done. The popup handlers are removed under the same
	/// mainMenu check used when they were added.
	/// </summary>
	private void DisposeResources()
	{
		try
		{
			if (this.mainIcon != null)
			{
				this.mainIcon.Dispose();
				this.mainIcon = null;
			}
			if (this.alternateIcon != null)
			{
				alternateIcon.Dispose();
				alternateIcon = null;
			}
			if (closeListener != null)
			{
				closeListener.Dispose();
				closeListener = null;
			}
			if (commandWatcher != null)
			{
				commandWatcher.RemoveViewListener(new ViewEventHandler(OnCommandStateChanged));
				commandWatcher = null;
			}
			if (historyTracker != null)
			{
				historyTracker.Detach(new StatusEventHandler(RefreshSafely));
				historyTracker = null;
			}
			if (layoutWatcher != null)
			{
				layoutWatcher.RemoveFileListener(new FileEventHandler(ApplyLocalizedText));
				layoutWatcher = null;
			}
			if (documentModel != null)
			{
				documentModel.RemoveOptionsListener(new OptionsChangedHandler(OnToolBarOptionsChanged));
				documentModel = null;
			}
			EventUtilities.RemoveEventHandler(imageContextMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));
			EventUtilities.RemoveEventHandler(rulerContextMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));
			if (!PropertyUtilities.IsPrivateReadable(mainMenu, StringTable.LookupString(-1936539581)))
			{
				EventUtilities.RemoveEventHandler(mainMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));
				EventUtilities.RemoveEventHandler(editContextMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));
				EventUtilities.RemoveEventHandler(sidebarContextMenu, StringTable.LookupString(-1936539565), new EventHandler(OnIdleRefresh));
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// The session-end handling applies only on Windows NT with a major version above 5. Earlier
	/// systems pass every message straight to the base procedure.
	/// </summary>
	protected override void WndProc(ref System.Windows.Forms.Message m)
	{
		OperatingSystem osVersion = Environment.OSVersion;
		if (osVersion.Platform == PlatformID.Win32NT && osVersion.Version.Major > 5)
		{
			switch (m.Msg)
			{
				case 0x11: // WM_QUERYENDSESSION
					// The lowest lParam bit is ENDSESSION_CLOSEAPP. When it is set, the query is
					// answered with 1 and is not passed to the base handler.
					if ((m.LParam.ToInt64() & 1) == 1)
					{
						m.Result = new IntPtr(1);
						return;
					}
					break;
				case 0x16: // WM_ENDSESSION
					// When the app-close bit is set, all tabs are closed with false, the layout is
					// saved and the message is consumed. Otherwise the layout is saved and the
					// message continues to the base handler.
					if ((m.LParam.ToInt64() & 1) == 1)
					{
						CloseAllTabs(false);
						SaveLayout();
						m.Result = new IntPtr(1);
						return;
					}
					SaveLayout();
					break;
			}
		}
		base.WndProc(ref m);
	}

	/// <summary>
	/// Looks up a visual-styles handler in the application context, keyed by the interface's full
	/// type name, and lets it update this form. When no handler is registered, nothing changes.
	/// </summary>
	protected void ApplyVisualStyles()
	{
		String typeName = typeof(ZenviNex.IVisualStylesHandler).FullName;

		ZenviNex.ICustomContext context = AppBootstrap.GetInstance().Context;
		ZenviNex.IVisualStylesHandler vsh = ((IDictionary)context)[typeName] as ZenviNex.IVisualStylesHandler;
		if (vsh != null)
		{
			vsh.UpdateControls(this);
		}
	}

	#region Settings

	/// <summary>
	/// Resets the five status panel slots to visible, then applies saved settings when present. The
	/// recent menus are rebuilt in every case, even without settings.
	/// </summary>
	private void RestoreLayout()
	{
		StatusBarPanel[] statusPanels = GetStatusPanels();
		SettingsDto settingDto = GetSettingsStore().GetSettings2();
		statusPanels[0] = firstPanel;
		statusPanels[1] = secondPanel;
		statusPanels[2] = framePanel;
		statusPanels[3] = fourthPanel;
		statusPanels[4] = colorPanel;
		if (settingDto != null)
		{
			MainSettingsDto mainSettingsDto = settingDto.MainSettings;
			if (mainSettingsDto != null)
			{
				Rectangle bounds = new Rectangle(
					mainSettingsDto.Left,
					mainSettingsDto.Top,
					mainSettingsDto.Width,
					mainSettingsDto.Height);
				// Rectangle.IsEmpty is true only when all four values are zero. Such stored
				// settings, for example 0,0,0,0, leave the form's current bounds untouched.
				if (!bounds.IsEmpty)
				{
					Bounds = bounds;
				}
				statusBar.Visible = mainSettingsDto.ShowStatusBar;

				// The toolbar may sit in an AutoHidePanel managed by the dock drag filter. Without
				// one, its Dock, Location and Visible are set directly; with one, the panel is
				// moved instead.
				AutoHidePanel toolBarControl = GetDockDragFilter().FindPanelByControl(toolBar);
				if (toolBarControl == null)
				{
					// Enum.IsDefined guards the cast, so an unknown stored integer keeps the
					// current dock style instead of producing an undefined DockStyle.
					if (Enum.IsDefined(typeof(DockStyle), mainSettingsDto.ToolBarDockStyle))
					{
						this.toolBar.Dock = (DockStyle) Enum.ToObject(typeof(DockStyle), mainSettingsDto.ToolBarDockStyle);
					}
					this.toolBar.Location = new Point(mainSettingsDto.ToolBarLeft, mainSettingsDto.ToolBarTop);
					this.toolBar.Visible = mainSettingsDto.ShowToolBar;
				}
				else
				{
					DockStyle Dock;
					if (Enum.IsDefined(typeof(DockStyle), mainSettingsDto.ToolBarDockStyle))
					{
						Dock = (DockStyle) Enum.ToObject(typeof(DockStyle), mainSettingsDto.ToolBarDockStyle);
						// The panel is re-added only when the saved side differs from its current
						// one. Re-adding returns a new panel, which the location code below then
						// uses.
						if (toolBarControl.GetDockSide() != Dock)
						{
							GetDockDragFilter().RemovePanel(toolBar);
							toolBarControl = GetDockDragFilter().AddPanel(toolBar, Dock);
						}
					}

					Point location = new Point(mainSettingsDto.ToolBarLeft, mainSettingsDto.ToolBarTop);
					// A floating toolbar (DockStyle.None) is positioned by moving the panel's
					// parent; a docked one gets an anchor point instead.
					if (mainSettingsDto.ToolBarDockStyle == (int)DockStyle.None)
					{
						if (toolBarControl.Parent != null)
						{
							toolBarControl.Parent.Location = location;
						}
					}
					else
					{
						toolBarControl.SetAnchorPoint(location);
					}
					toolBarControl.Visible = mainSettingsDto.ShowToolBar;
				}

				isDirty = mainSettingsDto.ShowIcon;
				isBusy = mainSettingsDto.PreviewOpened;
				isReadOnly = mainSettingsDto.PreviewSaved;

				// A slot holds its panel when the matching flag is set and null otherwise.
				// InitializeForm and SaveLayout read these slots back as visibility.
				statusPanels[0] = mainSettingsDto.ShowPointPanel ? firstPanel : null;
				statusPanels[1] = mainSettingsDto.ShowColorPanel ? secondPanel : null;
				statusPanels[2] = mainSettingsDto.ShowFramePanel ? framePanel : null;
				statusPanels[3] = mainSettingsDto.ShowImageInfoPanel ? fourthPanel : null;
				statusPanels[4] = mainSettingsDto.ShowZoomPanel ? colorPanel : null;
				if (mainSettingsDto.SelectedPath != null)
				{
					this.saveDialog.InitialDirectory = mainSettingsDto.SelectedPath;
				}
			}
		}
		RebuildRecentMenus();
	}

	/// <summary>
	/// Builds a fresh MainSettingsDto from the current window state and assigns it to the stored
	/// settings, mirroring what RestoreLayout reads.
	/// </summary>
	private void SaveLayout()
	{
		StatusBarPanel[] visiableStatusBarPanels = GetStatusPanels();
		SettingsDto settingDto = GetSettingsStore().GetSettings2();
		MainSettingsDto mainSettingsDto = new MainSettingsDto();
		mainSettingsDto.ShowStatusBar = this.statusBar.Visible;

		AutoHidePanel toolBarControl = GetDockDragFilter().FindPanelByControl(toolBar);
		if (toolBarControl == null)
		{
			mainSettingsDto.ToolBarDockStyle = (int) this.toolBar.Dock;
			mainSettingsDto.ToolBarLeft = this.toolBar.Left;
			mainSettingsDto.ToolBarTop = this.toolBar.Top;
			mainSettingsDto.ShowToolBar = this.toolBar.Visible;
		}
		else
		{
			// For a floating toolbar the saved location is its parent's location, matching how
			// RestoreLayout positions it.
			Point location = toolBarControl.GetAnchorPoint();

			mainSettingsDto.ToolBarDockStyle = (int) toolBarControl.GetDockSide();
			if (mainSettingsDto.ToolBarDockStyle == (int) DockStyle.None && toolBarControl.Parent != null)
			{
				location = toolBarControl.Parent.Location;
			}
			mainSettingsDto.ToolBarLeft = location.X;
			mainSettingsDto.ToolBarTop = location.Y;
			mainSettingsDto.ShowToolBar = toolBarControl.Visible;
		}

		mainSettingsDto.ShowIcon = this.isDirty;
		mainSettingsDto.PreviewOpened = this.isBusy;
		mainSettingsDto.PreviewSaved = this.isReadOnly;

		mainSettingsDto.ShowPointPanel = (visiableStatusBarPanels[0] != null);
		mainSettingsDto.ShowColorPanel = (visiableStatusBarPanels[1] != null);
		mainSettingsDto.ShowFramePanel = (visiableStatusBarPanels[2] != null);
		mainSettingsDto.ShowImageInfoPanel = (visiableStatusBarPanels[3] != null);
		mainSettingsDto.ShowZoomPanel = (visiableStatusBarPanels[4] != null);

		// Outside the Normal state the live bounds are not the restorable ones. A form property
		// named by the string table is read instead, and the bounds are left at their defaults
		// when it returns null.
		if (WindowState == FormWindowState.Normal)
		{
			mainSettingsDto.Left = this.Left;
			mainSettingsDto.Top = this.Top;
			mainSettingsDto.Width = this.Width;
			mainSettingsDto.Height = this.Height;
		}
		else
		{
			object location = PropertyUtilities.GetProperty(this, StringTable.LookupString(-1936630578));
			if (location != null)
			{
				Rectangle normalLocation = (Rectangle) location;
				mainSettingsDto.Left = normalLocation.Left;
				mainSettingsDto.Top = normalLocation.Top;
				mainSettingsDto.Width = normalLocation.Width;
				mainSettingsDto.Height = normalLocation.Height;
			}
		}

		// The saved folder is the directory of the last file name when there is one; for example,
		// C:\img\a.png saves C:\img. Otherwise it keeps the dialog's initial directory.
		if (this.saveDialog.FileName.Length == 0)
		{
			mainSettingsDto.SelectedPath = this.saveDialog.InitialDirectory;
		}
		else
		{
			mainSettingsDto.SelectedPath = Path.GetDirectoryName(this.saveDialog.FileName);
		}

		settingDto.MainSettings = mainSettingsDto;
	}

	#endregion

	/// <summary>
	/// Opens each startup argument in turn, all sharing one image loader and one warning caption. A
	/// null or empty argument list does nothing.
	/// </summary>
	private void OpenStartupFiles()
	{
		if (startupArgs != null)
		{
			if (startupArgs.Length > 0)
			{
				string fileDubeousMessage = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936697130));
				IImageLoader imageLoader = ContextFactory.CreateLoader();
				foreach (string fileName in startupArgs)
				{
					OpenFileOrUri(fileDubeousMessage, imageLoader, fileName);
				}
			}
		}
	}

	/// <summary>
	/// Routes one argument. Text with invalid path characters goes as is to a ResourceLoader2
	/// command. A non-file URI goes to a FileResource2 command as its URI string. A local path
	/// whose folder is missing goes to a ResourceLoader2 command. Otherwise its matches are loaded
	/// together.
	/// </summary>
	private void OpenFileOrUri(String fileDubeousMessage, IImageLoader imageLoader, String fileName)
	{
		if (fileName.IndexOfAny(FileUtilities.GetInvalidPathChars()) < 0)
		{
			Uri uri = ApplicationUtilities.CalculateUri(fileName);

			if (uri.IsFile)
			{
				string filePath = uri.LocalPath;
				// The file-name part serves as a search pattern, so an argument such as *.png with
				// no folder expands against the current directory.
				string searchPattern = Path.GetFileName(filePath);
				string directoryName = Path.GetDirectoryName(filePath);
				if (directoryName == null || directoryName.Length == 0)
				{
					directoryName = Environment.CurrentDirectory;
				}
				if (Directory.Exists(directoryName))
				{
					String[] files = Directory.GetFiles(directoryName, searchPattern);
					// With no match, a warning of two formatted lines, both naming the path, is
					// shown, and nothing is loaded.
					if (files.Length == 0)
					{
						using (StringWriter writer = new StringWriter())
						{
							writer.WriteLine(
								ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { filePath }));

							writer.WriteLine(
								ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936696347), new object[] { filePath }));
							ShowWarning(writer.ToString(), fileDubeousMessage);
						}
						return;
					}
					RunTask(imageLoader, files, fileDubeousMessage, true, false);
					return;
				}
				IFileSet fileCommand = new ResourceLoader2();
				StartCommand(imageLoader, fileCommand, filePath, fileDubeousMessage, true, false);
				return;
			}
			IFileSet uriCommand = new FileResource2();
			StartCommand(imageLoader, uriCommand, uri.ToString(), fileDubeousMessage, true, false);
		}
		else
		{
			IFileSet uriCommand = new ResourceLoader2();
			StartCommand(imageLoader, uriCommand, fileName, fileDubeousMessage, true, false);
		}
	}

	/// <summary>
	/// Applies the icon-size option to the toolbar image list. If the toolbar is in a dock panel,
	/// its current side is re-applied and its host form is resized to the panel's size after the
	/// image list change.
	/// </summary>
	private void OnToolBarOptionsChanged(object sender, OptionsChangedArgs e)
	{
		try
		{
			if (e.GetOptions().ToolBarIconSize == 0)
			{
				toolBar.ImageList = largeImageList;
			}
			else
			{
				toolBar.ImageList = largeIcons;
			}

			AutoHidePanel toolBarControl = GetDockDragFilter().FindPanelByControl(toolBar);
			if (toolBarControl != null)
			{
				toolBarControl.SetDockSide(toolBarControl.GetDockSide());
				toolBarControl.GetHostForm().Size = toolBarControl.Size;
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}
}

/*
 * Opens, imports, acquires, saves and closes the image documents held as ImagePreviewPage tabs in
 * documentTabs. File commands show a dialog, put the loader, file set and callbacks into the
 * dialog's ICustomContext under string-table keys, and on OK hand the chosen paths or items to a
 * runner method. Device acquisition builds a WiaDeviceNode or TwainScanner, lists its items, and
 * either opens them directly or wraps the scanner in an ObservingCommand whose events add each
 * produced frame as a new tab. Closing a tab always detaches its handlers, removes its window menu
 * entry and tells closeListener, in that order, before the tab is removed.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

internal sealed partial class MainForm : System.Windows.Forms.Form
{
	#region Open Files

	/// <summary>
	/// Lets the user pick several files in the preview dialog and runs them as one operation. The
	/// isBusy flag goes into the dialog's check box and is read back after the dialog closes,
	/// whether it was accepted or cancelled. The ResourceLoader2 selection lives only for the
	/// dialog's lifetime and is disposed when its using block ends. Any exception is logged rather
	/// than shown.
	/// </summary>
	private void OpenFiles()
	{
		try
		{
			openFileDialog.Multiselect = true;
			using (FilePreviewControl dlg = new FilePreviewControl(openFileDialog))
			{
				dlg.SetCaption(GetCaption());
				dlg.SetChecked(isBusy);

				ZenviNex.ICustomContext customContext = dlg.CustomContext();
				using (IFileSet selection = new ResourceLoader2())
				{
					IImageLoader loader = ContextFactory.CreateLoader();
					((IDictionary)customContext)[StringTable.LookupString(-1936696718)] = selection;
					((IDictionary)customContext)[StringTable.LookupString(-1936696825)] = loader;
					((IDictionary)customContext)[StringTable.LookupString(-1936696811)] =
						new ItemCallback(FinishTask);

					if (dlg.ShowModal(this) == DialogResult.OK)
					{
						// All selected paths go to RunOperation together; with Multiselect on,
						// FileNames holds one entry per selected file.
						RunOperation(loader, dlg.GetFileDialog().FileNames);
					}
				}
				isBusy = dlg.IsChecked();
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Same flow as OpenFiles, but for one file loaded into the document of the selected tab.
	/// Nothing happens when there are no tabs or the selected tab is not an ImagePreviewPage.
	/// </summary>
	private void OpenFile()
	{
		try
		{
			if (documentTabs.TabCount > 0)
			{
				ImagePreviewPage page = documentTabs.SelectedTab as ImagePreviewPage;
				if (page != null)
				{
					openFileDialog.Multiselect = false;
					using (FilePreviewControl dlg = new FilePreviewControl(openFileDialog))
					{
						dlg.SetCaption(ZenviNex.ApplicationUtilities.GetResourceString(resourceBaseName,
							StringTable.LookupString(-1936536621)));
						dlg.SetChecked(isBusy);

						ZenviNex.ICustomContext customContext = dlg.CustomContext();
						using (IFileSet selection = new ResourceLoader2())
						{
							IImageLoader loader = ContextFactory.CreateLoader();
							((IDictionary)customContext)[StringTable.LookupString(-1936696718)] = selection;
							((IDictionary)customContext)[StringTable.LookupString(-1936696825)] = loader;
							((IDictionary)customContext)[StringTable.LookupString(-1936696811)] =
								new ItemCallback(FinishTask);

							if (dlg.ShowModal(this) == DialogResult.OK)
							{
								// FileName is the single path chosen; RunCommand gets the page's
								// current model as its target.
								RunCommand(page.Model(), dlg.GetFileDialog().FileName);
							}
						}
						isBusy = dlg.IsChecked();
					}
				}
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	#endregion

	#region Import Files

	/// <summary>
	/// Each import method below pairs one file dialog field with one handler: on OK the chosen path
	/// is passed on, on cancel nothing happens, and any exception is logged.
	/// </summary>
	private void ImportLayoutFile()
	{
		try
		{
			if (layoutImportDialog.ShowDialog() == DialogResult.OK)
			{
				ShowNewDocumentDialog(layoutImportDialog.FileName);
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void ImportSettingsFile()
	{
		try
		{
			if (backupOpenDialog.ShowDialog() == DialogResult.OK)
			{
				ShowLoadDialogByName(backupOpenDialog.FileName);
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void ImportProfileFile()
	{
		try
		{
			if (exportOpenDialog2.ShowDialog() == DialogResult.OK)
			{
				ShowPathSourceDialog(exportOpenDialog2.FileName);
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void ImportThemeFile()
	{
		try
		{
			if (sessionOpenDialog.ShowDialog() == DialogResult.OK)
			{
				ShowCallbackSourceDialog(sessionOpenDialog.FileName);
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void ImportDataFile()
	{
		try
		{
			if (dataImportDialog.ShowDialog() == DialogResult.OK)
			{
				ShowOpenPathDialog(dataImportDialog.FileName);
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void ImportArchiveFile()
	{
		try
		{
			if (archiveImportDialog.ShowDialog() == DialogResult.OK)
			{
				ShowOpenByPathDialog(archiveImportDialog.FileName);
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	private void ImportTemplateFile()
	{
		try
		{
			if (sessionImportDialog.ShowDialog() == DialogResult.OK)
			{
				// The chosen file is handled by OpenProjectFile, which saves license settings to
				// that path and reconnects the device session.
				OpenProjectFile(sessionImportDialog.FileName);
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	#endregion

	#region Device Acquisition

	/// <summary>
	/// Starts acquisition with a null device id and leaves device selection to CreateDocument's
	/// picker.
	/// </summary>
	private void NewDocument()
	{
		try
		{
			CreateDocument(null);
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Acquires items from the given device through the browser dialog. If GetMatching yields null,
	/// the device is disposed and the method returns before any dialog is shown.
	/// </summary>
	private void ShowNewDocumentDialog2(string deviceId)
	{
		using (BrowserForm dlg = new BrowserForm())
		{
			string caption = ZenviNex.ApplicationUtilities.GetResourceString(resourceBaseName,
				StringTable.LookupString(-1936538023));
			dlg.Text = caption;

			ZenviNex.ICustomContext customContext = dlg.GetCustomContext();
			try
			{
				IImageLoader loader = ContextFactory.CreateLoader();
				WiaDeviceNode device = new WiaDeviceNode(deviceId);
				IFileSet fileSet = device;
				ICollection items = fileSet.GetMatching(null);
				if (items == null)
				{
					device.Dispose();
					return;
				}
				((IDictionary)customContext)[StringTable.LookupString(-1936518767)] = true;
				((IDictionary)customContext)[StringTable.LookupString(-1936696718)] = fileSet;
				((IDictionary)customContext)[StringTable.LookupString(-1936696747)] = items;

				string deviceName = device.DeviceName();
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					fileSet = ((IDictionary)customContext)[StringTable.LookupString(-1936696718)] as IFileSet;
					// A true value under this key opens the acquired items in a new MainForm
					// registered with the application; otherwise they open in this form.
					bool newWindow = Convert.ToBoolean(
						((IDictionary)customContext)[StringTable.LookupString(-1936579488)]);
					items = ((IDictionary)customContext)[StringTable.LookupString(-1936696747)] as ICollection;
					if (newWindow)
					{
						MainForm form = new MainForm();
						GetApplication().Forms.Add(form);
						form.Show();
						form.RunCollectionTask(loader, fileSet, items, deviceName, caption);
					}
					else
					{
						RunCollectionTask(loader, fileSet, items, deviceName, caption);
					}
				}
			}
			catch (Exception ex)
			{
				// A failure is shown as a warning: a resource message formatted with the device
				// id, then the exception message on its own line.
				using (StringWriter writer = new StringWriter())
				{
					writer.WriteLine(ZenviNex.ApplicationUtilities.FormatResourceString(resourceBaseName,
						StringTable.LookupString(-1936616181), new object[] { deviceId }));
					writer.WriteLine(ex.Message);
					ShowWarning(writer.ToString(), caption);
				}
			}
		}
	}

	/// <summary>
	/// Acquires without a browser dialog: a DeviceItemPicker, which is a WiaDeviceNode, lists the
	/// items, and they are run straight away in this form. A null item list disposes the picker and
	/// ends the method silently; errors are shown the same way as in ShowNewDocumentDialog2.
	/// </summary>
	private void CreateDocument(string deviceId)
	{
		string caption = ZenviNex.ApplicationUtilities.GetResourceString(resourceBaseName,
			StringTable.LookupString(-1936538023));
		try
		{
			IImageLoader loader = ContextFactory.CreateLoader();
			WiaDeviceNode picker = new DeviceItemPicker(deviceId);
			ICollection items = picker.GetMatching(null);
			if (items == null)
			{
				picker.Dispose();
				return;
			}
			string deviceName = picker.DeviceName();
			RunCollectionTask(loader, picker, items, deviceName, caption);
		}
		catch (Exception ex)
		{
			using (StringWriter writer = new StringWriter())
			{
				writer.WriteLine(ZenviNex.ApplicationUtilities.FormatResourceString(resourceBaseName,
					StringTable.LookupString(-1936616181), new object[] { deviceId }));
				writer.WriteLine(ex.Message);
				ShowWarning(writer.ToString(), caption);
			}
		}
	}

	/// <summary>
	/// Starts a TWAIN acquisition with a null source id via RunAboutCommand, logging any exception.
	/// </summary>
	private void OpenNewDocument()
	{
		try
		{
			RunAboutCommand(null);
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Acquires from a TWAIN source and returns the result of OpenCollectionItems, or 0 if the
	/// items were null or the dialog was cancelled. The scanner is created with this window's
	/// handle and the assembly's product, configuration, company, description and version.
	/// </summary>
	private int ShowAboutDialog(string sourceId)
	{
		int result = 0;
		ICollection items = null;
		IImageLoader loader = ContextFactory.CreateLoader();
		string caption = ZenviNex.ApplicationUtilities.GetResourceString(resourceBaseName,
			StringTable.LookupString(-1936538023));

		TwainScanner scanner = new TwainScanner(this.Handle,
			ZenviNex.ApplicationUtilities.GetProductName(),
			ZenviNex.ApplicationUtilities.GetAssemblyConfiguration(),
			ZenviNex.ApplicationUtilities.GetCompanyName(),
			ZenviNex.ApplicationUtilities.GetProductDescription(),
			ZenviNex.ApplicationUtilities.GetAssemblyVersion(),
			sourceId);
		try
		{
			items = scanner.GetMatching(null);
			if (items != null)
			{
				using (BrowserForm dlg = new BrowserForm())
				{
					dlg.Text = caption;
					ZenviNex.ICustomContext customContext = dlg.GetCustomContext();
					IFileSet fileSet = scanner;
					((IDictionary)customContext)[StringTable.LookupString(-1936518767)] = true;
					((IDictionary)customContext)[StringTable.LookupString(-1936696718)] = fileSet;
					((IDictionary)customContext)[StringTable.LookupString(-1936696747)] = items;

					string sourceName = scanner.GetSourceName();
					// After OK, the file set, item collection and new-window flag are read back
					// from the context, as in ShowNewDocumentDialog2.
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						fileSet = ((IDictionary)customContext)[StringTable.LookupString(-1936696718)] as IFileSet;
						bool newWindow = Convert.ToBoolean(
							((IDictionary)customContext)[StringTable.LookupString(-1936579488)]);
						items = ((IDictionary)customContext)[StringTable.LookupString(-1936696747)] as ICollection;
						if (newWindow)
						{
							MainForm form = new MainForm();
							GetApplication().Forms.Add(form);
							form.Show();
							result = form.OpenCollectionItems(loader, fileSet, sourceName, caption, items);
						}
						else
						{
							result = OpenCollectionItems(loader, fileSet, sourceName, caption, items);
						}
					}
				}
			}
		}
		catch (LoadError)
		{
			string sourceName = scanner.GetSourceName();
			items = new NameIndexPair[1];
			scanner.AddSessionListener(new SessionEventHandler((IFileSet source, KeyValueEventArgs args) =>
			{
				try
				{
					// Only events whose second value is an IImageFrame produce a tab; other values
					// are ignored.
					IImageFrame frame = args.SecondValue() as IImageFrame;
					if (frame != null)
					{
						string title = ZenviNex.ApplicationUtilities.GetResourceString(resourceBaseName,
							StringTable.LookupString(-1936538023));
						statusPanel.Text = string.Format(GetOpeningText(), source);

						ImageDocument document = new ImageDocument(frame);
						ImagePreviewPage page = new ImagePreviewPage(document);
						// AddTabPage returns null on success, in which case the new page is
						// activated; any other value is the text of a warning shown to the user.
						string error = AddTabPage(page, false);
						if (error == null)
						{
							ActivateTab(page);
						}
						else
						{
							ShowWarning(error, title);
						}
					}
				}
				catch (Exception ex)
				{
					GetLogger().WriteException(this, ex);
				}
			}));
			result = OpenCollectionItems(loader, scanner, sourceName, caption, items);
		}
		return result;
	}

	/// <summary>
	/// Runs TWAIN acquisition as an ObservingCommand whose events are handled by this form, and
	/// always returns 0. When Perform returns false the scanner is disposed here; otherwise it
	/// stays alive with the command until HandleCommandCancelled disposes the command's file set.
	/// </summary>
	private int RunAboutCommand(string sourceId)
	{
		IImageLoader loader = ContextFactory.CreateLoader();
		string caption = ZenviNex.ApplicationUtilities.GetResourceString(resourceBaseName,
			StringTable.LookupString(-1936538023));

		TwainScanner scanner = new TwainScanner(this.Handle,
			ZenviNex.ApplicationUtilities.GetProductName(),
			ZenviNex.ApplicationUtilities.GetAssemblyConfiguration(),
			ZenviNex.ApplicationUtilities.GetCompanyName(),
			ZenviNex.ApplicationUtilities.GetProductDescription(),
			ZenviNex.ApplicationUtilities.GetAssemblyVersion(),
			sourceId);

		ObservingCommand command = new ObservingCommand(scanner, null, scanner.GetSourceName(),
			caption, loader, false, false);
		SubscribeCommandEvents2(command);
		if (!command.Perform((ZenviNex.ICustomContext)null))
		{
			scanner.Dispose();
		}
		return 0;
	}

	#endregion

	#region Command Events

	/// <summary>
	/// Wires the five command events to this form's handlers; UnsubscribeCommandEvents2 must list
	/// the same handlers so that every subscription is undone.
	/// </summary>
	private void SubscribeCommandEvents2(CommandBase command)
	{
		command.StateChanged += new CommandBase.StateChangedHandler(OnTaskFinished);
		command.SelectionChanged += new CommandBase.SelectionChangedHandler(OnCommandStatus);
		command.ResultReady += new ZenviNex.Command.CommandResultEventHandler(HandleCommandResult);
		command.ErrorRaised += new ZenviNex.Command.CommandExceptionEventHandler(OnCommandException);
		command.Closing += new System.ComponentModel.CancelEventHandler(HandleCommandCancelled);
	}

	/// <summary>
	/// Removing with newly created delegates works because delegates to the same method on the same
	/// instance compare equal.
	/// </summary>
	private void UnsubscribeCommandEvents2(CommandBase command)
	{
		command.StateChanged -= new CommandBase.StateChangedHandler(OnTaskFinished);
		command.SelectionChanged -= new CommandBase.SelectionChangedHandler(OnCommandStatus);
		command.ResultReady -= new ZenviNex.Command.CommandResultEventHandler(HandleCommandResult);
		command.ErrorRaised -= new ZenviNex.Command.CommandExceptionEventHandler(OnCommandException);
		command.Closing -= new System.ComponentModel.CancelEventHandler(HandleCommandCancelled);
	}

	/// <summary>
	/// Handles a command's Closing event: it unsubscribes this form from the command and disposes
	/// the command's file set. This is where a scanner kept alive by RunAboutCommand is released.
	/// </summary>
	private void HandleCommandCancelled(object sender, System.ComponentModel.CancelEventArgs e)
	{
		try
		{
			CommandBase command = sender as CommandBase;
			if (command != null)
			{
				UnsubscribeCommandEvents2(command);
				IFileSet fileSet = command.GetFileSet();
				if (fileSet != null)
				{
					fileSet.Dispose();
				}
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Turns a command result into a new tab. The value is used directly if it is an IImageFrame,
	/// loaded first if it is an IAssetSource, and ignored otherwise.
	/// </summary>
	private void HandleCommandResult(object sender, ZenviNex.CommandResultEventArgs e)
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
				IFileSet fileSet = command.GetFileSet();
				string title = command.GetTitle();
				// The status text is the opening message formatted with the command's file set;
				// the command's title becomes the caption of any warning.
				statusPanel.Text = string.Format(GetOpeningText(), fileSet);

				ImageDocument document = new ImageDocument(frame);
				ImagePreviewPage page = new ImagePreviewPage(document);
				string error = AddTabPage(page, false);
				if (error == null)
				{
					ActivateTab(page);
				}
				else
				{
					ShowWarning(error, title);
				}
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	#endregion

	#region Document Settings

	/// <summary>
	/// Edits the title, subject and comment metadata of the current document, then offers to save
	/// it. The metadata is created if the settings have none for the key, stamped with the current
	/// time, and stored back before the Save dialog appears.
	/// </summary>
	private void SaveDocumentAs()
	{
		try
		{
			StringPair key = GetCurrentKey();
			ISettingsCollection settings = GetDeviceSession().GetSettings();
			DocumentMetadata metadata = settings.GetItem(key);

			SettingsForm5 dlg = new SettingsForm5();
			ZenviNex.ICustomContext customContext = dlg.GetContext();
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				string title = Convert.ToString(((IDictionary)customContext)[StringTable.LookupString(-1936630717)]);
				string subject = Convert.ToString(((IDictionary)customContext)[StringTable.LookupString(-1936630694)]);
				string comment = Convert.ToString(((IDictionary)customContext)[StringTable.LookupString(-1936629838)]);
				if (metadata == null)
				{
					metadata = new DocumentMetadata();
				}
				metadata.SetTitle(title);
				metadata.SetSubject(subject);
				metadata.SetComment(comment);
				metadata.SetTimestamp(DateTime.Now);
				settings.SetItem(key, metadata);

				// Cancelling the Save dialog still keeps the edited metadata and checks the licence
				// again.
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					SaveToFile(saveFileDialog.FileName);
				}
				GetDeviceSession().TryConnect(true);
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Sends the current key to the device session's selection notifier; what happens next depends
	/// on its listeners.
	/// </summary>
	private void ExecuteSelectedCommand()
	{
		try
		{
			StringPair key = GetCurrentKey();
			ISelectionNotifier notifier = GetDeviceSession().GetNotifier();
			notifier.NotifyChanged(key);
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Only records fileName under the current key in the session settings; no document content is
	/// written here.
	/// </summary>
	private void SaveToFile(string fileName)
	{
		StringPair key = GetCurrentKey();
		ISettingsCollection settings = GetDeviceSession().GetSettings();
		settings.SetName(key, fileName);
	}

	/// <summary>
	/// Has the session's license manager save its settings to fileName, clears the shared cache of
	/// ValidatingLicenseProvider, then reconnects. A failure shows a warning built from the file
	/// name and the exception message.
	/// </summary>
	private void OpenProjectFile(string fileName)
	{
		string caption = ZenviNex.ApplicationUtilities.GetResourceString(resourceBaseName,
			StringTable.LookupString(-1936537990));
		try
		{
			LicenseManager manager = GetDeviceSession().GetPropertyMap() as LicenseManager;
			manager.SaveSettings(fileName);
			ValidatingLicenseProvider.ClearSharedCache();
			GetDeviceSession().TryConnect(true);
		}
		catch (Exception ex)
		{
			using (StringWriter writer = new StringWriter())
			{
				writer.WriteLine(ZenviNex.ApplicationUtilities.FormatResourceString(resourceBaseName,
					StringTable.LookupString(-1936616181), new object[] { fileName }));
				writer.WriteLine(ex.Message);
				ShowWarning(writer.ToString(), caption);
			}
		}
	}

	#endregion

	#region Tab Pages

	/// <summary>
	/// Closes one page, asking first when confirm is set, and returns true only if the page was
	/// removed. The caller must dispose the page. notifyJumpList controls whether closeListener is
	/// told.
	/// </summary>
	public bool CloseTab(ImagePreviewPage page, bool confirm, bool notifyJumpList)
	{
		if (page != null)
		{
			bool close = true;
			if (confirm)
			{
				close = ConfirmTabClose(page);
			}
			if (close)
			{
				// The index must be read before Remove, because the page is no longer in the
				// collection afterwards and the window menu item is addressed by that index.
				int index = documentTabs.TabPages.IndexOf(page);
				DetachTabHandlers(page);
				RemoveWindowMenuItem(index);
				if (notifyJumpList && closeListener != null)
				{
					closeListener.RemoveTab(page);
				}
				documentTabs.TabPages.Remove(page);
				// Selection is re-read after removal, and preview is turned off when no tab is
				// left selected (SelectedIndex is -1).
				selectedTabIndex = documentTabs.SelectedIndex;
				SetPreviewEnabled(selectedTabIndex >= 0);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Runs an OpenUriCommand on the page's document through RunCommandWithTarget; pages without a
	/// document are skipped.
	/// </summary>
	private void SaveTab(ImagePreviewPage page)
	{
		if (page != null)
		{
			ImageDocument document = page.Model();
			if (document != null)
			{
				RunCommandWithTarget(new OpenUriCommand(document, false, false));
			}
		}
	}

	private void RefreshTab(ImagePreviewPage page)
	{
		try
		{
			if (page != null)
			{
				page.CopyText();
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	/// <summary>
	/// Uses activeTabIndex, not the tab control's SelectedIndex, and returns null when it is out of
	/// range, for example -1 or past the last tab.
	/// </summary>
	private ImagePreviewPage GetSelectedTab()
	{
		if (activeTabIndex >= 0 && activeTabIndex < documentTabs.TabCount)
		{
			return (ImagePreviewPage)documentTabs.TabPages[activeTabIndex];
		}
		return null;
	}

	/// <summary>
	/// This and the following tab commands log their exceptions and always return false.
	/// </summary>
	private bool RefreshCurrentTab()
	{
		try
		{
			RefreshTab(GetSelectedTab());
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
		return false;
	}

	private bool SaveCurrentTab()
	{
		try
		{
			SaveTab(GetSelectedTab());
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
		return false;
	}

	/// <summary>
	/// Closes the page at activeTabIndex after confirmation and disposes it only if CloseTab
	/// actually removed it.
	/// </summary>
	private bool CloseCurrentTab()
	{
		try
		{
			ImagePreviewPage page = GetSelectedTab();
			if (CloseTab(page, true, true))
			{
				page.Dispose();
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
		return false;
	}

	/// <summary>
	/// Like CloseCurrentTab, but uses the tab control's selected tab instead of activeTabIndex.
	/// </summary>
	private bool CloseSelectedTab2()
	{
		try
		{
			if (documentTabs.TabCount > 0)
			{
				ImagePreviewPage page = documentTabs.SelectedTab as ImagePreviewPage;
				if (CloseTab(page, true, true))
				{
					page.Dispose();
				}
			}
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
		return false;
	}

	private bool CloseOtherTabs()
	{
		try
		{
			CloseTabsAroundPage(GetSelectedTab());
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
		return false;
	}

	/// <summary>
	/// Closes every tab except keepPage and returns false as soon as the user cancels one
	/// confirmation. Tabs to the right are closed first, from the end, so the indexes still to be
	/// visited stay valid.
	/// </summary>
	private bool CloseTabsAroundPage(TabPage keepPage)
	{
		ImagePreviewPage page;
		bool closed = true;
		int keepIndex = documentTabs.TabPages.IndexOf(keepPage);

		for (int i = documentTabs.TabCount - 1; i > keepIndex; i--)
		{
			page = documentTabs.TabPages[i] as ImagePreviewPage;
			if (page != null)
			{
				if (ConfirmTabClose(page))
				{
					DetachTabHandlers(page);
					RemoveWindowMenuItem(i);
					if (closeListener != null)
					{
						closeListener.RemoveTab(page);
					}
					documentTabs.TabPages.RemoveAt(i);
					page.Dispose();
				}
				else
				{
					closed = false;
					break;
				}
			}
		}
		if (closed)
		{
			// Tabs to the left are always taken from index 0: each removal moves keepPage one
			// place left. For example, with keepIndex 2, two passes each remove tab 0. If keepPage
			// is not found, keepIndex is -1, so the first loop already closed every tab and this
			// loop does nothing.
			for (int i = 0; i < keepIndex; i++)
			{
				page = documentTabs.TabPages[0] as ImagePreviewPage;
				if (page != null)
				{
					if (ConfirmTabClose(page))
					{
						DetachTabHandlers(page);
						RemoveWindowMenuItem(0);
						if (closeListener != null)
						{
							closeListener.RemoveTab(page);
						}
						documentTabs.TabPages.RemoveAt(0);
						page.Dispose();
					}
					else
					{
						closed = false;
						break;
					}
				}
			}
		}
		selectedTabIndex = documentTabs.SelectedIndex;
		SetPreviewEnabled(selectedTabIndex >= 0);
		return closed;
	}

	/// <summary>
	/// Closes all tabs from last to first so RemoveAt(i) never moves an unvisited tab. It stops at
	/// the first cancelled confirmation, leaving that tab and the ones before it open, and returns
	/// false in that case or on an exception.
	/// </summary>
	private bool CloseAllTabs(bool confirm)
	{
		try
		{
			bool closed = true;
			for (int i = documentTabs.TabCount - 1; i > -1; i--)
			{
				ImagePreviewPage page = documentTabs.TabPages[i] as ImagePreviewPage;
				if (page != null)
				{
					bool close = true;
					if (confirm)
					{
						close = ConfirmTabClose(page);
					}
					if (close)
					{
						DetachTabHandlers(page);
						RemoveWindowMenuItem(i);
						if (closeListener != null)
						{
							closeListener.RemoveTab(page);
						}
						documentTabs.TabPages.RemoveAt(i);
						page.Dispose();
					}
					else
					{
						closed = false;
						break;
					}
				}
			}
			selectedTabIndex = documentTabs.SelectedIndex;
			SetPreviewEnabled(selectedTabIndex >= 0);
			return closed;
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
		return false;
	}

	/// <summary>
	/// Only documents without a file path ask the user. Yes closes the tab only if ExportTabDialog
	/// succeeds, No closes it without saving, and Cancel keeps it open.
	/// </summary>
	private bool ConfirmTabClose(ImagePreviewPage page)
	{
		ImageDocument document = page.Model();
		if (document.GetFilePath() == null)
		{
			DialogResult answer = MessageBox.Show(this,
				ZenviNex.ApplicationUtilities.FormatResourceString(resourceBaseName,
					StringTable.LookupString(-1936538086), new object[] { page.Text }),
				this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (answer == DialogResult.Cancel)
			{
				return false;
			}
			if (answer == DialogResult.Yes)
			{
				return ExportTabDialog(page);
			}
		}
		return true;
	}

	/// <summary>
	/// Shows the unsaved text for a selected document without a file path, the completed text for
	/// one with a path, and the ready text when no ImagePreviewPage is selected.
	/// </summary>
	private void UpdateStatusText()
	{
		try
		{
			if (documentTabs.TabCount > 0)
			{
				ImagePreviewPage page = documentTabs.SelectedTab as ImagePreviewPage;
				if (page != null)
				{
					ImageDocument document = page.Model();
					if (document.GetFilePath() == null)
					{
						statusPanel.Text = GetUnsavedText();
					}
					else
					{
						statusPanel.Text = GetCompletedText();
					}
					return;
				}
			}
			statusPanel.Text = GetReadyText();
		}
		catch (Exception ex)
		{
			GetLogger().WriteException(this, ex);
		}
	}

	#endregion
}

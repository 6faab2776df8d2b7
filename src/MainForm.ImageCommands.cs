/*
 * Runs the form's commands that act on the document in the selected tab. Most handlers first check
 * that tabs exist and that the selected tab is an ImagePreviewPage, then reach its ImageDocument
 * through Model(). The settings dialogs are filled from that document, get an Apply* callback
 * while shown modally, and hand their results back to ApplyPropertiesResult or ApplyPageIndex.
 * Each image command fetches the current frame and a caption, then either warns through
 * ShowResourceWarning or passes a new command object to ExecuteCommand. Every method except
 * ScalePictureBox catches all exceptions and logs them, so a failed command does not reach the
 * message loop.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using ZenviNex;

#endregion

/// <summary>
/// Represents the main form of this project.
/// </summary>
internal sealed partial class MainForm : System.Windows.Forms.Form
{
	#region Print Activity Methods

	/// <summary>
	/// Does nothing when there are no tabs or the selected tab is not an ImagePreviewPage.
	/// Otherwise it names the print job after the tab's tooltip and prints only when the preview
	/// dialog returns OK. Closing the preview any other way skips printing.
	/// </summary>
	private void PrintCurrentTab()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					// The name is set before the preview opens, so it is already in place for both
					// the preview and the later Print call.
					this.printDocument.DocumentName = view.ToolTipText;
					if(this.printPreview.ShowDialog() == DialogResult.OK)
					{
						this.printDocument.Print();
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Context-changed callback that ShowPropertiesDialog registers. It reads the zoom entry back
	/// from the dialog's context and applies it to the page in the currently selected tab. It does
	/// not use a page captured when the dialog opened.
	/// </summary>
	private void ApplyPropertiesResult(object sender, ContextEventArgs e)
	{
		try
		{
			ICustomContext context = e.Context;

			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					// The key must match the one ShowPropertiesDialog writes. Convert.ToInt32
					// turns a null entry into 0 and throws on non-numeric text; that exception is
					// caught and logged below.
					view.SetZoom(Convert.ToInt32(context[StringTable.LookupString(-1936537678)]));
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Opens the zoom settings dialog for the selected preview page. Changes reach the page only
	/// through ApplyPropertiesResult, which is attached for as long as the dialog is shown.
	/// </summary>
	private void ShowPropertiesDialog()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					using(SettingsForm propDlg = new SettingsForm())
					{
						SettingsForm.ContextChangedHandler eventHandler =
							new SettingsForm.ContextChangedHandler(this.ApplyPropertiesResult);
						ICustomContext customContext = propDlg.GetContext();
						// Fills the context with the page's current zoom under the same key that
						// ApplyPropertiesResult reads, so the dialog opens on the current value.
						customContext[StringTable.LookupString(-1936537678)] = view.Model().GetZoom();
						// Registered only around the modal ShowDialog call. The matching removal
						// afterwards stops the dialog from calling back into this form once it is
						// disposed by the using block.
						propDlg.AddContextChangedHandler(eventHandler);
						// Show this dialog
						propDlg.ShowDialog(this);
						// Remove the registered event
						propDlg.RemoveContextChangedHandler(eventHandler);
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Callback for ShowRangeDialog's context. The dialog works with 1-based page numbers, so one
	/// is subtracted before GoToPage. For example, a value of 3 becomes GoToPage(2).
	/// </summary>
	private void ApplyPageIndex(object sender, ContextEventArgs e)
	{
		try
		{
			ICustomContext context = e.Context;

			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					view.GoToPage(Convert.ToInt32(context[StringTable.LookupString(-1936538557)]) - 1);
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Opens the page-range dialog. It seeds the dialog with a page count and the current page as a
	/// 1-based number, and moves to the chosen page through ApplyPageIndex.
	/// </summary>
	private void ShowRangeDialog()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					using(SettingsForm2 propDlg = new SettingsForm2())
					{
						SettingsForm2.ContextChangedHandler eventHandler =
							new SettingsForm2.ContextChangedHandler(this.ApplyPageIndex);
						ICustomContext customContext = propDlg.GetContext();

						int pageCount = view.Model().GetPageCount();
						int pageIndex = view.Model().GetPageIndex();
						// Keeps the count above the current index so the range shown always
						// includes the page being displayed. For example, a count of 0 with index
						// 0 becomes a count of 1. A count of 5 with index 2 stays unchanged.
						if(pageCount <= pageIndex)
						{
							pageCount = pageIndex + 1;
						}
						customContext[StringTable.LookupString(-1936509738)] = pageCount;
						// Stored 1-based, so index 2 is shown as page 3. ApplyPageIndex takes the
						// 1 off again.
						customContext[StringTable.LookupString(-1936538557)] = pageIndex + 1;
						// This dialog type uses AddContextChanged and RemoveContextChanged rather
						// than the *Handler names used by SettingsForm. The two calls must stay
						// paired around ShowDialog.
						propDlg.AddContextChanged(eventHandler);
						propDlg.ShowDialog(this);

						// Remove the registered event
						propDlg.RemoveContextChanged(eventHandler);
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Sizes the box to the image's pixel size times zoomPercent divided by 100, using integer
	/// arithmetic that truncates. For example, a 333-pixel width at 150 percent gives 49950 / 100 =
	/// 499. Multiplying before dividing keeps precision, since 150 / 100 alone would be 1. A box
	/// with no image is left unchanged.
	/// </summary>
	private static void ScalePictureBox(PictureBox sender, int zoomPercent)
	{
		if(sender.Image != null)
		{
			sender.Width = sender.Image.Width * zoomPercent / 100;
			sender.Height = sender.Image.Height * zoomPercent / 100;
		}
	}

	#endregion

	#region Click Event handlers

	/// <summary>
	/// Shows the image-information dialog for the selected document. The dataset is filled with
	/// file properties first and then with the frame's own entries.
	/// </summary>
	private void ShowImageInfo()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument imageEditContext = view.Model();
					IImageFrame imageItem = imageEditContext.GetFrame();

					// For a document with frames, a frame that is an ImageFrameBase or a
					// FrameSequenceBase is replaced by GetPageFrame's result. Other frame types
					// are kept as returned by GetFrame.
					if(imageEditContext.HasFrames())
					{
						if(imageItem is ImageFrameBase || imageItem is FrameSequenceBase)
							imageItem = imageEditContext.GetPageFrame();
					}

					// The frame may be null either from GetFrame or after the swap to
					// GetPageFrame. In that case no dialog is shown.
					if(imageItem != null)
					{
						using(ImageInfoForm propDlg = new ImageInfoForm())
						{
							// The dialog's icon comes from the frame and its title from the tab
							// text.
							propDlg.Icon = imageItem.GetIconImage();
							propDlg.Text = view.Text;
							ImageInfoDataSet dataset = propDlg.GetImageInfoData();

							// File-level properties are added only when GetImageFile returns an
							// object. They are taken from GetSourceFile.
							if(imageEditContext.GetImageFile() != null)
							{
								ImageInfoExtractor.AddImageProperties(dataset,
									imageEditContext.GetSourceFile());
							}

							// FillInfo runs after the file properties are added, so the frame's
							// entries are added to the same dataset before the dialog opens.
							imageItem.FillInfo(dataset);
							propDlg.ShowDialog(this);
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Hands the dialog the result of Clone() on the loaded options rather than the loaded object.
	/// SaveOptions runs only when the dialog returns OK.
	/// </summary>
	private void ShowOptions()
	{
		try
		{
			using(MainForm2 dlg = new MainForm2())
			{
				ICustomContext customContext = dlg.GetCustomContext();
				customContext[StringTable.LookupString(-1936538543)] = this.LoadOptions().Clone();
				if(dlg.ShowDialog(this) == DialogResult.OK)
				{
					// Saves whatever object sits under the same key after the dialog closes. If it
					// is not an OptionsDto, the cast throws and the exception is logged, so
					// nothing is saved.
					this.SaveOptions((OptionsDto) customContext[StringTable.LookupString(-1936538543)]);
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// If the dock filter has the toolbar in an auto-hide panel, visibility is switched through the
	/// controller. Otherwise the toolbar's own Visible flag is flipped. Either way
	/// openMenuItem.Checked follows the resulting state.
	/// </summary>
	private void ToggleToolBar()
	{
		try
		{
			DockDragFilter controller = this.GetDockDragFilter();
			AutoHidePanel panel = controller.FindPanelByControl(this.toolBar);

			if(panel == null)
			{
				this.toolBar.Visible = !this.toolBar.Visible;
				this.openMenuItem.Checked = this.toolBar.Visible;
			}
			else
			{
				controller.SetPanelVisible(this.toolBar, !panel.Visible);
				// Read after SetPanelVisible, so the check mark reflects the panel's state after
				// the call.
				this.openMenuItem.Checked = panel.Visible;
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Flips the status bar's visibility and mirrors the new state in aboutMenuItem.Checked.
	/// </summary>
	private void ToggleStatusBar()
	{
		try
		{
			this.statusBar.Visible = !this.statusBar.Visible;
			this.aboutMenuItem.Checked = this.statusBar.Visible;
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// isDirty flips on every call, even with no tabs open. The form icon changes only when a
	/// preview tab is selected.
	/// </summary>
	private void ToggleTabIcons()
	{
		try
		{
			this.isDirty = !this.isDirty;
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					// When the flag turns on, the form takes the current frame's icon, or the
					// product icon if there is no frame. When it turns off, the product icon is
					// restored.
					if(this.isDirty)
					{
						IImageFrame image = ctx.GetCurrentFrame();
						this.Icon = (image != null) ? image.GetIconImage() : this.GetProductIcon();
					}
					else
					{
						this.Icon = this.GetProductIcon();
					}
				}
			}
			// Set outside the tab checks, so the menu check always matches isDirty, even when the
			// icon was left alone.
			this.recordMacroMenuItem.Checked = this.isDirty;
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Flips the selected document's lock state. contextCopyItem.Checked is then set by reading
	/// IsLocked after SetLocked.
	/// </summary>
	private void ToggleLock()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					ctx.SetLocked(!ctx.IsLocked());
					this.contextCopyItem.Checked = ctx.IsLocked();
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	#endregion

	#region Help Event Launchers

	/// <summary>
	/// Opens the help file named by helpProvider.HelpNamespace at its default view.
	/// </summary>
	private void ShowHelpTopic()
	{
		try
		{
			string nameSpace = this.helpProvider.HelpNamespace;
			Help.ShowHelp(this, nameSpace);
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Opens the same help file at its index.
	/// </summary>
	private void ShowHelpIndex()
	{
		try
		{
			string nameSpace = this.helpProvider.HelpNamespace;
			Help.ShowHelpIndex(this, nameSpace);
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// HelpNavigator.Find with an empty parameter opens the help file's search page without a
	/// preset search term.
	/// </summary>
	private void ShowHelpSearch()
	{
		try
		{
			string nameSpace = this.helpProvider.HelpNamespace;
			Help.ShowHelp(this, nameSpace, HelpNavigator.Find, string.Empty);
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Builds the about text from format strings and passes it to the Win32 ShellAbout call. The
	/// first string fills the dialog's title line; the banner fills its body.
	/// </summary>
	private void ShowAboutBox()
	{
		try
		{
			using(StringWriter banner = new StringWriter())
			{
				string osInfo = string.Format(StringTable.LookupString(-1936538525),
					ApplicationUtilities.GetProductName(),
					ApplicationUtilities.GetAssemblyVersion(), Environment.OSVersion);
				// WriteLine ends the first banner line, so the author line written next starts on
				// a new line.
				banner.WriteLine(StringTable.LookupString(-1936629869),
					ApplicationUtilities.GetProductTitle(),
					ApplicationUtilities.GetProductDescription());
				banner.Write(StringTable.LookupString(-1936658114),
					ApplicationUtilities.GetAuthor(),
					ApplicationUtilities.GetEmail());
				// A zero parent handle opens the about box without an owner window.
				IntPtr parentWindow = IntPtr.Zero;
				// ShellAbout returns zero on failure. The last Win32 error is then wrapped in a
				// Win32Exception, which the catch below logs.
				if(NativeMethods.ShellAbout(parentWindow, osInfo, banner.ToString(), IntPtr.Zero) == 0)
				{
					throw new Win32Exception(ApplicationUtilities.GetLastWin32Error());
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Gets the device session and shows its dialog with this form as owner. Exceptions from either
	/// call are logged.
	/// </summary>
	private void RunExtensionHost()
	{
		try
		{
			IDeviceSession session = this.GetDeviceSession();
			session.ShowDialogFor(this);
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	#endregion

	#region Image Commands

	/// <summary>
	/// Shared form of the image commands below, with the task index and caption resource name
	/// passed in. It builds an IndexedNode instead of a fixed command type.
	/// </summary>
	private void RunTaskWithMessage(int taskIndex, string resourceName)
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					// With no current frame, the command ends silently, without a warning.
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						// The caption is looked up before the thumbnail check, so both the warning
						// and the command object receive the same text.
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, resourceName);
						// A frame without a thumbnail gets only the warning. The command object is
						// never built or executed.
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new IndexedNode(image, ctx.GetTitle(), caption, taskIndex));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow as RunTaskWithMessage with a fixed caption key. It hands an ImageContextHandler to
	/// ExecuteCommand.
	/// </summary>
	private void RunCopyCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538511));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new ImageContextHandler(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow with its own caption key. It executes a PasteCommand built from the frame, the
	/// document title and the caption.
	/// </summary>
	private void RunPasteCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538602));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new PasteCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a SecondaryRecordFactory built from the current frame.
	/// </summary>
	private void RunExportCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538580));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new SecondaryRecordFactory(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a DefaultImageLoader built from the current frame.
	/// </summary>
	private void RunRotateCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538430));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new DefaultImageLoader(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a CropCommand when the frame has a thumbnail.
	/// </summary>
	private void RunCropCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538395));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new CropCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a ContextualLayer built from the current frame.
	/// </summary>
	private void RunResizeCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538490));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new ContextualLayer(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a FlipCommand when the frame has a thumbnail.
	/// </summary>
	private void RunFlipCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538469));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new FlipCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a ContextLoader built from the current frame.
	/// </summary>
	private void RunSharpenCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538436));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new ContextLoader(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a BlurCommand when the frame has a thumbnail.
	/// </summary>
	private void RunBlurCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538287));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new BlurCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a CustomContextSource built from the current frame.
	/// </summary>
	private void RunMirrorCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538253));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new CustomContextSource(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a DefaultContextImage built from the current frame.
	/// </summary>
	private void RunInvertCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538347));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new DefaultContextImage(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a GrayscaleCommand when the frame has a thumbnail.
	/// </summary>
	private void RunGrayscaleCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538313));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new GrayscaleCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a BrightnessCommand when the frame has a thumbnail.
	/// </summary>
	private void RunBrightnessCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538167));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new BrightnessCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a ResolvedContextSource built from the current frame.
	/// </summary>
	private void RunContrastCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538133));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new ResolvedContextSource(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a GammaCommand when the frame has a thumbnail.
	/// </summary>
	private void RunGammaCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538218));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new GammaCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a RedEyeCommand when the frame has a thumbnail.
	/// </summary>
	private void RunRedEyeCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538189));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new RedEyeCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a RenameCommand built from the frame, the title and the caption.
	/// </summary>
	private void RunRenameCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936539055));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new RenameCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It is the only command here that also passes the document's metadata, from
	/// GetMetadata, to its constructor.
	/// </summary>
	private void RunMetadataCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936539024));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							// The metadata is fetched only after the thumbnail check passes, so a
							// frame without a thumbnail never triggers the GetMetadata call.
							this.ExecuteCommand(new MetadataCommand(image, ctx.GetMetadata(), ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a PrimaryRecordFactory built from the current frame.
	/// </summary>
	private void RunConvertCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936539118));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new PrimaryRecordFactory(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	/// <summary>
	/// Same flow. It executes a SaveCommand when the frame has a thumbnail. Like the others, with
	/// no current frame it does nothing.
	/// </summary>
	private void RunSaveCommand()
	{
		try
		{
			if(this.documentTabs.TabCount > 0)
			{
				ImagePreviewPage view = this.documentTabs.SelectedTab as ImagePreviewPage;
				if(view != null)
				{
					ImageDocument ctx = view.Model();
					IImageFrame image = ctx.GetCurrentFrame();
					if(image != null)
					{
						string caption = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936539091));
						if(image.GetThumbnail() == null)
						{
							this.ShowResourceWarning(caption);
						}
						else
						{
							this.ExecuteCommand(new SaveCommand(image, ctx.GetTitle(), caption));
						}
					}
				}
			}
		}
		catch(Exception exp)
		{
			GetLogger().WriteException(this, exp);
		}
	}

	#endregion
}

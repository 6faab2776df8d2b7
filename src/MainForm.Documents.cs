/*
 * Manages the image document tabs of the main form. Menu handlers map a menu item's position to a
 * tab or to a recent-file entry. The open methods wrap each ImageDocument in an ImagePreviewPage
 * and pass it to AddTabPage, which configures the page, adds it to documentTabs and optionally
 * records the file in the history; the caller then selects the new tab and refreshes the status
 * bar. Background work is handled in a fixed order: check the device session, subscribe to the
 * command's events, then call PrepareCommand and ProcessCommandQueue on the command executor. When
 * a command raises Closing, its handlers are unsubscribed and any file set it owns is disposed.
 * Results from a command go through ShowResultSafe, which uses BeginInvoke when called off the UI
 * thread.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using ZenviNex;

internal sealed partial class MainForm : Form
{
    #region Private Methods

    /// <summary>
    /// Hands the check-state event straight to CloseSelectedTab2.
    /// </summary>
    private void OnCheckState(object sender, System.EventArgs e)
    {
        this.CloseSelectedTab2();
    }

    private void OnCloseAllClick(object sender, System.EventArgs e)
    {
        this.CloseAllDocuments();
    }

    /// <summary>
    /// Closes the forms through the application object. Any exception is logged and not rethrown,
    /// so a failed close leaves the main form running.
    /// </summary>
    private void CloseAllDocuments()
    {
        try
        {
            this.GetApplication().CloseAllForms();
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    private void OnActionOneClick(object sender, System.EventArgs e)
    {
        this.ShowHelpTopic();
    }

    private void OnActionTwoClick(object sender, System.EventArgs e)
    {
        this.ShowHelpIndex();
    }

    /// <summary>
    /// The menu item's Index, its position within its parent menu, is used as the tab index, so
    /// window menu items must stay in the same order as the tabs. An index at or past TabCount is
    /// ignored: with three tabs, item index 3 does nothing.
    /// </summary>
    private void OnSelectTabFromMenu(object sender, System.EventArgs e)
    {
        try
        {
            MenuItem item = sender as MenuItem;
            if (item != null)
            {
                int tabIndex = item.Index;
                if (tabIndex < documentTabs.TabCount)
                {
                    this.documentTabs.SelectedIndex = item.Index;
                }
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Uses the same index-to-tab mapping as OnSelectTabFromMenu. It shows the tab's tooltip text,
    /// which the add methods set to the file path, through a format string from the string table.
    /// </summary>
    private void ShowTabToolTipInStatus(object sender, System.EventArgs e)
    {
        try
        {
            MenuItem item = sender as MenuItem;
            if (item != null)
            {
                int tabIndex = item.Index;
                if (tabIndex < documentTabs.TabCount)
                {
                    TabPage tabPage = documentTabs.TabPages[item.Index];
                    statusPanel.Text = String.Format(
                        this.GetString(StringTable.LookupString(-1936536799)),
                        tabPage.ToolTipText);
                }
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// The entry list comes from GetEventSource().GetState(), and the menu item's Index selects the
    /// entry. Items past the list's Count are ignored. Opening is passed to OpenLocation together
    /// with a caption read from resources.
    /// </summary>
    private void OpenItemFromMenu(object sender, System.EventArgs e)
    {
        try
        {
            MenuItem item = sender as MenuItem;
            if (item != null)
            {
                EntryInfo files = this.GetEventSource().GetState();

                if (item.Index < files.Count)
                {
                    string caption = ApplicationUtilities.GetResourceString(resourceBaseName,
                        StringTable.LookupString(-1936697130));

                    string fileName = files.GetAt(item.Index);

                    this.OpenLocation(fileName, caption, true);
                }
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Uses the same index-to-entry mapping as OpenItemFromMenu, but only writes the entry text
    /// into the status panel.
    /// </summary>
    private void ShowItemNameInStatus(object sender, System.EventArgs e)
    {
        try
        {
            MenuItem item = sender as MenuItem;
            if (item != null)
            {
                EntryInfo files = this.GetEventSource().GetState();

                if (item.Index < files.Count)
                {
                    statusPanel.Text = String.Format(
                        this.GetString(StringTable.LookupString(-1936536775)),
                        files.GetAt(item.Index));
                }
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// The order matters: the model is loaded with EnsureLoaded and then initialized before its
    /// display name and path are read. The tab text is the short display name and the tooltip is
    /// the full path. A zoom factor of 0 selects fit-to-page. FitPage is called only after the page
    /// is in documentTabs, so it works with the size the tab control gives the page. The method
    /// always returns null, and callers treat null as success, so a failure reaches them only as an
    /// exception.
    /// </summary>
    private string AddTabPage(ImagePreviewPage imagePage, bool addToHistory)
    {
        int zoom = this.LoadOptions().ZoomFactor;

        ImageDocument document = imagePage.Model();
        document.EnsureLoaded();
        document.Initialize();

        string fileName = document.GetDisplayName();
        string filePath = document.GetFilePath();

        imagePage.SetZoom(zoom);
        imagePage.ContextMenu = new ContextMenu();
        imagePage.ToolTipText = filePath;
        imagePage.Text        = fileName;
        imagePage.InitializeLayout();

        documentTabs.TabPages.Add(imagePage);

        if (zoom == 0) {
            imagePage.FitPage();
        }

        this.AttachTabHandlers(imagePage);
        this.AddWindowMenuItem(filePath);

        if (addToHistory) {
            this.RecordRecentFile(filePath);
        }

        return null;
    }

    /// <summary>
    /// Variant for a document that already exists. It does not call EnsureLoaded or Initialize, it
    /// uses the full path as the tab text, it never records history, and it selects the new tab
    /// itself through ActivateTab.
    /// </summary>
    private void AddDocumentTab(ImageDocument document)
    {
        this.statusPanel.Text = this.GetReadyText();

        int zoom = this.LoadOptions().ZoomFactor;

        ImagePreviewPage imagePage = new ImagePreviewPage(document);
        string filePath = document.GetFilePath();

        imagePage.SetZoom(zoom);
        imagePage.ContextMenu = new ContextMenu();
        imagePage.ToolTipText = filePath;
        imagePage.Text        = filePath;
        imagePage.InitializeLayout();

        documentTabs.TabPages.Add(imagePage);

        if (zoom == 0) {
            imagePage.FitPage();
        }

        this.AttachTabHandlers(imagePage);
        this.AddWindowMenuItem(filePath);
        this.ActivateTab(imagePage);
    }

    /// <summary>
    /// Only changes the selection. Unlike ActivateTab, it does not refresh the status bar or enable
    /// preview.
    /// </summary>
    public void SelectTab(ImagePreviewPage imagePage)
    {
        documentTabs.SelectedTab = imagePage;
    }

    /// <summary>
    /// When the selected page is at index 0, it is the first tab, which the tab control may already
    /// have selected, so the status bar is refreshed here directly. Preview is enabled in every
    /// case.
    /// </summary>
    private void ActivateTab(ImagePreviewPage imagePage)
    {
        documentTabs.SelectedTab = imagePage;
        if (documentTabs.SelectedIndex == 0) {
            this.RefreshStatusBar();
        }
        this.SetPreviewEnabled(true);
    }

    /// <summary>
    /// Runs on the UI thread; background callers reach it through ShowResultSafe. A null document
    /// is ignored silently. A null frame shows a warning. Only frames with 1 bit per pixel are
    /// stored, and the document is then marked with the given modified flag. Any other depth, for
    /// example an 8 bpp frame, shows a warning and leaves the document unchanged.
    /// </summary>
    private void ApplyDocumentItem(ImageDocument document, IImageFrame frame, bool modified)
    {
        try
        {
            if (document == null) {
                return;
            }

            if (frame == null) {
                string caption = ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936536621));
                this.ShowWarning(ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936536600)), caption);
                return;
            }

            if (frame.GetBitsPerPixel() == 1) {
                document.SetFrame(frame);
                document.SetModified(modified);
                this.RefreshStatusBar();
            }
            else {
                string caption = ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936536621));
                this.ShowWarning(ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936536690)), caption);
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Clears the image of the selected page but keeps the tab. It does nothing when there are no
    /// tabs or when the selected tab is not an ImagePreviewPage.
    /// </summary>
    private void CloseSelectedTab()
    {
        try
        {
            if (documentTabs.TabCount > 0) {
                ImagePreviewPage imagePage = documentTabs.SelectedTab as ImagePreviewPage;
                if (imagePage != null) {
                    imagePage.ClearImage();
                }
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Creates a new loader and a new ResourceLoader2 file set on each call. The file set goes to
    /// the document and is not disposed here.
    /// </summary>
    private string OpenNewDocument(string filePath)
    {
        string caption = ApplicationUtilities.GetResourceString(resourceBaseName,
            StringTable.LookupString(-1936697130));

        IImageLoader loader = ContextFactory.CreateLoader();
        ResourceLoader2 fileSet = new ResourceLoader2();

        return this.OpenDocumentFromSource(loader, fileSet, filePath, caption, true);
    }

    /// <summary>
    /// The path serves as both the file path and the document identity of the new ImageDocument.
    /// The new tab is activated, and the recent menu is refreshed only when the file was added to
    /// history.
    /// </summary>
    private string OpenDocumentFromSource(IImageLoader loader, IFileSet fileSet,
        string filePath, string caption, bool addToHistory)
    {
        this.statusPanel.Text = String.Format(this.GetOpeningText(), filePath);

        ImageDocument document = new ImageDocument(loader, fileSet, filePath,
            filePath, caption);
        ImagePreviewPage imagePage = new ImagePreviewPage(document);

        string errMsg = this.AddTabPage(imagePage, addToHistory);
        if (errMsg == null) {
            this.ActivateTab(imagePage);

            if (addToHistory) {
                this.RefreshRecentMenu();
            }
        }

        return errMsg;
    }

    /// <summary>
    /// Uses the default loader and the standard open caption, and always adds the files to history.
    /// </summary>
    private int OpenDocuments(string[] filePaths)
    {
        string caption = ApplicationUtilities.GetResourceString(resourceBaseName,
            StringTable.LookupString(-1936697130));

        IImageLoader loader = ContextFactory.CreateLoader();

        return this.OpenDocumentsBatch(loader, filePaths, caption, true);
    }

    /// <summary>
    /// An empty array shows a warning and returns 0. Otherwise, one file set serves every document
    /// in the batch and is disposed when the using block ends. A file that fails is reported in its
    /// own warning and the loop moves on to the next file. The return value counts the tabs that
    /// were added.
    /// </summary>
    private int OpenDocumentsBatch(IImageLoader loader, string[] documents,
            string caption, bool addToHistory)
    {
        int openCount = 0;

        if (documents.Length == 0)
        {
            string message = ApplicationUtilities.GetResourceString(resourceBaseName,
                StringTable.LookupString(-1936536660));

            this.ShowWarning(message, caption);
        }
        else
        {
            // The tab count before the loop is the index of the first new tab. With two tabs open
            // and three files opened, the new tabs sit at indexes 2 to 4, and index 2 is selected
            // afterwards.
            int tabCount = documentTabs.TabCount;
            using (IFileSet fileSet = new ResourceLoader2()) {
                foreach (string document in documents)
                {
                    statusPanel.Text = String.Format(this.GetOpeningText(),
                        document);

                    ImageDocument imageDocument = new ImageDocument(loader, fileSet,
                        document, document, caption);
                    ImagePreviewPage imagePage = new ImagePreviewPage(imageDocument);

                    string errMsg;
                    try {
                        errMsg = this.AddTabPage(imagePage, addToHistory);
                    }
                    catch (Exception exc) {
                        this.GetLogger().WriteException(this, exc);
                        // AddTabPage reports failure only by throwing, so the exception's message
                        // becomes the warning text for this file.
                        errMsg = exc.Message;
                    }
                    if (errMsg == null) {
                        openCount++;
                    }
                    else {
                        this.ShowWarning(errMsg, ApplicationUtilities.GetResourceString(
                            resourceBaseName, StringTable.LookupString(-1936697130)));
                    }
                }

                if (openCount > 0) {
                    documentTabs.SelectedIndex = tabCount;

                    // If there were no tabs before the batch, the first new tab is at index 0, the
                    // case ActivateTab also refreshes for, so the status bar is refreshed
                    // explicitly.
                    if (tabCount == 0) {
                        this.RefreshStatusBar();
                    }

                    this.SetPreviewEnabled(true);

                    if (addToHistory) {
                        this.RefreshRecentMenu();
                    }
                }
            }
        }

        return openCount;
    }

    /// <summary>
    /// When document is null, the status text falls back to the file set's source object. The file
    /// path is that source taken as a string, so it is null when the source is not a string.
    /// Documents opened this way are never added to history.
    /// </summary>
    private string OpenDocumentInstance(IImageLoader loader, IFileSet fileSet,
        object document, string caption)
    {
        object label = document;
        if (label == null) {
            label = fileSet.GetSource();
        }

        this.statusPanel.Text = String.Format(this.GetOpeningText(), label);

        ImageDocument imageDocument = new ImageDocument(loader, fileSet,
            fileSet.GetSource() as string, document, caption);
        ImagePreviewPage imagePage = new ImagePreviewPage(imageDocument);

        string errMsg = this.AddTabPage(imagePage, false);
        if (errMsg == null) {
            this.ActivateTab(imagePage);
        }

        return errMsg;
    }

    /// <summary>
    /// Returns 0 without doing anything when the file set is null or the item collection is null or
    /// empty. The count it returns includes both the tabs added here and the locations opened
    /// through other paths.
    /// </summary>
    private int OpenCollectionItems(IImageLoader loader, IFileSet fileSet,
        object document, string caption, ICollection items)
    {
        int openCount = 0;

        if (fileSet == null || items == null || items.Count <= 0) {
            return openCount;
        }

        int tabCount = documentTabs.TabCount;

        foreach (object item in items) {
            this.statusPanel.Text = String.Format(this.GetOpeningText(),
                fileSet.GetPathOf(item));

            ImageDocument imageDocument = null;

            // Query can produce several kinds of result. An image frame, or an asset source that
            // is loaded into one, becomes a new tab below. A string array is passed to
            // CountOpenedLocations. A single string is opened through TryOpenLocation. Any other
            // result, including null, is skipped without a message.
            object result = fileSet.Query(item, 0, loader,
                new ItemCallback(this.FinishTask), null);

            IImageFrame frame = result as IImageFrame;
            if (frame == null) {
                IAssetSource source = result as IAssetSource;
                if (source != null) {
                    frame = source.Load();
                }
            }

            if (frame == null) {
                string[] locations = result as string[];
                if (locations != null) {
                    openCount += this.CountOpenedLocations(locations, caption);
                }
                else {
                    string location = result as string;
                    if (location != null && this.TryOpenLocation(location, caption)) {
                        openCount++;
                    }
                }
            }
            else {
                // Only a frame result creates a document here, and the frame is stored on the
                // document before its tab is built. The document path is the caller's document
                // object taken as a string.
                imageDocument = new ImageDocument(loader, fileSet,
                    document as string, item, caption);
                imageDocument.SetFrame(frame);
            }

            if (imageDocument != null) {
                ImagePreviewPage imagePage = new ImagePreviewPage(imageDocument);

                string errMsg = this.AddTabPage(imagePage, false);
                if (errMsg == null) {
                    openCount++;
                }
                else {
                    this.ShowWarning(errMsg, caption);
                }
            }
        }

        // Selection and status refresh follow the same rule as OpenDocumentsBatch: select the
        // first new index, and refresh explicitly when no tabs existed before.
        if (openCount > 0) {
            documentTabs.SelectedIndex = tabCount;

            if (tabCount == 0) {
                this.RefreshStatusBar();
            }

            this.SetPreviewEnabled(true);
        }

        return openCount;
    }
    #endregion

    #region Private Threaded Methods

    /// <summary>
    /// Does nothing for a null document. When GetDeviceSession().GetDeviceInfo() returns
    /// AnchorSide.None, it shows a message and returns before any command is built.
    /// </summary>
    private void RunCommand(ImageDocument document, string commandName)
    {
        try
        {
            if (document == null) {
                return;
            }

            string caption = ApplicationUtilities.GetResourceString(resourceBaseName,
                StringTable.LookupString(-1936536621));

            if (this.GetDeviceSession().GetDeviceInfo() == AnchorSide.None) {
                MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936616159)), caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The new ResourceLoader2 belongs to the command, and OnCommandClosing disposes it.
            DocumentCommand command = new DocumentCommand(document, new ResourceLoader2(),
                commandName, caption, ContextFactory.CreateLoader());

            // Handlers are attached before the command is queued, so events raised while it runs
            // reach the form.
            this.SubscribeCommandEvents(command);

            this.GetCommandExecutor().PrepareCommand(command);
            ProcessCommandQueue(this.GetCommandExecutor());
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Attaches the five handlers for a document command. UnsubscribeCommandEvents must detach
    /// exactly the same set.
    /// </summary>
    private void SubscribeCommandEvents(CommandBase command)
    {
        command.StateChanged     += new CommandBase.StateChangedHandler(this.OnTaskFinished);
        command.SelectionChanged += new CommandBase.SelectionChangedHandler(this.OnCommandStatus);
        command.ResultReady      += new Command.CommandResultEventHandler(this.OnCommandResult);
        command.ErrorRaised      += new Command.CommandExceptionEventHandler(this.OnCommandException);
        command.Closing          += new CancelEventHandler(this.OnCommandClosing);
    }

    /// <summary>
    /// Removing a delegate that was just created works because delegates compare equal by target
    /// and method.
    /// </summary>
    private void UnsubscribeCommandEvents(CommandBase command)
    {
        command.StateChanged     -= new CommandBase.StateChangedHandler(this.OnTaskFinished);
        command.SelectionChanged -= new CommandBase.SelectionChangedHandler(this.OnCommandStatus);
        command.ResultReady      -= new Command.CommandResultEventHandler(this.OnCommandResult);
        command.ErrorRaised      -= new Command.CommandExceptionEventHandler(this.OnCommandException);
        command.Closing          -= new CancelEventHandler(this.OnCommandClosing);
    }

    /// <summary>
    /// Can be called from the command's thread. The result is turned into a frame either directly
    /// or by loading an asset source, and other results are ignored. The command is cast to
    /// DocumentCommand to get its document. The frame is then applied with modified set to true
    /// through ShowResultSafe.
    /// </summary>
    private void OnCommandResult(object sender, CommandResultEventArgs e)
    {
        try
        {
            object value = e.Value;

            IImageFrame frame = value as IImageFrame;
            if (frame == null) {
                IAssetSource source = value as IAssetSource;
                if (source != null) {
                    frame = source.Load();
                }
            }

            if (frame != null) {
                DocumentCommand command = e.Command as DocumentCommand;
                ImageDocument document = command.GetDocument();
                this.ShowResultSafe(document, frame, true);
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Detaching the handlers means the command no longer holds delegates that point at this form.
    /// The command's file set is disposed afterwards, and a null file set is skipped.
    /// </summary>
    private void OnCommandClosing(object sender, CancelEventArgs e)
    {
        try
        {
            CommandBase command = sender as CommandBase;
            if (command != null) {
                this.UnsubscribeCommandEvents(command);

                IFileSet fileSet = command.GetFileSet();
                if (fileSet != null) {
                    fileSet.Dispose();
                }
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Does nothing once the form has been disposed. Off the UI thread, BeginInvoke queues the call
    /// without waiting for it. The object array must follow the parameter order of
    /// ApplyDocumentItem: document, frame, modified.
    /// </summary>
    private void ShowResultSafe(ImageDocument document, IImageFrame frame, bool modified)
    {
        if (this.IsDisposed) {
            return;
        }

        if (this.InvokeRequired) {
            ItemPairHandler method = new ItemPairHandler(this.ApplyDocumentItem);
            object[] parameters = new object[3];
            parameters[0] = document;
            parameters[1] = frame;
            parameters[2] = modified;

            this.BeginInvoke(method, parameters);
        }
        else {
            this.ApplyDocumentItem(document, frame, modified);
        }
    }

    /// <summary>
    /// Same sequence as RunCommand, but the command comes already built, and the message caption is
    /// the command's title. It uses the async handler set, whose result handler passes on the
    /// command's IsMru flag.
    /// </summary>
    private void RunCommandWithTarget(CommandBase2 command)
    {
        try
        {
            if (this.GetDeviceSession().GetDeviceInfo() == AnchorSide.None) {
                MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936616159)), command.GetTitle(),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.SubscribeAsyncEvents(command);

            this.GetCommandExecutor().PrepareCommand(command);
            ProcessCommandQueue(this.GetCommandExecutor());
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Differs from SubscribeCommandEvents only in the ResultReady and Closing handlers.
    /// UnsubscribeAsyncEvents must stay in step with it.
    /// </summary>
    private void SubscribeAsyncEvents(CommandBase command)
    {
        command.StateChanged     += new CommandBase.StateChangedHandler(this.OnTaskFinished);
        command.SelectionChanged += new CommandBase.SelectionChangedHandler(this.OnCommandStatus);
        command.ResultReady      += new Command.CommandResultEventHandler(this.OnAsyncCommandResult);
        command.ErrorRaised      += new Command.CommandExceptionEventHandler(this.OnCommandException);
        command.Closing          += new CancelEventHandler(this.OnAsyncCommandClosing);
    }

    private void UnsubscribeAsyncEvents(CommandBase command)
    {
        command.StateChanged     -= new CommandBase.StateChangedHandler(this.OnTaskFinished);
        command.SelectionChanged -= new CommandBase.SelectionChangedHandler(this.OnCommandStatus);
        command.ResultReady      -= new Command.CommandResultEventHandler(this.OnAsyncCommandResult);
        command.ErrorRaised      -= new Command.CommandExceptionEventHandler(this.OnCommandException);
        command.Closing          -= new CancelEventHandler(this.OnAsyncCommandClosing);
    }

    /// <summary>
    /// Resolves a frame in the same way as OnCommandResult. It casts the command to CommandBase2
    /// and passes command.IsMru() to PostCommandRefresh instead of a fixed modified flag.
    /// </summary>
    private void OnAsyncCommandResult(object sender, CommandResultEventArgs e)
    {
        try
        {
            object value = e.Value;

            IImageFrame frame = value as IImageFrame;
            if (frame == null) {
                IAssetSource source = value as IAssetSource;
                if (source != null) {
                    frame = source.Load();
                }
            }

            if (frame != null) {
                CommandBase2 command = e.Command as CommandBase2;
                ImageDocument document = command.GetDocument();
                this.PostCommandRefresh(document, frame, command.IsMru());
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Matches OnCommandClosing for the async handler set: it unsubscribes, then disposes the
    /// command's file set if there is one.
    /// </summary>
    private void OnAsyncCommandClosing(object sender, CancelEventArgs e)
    {
        try
        {
            CommandBase command = sender as CommandBase;
            if (command != null) {
                this.UnsubscribeAsyncEvents(command);

                IFileSet fileSet = command.GetFileSet();
                if (fileSet != null) {
                    fileSet.Dispose();
                }
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Same device check and queueing steps as RunCommand, but with the clipboard command's own
    /// event set. Nothing here creates a file set, so the closing handler only unsubscribes.
    /// </summary>
    private void RunBatchCommand(ClipboardCopyCommand command)
    {
        try
        {
            if (this.GetDeviceSession().GetDeviceInfo() == AnchorSide.None) {
                MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936616159)), command.GetTitle(),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            this.SubscribeBatchEvents(command);

            this.GetCommandExecutor().PrepareCommand(command);
            ProcessCommandQueue(this.GetCommandExecutor());
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Five handlers, matched one for one by UnsubscribeBatchEvents.
    /// </summary>
    private void SubscribeBatchEvents(ClipboardCopyCommand command)
    {
        command.ItemChecked += new ClipboardCopyCommand.ItemCheckedHandler(this.OnItemChecked);
        command.ShowMessage += new ClipboardCopyCommand.MessageHandler(this.OnShowMessage);
        command.ResultReady += new Command.CommandResultEventHandler(this.OnCommandCompleted);
        command.ErrorRaised += new Command.CommandExceptionEventHandler(this.OnCommandFailed);
        command.Closing     += new CancelEventHandler(this.OnBatchClosing);
    }

    private void UnsubscribeBatchEvents(ClipboardCopyCommand command)
    {
        command.ItemChecked -= new ClipboardCopyCommand.ItemCheckedHandler(this.OnItemChecked);
        command.ShowMessage -= new ClipboardCopyCommand.MessageHandler(this.OnShowMessage);
        command.ResultReady -= new Command.CommandResultEventHandler(this.OnCommandCompleted);
        command.ErrorRaised -= new Command.CommandExceptionEventHandler(this.OnCommandFailed);
        command.Closing     -= new CancelEventHandler(this.OnBatchClosing);
    }

    /// <summary>
    /// If the progress arguments already say to stop, the user is not asked. Otherwise a negative
    /// answer from ConfirmSettingsPrompt clears the continue flag on the same arguments object the
    /// command passed in.
    /// </summary>
    private void OnItemChecked(object sender, CommandEventArgs e)
    {
        try
        {
            FileEventArgs fileArgs = e.GetProgress();
            if (!fileArgs.ShouldContinue()) {
                return;
            }

            if (!this.ConfirmSettingsPrompt(fileArgs)) {
                fileArgs.SetContinue(false);
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// The command is read from the event arguments and its name is formatted into the status text.
    /// </summary>
    private void OnShowMessage(object sender, CommandArgs e)
    {
        try
        {
            ClipboardCopyCommand command = e.GetCommand() as ClipboardCopyCommand;

            this.PostStatusText(String.Format(this.GetStatusFormat(), command.GetName()));
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// A completed command is followed only by a call to RunOnUiThread.
    /// </summary>
    private void OnCommandCompleted(object sender, CommandResultEventArgs e)
    {
        try
        {
            this.RunOnUiThread();
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// The message is a line from a resource naming the command, followed by the exception text.
    /// When e.Cancel is already set, only OK is offered. Otherwise OK and Cancel are offered, and
    /// Cancel sets e.Cancel. RunOnUiThread runs in every case, even when the command is not a
    /// ClipboardCopyCommand.
    /// </summary>
    private void OnCommandFailed(object sender, CommandExceptionEventArgs e)
    {
        try
        {
            Exception exception = e.GetException();
            ClipboardCopyCommand command = e.Command as ClipboardCopyCommand;

            if (command != null) {
                string commandName = command.GetName();

                using (StringWriter writer = new StringWriter()) {
                    writer.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName,
                        StringTable.LookupString(-1936521392), new object[] { commandName }));
                    writer.WriteLine(exception.Message);

                    if (e.Cancel) {
                        this.ShowMessageOnUi(writer.ToString(), command.GetTitle(),
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (this.ShowMessageOnUi(writer.ToString(), command.GetTitle(),
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) {
                        e.Cancel = true;
                    }
                }
            }

            this.RunOnUiThread();
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Only removes the handlers, because the clipboard command has no file set to dispose here.
    /// </summary>
    private void OnBatchClosing(object sender, CancelEventArgs e)
    {
        try
        {
            ClipboardCopyCommand command = sender as ClipboardCopyCommand;
            if (command != null) {
                this.UnsubscribeBatchEvents(command);
            }
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Uses the standard open caption, adds the files to history, and does not replace existing
    /// documents.
    /// </summary>
    private void RunOperation(IImageLoader loader, string[] filePaths)
    {
        string caption = ApplicationUtilities.GetResourceString(resourceBaseName,
            StringTable.LookupString(-1936697130));

        this.RunTask(loader, filePaths, caption, true, false);
    }

    /// <summary>
    /// The device check comes before the file set is created, so an early return leaves nothing to
    /// dispose. The new file set and the paths go to a MultiPathCommand. AttachCommandHandlers
    /// wires it up before it is prepared and queued.
    /// </summary>
    private void RunTask(IImageLoader loader, string[] filePaths, string caption,
        bool addToHistory, bool replace)
    {
        try
        {
            if (this.GetDeviceSession().GetDeviceInfo() == AnchorSide.None) {
                MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936616159)), caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            IFileSet fileSet = new ResourceLoader2();

            MultiPathCommand command = new MultiPathCommand(fileSet, filePaths, caption,
                loader, addToHistory, replace);

            this.AttachCommandHandlers(command);

            this.GetCommandExecutor().PrepareCommand(command);
            ProcessCommandQueue(this.GetCommandExecutor());
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }

    /// <summary>
    /// Same steps as RunTask, but the caller's file set and items are passed unchanged to a
    /// CollectionCommand, and no history or replace flags are involved.
    /// </summary>
    private void RunCollectionTask(IImageLoader loader, IFileSet fileSet,
        ICollection items, string source, string caption)
    {
        try
        {
            if (this.GetDeviceSession().GetDeviceInfo() == AnchorSide.None) {
                MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName,
                    StringTable.LookupString(-1936616159)), caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            CollectionCommand command = new CollectionCommand(fileSet, items, source,
                caption, loader);

            this.AttachCommandHandlers(command);

            this.GetCommandExecutor().PrepareCommand(command);
            ProcessCommandQueue(this.GetCommandExecutor());
        }
        catch (Exception exc)
        {
            this.GetLogger().WriteException(this, exc);
        }
    }
    #endregion
}

/*
 * Saves and exports the image in the selected document tab, and handles the events raised by the
 * commands those exports start. The save methods share one path: check the selected tab and its
 * frame, show an ExportDialog whose context carries shared settings and hands back the selected
 * files, collect format-specific choices in a second dialog where needed, check the save limit,
 * then build a command object and pass it to ShowCommandDialog or ExecuteCommand. ExecuteCommand
 * wires a command to this form's result, exception, validating and closing handlers before queuing
 * it, and the closing handler unwires it again. A result that arrives as an image frame is opened
 * as a new document tab on the UI thread. SaveCount is state shared by SaveDocumentAs,
 * SaveWithMetadata and SaveWithTextInfo: each of them adds one per command the command dialog
 * accepts, and each compares it with GetSaveLimit before building a command.
 */
using ZenviNex;
using static ZenviNex.Command;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
    /// <summary>
    /// Saves the current frame in one of three fixed filter slots chosen by format, after the user
    /// picks the files and the target path. All failures are logged, not rethrown, so a caller from
    /// a menu handler never sees an exception.
    /// </summary>
    private void SaveDocumentAs(short format, string dialogTitle, string invalidText)
    {
        try
        {
            // The next three checks return silently: no open tabs, a selected tab that is not an
            // image preview, or a model with no frame. Only a frame with no thumbnail produces a
            // visible warning.
            if(documentTabs.TabCount <= 0)
            {
                return;
            }

            ImagePreviewPage tabForm = (documentTabs.SelectedTab as ImagePreviewPage);
            if (tabForm == null)
            {
                return;
            }

            ImageDocument commandHandler = tabForm.Model();
            IImageFrame imageForm = commandHandler.GetFrame();

            if (imageForm == null)
            {
                return;
            }

            // The message is resolved once and used twice: in the warning below and inside the
            // command, which reports it if the save fails.
            string invalidMessage = ApplicationUtilities.GetResourceString(resourceBaseName, invalidText);

            if (imageForm.GetThumbnail() == null)
            {
                this.ShowResourceWarning(invalidMessage);
                return;
            }


            using (ExportDialog supportForm = new ExportDialog())
            {
                ZenviNex.ICustomContext dialogContext = supportForm.GetContext();
                ResourceLoader2 dialogCache     = new ResourceLoader2();

                // Seeds the dialog context before it is shown. The selection slot is reset to null
                // so that a value left from an earlier run cannot be read back as the new
                // selection.
                dialogContext[StringTable.LookupString(-1936518767)] = true;
                dialogContext[StringTable.LookupString(-1936696825)] = ContextFactory.CreateLoader();
                dialogContext[StringTable.LookupString(-1936696747)] = null;
                dialogContext[StringTable.LookupString(-1936695879)] = isBusy;
                dialogContext[StringTable.LookupString(-1936518690)] = openDialog;

                supportForm.Text = ApplicationUtilities.GetResourceString(resourceBaseName, dialogTitle);
                supportForm.Icon = imageForm.GetIconImage();

                // Cancelling either dialog ends the method with no side effects; SetProcessing and
                // SaveCount are only touched after both dialogs return OK.
                if (supportForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The dialog is expected to write a string array into the slot it was given. The
                // as-cast yields null rather than throwing if the slot holds anything else.
                string[] selectedFiles = dialogContext[StringTable.LookupString(-1936696747)] as string[];

                // Maps format to a 1-based slot in the shared filter list and the extension table:
                // format 1 gives slot 2, format 2 gives slot 3, and any other value keeps slot 1.
                int saveIndex         = 1;
                switch (format)
                {
                    case 1:
                        saveIndex = 2;
                        break;
                    case 2:
                        saveIndex = 3;
                        break;
                }

                using (SaveFileDialog fileDialog = new SaveFileDialog())
                {
                    fileDialog.Title            = saveDialog.Title;
                    fileDialog.AddExtension     = true;
                    fileDialog.OverwritePrompt  = true;
                    fileDialog.RestoreDirectory = true;

                    // A filter string alternates description and pattern, so slot n starts at item
                    // 2n-2. For example, slot 3 takes items 4 and 5 of "A|*.a|B|*.b|C|*.c", which
                    // are "C" and "*.c". The split filter must hold at least 2n items or the
                    // indexing throws and the exception is logged.
                    string[] items   = saveDialog.Filter.Split('|');
                    int startIndex   = (saveIndex > 0) ? ((saveIndex * 2) - 2) : 0;
                    fileDialog.Filter = items[startIndex] + '|' + items[(startIndex + 1)];
                    // Proposes the document's own path with its extension swapped for the one that
                    // belongs to the chosen slot, so the name and the filter agree.
                    fileDialog.FileName = System.IO.Path.ChangeExtension(commandHandler.GetFilePath(), ImageUtilities.Names[saveIndex]);


                    if (fileDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    
                    // A limit of zero means unlimited. Otherwise saving stops once SaveCount
                    // reaches the limit; for example, with a limit of 3 and SaveCount at 3, the
                    // warning is shown and no command is built.
                    uint threshold    = GetSaveLimit();
                    bool isbuffercmd = (threshold == 0 || SaveCount < threshold);
                    
                    if (isbuffercmd)
                    {
                        // Marks the document as busy before the command dialog runs, because the
                        // conversion works on this document's frame.
                        commandHandler.SetProcessing(true);

                        KindedNode convertCommand = new KindedNode(format, imageForm, 
                            commandHandler.GetFilePath(), invalidMessage, selectedFiles, fileDialog.FileName);

                        // SaveCount only grows when the command dialog reports success, so a
                        // cancelled or failed save does not count toward the limit.
                        if (this.ShowCommandDialog(convertCommand))
                        {
                            SaveCount++;
                        }
                    }
                    else
                    {
                        // Shown when the save limit has been reached; it uses the save dialog's
                        // title so the warning reads as part of the same operation.
                        MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)), 
                            fileDialog.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

        }
        catch (Exception ex)
        {
            // Any exception from the dialogs, the indexing above or the command constructor ends
            // up here and is written to the log with this form as the source.
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Saves the frame through a format dialog whose context is filled from the frame's media
    /// settings; the edited values are written back into a MediaSettings object that travels with
    /// the export command.
    /// </summary>
    private void SaveWithMetadata(string formTitle, string invalidText)
    {
        try
        {
            if (documentTabs.TabCount <= 0)
            {
                return;
            }

            ImagePreviewPage tabForm         = (documentTabs.SelectedTab as ImagePreviewPage);
            if (tabForm == null)
            {
                return;
            }

            ImageDocument commandHandler   = tabForm.Model();
            IImageFrame imageForm        = commandHandler.GetFrame();

            if (imageForm == null)
            {
                return;
            }

            string invalidMessage = ApplicationUtilities.GetResourceString(resourceBaseName, invalidText);

            if (imageForm.GetThumbnail() == null)
            {
                this.ShowResourceWarning(invalidMessage);
                return;
            }

            using (ExportDialog supportForm = new ExportDialog())
            {
                ZenviNex.ICustomContext dialogContext = supportForm.GetContext();
                ResourceLoader2 dialogCache    = new ResourceLoader2();

                // The same seed values as in SaveDocumentAs, except that the open dialog is not
                // supplied to this dialog.
                dialogContext[StringTable.LookupString(-1936518767)] = true;
                dialogContext[StringTable.LookupString(-1936696825)] = ContextFactory.CreateLoader();
                dialogContext[StringTable.LookupString(-1936696747)] = null;
                dialogContext[StringTable.LookupString(-1936695879)] = isBusy;

                // Two extra resource strings are passed in for the first dialog to display.
                dialogContext[StringTable.LookupString(-1936518677)] = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538647));
                dialogContext[StringTable.LookupString(-1936518663)] = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936538735));

                supportForm.Text = ApplicationUtilities.GetResourceString(resourceBaseName, formTitle);
                supportForm.Icon = imageForm.GetIconImage();

                if (supportForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The selection must be read here: below, dialogContext is reassigned to the
                // options dialog's context and this dialog's values are no longer reachable
                // through it.
                string[] selectedFiles = dialogContext[StringTable.LookupString(-1936696747)] as string[];


                using (ExportOptionsDialog optionsDialog = new ExportOptionsDialog(fileSaveDialog))
                {
                    // From here on every key is read from and written to the options dialog's
                    // context, not the first dialog's.
                    dialogContext = optionsDialog.GetContext();
                    MediaSettings mediaSettings = null;

                    // Frames that carry their own media settings seed every field from them. Any
                    // other frame gets fresh settings built from its bits per pixel, plus a frame
                    // rate derived from its exposure.
                    ISheetCollection sheets = imageForm as ISheetCollection;
                    SRational imgRes;
                    if (sheets != null)
                    {
                        mediaSettings = sheets.GetMediaSettings();

                        dialogContext[StringTable.LookupString(-1936658141)] = mediaSettings.Bitrate;
                        dialogContext[StringTable.LookupString(-1936658082)] = mediaSettings.Profile;
                        dialogContext[StringTable.LookupString(-1936658256)] = mediaSettings.Language;
                        dialogContext[StringTable.LookupString(-1936658378)] = mediaSettings.BufferSize;
                        dialogContext[StringTable.LookupString(-1936658412)] = mediaSettings.FrameRate;
                        dialogContext[StringTable.LookupString(-1936658235)] = mediaSettings.AspectRatio;
                        dialogContext[StringTable.LookupString(-1936658156)] = mediaSettings.Width;
                        dialogContext[StringTable.LookupString(-1936658070)] = mediaSettings.Height;
                        dialogContext[StringTable.LookupString(-1936658111)] = mediaSettings.Author;
                        dialogContext[StringTable.LookupString(-1936657454)] = mediaSettings.BitRate;
                        dialogContext[StringTable.LookupString(-1936657439)] = mediaSettings.SampleRate;
                        dialogContext[StringTable.LookupString(-1936658280)] = mediaSettings.Channels;

                        // Bit depth, duration and title are only offered when set (non-zero or
                        // non-null), so the dialog sees those keys as absent rather than as zero.
                        if (mediaSettings.BitDepth != 0)
                        {
                            dialogContext[StringTable.LookupString(-1936658185)] = mediaSettings.BitDepth;
                        }
                        if (mediaSettings.Duration != 0L)
                        {
                            dialogContext[StringTable.LookupString(-1936658301)] = mediaSettings.Duration;
                        }
                        if (mediaSettings.Title != null)
                        {
                            dialogContext[StringTable.LookupString(-1936658170)] = mediaSettings.Title;
                        }
                    }
                    else
                    {
                        // In this branch the aspect ratio, bitrate and other per-stream fields are
                        // never written to the context, so the dialog starts with those keys
                        // empty.
                        mediaSettings = new MediaSettings(imageForm.GetBitsPerPixel());
                        imgRes = imageForm.GetExposure();
                        // The frame rate is taken as the inverse of the exposure, so an exposure
                        // of 1/30 yields 30/1. A zero numerator is skipped, because the swap
                        // would otherwise give a rational with a zero denominator. A zero
                        // denominator is skipped as well.
                        if (imgRes.Numerator != 0 && imgRes.Denominator != 0)
                        {
                            dialogContext[StringTable.LookupString(-1936658412)] = new SRational(imgRes.Denominator, imgRes.Numerator);
                        }
                    }

                    // Width, height and encoder are written for both kinds of frame. Width and
                    // height come from the frame's pixel size, not from the media settings.
                    System.Drawing.Size imgSize = imageForm.GetSize();

                    dialogContext[StringTable.LookupString(-1936657413)] = imgSize.Width;
                    dialogContext[StringTable.LookupString(-1936657515)] = imgSize.Height;
                    dialogContext[StringTable.LookupString(-1936658212)] = mediaSettings.Encoder;

                    // Only an OK result continues; the options dialog's own file dialog supplies
                    // the target path and filter index used below.
                    if (optionsDialog.ShowModal(this) != DialogResult.OK)
                    {
                        return;
                    }
                    

                    // The same limit rule as in SaveDocumentAs: zero means unlimited, otherwise
                    // SaveCount must still be below the limit.
                    uint threshold    = GetSaveLimit();
                    bool isbuffercmd  = (threshold == 0 || SaveCount < threshold);
                    
                    if (isbuffercmd)
                    {
                        // Convert.ToInt32 returns 0 for a null value, so if the dialog cleared a
                        // size key the frame size becomes zero in that dimension rather than
                        // throwing.
                        imgSize.Width  = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936657413)]);
                        imgSize.Height = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936657515)]);

                        mediaSettings.FrameSize = imgSize;
                        // Flags, tracks, version and layer are read back unconditionally and
                        // become 0 when the dialog left them unset, unlike the guarded fields
                        // below.
                        mediaSettings.Flags     = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936657492)]);
                        mediaSettings.Tracks    = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936657480)]);
                        mediaSettings.Version   = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658345)]);
                        mediaSettings.Layer     = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658336)]);
                        // Author is overwritten even when the dialog cleared it, in which case it
                        // becomes null.
                        mediaSettings.Author    = (dialogContext[StringTable.LookupString(-1936658111)] as string);

                        // Each guarded field keeps its seeded or constructed value when the dialog
                        // leaves its key null, so untouched settings pass through unchanged.
                        if (dialogContext[StringTable.LookupString(-1936658156)] != null)
                        {
                            mediaSettings.Width = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658156)]);
                        }
                        if (dialogContext[StringTable.LookupString(-1936658070)] != null)
                        {
                            mediaSettings.Height = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658070)]);
                        }
                        if (dialogContext[StringTable.LookupString(-1936657454)] != null)
                        {
                            mediaSettings.BitRate = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936657454)]);
                        }
                        if (dialogContext[StringTable.LookupString(-1936657439)] != null)
                        {
                            mediaSettings.SampleRate = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936657439)]);
                        }
                        if (dialogContext[StringTable.LookupString(-1936658280)] != null)
                        {
                            mediaSettings.Channels = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658280)]);
                        }
                        if (dialogContext[StringTable.LookupString(-1936658185)] != null)
                        {
                            mediaSettings.BitDepth = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658185)]);
                        }
                        if (dialogContext[StringTable.LookupString(-1936658301)] != null)
                        {
                            mediaSettings.Duration = Convert.ToInt64(dialogContext[StringTable.LookupString(-1936658301)]);
                        }

                        mediaSettings.Language = dialogContext[StringTable.LookupString(-1936658256)] as string;

                        if (dialogContext[StringTable.LookupString(-1936658141)] != null)
                        {
                            mediaSettings.Bitrate = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658141)]);
                        }
                        if (dialogContext[StringTable.LookupString(-1936658082)] != null)
                        {
                            mediaSettings.Profile = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658082)]);
                        }
                        if (dialogContext[StringTable.LookupString(-1936658378)] != null)
                        {
                            mediaSettings.BufferSize = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658378)]);
                        }
                        // Frame rate and aspect ratio are stored as boxed SRational values, so
                        // they are unboxed by cast; any other type under these keys throws and is
                        // logged.
                        if (dialogContext[StringTable.LookupString(-1936658412)] != null)
                        {
                            mediaSettings.FrameRate = (SRational)dialogContext[StringTable.LookupString(-1936658412)];
                        }
                        if (dialogContext[StringTable.LookupString(-1936658235)] != null)
                        {
                            mediaSettings.AspectRatio = (SRational)dialogContext[StringTable.LookupString(-1936658235)];
                        }
                        if (dialogContext[StringTable.LookupString(-1936658212)] != null)
                        {
                            mediaSettings.Encoder = dialogContext[StringTable.LookupString(-1936658212)] as string;
                        }
                        if (dialogContext[StringTable.LookupString(-1936658310)] != null)
                        {
                            mediaSettings.Mode = Convert.ToInt32(dialogContext[StringTable.LookupString(-1936658310)]);
                        }

                        // The settings are complete before the document is marked busy, so a
                        // conversion error in the reads above leaves the document's state
                        // untouched.
                        commandHandler.SetProcessing(true);
                        // The filter index comes from the options dialog's file dialog, so the
                        // format the user picked there decides how ExportJob writes the file.
                        int filterIndex                   = optionsDialog.GetFileDialog().FilterIndex;
                        ExportJob saveCommand = new ExportJob(filterIndex, imageForm, 
                            commandHandler.GetFilePath(), invalidMessage, selectedFiles, optionsDialog.GetFileDialog().FileName, mediaSettings);

                        if (this.ShowCommandDialog(saveCommand))
                        {
                            SaveCount++;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)), 
                            optionsDialog.GetTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void SaveWithTextInfo(string formTitle, string invalidText)
    {
        try
        {
            if (documentTabs.TabCount <= 0)
            {
                return;
            }

            ImagePreviewPage tabForm       = (documentTabs.SelectedTab as ImagePreviewPage);
            if (tabForm == null)
            {
                return;
            }

            ImageDocument commandHandler = tabForm.Model();
            IImageFrame imageForm      = commandHandler.GetFrame();

            if (imageForm == null)
            {
                return;
            }

            string invalidMessage = ApplicationUtilities.GetResourceString(resourceBaseName, invalidText);

            if (imageForm.GetThumbnail() == null)
            {
                this.ShowResourceWarning(invalidMessage);
                return;
            }

            using (ExportDialog supportForm = new ExportDialog())
            {
                ZenviNex.ICustomContext dialogContext = supportForm.GetContext();
                ResourceLoader2 dialogCache     = new ResourceLoader2();

                dialogContext[StringTable.LookupString(-1936518767)] = true;
                dialogContext[StringTable.LookupString(-1936696825)] = ContextFactory.CreateLoader();
                dialogContext[StringTable.LookupString(-1936696747)] = null;
                dialogContext[StringTable.LookupString(-1936695879)] = isBusy;
                dialogContext[StringTable.LookupString(-1936518690)] = openDialog;

                supportForm.Text = ApplicationUtilities.GetResourceString(resourceBaseName, formTitle);
                supportForm.Icon = imageForm.GetIconImage();

                if (supportForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                string[] selectedFiles = dialogContext[StringTable.LookupString(-1936696747)] as string[];

                // The second dialog is built around exportDialog2, whose title is reused for the
                // limit warning below.
                using (ExportDialog2 infoDialog = new ExportDialog2(exportDialog2))
                {
                    string makeText         = imageForm.GetMake();
                    string softwareText     = imageForm.GetSoftware();
                    string artistText       = imageForm.GetArtist();
                    string copyrightText    = imageForm.GetCopyright();
                    bool isinsertmetadata   = false;

                    // The four text fields are seeded from the frame so the dialog opens with its
                    // current values; the flag starts false on every run.
                    dialogContext = infoDialog.GetContext();
                    dialogContext[StringTable.LookupString(-1936712087)] = makeText;
                    dialogContext[StringTable.LookupString(-1936521053)] = softwareText;
                    dialogContext[StringTable.LookupString(-1936712067)] = artistText;
                    dialogContext[StringTable.LookupString(-1936712177)] = copyrightText;
                    dialogContext[StringTable.LookupString(-1936496728)] = isinsertmetadata;

                    if (infoDialog.ShowModal(this) != DialogResult.OK)
                    {
                        return;
                    }

                    uint threshold = GetSaveLimit();
                    bool isbuffercmd = (threshold == 0 || SaveCount < threshold);

                    // After OK, the edited texts replace the local copies; a key the dialog
                    // cleared becomes null through the as-cast.
                    if (isbuffercmd)
                    {
                        makeText          = dialogContext[StringTable.LookupString(-1936712087)] as string;
                        softwareText      = dialogContext[StringTable.LookupString(-1936521053)] as string;
                        artistText        = dialogContext[StringTable.LookupString(-1936712067)] as string;
                        copyrightText     = dialogContext[StringTable.LookupString(-1936712177)] as string;
                        // The display options key is not seeded above, so this value is whatever
                        // the dialog stored, or null if it stored nothing of that type.
                        DisplayOptions operation = dialogContext[StringTable.LookupString(-1936496705)] as DisplayOptions;
                        isinsertmetadata  = Convert.ToBoolean(dialogContext[StringTable.LookupString(-1936496728)]);

                        // A false result from PromptForOptions abandons the save quietly: the
                        // document is not marked busy and SaveCount is unchanged.
                        if (PromptForOptions(operation))
                        {
                            commandHandler.SetProcessing(true);

                            // The product title is passed along with the user's texts, so the
                            // request carries the application's name as well as the edited fields.
                            ExportRequest swfSaveCommand = new ExportRequest(imageForm, 
                                commandHandler.GetFilePath(), invalidMessage, selectedFiles, infoDialog.GetFileDialog().FileName, 
                                 makeText,  softwareText,  artistText, copyrightText, 
                                ApplicationUtilities.GetProductTitle(), operation, isinsertmetadata);

                            if (this.ShowCommandDialog(swfSaveCommand))
                            {
                                SaveCount++;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936579551)), 
                            exportDialog2.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }


    /// <summary>
    /// Exports the frame with the given format through ExecuteCommand, which queues the export on
    /// the command executor instead of showing a command dialog. No save limit is checked and
    /// SaveCount is not changed.
    /// </summary>
    private void ExportDocument(ExportFormat filter, string runTitle, string invalidText)
    {
        try
        {
            if (documentTabs.TabCount <= 0)
            {
                return;
            }

            ImagePreviewPage tabForm = (documentTabs.SelectedTab as ImagePreviewPage);
            if (tabForm == null)
            {
                return;
            }

            ImageDocument commandHandler = tabForm.Model();
            IImageFrame imageForm      = commandHandler.GetFrame();


            if (imageForm == null)
            {
                return;
            }

            string invalidMessage = ApplicationUtilities.GetResourceString(resourceBaseName, invalidText);

            if (imageForm.GetThumbnail() == null)
            {
                this.ShowResourceWarning(invalidMessage);
                return;
            }

            using (ExportDialog supportForm = new ExportDialog())
            {
                ZenviNex.ICustomContext dialogContext = supportForm.GetContext();
                ResourceLoader2 dialogCache               = new ResourceLoader2();

                // The same seed values as in SaveDocumentAs, set in a different order; each key is
                // independent, so the order does not change the result.
                dialogContext[StringTable.LookupString(-1936696825)] = ContextFactory.CreateLoader();
                dialogContext[StringTable.LookupString(-1936518767)] = true;
                dialogContext[StringTable.LookupString(-1936696747)] = null;
                dialogContext[StringTable.LookupString(-1936695879)] = isBusy;
                dialogContext[StringTable.LookupString(-1936518690)] = openDialog;

                supportForm.Text = ApplicationUtilities.GetResourceString(resourceBaseName, runTitle);
                supportForm.Icon = imageForm.GetIconImage();

                if (supportForm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                string[] selectedFiles = dialogContext[StringTable.LookupString(-1936696747)] as string[];

                // The document is marked busy before the request is queued. The result is
                // delivered later through the handlers that ExecuteCommand wires to the request.
                commandHandler.SetProcessing(true);
                this.ExecuteCommand(new ExportRequest2(filter, imageForm, commandHandler.GetFilePath(), 
                    invalidMessage, selectedFiles));
            }

        }
        catch (Exception fe)
        {
            GetLogger().WriteException(this, fe);
        }
    }

    /// <summary>
    /// Receives a finished command's value. A value that is not an image frame only triggers
    /// RunOnUiThread; an image frame is wrapped in a new ImageDocument and opened as a tab.
    /// </summary>
    private void OnCommandResult3(object sender, CommandResultEventArgs e)
    {
        try
        {
            IImageFrame resultFrame = e.Value as IImageFrame;
            if (resultFrame == null)
            {
                RunOnUiThread();
                return;
            }

            ImageDocument handler = new ImageDocument(resultFrame);
            // Result events can be raised off the UI thread, and tabs may only be added on it, so
            // the call is posted with BeginInvoke and this handler returns without waiting.
            if (this.InvokeRequired)
            {
                MethodInvoker cm = new MethodInvoker(() => ProcessDocument(handler, null, false));
                this.BeginInvoke(cm);

                return;
            }

            ProcessDocument(handler, null, false);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Adds the document as a new tab. The second and third arguments take no part in the result;
    /// failures are logged here so a posted call cannot throw into the message loop.
    /// </summary>
    private void ProcessDocument(ImageDocument commandHandler, IImageFrame resultImage, bool isOutside)
    {
        try
        {
            AddDocumentTab(commandHandler);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Reports a command's exception to the user and lets them stop further processing by setting
    /// Cancel. When the command is a CommandBase, the message first names the file it was working
    /// on.
    /// </summary>
    private void OnCommandException2(object sender, CommandExceptionEventArgs e)
    {
        try
        {
            Exception ex    = e.GetException();
            string exmsg    = ex.Message;

            // The sender is expected to be the ContextBase whose caption titles the message box.
            ContextBase imageHandler = (sender as ContextBase);

            string commandTitle = imageHandler.GetCaption();
            CommandBase commands     = (e.Command as CommandBase);

            if(commands != null)
            {
                string fileName = commands.GetFileName();

                using (StringWriter errorMessage = new StringWriter())
                {
                    errorMessage.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, 
                        StringTable.LookupString(-1936616181), fileName));
                    errorMessage.WriteLine(exmsg);

                    // An event that is already cancelled only gets an OK box. Otherwise OK and
                    // Cancel are offered, and Cancel sets e.Cancel so the sender can see that the
                    // user asked to stop.
                    if (e.Cancel)
                    {
                        ShowMessageOnUi(errorMessage.ToString(), commandTitle, MessageBoxButtons.OK, 
                            MessageBoxIcon.Warning);
                    }
                    else if (ShowMessageOnUi(errorMessage.ToString(), commandTitle, MessageBoxButtons.OKCancel, 
                        MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
                RunOnUiThread();
                return;
            }

            // Same choice as above, but with the bare exception message, because no file name is
            // available.
            if (e.Cancel)
            {
                ShowMessageOnUi(exmsg, commandTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (ShowMessageOnUi(exmsg, commandTitle, MessageBoxButtons.OKCancel, 
                MessageBoxIcon.Warning) == DialogResult.Cancel)
            {
                e.Cancel = true;
            }

            // Both paths end with RunOnUiThread, so the UI is refreshed whether or not the user
            // cancelled.
            RunOnUiThread();
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Puts "running" status text for the command about to run into the status bar; senders that
    /// are not a ContextBase are ignored.
    /// </summary>
    private void OnCommandValidating(object sender, CancelEventArgs e)
    {
        try
        {
            if ((sender as ContextBase) == null)
            {
                return;
            }

            PostStatusText(string.Format(GetRunningStatusFormat(), 
                (sender as ContextBase).GetDisplayName()));
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Removes this form's handlers from a command as it closes, so a finished command no longer
    /// calls back into the form.
    /// </summary>
    private void OnCommandClosing3(object sender, CancelEventArgs e)
    {
        try
        {
            if ((sender as ContextBase) == null)
            {
                return;
            }

            this.UnwireCommand(sender as ContextBase);
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// The four handlers here must match UnwireCommand; a handler added here and not removed there
    /// stays attached to the command.
    /// </summary>
    private void WireCommand(ContextBase imageHandler)
    {
        imageHandler.AddResultHandler(new CommandResultEventHandler(OnCommandResult3));

        imageHandler.AddExceptionHandler(new CommandExceptionEventHandler(OnCommandException2));

        imageHandler.AddValidatingHandler(new CancelEventHandler(OnCommandValidating));
        imageHandler.AddClosingHandler(new CancelEventHandler(OnCommandClosing3));
    }

    /// <summary>
    /// Fresh delegates are built for removal. A delegate over the same instance and method compares
    /// equal to the one added in WireCommand, so they identify the same handlers.
    /// </summary>
    private void UnwireCommand(ContextBase imageHandler)
    {
        imageHandler.RemoveResultHandler(new CommandResultEventHandler(OnCommandResult3));

        imageHandler.RemoveExceptionHandler(new CommandExceptionEventHandler(OnCommandException2));

        imageHandler.RemoveValidatingHandler(new CancelEventHandler(OnCommandValidating));
        imageHandler.RemoveClosingHandler(new CancelEventHandler(OnCommandClosing3));
    }

    /// <summary>
    /// Queues a command for background execution, or refuses with a warning and returns false when
    /// the device session reports no device.
    /// </summary>
    private bool ExecuteCommand(ContextBase imageHandler)
    {
        if (GetDeviceSession().GetDeviceInfo() == AnchorSide.None)
        {
            MessageBox.Show(this, 
                ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936616159)), 
                imageHandler.GetCaption(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        // Lets pending window messages run first, so the dialogs that just closed are repainted
        // before the command starts.
        System.Windows.Forms.Application.DoEvents();

        // The handlers are attached before the command is prepared and queued, so no result or
        // exception raised once the command runs can be missed.
        WireCommand(imageHandler);

        GetCommandExecutor().PrepareCommand(imageHandler);
        ProcessCommandQueue(GetCommandExecutor());

        return true;
    }

    /// <summary>
    /// Asks the user to confirm settings while a command reports progress. It does nothing if the
    /// command has already been told to stop, and stops it if the prompt returns false.
    /// </summary>
    private void OnItemChanged(object sender, CommandEventArgs e)
    {
        try
        {
            FileEventArgs runBar = e.GetProgress();

            if (!runBar.ShouldContinue())
            {
                return;
            }

            if (!ConfirmSettingsPrompt(runBar))
            {
                runBar.SetContinue(false);
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Updates the status text: the ready text when the event carries no CommandBase, otherwise the
    /// running format filled in with that command's display name.
    /// </summary>
    private void OnCommandFailed(object sender, CommandArgs e)
    {
        try
        {
            CommandBase commands = e.GetCommand() as CommandBase;

            if (commands == null)
            {
                PostStatusText(GetReadyText());
            }
            else
            {
                PostStatusText(string.Format(GetRunningStatusFormat(), 
                    commands.GetDisplayName()));
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    /// <summary>
    /// Only hands the refresh work to RunOnUiThread; the exception details in the event arguments
    /// are not read.
    /// </summary>
    private void OnCommandCompleted(object sender, CommandExceptionEventArgs e)
    {
        try
        {
            RunOnUiThread();
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(
                this, ex);
        }
    }

    /// <summary>
    /// Passes a closing BatchCommand to WireCommandEventsAlt; other senders are ignored.
    /// </summary>
    private void OnDocumentClosing(object sender, CancelEventArgs e)
    {
        try
        {
            BatchCommand command = sender as BatchCommand;

            if (command == null)
            {
                return;
            }

            WireCommandEventsAlt(command);
        }
        catch (Exception pe)
        {
            GetLogger().WriteException(this, pe);
        }
    }

    /// <summary>
    /// Passes a closed BatchCommand to WireCommandEventsNoResultAlt; other senders are ignored.
    /// </summary>
    private void OnDocumentClosed(object sender, CancelEventArgs e)
    {
        try
        {
            BatchCommand command = sender as BatchCommand;

            if (command == null)
            {
                return;
            }

            WireCommandEventsNoResultAlt(command);
        }
        catch (Exception fe)
        {
            GetLogger().WriteException(this, fe);
        }
    }
}

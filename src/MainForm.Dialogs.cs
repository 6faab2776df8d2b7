using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZenviNex;

internal sealed partial class MainForm : Form
{
    private void ShowOpenPathDialog(string path)
    {
        using (BrowserForm dialog = new BrowserForm())
        {
            string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537392));
            dialog.Text = title;
            IDictionary dict = (IDictionary)dialog.GetCustomContext();
            try
            {
                IImageLoader loader = ContextFactory.CreateLoader();
                IFileSet fileSet = null;
                if (FileUtilities.ContainsPatternMatch(path, BlobResource.AlternateExtensions))
                {
                    fileSet = new BlobResource(StringTable.LookupString(-1936537356), path);
                }
                else
                {
                    fileSet = new BlobResource(path);
                }
                dict[StringTable.LookupString(-1936518767)] = true;
                dict[StringTable.LookupString(-1936696718)] = fileSet;
                dict[StringTable.LookupString(-1936696747)] = fileSet.GetMatching(null);

                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    fileSet = dict[StringTable.LookupString(-1936696718)] as IFileSet;
                    bool openInNewWindow = Convert.ToBoolean(dict[StringTable.LookupString(-1936579488)]);
                    var source = dict[StringTable.LookupString(-1936696747)] as ICollection;

                    if (openInNewWindow)
                    {
                        MainForm newWindow = new MainForm();
                        GetApplication().Forms.Add(newWindow);
                        newWindow.Show();
                        newWindow.RunCollectionTask(loader, fileSet, source, path, title);
                    }
                    else
                    {
                        RunCollectionTask(loader, fileSet, source, path, title);
                    }
                }
            }
            catch (Exception e)
            {
                using (StringWriter sw = new StringWriter())
                {
                    sw.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { path }));
                    sw.WriteLine(e.Message);
                    ShowWarning(sw.ToString(), title);
                }
            }
        }
    }

    private void ShowOpenByPathDialog(string path)
    {
        using (BrowserForm dialog = new BrowserForm())
        {
            string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537351));
            dialog.Text = title;
            IDictionary dict = (IDictionary)dialog.GetCustomContext();
            try
            {
                IImageLoader loader = ContextFactory.CreateLoader();
                IFileSet fileSet = VirtualDiskSource.CreateForFile(path);
                dict[StringTable.LookupString(-1936518767)] = true;
                dict[StringTable.LookupString(-1936696718)] = fileSet;
                dict[StringTable.LookupString(-1936696747)] = fileSet.GetMatching(null);

                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    fileSet = dict[StringTable.LookupString(-1936696718)] as IFileSet;
                    bool openInNewWindow = Convert.ToBoolean(dict[StringTable.LookupString(-1936579488)]);
                    var source = dict[StringTable.LookupString(-1936696747)] as ICollection;

                    if (openInNewWindow)
                    {
                        MainForm newWindow = new MainForm();
                        GetApplication().Forms.Add(newWindow);
                        newWindow.Show();
                        newWindow.RunCollectionTask(loader, fileSet, source, path, title);
                    }
                    else
                    {
                        RunCollectionTask(loader, fileSet, source, path, title);
                    }
                }
            }
            catch (Exception e)
            {
                using (StringWriter sw = new StringWriter())
                {
                    sw.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { path }));
                    sw.WriteLine(e.Message);
                    ShowWarning(sw.ToString(), title);
                }
            }
        }
    }

    private void ShowLoadDialogByName(string path)
    {
        using (BrowserForm dialog = new BrowserForm())
        {
            string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537447));
            dialog.Text = title;
            IDictionary dict = (IDictionary)dialog.GetCustomContext();
            try
            {
                string p = path;
                IFileSet fileSet = ResourceParser.OpenBinaryImage(null, p);
                dict[StringTable.LookupString(-1936518767)] = true;
                dict[StringTable.LookupString(-1936696718)] = fileSet;
                dict[StringTable.LookupString(-1936696747)] = fileSet.GetMatching(null);

                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    fileSet = dict[StringTable.LookupString(-1936696718)] as IFileSet;
                    bool csa = Convert.ToBoolean(dict[StringTable.LookupString(-1936579488)]);
                    var source = dict[StringTable.LookupString(-1936696747)] as ICollection;

                    if (csa)
                    {
                        MainForm newWindow = new MainForm();
                        GetApplication().Forms.Add(newWindow);
                        newWindow.Show();
                        newWindow.RunCollectionTask(null, fileSet, source, path, title);
                    }
                    else
                    {
                        RunCollectionTask(null, fileSet, source, path, title);
                    }
                }
            }
            catch (Exception e)
            {
                using (StringWriter sw = new StringWriter())
                {
                    sw.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { path }));
                    sw.WriteLine(e.Message);
                    ShowWarning(sw.ToString(), title);
                }
            }
        }
    }

    private void ShowNewDocumentDialog(string path)
    {
        using (BrowserForm dialog = new BrowserForm())
        {
            string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537416));
            dialog.Text = title;
            IDictionary dict = (IDictionary)dialog.GetCustomContext();
            try
            {
                IFileSet fileSet = new NewDocument(path, null, null);
                dict[StringTable.LookupString(-1936518767)] = true;
                dict[StringTable.LookupString(-1936696718)] = fileSet;
                dict[StringTable.LookupString(-1936696747)] = fileSet.GetMatching(null);

                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    fileSet = dict[StringTable.LookupString(-1936696718)] as IFileSet;
                    bool csa = Convert.ToBoolean(dict[StringTable.LookupString(-1936579488)]);
                    var source = dict[StringTable.LookupString(-1936696747)] as ICollection;

                    if (csa)
                    {
                        MainForm newWindow = new MainForm();
                        GetApplication().Forms.Add(newWindow);
                        newWindow.Show();
                        newWindow.RunCollectionTask(null, fileSet, source, path, title);
                    }
                    else
                    {
                        RunCollectionTask(null, fileSet, source, path, title);
                    }
                }
            }
            catch (Exception e)
            {
                using (StringWriter sw = new StringWriter())
                {
                    sw.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { path }));
                    sw.WriteLine(e.Message);
                    ShowWarning(sw.ToString(), title);
                }
            }
        }
    }

    private void ShowNewViewDialog(string path)
    {
        using (BrowserForm dialog = new BrowserForm())
        {
            string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537251));
            dialog.Text = title;
            IDictionary dict = (IDictionary)dialog.GetCustomContext();
            try
            {
                IFileSet fileSet = new SwfFileSource(path, null, null);
                dict[StringTable.LookupString(-1936518767)] = true;
                dict[StringTable.LookupString(-1936696718)] = fileSet;
                dict[StringTable.LookupString(-1936696747)] = fileSet.GetMatching(null);

                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    fileSet = dict[StringTable.LookupString(-1936696718)] as IFileSet;
                    bool csa = Convert.ToBoolean(dict[StringTable.LookupString(-1936579488)]);
                    var source = dict[StringTable.LookupString(-1936696747)] as ICollection;

                    if (csa)
                    {
                        MainForm newWindow = new MainForm();
                        GetApplication().Forms.Add(newWindow);
                        newWindow.Show();
                        newWindow.RunCollectionTask(null, fileSet, source, path, title);
                    }
                    else
                    {
                        RunCollectionTask(null, fileSet, source, path, title);
                    }
                }
            }
            catch (Exception e)
            {
                using (StringWriter sw = new StringWriter())
                {
                    sw.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { path }));
                    sw.WriteLine(e.Message);
                    ShowWarning(sw.ToString(), title);
                }
            }
        }
    }

    private void ShowSaveDialog(IImageLoader loader, string path)
    {
        using (BrowserForm dialog = new BrowserForm())
        {
            string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936697130));
            dialog.Text = title;
            IDictionary dict = (IDictionary)dialog.GetCustomContext();
            try
            {
                ResourceLoader2 resourceLoader = new ResourceLoader2(path);
                IFileSet fileSet = resourceLoader;
                dict[StringTable.LookupString(-1936518767)] = true;
                dict[StringTable.LookupString(-1936696718)] = fileSet;
                dict[StringTable.LookupString(-1936696825)] = loader;
                dict[StringTable.LookupString(-1936696747)] = fileSet.GetMatching(null);

                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    fileSet = dict[StringTable.LookupString(-1936696718)] as IFileSet;
                    bool csa = Convert.ToBoolean(dict[StringTable.LookupString(-1936579488)]);
                    var source = dict[StringTable.LookupString(-1936696747)] as ICollection;

                    if (csa)
                    {
                        MainForm newWindow = new MainForm();
                        GetApplication().Forms.Add(newWindow);
                        newWindow.Show();
                        newWindow.RunCollectionTask(loader, fileSet, source, resourceLoader.GetSource() as string, title);
                    }
                    else
                    {
                        RunCollectionTask(loader, fileSet, source, fileSet.GetSource() as string, title);
                    }
                }
            }
            catch (Exception e)
            {
                using (StringWriter sw = new StringWriter())
                {
                    sw.WriteLine(ApplicationUtilities.FormatResourceString(resourceBaseName, StringTable.LookupString(-1936616181), new object[] { path }));
                    sw.WriteLine(e.Message);
                    ShowWarning(sw.ToString(), title);
                }
            }
        }
    }

    private int RunTransferDialog(string path)
    {
        int createdCount;
        string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537229));

        using (IFileSet fileSet = new IconFileImage(path))
        {
            var recognizedFilePaths = fileSet.GetMatching(null);

            createdCount = AddItemsToTabs(null, fileSet, path, recognizedFilePaths, title);
        }

        return createdCount;
    }

    private void ShowResizeDialog()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage page = documentTabs.SelectedTab as ImagePreviewPage;
                if (page != null)
                {
                    ImageDocument document = page.Model();
                    string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537336));
                    ISheetCollection sheets = document.GetFrame() as ISheetCollection;
                    if (sheets != null)
                    {
                        using (StreamSelectionForm dialog = new StreamSelectionForm())
                        {
                            IDictionary dict = (IDictionary)dialog.GetContext();
                            int sheetCount = sheets.GetSheetCount();
                            int pageCount = sheets.GetPageCount();
                            dict[StringTable.LookupString(-1936508847)] = sheetCount;
                            dict[StringTable.LookupString(-1936508864)] = pageCount;
                            dict[StringTable.LookupString(-1936508818)] = sheets.GetSheets();

                            if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                            {
                                sheetCount = Convert.ToInt32(dict[StringTable.LookupString(-1936508847)]);
                                pageCount = Convert.ToInt32(dict[StringTable.LookupString(-1936508864)]);
                                if (document != null)
                                {
                                    RunCommandWithTarget(new ResizeCommand(document, pageCount, sheetCount));
                                }
                            }
                        }
                    }
                    else
                    {
                        ShowWarning(ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537302)), title);
                    }
                }
            }
        }
        catch (Exception e)
        {
            GetLogger().WriteException(this, e);
        }
    }

    private void CloseActiveTab()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage page = documentTabs.SelectedTab as ImagePreviewPage;
                if (page != null)
                {
                    page.FirstPage();
                }
            }
        }
        catch (Exception e)
        {
            GetLogger().WriteException(this, e);
        }
    }

    private void SaveActiveTab()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage page = documentTabs.SelectedTab as ImagePreviewPage;
                if (page != null)
                {
                    page.PreviousPage();
                }
            }
        }
        catch (Exception e)
        {
            GetLogger().WriteException(this, e);
        }
    }

    private void ReloadActiveTab()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage page = documentTabs.SelectedTab as ImagePreviewPage;
                if (page != null)
                {
                    page.NextPage();
                }
            }
        }
        catch (Exception e)
        {
            GetLogger().WriteException(this, e);
        }
    }

    private void PrintActiveTab()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage page = documentTabs.SelectedTab as ImagePreviewPage;
                if (page != null)
                {
                    page.LastPage();
                }
            }
        }
        catch (Exception e)
        {
            GetLogger().WriteException(this, e);
        }
    }

    private void ExportActiveTab()
    {
        try
        {
            if (documentTabs.TabCount > 0)
            {
                ImagePreviewPage page = documentTabs.SelectedTab as ImagePreviewPage;
                if (page != null)
                {
                    page.ToggleLocked();
                }
            }
        }
        catch (Exception e)
        {
            GetLogger().WriteException(this, e);
        }
    }

    private void UpdateStatusBarColor(object sender, HoverArgs e)
    {
        try
        {
            ImagePreviewPage page = sender as ImagePreviewPage;
            if (page != null && documentTabs.TabPages.IndexOf(page) == documentTabs.SelectedIndex)
            {
                if (e == null)
                {
                    secondPanel.Text = string.Empty;
                    firstPanel.Text = string.Empty;
                }
                else
                {
                    Point location = e.GetLocation();
                    Size viewSize = e.GetViewSize();
                    Image image = e.GetImage();
                    Size imageSize = Size.Empty;
                    try
                    {
                        imageSize = image.Size;
                    }
                    catch
                    {
                    }
                    Point pixel = new Point(location.X * imageSize.Width / viewSize.Width, location.Y * imageSize.Height / viewSize.Height);
                    Rectangle bounds = new Rectangle(0, 0, imageSize.Width, imageSize.Height);
                    if (bounds.Contains(pixel))
                    {
                        Color color = ImageUtilities.GetPixelColor(image, pixel.X, pixel.Y);
                        secondPanel.Text = string.Format(StringTable.LookupString(-1936537137), color.A, color.R, color.G, color.B);
                    }
                    else
                    {
                        secondPanel.Text = string.Empty;
                    }
                    firstPanel.Text = pixel.ToString();
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void UpdateStatusBarInfo(object sender, EventArgs e)
    {
        try
        {
            ImagePreviewPage page = sender as ImagePreviewPage;
            if (page != null && documentTabs.TabPages.IndexOf(page) == documentTabs.SelectedIndex)
            {
                ImageDocument document = page.Model();
                colorPanel.Text = string.Format(StringTable.LookupString(-1936537113), document.GetFormattedFileSize());
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void RefreshTabStateOnSelect(object sender, EventArgs e)
    {
        try
        {
            ImagePreviewPage page = sender as ImagePreviewPage;
            if (page != null && documentTabs.TabPages.IndexOf(page) == documentTabs.SelectedIndex)
            {
                RefreshStatusBar();
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void UpdateWindowMenuEntry(object sender, EventArgs e)
    {
        try
        {
            ImagePreviewPage page = sender as ImagePreviewPage;
            if (page != null)
            {
                ImageDocument document = page.Model();
                int index = documentTabs.TabPages.IndexOf(page);
                using (StringWriter sw = new StringWriter())
                {
                    if (index < 10)
                    {
                        sw.Write('&');
                    }
                    sw.Write(StringTable.LookupString(-1936629869), index + 1, document.GetTitle());
                    contextCutItem.MenuItems[index].Text = sw.ToString();
                }
                if (documentTabs.TabPages.IndexOf(page) == documentTabs.SelectedIndex)
                {
                    RefreshStatusBar();
                }
            }
        }
        catch (Exception ex)
        {
            GetLogger().WriteException(this, ex);
        }
    }

    private void OnIdleRefresh(object sender, EventArgs e)
    {
        UpdateStatusText();
    }

    private void RecordRecentFile(string path)
    {
        EntryInfo recentFiles = GetEventSource().GetState();
        recentFiles.Insert(0, path);
        if (closeListener != null)
        {
            closeListener.AddToRecentItems(path);
        }
    }

    private void ForgetRecentFile(string path)
    {
        EntryInfo recentFiles = GetEventSource().GetState();
        recentFiles.Remove(path);
    }

    private void RefreshRecentMenuSafely()
    {
        if (!this.IsDisposed)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(RefreshRecentMenu));
            }
            else
            {
                RefreshRecentMenu();
            }
        }
    }

    private void RefreshRecentMenu()
    {
        try
        {
            GetEventSource().Reset();
        }
        catch (Exception e)
        {
            GetLogger().WriteException(this, e);
        }
    }

    private void RebuildRecentMenus()
    {
        int number = 1;
        clearRecentItem.MenuItems.Clear();
        editContextMenu.MenuItems.Clear();
        EntryInfo recentFiles = GetEventSource().GetState();
        if (recentFiles.Count > 0)
        {
            foreach (string file in recentFiles)
            {
                using (StringWriter sw = new StringWriter())
                {
                    if (number < 10)
                    {
                        sw.Write('&');
                    }
                    sw.Write(StringTable.LookupString(-1936629869), number++, file);
                    MenuItem item = new MenuItem(sw.ToString(), new EventHandler(OpenItemFromMenu));
                    item.Select += new EventHandler(ShowItemNameInStatus);
                    editContextMenu.MenuItems.Add(item);
                }
            }
            clearRecentItem.MergeMenu(editContextMenu);
            clearRecentItem.Enabled = GetDeviceSession().GetDeviceInfo() != AnchorSide.None;
        }
        else
        {
            clearRecentItem.Enabled = false;
        }
    }

    private void AddWindowMenuItem(string title)
    {
        int number = contextCutItem.MenuItems.Count + 1;
        using (StringWriter sw = new StringWriter())
        {
            if (number < 10)
            {
                sw.Write('&');
            }
            sw.Write(StringTable.LookupString(-1936629869), number, title);
            MenuItem item = new MenuItem(sw.ToString(), new EventHandler(OnSelectTabFromMenu));
            item.RadioCheck = true;
            item.Select += new EventHandler(ShowTabToolTipInStatus);
            contextCutItem.MenuItems.Add(item);
        }
    }

    private void RemoveWindowMenuItem(int index)
    {
        contextCutItem.MenuItems.RemoveAt(index);
        for (int i = index; i < contextCutItem.MenuItems.Count; i++)
        {
            using (StringWriter sw = new StringWriter())
            {
                if (i < 9)
                {
                    sw.Write('&');
                }
                sw.Write(StringTable.LookupString(-1936629869), i + 1, documentTabs.TabPages[i + 1].ToolTipText);
                contextCutItem.MenuItems[i].Text = sw.ToString();
            }
        }
    }

    private void ClearWindowMenu()
    {
        contextCutItem.MenuItems.Clear();
    }

    private void ShowOpenLocationDialog()
    {
        try
        {
            using (OpenLocationDialog dialog = new OpenLocationDialog())
            {
                string title = ApplicationUtilities.GetResourceString(resourceBaseName, StringTable.LookupString(-1936537109));
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    IDictionary dict = (IDictionary)dialog.GetContext();
                    bool csa = Convert.ToBoolean(dict[StringTable.LookupString(-1936579488)]);
                    string location = Convert.ToString(dict[StringTable.LookupString(-1936470333)]);

                    if (csa)
                    {
                        MainForm newWindow = new MainForm();
                        GetApplication().Forms.Add(newWindow);
                        newWindow.Show();
                        newWindow.OpenLocation(location, title, false);
                    }
                    else
                    {
                        OpenLocation(location, title, false);
                    }
                }
            }
        }
        catch (Exception e)
        {
            GetLogger().WriteException(this, e);
        }
    }

    private void OpenLocation(string location, string title, bool flag)
    {
        if (location.Length > 0)
        {
            string path;
            IFileSet fileSet = null;
            IImageLoader loader = ContextFactory.CreateLoader();
            Uri uri = ApplicationUtilities.CalculateUri(location);
            if (uri.IsFile)
            {
                fileSet = new ResourceLoader2();
                path = uri.LocalPath;
            }
            else
            {
                fileSet = new FileResource2();
                path = uri.ToString();
            }
            StartCommand(loader, fileSet, path, title, true, flag);
        }
    }
}

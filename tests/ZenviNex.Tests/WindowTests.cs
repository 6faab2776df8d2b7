using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviNex;

/// <summary>
/// The jobs behind the browse, find, options, recent-files and image-information windows. The
/// user's data folder is moved to a temp folder (XDG_DATA_HOME), and the sections these tests
/// cache in the application context are dropped before and after each test.
/// </summary>
[Collection("user folders")]
public class WindowTests : IDisposable
{
    readonly TempFolder home = new TempFolder();
    readonly string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

    public WindowTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", home.Path);
        DropCachedSections();
    }

    public void Dispose()
    {
        DropCachedSections();
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
        home.Dispose();
    }

    static void DropCachedSections()
    {
        AppBootstrap.GetInstance().Context.Remove("application");
        AppBootstrap.GetInstance().Context.Remove("RecentFiles");
    }

    [Fact]
    public void OptionsSetThroughTheStoreAreHeardSavedAndReadBack()
    {
        // As ShowOptions does: the dialog edits a clone, which is then set in the store.
        IOptionsSettingsStore store = ConfigurationFactory.GetInstance();
        OptionsDto options = store.GetOptions().Clone();
        options.ToolBarIconSize = 1;
        options.RecentFileCount = 4;
        options.UICulture = "de";
        Assert.Equal(0, store.GetOptions().ToolBarIconSize);

        OptionsDto heard = null;
        OptionsChangedHandler listener = (sender, e) => heard = e.GetOptions();
        store.AddOptionsListener(listener);
        try
        {
            store.SetOptions(options);
        }
        finally
        {
            store.RemoveOptionsListener(listener);
        }
        Assert.Same(options, heard);

        // With the cached settings dropped, the store reads its file again.
        DropCachedSections();
        OptionsDto read = store.GetOptions();
        Assert.NotSame(options, read);
        Assert.Equal(1, read.ToolBarIconSize);
        Assert.Equal(4, read.RecentFileCount);
        Assert.Equal("de", read.UICulture);
    }

    [Fact]
    public void RecentFilesKeepTheNewestFirstOnceEachUpToTheOptionsLimit()
    {
        IOptionsSettingsStore store = ConfigurationFactory.GetInstance();
        OptionsDto options = store.GetOptions().Clone();
        options.RecentFileCount = 3;
        store.SetOptions(options);

        IEventSource recent = new RecentFilesManager();
        EntryInfo files = recent.GetState();
        foreach (string name in new[] { "/a.png", "/b.png", "/c.png", "/d.png", "/b.png" })
        {
            files.Insert(0, name);
        }
        recent.SetState(files);
        Assert.True(File.Exists(Path.Combine(home.Path, "ZenviNex", "ZenviNex", "1.0.0", "RecentFiles.xml")));

        // A new manager reads the saved list back in its order.
        AppBootstrap.GetInstance().Context.Remove("RecentFiles");
        IEventSource other = new RecentFilesManager();
        Assert.Equal(new[] { "/b.png", "/d.png", "/c.png" }, other.GetState().Cast<string>());

        // A smaller limit in the options drops the oldest, and the shorter list is saved.
        options = options.Clone();
        options.RecentFileCount = 2;
        store.SetOptions(options);
        Assert.Equal(new[] { "/b.png", "/d.png" }, other.GetState().Cast<string>());
        AppBootstrap.GetInstance().Context.Remove("RecentFiles");
        Assert.Equal(new[] { "/b.png", "/d.png" }, new RecentFilesManager().GetState().Cast<string>());
    }

    [Fact]
    public void TheSortStateOrdersTheRowsByAColumnInBothDirections()
    {
        // As the browse window sorts a size column: the list's sorter is its sort state, which
        // compares that column through the numeric comparer.
        var list = new ListView();
        // Mono's list sorts only once it has a window.
        list.CreateControl();
        foreach (var row in new[] { new[] { "b.png", "10" }, new[] { "a.png", "9" }, new[] { "c.png", "100" } })
        {
            list.Items.Add(new ListViewItem(row));
        }
        var state = new PreviewProvider(1, SortOrder.Ascending);
        state.SetComparer(ColumnComparers.Numeric);
        list.Sorting = SortOrder.Ascending;
        list.ListViewItemSorter = state;
        Assert.Equal(new[] { "a.png", "b.png", "c.png" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

        list.Sorting = SortOrder.Descending;
        state.SetOrder(SortOrder.Descending);
        list.Sort();
        Assert.Equal(new[] { "c.png", "b.png", "a.png" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

        // By name, as text.
        state.SetColumn(0);
        state.SetComparer(System.Collections.Comparer.Default);
        list.Sort();
        Assert.Equal(new[] { "c.png", "b.png", "a.png" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
        list.Sorting = SortOrder.Ascending;
        state.SetOrder(SortOrder.Ascending);
        list.Sort();
        Assert.Equal(new[] { "a.png", "b.png", "c.png" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
    }

    [Fact]
    public void TheInformationWindowBuildsOneTabAStreamGroupAndAMetadataFamily()
    {
        // The window's designer code reads hidden keys, so the form is taken without it and given
        // the controls that building the tabs uses.
        var form = (ImageInfoForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ImageInfoForm));
        GC.SuppressFinalize(form);
        var data = new ImageInfoDataSet();
        var tabs = new TabControl();
        SetField(form, "imageInfoDataSet", data);
        SetField(form, "tabControl", tabs);
        SetField(form, "mediaProperties", new DataGridTableStyle());

        // As an FFmpeg file fills it: the format (no stream, group -1), then a video and an audio
        // stream, each a Media row whose group is the stream's index; and an EXIF tag.
        data.MediaProperties.AddMediaPropertiesRow((int)MediaInfoType.Media, -1, "Media", "AVI");
        data.MediaProperties.AddMediaPropertiesRow((int)MediaInfoType.Media, 0, "Video", "320x240");
        data.MediaProperties.AddMediaPropertiesRow((int)MediaInfoType.Media, 1, "Audio", "PCM");
        data.ImageMetadata.AddImageMetadataRow(0x010F, 1, "Make", "Make", "Camera", (int)MetadataModel.Exif);

        var load = System.Threading.Tasks.Task.Run(() => typeof(ImageInfoForm)
            .GetMethod("LoadImageData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(form, null));
        Assert.True(load.Wait(TimeSpan.FromSeconds(20)), "the tab building does not end");
        Assert.Equal(new[] { "Media", "Media", "Media", "Exif" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
    }

    static void SetField(object target, string name, object value)
    {
        target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(target, value);
    }
}

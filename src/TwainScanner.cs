/*
 * Presents a TWAIN-style acquisition source as an IFileSet, so a browsing UI can list, open and
 * navigate a scanner or camera source like a set of items. The members share one MessageProcessor,
 * which GetSourceManager creates on first use; its image events go to the registered session
 * listeners. Opening, listing and applying first compare the processor's selected source name with
 * sourceName and call SelectSource when they differ. Opening also installs an application message
 * filter whose primary and secondary listeners route session failures and messages back through
 * this instance. Refresh and Dispose remove the filter and the processor, so the next use builds
 * them again.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZenviNex.TwainLib;

internal sealed class TwainScanner : IFileSet, IDisposable
{
	/// <summary>
	/// Holds one string-table entry, built once by the static constructor; GetFileNames hands the
	/// same array instance to every caller.
	/// </summary>
	private static readonly string[] fileNames;

	/// <summary>
	/// Optional enclosing set. GetSubset returns it when no path is set, and ReleaseResources
	/// disposes it with this instance.
	/// </summary>
	private readonly IFileSet parent;

	/// <summary>
	/// Null means no source is chosen yet; SelectSource then stores whatever name the processor
	/// reports after DisableSource succeeds.
	/// </summary>
	private string sourceName;

	/// <summary>
	/// Navigation position inside the source. Null means the top level, where CollectFileItems
	/// falls back to a string-table default path.
	/// </summary>
	private string currentPath;

	private MessageFilter messageFilter;

	/// <summary>
	/// Null until GetSourceManager first runs and again after CloseSession, which makes the next
	/// call build and open a fresh processor.
	/// </summary>
	private MessageProcessor sourceManager;

	private readonly IntPtr windowHandle;

	private readonly string appName;

	private readonly string organization;

	private readonly string productFamily;

	private readonly string productName;

	/// <summary>
	/// Parsed with System.Version in GetSourceManager, so it must be text with two to four numeric
	/// parts, for example "2.3".
	/// </summary>
	private readonly string versionInfo;

	private bool disposed;

	private SessionEventHandler sessionHandler;

	private EventHandler messageHandler;

	private EventHandler sessionClosedHandler;

	/// <summary>
	/// Starts as FILE. SelectSource switches it to NATIVE when the selected source does not list
	/// the current mode.
	/// </summary>
	private TwXfermechType transferMode = TwXfermechType.FILE;

	public TwainScanner()
	{
	}

	public TwainScanner(IntPtr windowHandle, string appName, string organization, string productFamily, string strProductName, string strVersionInfo)
	{
		this.windowHandle = windowHandle;
		this.appName = appName;
		this.organization = organization;
		this.productFamily = productFamily;
		this.productName = strProductName;
		this.versionInfo = strVersionInfo;
	}

	/// <summary>
	/// The source is chosen up front here, so SelectSource picks it by name instead of reading the
	/// name from the processor.
	/// </summary>
	public TwainScanner(IntPtr windowHandle, string appName, string organization, string productFamily, string strProductName, string strVersionInfo, string dataSource)
	{
		this.windowHandle = windowHandle;
		this.appName = appName;
		this.organization = organization;
		this.productFamily = productFamily;
		this.productName = strProductName;
		this.versionInfo = strVersionInfo;
		this.sourceName = dataSource;
	}

	public TwainScanner(IFileSet parent, IntPtr windowHandle, string appName, string organization, string productFamily, string strProductName, string strVersionInfo, string dataSource)
	{
		this.parent = parent;
		this.windowHandle = windowHandle;
		this.appName = appName;
		this.organization = organization;
		this.productFamily = productFamily;
		this.productName = strProductName;
		this.versionInfo = strVersionInfo;
		this.sourceName = dataSource;
	}

	static TwainScanner()
	{
		string[] text = new string[] { StringTable.LookupString(-1936661973) };
		TwainScanner.fileNames = text;
	}

	/// <summary>
	/// Passes false so that the processor, filter and parent are not touched during finalization;
	/// only the disposed flag is set.
	/// </summary>
	~TwainScanner()
	{
		this.ReleaseResources(false);
	}

	/// <summary>
	/// Synchronized locks the instance, so concurrent add and remove calls cannot lose a delegate;
	/// combining with a null list yields the new delegate alone.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSessionListener(SessionEventHandler value)
	{
		this.sessionHandler = (SessionEventHandler)Delegate.Combine(this.sessionHandler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSessionListener(SessionEventHandler value)
	{
		this.sessionHandler = (SessionEventHandler)Delegate.Remove(this.sessionHandler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddMessageHandler(EventHandler value)
	{
		this.messageHandler = (EventHandler)Delegate.Combine(this.messageHandler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveMessageHandler(EventHandler value)
	{
		this.messageHandler = (EventHandler)Delegate.Remove(this.messageHandler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSessionClosedHandler(EventHandler value)
	{
		this.sessionClosedHandler = (EventHandler)Delegate.Combine(this.sessionClosedHandler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSessionClosedHandler(EventHandler value)
	{
		this.sessionClosedHandler = (EventHandler)Delegate.Remove(this.sessionClosedHandler, value);
	}

	/// <summary>
	/// Builds the processor lazily from the stored settings. For a versionInfo of "2.3" it passes 2
	/// and 3 as major and minor. The source is opened before OnDataReceived is attached, and the
	/// processor is reused until CloseSession clears it.
	/// </summary>
	public MessageProcessor GetSourceManager()
	{
		if (this.sourceManager == null)
		{
			Version version = new Version(this.versionInfo);
			this.sourceManager = new MessageProcessor(this.windowHandle, this.appName, this.organization, this.productFamily, this.productName, version.Major, version.Minor);
			this.sourceManager.OpenSource();
			this.sourceManager.AddImageHandler(new SelectionEventHandler(this.OnDataReceived));
		}
		return this.sourceManager;
	}

	/// <summary>
	/// Installs the message filter only when none is present, then configures the scan with the
	/// current transferMode and an empty rectangle. If configuration fails, the filter is removed
	/// again and false is returned.
	/// </summary>
	private bool EnableSource()
	{
		if (this.messageFilter == null)
		{
			this.messageFilter = new MessageFilter(this);
			this.messageFilter.AddPrimaryListener(new ValueEventHandler(this.HandleSessionFailure));
			this.messageFilter.AddSecondaryListener(new ValueEventHandler(this.HandleMessage));
			Application.AddMessageFilter(this.messageFilter);
		}
		if (!this.GetSourceManager().ConfigureScan(true, this.transferMode, RectangleF.Empty))
		{
			this.RemoveMessageFilter();
			return false;
		}
		return true;
	}

	/// <summary>
	/// The new delegates match the registered ones because delegate equality compares target and
	/// method. Clearing the field lets the next EnableSource build a new filter.
	/// </summary>
	private void RemoveMessageFilter()
	{
		if (this.messageFilter != null)
		{
			Application.RemoveMessageFilter(this.messageFilter);
			this.messageFilter.RemoveSecondaryListener(new ValueEventHandler(this.HandleMessage));
			this.messageFilter.RemovePrimaryListener(new ValueEventHandler(this.HandleSessionFailure));
			this.messageFilter = null;
		}
	}

	/// <summary>
	/// The filter is removed first so no further messages are routed here. Then the payload's
	/// source is closed and the session-closed listeners get the same event args.
	/// </summary>
	protected void HandleSessionFailure(object sender, PayloadEventArgs e)
	{
		this.RemoveMessageFilter();
		e.GetPayload().CloseSource();
		if (this.sessionClosedHandler != null)
		{
			this.sessionClosedHandler(this, e);
		}
	}

	protected void HandleMessage(object sender, PayloadEventArgs e)
	{
		if (this.messageHandler != null)
		{
			this.messageHandler(this, e);
		}
	}

	/// <summary>
	/// Hands the transfer to the processor passed in, not to this instance's own sourceManager.
	/// </summary>
	public void ListItems(MessageProcessor manager, int level, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
	{
		IList items = manager.TransferImages(loader);
	}

	/// <summary>
	/// Relays the processor's image event to the session listeners, with this instance as the
	/// sender.
	/// </summary>
	protected void OnDataReceived(MessageProcessor sender, KeyValueEventArgs args)
	{
		if (this.sessionHandler != null)
		{
			this.sessionHandler(this, args);
		}
	}

	/// <summary>
	/// Reselects when the processor reports a different name or none. For example, with sourceName
	/// "A" and the processor on "B", SelectSource picks "A" and then EnableSource configures the
	/// scan.
	/// </summary>
	public bool TryOpenItem(NameIndexPair item)
	{
		string selected = this.GetSourceManager().GetSourceName();
		if (selected != this.sourceName || selected == null)
		{
			if (!this.SelectSource())
			{
				return false;
			}
		}
		return this.EnableSource();
	}

	/// <summary>
	/// With no stored name, it needs DisableSource to succeed and then keeps the name the processor
	/// reports. Otherwise it selects the stored name directly. Either way it then checks the
	/// transfer mode and may fall back to NATIVE.
	/// </summary>
	private bool SelectSource()
	{
		if (this.sourceName == null)
		{
			if (!this.GetSourceManager().DisableSource())
			{
				return false;
			}
			this.sourceName = this.GetSourceManager().GetSourceName();
		}
		else
		{
			this.GetSourceManager().SelectSource(this.sourceName);
		}
		if (!this.IsTransferModeSupported())
		{
			this.transferMode = TwXfermechType.NATIVE;
		}
		return true;
	}

	/// <summary>
	/// A linear search through the modes the source reports. A null list counts as unsupported,
	/// which makes SelectSource fall back to NATIVE.
	/// </summary>
	protected bool IsTransferModeSupported()
	{
		TwXfermechType[] modes = this.GetSourceManager().GetXferMechanisms();
		if (modes != null)
		{
			foreach (TwXfermechType mode in modes)
			{
				if (this.transferMode == mode)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns null when source selection fails, and otherwise the filtered listing of the current
	/// path.
	/// </summary>
	public ICollection GetMatching(string[] patterns)
	{
		string selected = this.GetSourceManager().GetSourceName();
		if (selected != this.sourceName || selected == null)
		{
			if (!this.SelectSource())
			{
				return null;
			}
		}
		return this.CollectFileItems(patterns);
	}

	/// <summary>
	/// Asks the processor for the records under the current or default path. A null answer returns
	/// null rather than an empty list. Each record becomes a pair of its AlternateFileName and
	/// Flags, with Flags read as FileItemType bits.
	/// </summary>
	protected ICollection CollectFileItems(string[] patterns)
	{
		IList fileItems = null;
		string path = this.currentPath;
		if (path == null)
		{
			path = StringTable.LookupString(-1936486088);
		}
		NativeFileRecord record = new NativeFileRecord(path);
		ICollection records = this.GetSourceManager().GetCapabilityValues(ref record);
		if (records != null)
		{
			fileItems = new ArrayList();
			foreach (NativeFileRecord entry in records)
			{
				NameIndexPair fileItemInfo = new NameIndexPair(entry.AlternateFileName, entry.Flags);
				FileItemType fileItemType = (FileItemType)Enum.ToObject(typeof(FileItemType), fileItemInfo.Index);
				// Only items carrying the Image bit are tested against the patterns; every other
				// item is kept regardless of the patterns.
				if ((fileItemType & FileItemType.Image) == FileItemType.Image)
				{
					if (patterns == null)
					{
						fileItems.Add(fileItemInfo);
					}
					else if (FileUtilities.ContainsPatternMatch(fileItemInfo.Name, patterns))
					{
						fileItems.Add(fileItemInfo);
					}
				}
				else
				{
					fileItems.Add(fileItemInfo);
				}
			}
		}
		return fileItems;
	}

	public string GetPathOf(object item)
	{
		NameIndexPair fileItemInfo = item as NameIndexPair;
		if (fileItemInfo == null)
		{
			return null;
		}
		if (fileItemInfo.Name == null)
			return null;

		// Trailing slashes are trimmed so GetFileName yields the last segment, for example
		// "dir/sub/" gives "sub".
		return System.IO.Path.GetFileName(fileItemInfo.Name.TrimEnd('/'));
	}

	/// <summary>
	/// Writes sourceName followed by the item name through a string-table format. Without a source
	/// name it writes the item name alone, and it returns an empty string when both are absent.
	/// </summary>
	public string GetNameOf(object item)
	{
		NameIndexPair fileItemInfo = item as NameIndexPair;
		using (StringWriter stringWriter = new StringWriter())
		{
			if (this.sourceName != null)
			{
				stringWriter.Write(this.sourceName);
				if (fileItemInfo != null)
				{
					stringWriter.Write(StringTable.LookupString(-1936497281), fileItemInfo.Name);
				}
			}
			else if (fileItemInfo != null)
			{
				stringWriter.Write(fileItemInfo.Name);
			}
			return stringWriter.ToString();
		}
	}

	/// <summary>
	/// Maps item kinds to fixed integer codes: 15 for non-pair input, 33 for container kinds, 20
	/// for camera kinds and 2 for Image. The switch matches exact values, so Image combined with
	/// another bit falls through to FileUtilities by name.
	/// </summary>
	public int GetIndexOf(object item)
	{
		NameIndexPair fileItemInfo = item as NameIndexPair;
		if (fileItemInfo == null)
		{
			return 15;
		}
		FileItemType fileItemType = (FileItemType)Enum.ToObject(typeof(FileItemType), fileItemInfo.Index);
		switch (fileItemType)
		{
			case FileItemType.Domain:
			case FileItemType.Host:
			case FileItemType.Directory:
			{
				return 33;
			}
			case FileItemType.Camera:
			case FileItemType.CameraTop:
			case FileItemType.CameraBottom:
			case FileItemType.CameraPreview:
			{
				return 20;
			}
			case FileItemType.Image:
			{
				return 2;
			}
			default:
			{
				return FileUtilities.GetFileKind(fileItemInfo.Name);
			}
		}
	}

	/// <summary>
	/// Returns the enum's text for the Index value, or null for input that is not a NameIndexPair.
	/// </summary>
	public string GetKeyOf(object item)
	{
		NameIndexPair fileItemInfo = item as NameIndexPair;
		if (fileItemInfo == null)
		{
			return null;
		}
		FileItemType fileItemType = (FileItemType)Enum.ToObject(typeof(FileItemType), fileItemInfo.Index);
		return fileItemType.ToString();
	}

	/// <summary>
	/// Returns TryOpenItem's bool boxed as an object.
	/// </summary>
	public object Query(object item, int index, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		NameIndexPair fileItemInfo = item as NameIndexPair;
		return this.TryOpenItem(fileItemInfo);
	}

	public object GetSource()
	{
		return this.currentPath;
	}

	public string GetCurrentPath()
	{
		return this.currentPath;
	}

	public void SetCurrentPath(string path)
	{
		this.currentPath = path;
	}

	/// <summary>
	/// At the top level it returns the parent, which may be null. Otherwise it resolves currentPath
	/// against a string-table record. On success it moves to the record's AlternateFileName, on
	/// failure it resets to the top level, and in both cases it returns this instance.
	/// </summary>
	public IFileSet GetSubset()
	{
		if (this.currentPath == null)
		{
			return this.parent;
		}
		NativeFileRecord bb = new NativeFileRecord(this.currentPath);
		NativeFileRecord bc = new NativeFileRecord(StringTable.LookupString(-1936371512));
		if (this.GetSourceManager().SetCapabilityPair(ref bb, ref bc))
		{
			this.currentPath = bc.AlternateFileName;
		}
		else
		{
			this.currentPath = null;
		}
		return this;
	}

	/// <summary>
	/// True when a path is set or a parent exists.
	/// </summary>
	public bool IsEmpty()
	{
		if (this.currentPath != null)
		{
			return true;
		}
		return this.parent != null;
	}

	/// <summary>
	/// Container kinds move currentPath to the item's name and return this instance. Other kinds,
	/// or non-pair input, return null and leave the path unchanged.
	/// </summary>
	public IFileSet Filter(object filter, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		NameIndexPair fileItemInfo = filter as NameIndexPair;
		if (fileItemInfo == null)
		{
			return null;
		}
		IFileSet result = null;
		FileItemType fileItemType = (FileItemType)Enum.ToObject(typeof(FileItemType), fileItemInfo.Index);
		switch (fileItemType)
		{
			case FileItemType.Domain:
			case FileItemType.Host:
			case FileItemType.Directory:
				this.currentPath = fileItemInfo.Name;
				result = this;
				break;
		}
		return result;
	}

	/// <summary>
	/// Performs the same source check as TryOpenItem, then enables the source.
	/// </summary>
	public bool TryApply(ICollection items, string target, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		string selected = this.GetSourceManager().GetSourceName();
		if (selected != this.sourceName || selected == null)
		{
			if (!this.SelectSource())
			{
				return false;
			}
		}
		this.EnableSource();
		return true;
	}

	public string[] GetFileNames()
	{
		return TwainScanner.fileNames;
	}

	/// <summary>
	/// Holds one entry, keyed by the same string-table entry that fills fileNames, with GetKeyOf's
	/// result as the value.
	/// </summary>
	public IDictionary GetProperties(object item)
	{
		if (item == null)
		{
			return null;
		}
		IDictionary properties = new Hashtable();
		properties[StringTable.LookupString(-1936661973)] = this.GetKeyOf(item);
		return properties;
	}

	/// <summary>
	/// The disposed flag makes repeated calls do nothing. The session and parent are torn down only
	/// on the disposing path.
	/// </summary>
	private void ReleaseResources(bool disposing)
	{
		if (!this.disposed)
		{
			if (disposing)
			{
				this.CloseSession();
				if (this.parent != null)
				{
					this.parent.Dispose();
				}
			}
			this.disposed = true;
		}
	}

	/// <summary>
	/// Removes the filter before the processor goes, unhooks the image handler, then disposes and
	/// clears the processor so GetSourceManager rebuilds it.
	/// </summary>
	private void CloseSession()
	{
		this.RemoveMessageFilter();
		if (this.sourceManager != null)
		{
			this.sourceManager.RemoveImageHandler(new SelectionEventHandler(this.OnDataReceived));
			this.sourceManager.Dispose();
			this.sourceManager = null;
		}
	}

	/// <summary>
	/// Leaves the instance usable, because disposed is not set; the next use reopens the source.
	/// </summary>
	public void Refresh()
	{
		this.CloseSession();
	}

	public void Dispose()
	{
		this.ReleaseResources(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Returns a string that represents the current selected data source name.
	/// </summary>
	/// <returns>
	/// A string that represents the current selected data source name.
	/// </returns>
	public override string ToString()
	{
		// Without a path it returns sourceName alone, which may be null. Otherwise it formats the
		// source name and path with a string-table pattern.
		if (this.currentPath == null)
			return this.sourceName;
		return string.Format(StringTable.LookupString(-1936661847), this.sourceName, this.currentPath);
	}

	public string GetRootPath()
	{
		return StringTable.LookupString(-1936371503);
	}

	public object GetOwner()
	{
		return null;
	}

	public int GetCount()
	{
		return 7;
	}

	public string GetSourceName()
	{
		return this.sourceName;
	}

	/// <summary>
	/// Gets the transfer method used for image acquisition.
	/// </summary>
	/// <value>The transfer method.</value>
	public TwXfermechType GetTransferMode()
	{
		return this.transferMode;
	}

	/// <summary>
	/// Sets the transfer method used for image acquisition.
	/// </summary>
	/// <value>The transfer method.</value>
	public void SetTransferMode(TwXfermechType mode)
	{
		// Takes effect at the next EnableSource, although a later SelectSource may replace it with
		// NATIVE.
		this.transferMode = mode;
	}
}

using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Represents an entry of the local file system.
/// </summary>
internal abstract class FileSystemEntry : IFileSet, IDisposable
{
	#region Implementation
	/// <summary>
	/// Extensions routed to ResourceParser.OpenBinaryImage in CreateHandler. They are tested only
	/// after ImageTypes.SupportedExtensions, so any extension in both lists opens as a document.
	/// </summary>
	public static readonly string[] SupportedExtensions = {
		StringTable.LookupString(-1936390745), StringTable.LookupString(-1936390742), StringTable.LookupString(-1936390735),
		StringTable.LookupString(-1936391612), StringTable.LookupString(-1936391605), StringTable.LookupString(-1936391586),
		StringTable.LookupString(-1936391579), StringTable.LookupString(-1936391576), StringTable.LookupString(-1936391553),
		StringTable.LookupString(-1936391665), StringTable.LookupString(-1936391662), StringTable.LookupString(-1936391656),
		StringTable.LookupString(-1936391634), StringTable.LookupString(-1936391627), StringTable.LookupString(-1936391624),
		StringTable.LookupString(-1936391473), StringTable.LookupString(-1936391470), StringTable.LookupString(-1936391463),
		StringTable.LookupString(-1936391444), StringTable.LookupString(-1936391428), StringTable.LookupString(-1936391549),
		StringTable.LookupString(-1936391530), StringTable.LookupString(-1936391523), StringTable.LookupString(-1936391520),
		StringTable.LookupString(-1936391497), StringTable.LookupString(-1936391494), StringTable.LookupString(-1936391359),
		StringTable.LookupString(-1936391340), StringTable.LookupString(-1936391333), StringTable.LookupString(-1936391314),
		StringTable.LookupString(-1936391307), StringTable.LookupString(-1936391304), StringTable.LookupString(-1936391409),
		StringTable.LookupString(-1936391406), StringTable.LookupString(-1936391399), StringTable.LookupString(-1936391377),
		StringTable.LookupString(-1936391374), StringTable.LookupString(-1936391367), StringTable.LookupString(-1936391220),
		StringTable.LookupString(-1936391213), StringTable.LookupString(-1936391194), StringTable.LookupString(-1936391187),
		StringTable.LookupString(-1936391184), StringTable.LookupString(-1936391289), StringTable.LookupString(-1936391286),
		StringTable.LookupString(-1936391279), StringTable.LookupString(-1936391260), StringTable.LookupString(-1936391253),
		StringTable.LookupString(-1936391234), StringTable.LookupString(-1936392123), StringTable.LookupString(-1936392120),
		StringTable.LookupString(-1936392097), StringTable.LookupString(-1936392094), StringTable.LookupString(-1936392087)
	};
	/// <summary>
	/// These use the same lookups as the keys GetProperties writes, so the names returned by
	/// GetFileNames line up with the property dictionary.
	/// </summary>
	private static readonly string[] names = new string[] {
		StringTable.LookupString(-1936661973), StringTable.LookupString(-1936600886), StringTable.LookupString(-1936661635),
		StringTable.LookupString(-1936661817), StringTable.LookupString(-1936661745), StringTable.LookupString(-1936661734)
	};
	/// <summary>
	/// Path of the entry
	/// </summary>
	protected string FilePath;
	private bool disposed;
	private SessionEventHandler handler;

	/// <summary>
	/// Loads the item found at the given path.
	/// </summary>
	protected abstract object Execute(string path, int index, IImageLoader loader, ItemCallback callback, ProcessCallback progress);

	/// <summary>
	/// Create a new entry.
	/// </summary>
	protected FileSystemEntry()
	{
	}

	/// <summary>
	/// Create a new entry.
	/// </summary>
	/// <param name="tag">Path of the entry.</param>
	protected FileSystemEntry(string tag)
	{
		FilePath = tag;
	}

	/// <summary>
	/// The finalizer passes false, so OnRelease is never run from the finalizer thread.
	/// </summary>
	~FileSystemEntry()
	{
		Dispose(false);
	}

	/// <summary>
	/// Synchronized locks on this instance, so adding and removing listeners cannot interleave and
	/// lose a delegate.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSessionListener(SessionEventHandler value)
	{
		handler = (SessionEventHandler)Delegate.Combine(handler, value);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSessionListener(SessionEventHandler value)
	{
		handler = (SessionEventHandler)Delegate.Remove(handler, value);
	}

	#region properties
	/// <summary>Returns the full path.</summary>
	public object GetSource()
	{
		return FilePath;
	}

	public string GetFilePath()
	{
		return FilePath;
	}

	public void SetFilePath(string value)
	{
		FilePath = value;
	}

	/// <summary>Returns this entry moved to its parent directory, or null if it has no path.</summary>
	public IFileSet GetSubset()
	{
		// This moves the current entry rather than creating a new one, so callers holding this
		// object see the new path.
		return ResolveParent();
	}

	public bool IsEmpty()
	{
		return FilePath != null;
	}

	public string GetRootPath()
	{
		// This is a fixed value and does not depend on FilePath.
		return StringTable.LookupString(-1936390781);
	}

	public object GetOwner()
	{
		return null;
	}

	public int GetCount()
	{
		return 0;
	}

	public string[] GetFileNames()
	{
		return names;
	}
	#endregion

	/// <summary>
	/// Returns all items matching the given patterns.
	/// </summary>
	public ICollection GetMatching(string[] Collection)
	{
		return CollectEntries(Collection);
	}

	/// <summary>Returns the name of the item found.</summary>
	///<param name="item">Item of the entry.</param>
	/// <returns>Name of the item.</returns>
	public string GetPathOf(object item)
	{
		if (item == null)
			return Path.GetFileName(FilePath);
		var name = GetNameOf(item);
		var isRoot = Directory.GetDirectoryRoot(name);
		// Path.GetFileName of a drive root such as C:\ is empty, so a root is returned whole.
		return isRoot == name ? isRoot : Path.GetFileName(name);
	}

	/// <summary>
	/// Returns the full path of the item.
	/// </summary>
	/// <param name="item">Items.</param>
	/// <returns>Full path.</returns>
	public string GetNameOf(object item)
	{
		return CombinePath(FilePath, (string)item);
	}

	/// <summary>
	/// Returns the item system icon
	/// </summary>
	///<param name="item">Item of the entry.</param>
	/// <returns>Icon of the item.</returns>
	public int GetIndexOf(object item)
	{
		string name = GetNameOf(item);
		DirectoryInfo info = new DirectoryInfo(name);
		// The root check comes before the Exists check because a drive root also exists as a
		// directory and needs its own index.
		if (Directory.GetDirectoryRoot(name) == name)
			return 34;
		// Any other existing folder gets the folder index. Everything else gets an index from the
		// file kind.
		if (info.Exists) return 33;
		return FileUtilities.GetFileKind(name);
	}

	/// <summary>
	/// Returns the display path of the file or item.
	/// </summary>
	/// <returns>Full path.</returns>
	public string GetKeyOf(object item)
	{
		if (item == null)
			return null;
		return FileUtilities.GetShellDisplayName((string)item, false);
	}

	/// <summary>
	/// Loads the item and notifies the listeners.
	/// </summary>
	public object Query(object item, int index, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
	{
		// The result is returned whether or not any listener is attached. Listeners receive the
		// requested item together with what it produced.
		object result = Execute((string)item, index, loader, callback, progress);
		if (handler != null)
			handler(this, new KeyValueEventArgs(item, result));
		return result;
	}

	public IFileSet Filter(object item, ItemCallback callback, ProcessCallback progress)
	{
		return CreateHandler(item, callback, progress);
	}

	/// <summary>
	/// Copies the given items into the target folder.
	/// </summary>
	public bool TryApply(ICollection items, string target, ItemCallback callback, ProcessCallback progress)
	{
		// Directories are collected first and copied before any file. A path that is not found as
		// either is skipped silently.
		StringCollection directories = new StringCollection();
		StringCollection files = new StringCollection();
		foreach (string item in items)
		{
			string vfile = CombinePath(FilePath, item);
			if (Directory.Exists(vfile))
				directories.Add(vfile);
			if (File.Exists(vfile))
				files.Add(vfile);
		}
		bool cancel = false;
		foreach (string directory in directories)
		{
			bool copy = true;
			string destination = CombinePath(target, Path.GetFileName(directory));
			if (callback != null)
			{
				FileEventArgs args = new FileEventArgs(destination, true);
				// The callback can decline this folder, which leaves copy false, and it can ask to
				// stop. A stop takes effect only after this folder is handled.
				callback(args);
				copy = args.ShouldContinue();
				cancel = args.Cancel;
			}
			if (copy && !FileUtilities.CopyDirectoryWithProgress(directory, destination, callback, progress))
				return false;
			if (cancel)
				return false;
		}
		foreach (string file in files)
		{
			string destination = CombinePath(target, Path.GetFileName(file));
			// Files are not offered to the callback here, so they cannot be skipped one by one at
			// this level.
			if (!FileUtilities.CopyFileWithProgress(file, destination, callback, progress))
				return false;
		}
		return true;
	}

	/// <summary>
	/// Retrieve the properties of the item.
	/// </summary>
	/// <param name="item">Item of the entry.</param>
	/// <returns>Returns the properties in a Hashtable.</returns>
	public IDictionary GetProperties(object item)
	{
		if (item == null)
			return null;
		string name = GetNameOf(item);
		DirectoryInfo Fs = new DirectoryInfo(name); IDictionary properties;
		// The directory is checked first. Only files get a size entry, formatted with the
		// looked-up format string.
		if (Fs.Exists)
		{
			properties = new Hashtable();
			properties[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(Fs.FullName, false);
			properties[StringTable.LookupString(-1936661635)] = Fs.CreationTime;
			properties[StringTable.LookupString(-1936661817)] = Fs.LastWriteTime;
			properties[StringTable.LookupString(-1936661745)] = Fs.LastAccessTime;
			// Attributes are added only when at least one flag is set.
			if (Fs.Attributes != 0)
				properties[StringTable.LookupString(-1936661734)] = Fs.Attributes;

			return properties;
		}
		FileInfo info = new FileInfo(name);
		if (info.Exists)
		{
			properties = new Hashtable();
			properties[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(info.FullName, false);
			properties[StringTable.LookupString(-1936600886)] = info.Length.ToString(StringTable.LookupString(-1936661954));
			properties[StringTable.LookupString(-1936661635)] = info.CreationTime;
			properties[StringTable.LookupString(-1936661817)] = info.LastWriteTime;
			properties[StringTable.LookupString(-1936661745)] = info.LastAccessTime;
			if (info.Attributes != 0)
				properties[StringTable.LookupString(-1936661734)] = info.Attributes;

			return properties;
		}

		//Root directory of a drive
		if (Directory.GetDirectoryRoot(name) == name)
		{
			properties = new Hashtable();
			properties[StringTable.LookupString(-1936661973)] = FileUtilities.GetShellDisplayName(info.FullName, false);
			return properties;
		}
		return null;
	}

	/// <summary>
	/// Updates this item.
	/// </summary>
	public void Refresh()
	{
		// Refresh runs the same release hook as Dispose but does not mark the entry as disposed.
		OnRelease();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Returns this item full path.
	/// </summary>
	/// <returns>Full path.</returns>
	public override string ToString()
	{
		return FilePath;
	}

	protected static string CombinePath(string basePath, string item)
	{
		// A null base returns the item unchanged, which lets drive roots act as full paths while
		// no folder is open.
		if (basePath == null)
			return item;
		if (item == null)
			return basePath;
		return Path.Combine(basePath, item);
	}

	/// <summary>Moves this entry to its parent directory; returns null if it has no path.</summary>
	protected virtual IFileSet ResolveParent()
	{
		if (FilePath == null)
			return null;
		// At a drive root GetParent returns null. FilePath then becomes null, and the next listing
		// shows the logical drives.
		DirectoryInfo dinfo = Directory.GetParent(FilePath);
		if (dinfo == null)
			FilePath = null;
		else
			FilePath = dinfo.FullName;
		return this;
	}

	protected virtual IFileSet CreateHandler(object item, ItemCallback callback, ProcessCallback progress)
	{
		IFileSet vItem = null;
		string vfile = GetNameOf(item);

		// Folders are opened in place by retargeting this entry. Every other match creates a child
		// entry that keeps this entry as its parent.
		if (Directory.Exists(vfile))
		{
			FilePath = vfile;
			vItem = this;
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, ImageTypes.SupportedExtensions))
		{
			vItem = new NewDocument(this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, SupportedExtensions))
		{
			vItem = ResourceParser.OpenBinaryImage(this, vfile);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, SwfExtractorBase.SupportedExtensions))
		{
			vItem = new SwfFileSource(this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, ResourceEntry2.SupportedTypeNames))
		{
			vItem = new ResourceEntry2(this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, BlobResource.SupportedExtensions))
		{
			vItem = new BlobResource(this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, BlobResource.AlternateExtensions))
		{
			vItem = new BlobResource(StringTable.LookupString(-1936537356), this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, new string[] { StringTable.LookupString(-1936661762) }))
		{
			vItem = new DiskImageNode(this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, new string[] { StringTable.LookupString(-1936661883) }))
		{
			vItem = new XvaDiskContainer(this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, new string[] { StringTable.LookupString(-1936661880) }))
		{
			vItem = new MediaItem(this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, new string[] { StringTable.LookupString(-1936661857) }))
		{
			vItem = new TextFileItem(this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, new string[] { StringTable.LookupString(-1936661517) }))
		{
			vItem = new ExecutableItem(this, vfile, callback, progress);
		}
		else if (FileUtilities.ContainsPatternMatch(vfile, new string[] { StringTable.LookupString(-1936661854) }))
		{
			vItem = new HddDiskSource(this, vfile, callback, progress);
		}
		// If no pattern matches, the result is null and the file cannot be opened.
		return vItem;
	}

	protected virtual void Dispose(bool disposing)
	{
		// The disposed flag makes a second Dispose do nothing, so OnRelease runs at most once
		// through this path.
		if (!disposed)
		{
			if (disposing)
			{
				OnRelease();
			}
			disposed = true;
		}
	}

	/// <summary>
	///	Executed when the entry is released.
	/// </summary>
	protected virtual void OnRelease() { }

	/// <summary>
	/// Returns the drives, the given patterns, or the folders and files matching them.
	/// </summary>
	private StringCollection CollectEntries(string[] Collection)
	{
		StringCollection VFile = new StringCollection();
		if (FilePath == null)
		{
			// With no open folder, the given patterns are returned as they are and are not checked
			// against the disk. A null pattern list returns the drives.
			if (Collection != null)
				VFile.AddRange(Collection);
			else
				VFile.AddRange(Directory.GetLogicalDrives());
		}
		else
		{
			if (Collection != null)
			{
				// Each pattern is prefixed with the same looked-up string used for the default
				// listing. Duplicates across patterns are not removed.
				foreach (string vCollection in Collection)
					AddEntries(VFile, StringTable.LookupString(-1936661605) + vCollection);
			}
			else
			{
				AddEntries(VFile, StringTable.LookupString(-1936661605));
			}
		}
		return VFile;
	}

	private void AddEntries(StringCollection entries, string pattern)
	{
		// Folders are listed before files, and each group is sorted on its own. These returned
		// paths are full paths.
		string[] found = Directory.GetDirectories(FilePath, pattern);
		Array.Sort(found);
		entries.AddRange(found);
		found = Directory.GetFiles(FilePath, pattern);
		Array.Sort(found);
		entries.AddRange(found);
	}
	#endregion
}

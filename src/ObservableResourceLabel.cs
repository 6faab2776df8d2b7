using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;

/// <summary>
/// The resources of a 16-bit (NE) executable of Windows or OS/2 as a set of browsable items, read
/// by ArchiveReader2. A numbered type or name has the high bit set (0x8001 is type 1); without it,
/// the key carries the name as its Name (type) or Alias (resource).
/// </summary>
internal sealed class ObservableResourceLabel : IFileSet, IDisposable
{
	private static readonly string[] fileNames;

	private readonly IFileSet inner;

	private string fileName;

	private ResourceManager resourceManager;

	private bool disposed;

	private SessionEventHandler sessionHandlers;

	/// <summary>
	/// The binary type (WOW or OS216) is taken as ResourceParser hands it over; both read alike.
	/// </summary>
	public ObservableResourceLabel(IFileSet inner, string fileName, ZenviNex.BinaryType binaryType)
	{
		this.inner = inner;
		this.fileName = fileName;
	}

	static ObservableResourceLabel()
	{
		ObservableResourceLabel.fileNames = new string[] { StringTable.LookupString(-1936661973) };
	}

	~ObservableResourceLabel()
	{
		this.DisposeCore(false);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSessionListener(SessionEventHandler handler)
	{
		this.sessionHandlers = (SessionEventHandler)Delegate.Combine(this.sessionHandlers, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSessionListener(SessionEventHandler handler)
	{
		this.sessionHandlers = (SessionEventHandler)Delegate.Remove(this.sessionHandlers, handler);
	}

	protected ResourceManager ObtainResourceManager()
	{
		if (this.resourceManager == null)
		{
			this.resourceManager = ZenviNex.ApplicationUtilities.GetResourceManager(ResourceParser.ResourceName);
		}
		return this.resourceManager;
	}

	/// <summary>
	/// Mode -1 opens images only, mode 0 also decodes the text resources, any other mode gives
	/// the raw bytes in that format.
	/// </summary>
	private object ResolveValue(CellKey key, int mode, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		using (ArchiveReader2 reader = new ArchiveReader2(this.fileName))
		{
			if (mode != -1 && mode != 0)
			{
				return reader.ReadEntrySized(key, mode);
			}
			if (key.Name != null)
			{
				return mode == -1 ? reader.ReadEntryTyped(key, loader, itemCallback) : reader.CreateResourceObject(key, loader, itemCallback);
			}
			switch (key.Row & 0x7FFF)
			{
			case 1:
				return reader.ReadEntryStreamFormat2(key, loader, itemCallback, progressCallback);
			case 2:
				return reader.ReadEntryFromMemory(key, loader);
			case 3:
				return reader.ReadEntryStreamFormat1(key, loader, itemCallback, progressCallback);
			case 12:
				return reader.ReadEntryStreamAlternate(key, loader, itemCallback, progressCallback);
			case 14:
				return reader.ReadEntryStreamDefault(key, loader, itemCallback, progressCallback);
			case 21:
				return reader.WrapEntryAsBitmap(key, loader);
			case 22:
				return reader.WrapEntryAsBitmapAlt(key, loader);
			}
			if (mode == -1)
			{
				return reader.ReadEntryTyped(key, loader, itemCallback);
			}
			switch (key.Row & 0x7FFF)
			{
			case 4:
				return reader.DecodeEntryMenu(key);
			case 5:
				return reader.DecodeEntryWithEncoding(key, loader);
			case 6:
				return reader.DecodeEntryTextWithOffset(key, loader);
			case 7:
				return reader.DecodeEntryBytesAsText(key);
			case 8:
			case 10:
			case 17:
			case 19:
			case 20:
				return reader.CreateResourceObjectByMagic(key, loader, itemCallback);
			case 9:
				return reader.DecodeEntryNamedTextAt(key, loader);
			case 11:
				return reader.DecodeEntryMessageTable(key, loader);
			case 15:
				return reader.DecodeEntryText(key, loader);
			case 16:
				return reader.DecodeEntryNamedText(key, loader);
			case 23:
				return reader.CreateResourceObjectLegacy(key, loader, itemCallback);
			case 24:
				return reader.WrapEntryAsText(key, loader);
			default:
				return reader.CreateResourceObjectByExtension(key, loader, itemCallback);
			}
		}
	}

	public ICollection GetMatching(string[] filters)
	{
		using (ArchiveReader2 reader = new ArchiveReader2(this.fileName))
		{
			return reader.ReadResourceEntries(filters);
		}
	}

	public int GetIndexOf(object item)
	{
		if (item == null)
		{
			return -1;
		}
		CellKey key = (CellKey)item;
		if (key.Name == null && Enum.IsDefined(typeof(ZenviNex.ResourceTypes), key.Row & 0x7FFF))
		{
			return key.Row & 0x7FFF;
		}
		return 0;
	}

	/// <summary>
	/// The display name of the type: its name, or the text for its number.
	/// </summary>
	public string GetKeyOf(object item)
	{
		if (item == null)
		{
			return null;
		}
		CellKey key = (CellKey)item;
		return key.Name ?? this.GetTypeName(key, true);
	}

	private string GetTypeName(CellKey key, bool orKey)
	{
		string text = null;
		try
		{
			string text2 = Enum.Format(typeof(ZenviNex.ResourceTypes), key.Row & 0x7FFF, StringTable.LookupString(-1936510524));
			text = this.ObtainResourceManager().GetString(text2);
			if (text == null && orKey)
			{
				return text2;
			}
		}
		catch
		{
		}
		return text;
	}

	public string GetPathOf(object item)
	{
		if (item == null)
		{
			return null;
		}
		CellKey key = (CellKey)item;
		if (key.Alias != null)
		{
			return key.Alias;
		}
		int column = key.Column & 0x7FFF;
		string text = key.Name ?? this.GetTypeName(key, false);
		if (text == null)
		{
			return string.Format(StringTable.LookupString(-1936596820), column);
		}
		return string.Format(StringTable.LookupString(-1936629869), text, column);
	}

	/// <summary>
	/// The file name an entry is extracted to: its name, or its type and number with the
	/// extension of its kind.
	/// </summary>
	private string BuildMessage(CellKey key)
	{
		if (key.Alias != null)
		{
			return FileUtilities.TrimQuotes(key.Alias);
		}
		int column = key.Column & 0x7FFF;
		string name = key.Name;
		string text = null;
		if (name == null)
		{
			switch (key.Row & 0x7FFF)
			{
			case 1:
			case 12:
				text = StringTable.LookupString(-1936469487);
				break;
			case 2:
				text = StringTable.LookupString(-1936469443);
				break;
			case 3:
			case 14:
				text = StringTable.LookupString(-1936511483);
				break;
			case 4:
			case 5:
			case 6:
			case 9:
			case 16:
				text = StringTable.LookupString(-1936377485);
				break;
			case 11:
				text = StringTable.LookupString(-1936377491);
				break;
			}
			name = this.GetTypeName(key, false);
			if (name == null)
			{
				return column + text;
			}
		}
		return name + StringTable.LookupString(-1936520749) + column + text;
	}

	public string GetNameOf(object item)
	{
		if (this.fileName == null)
		{
			return this.GetPathOf(item);
		}
		if (item == null)
		{
			return this.fileName;
		}
		using (StringWriter stringWriter = new StringWriter())
		{
			stringWriter.Write(this.fileName);
			stringWriter.Write(StringTable.LookupString(-1936497281), this.GetPathOf(item));
			return stringWriter.ToString();
		}
	}

	public object Query(object item, int mode, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		if (item == null)
		{
			return null;
		}
		object value = this.ResolveValue((CellKey)item, mode, loader, itemCallback, progressCallback);
		if (this.sessionHandlers != null)
		{
			this.sessionHandlers(this, new KeyValueEventArgs(item, value));
		}
		return value;
	}

	public object GetSource()
	{
		return this.fileName;
	}

	public string GetName()
	{
		return this.fileName;
	}

	public void SetName(string name)
	{
		this.fileName = name;
	}

	public IFileSet GetSubset()
	{
		return this.inner;
	}

	public bool IsEmpty()
	{
		return this.inner != null;
	}

	public IFileSet Filter(object item, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		return null;
	}

	/// <summary>
	/// Saves each entry in the folder, asking the callback first; an entry whose name leads out
	/// of the folder is skipped. Returns false once a save fails or the callback cancels.
	/// </summary>
	public bool TryApply(ICollection items, string folder, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		using (ArchiveReader2 reader = new ArchiveReader2(this.fileName))
		{
			string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			foreach (CellKey key in items)
			{
				bool save = true;
				bool cancel = false;
				string path = Path.Combine(folder, this.BuildMessage(key));
				if (!Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				if (itemCallback != null)
				{
					FileEventArgs args = new FileEventArgs(path);
					itemCallback(args);
					save = args.ShouldContinue();
					cancel = args.Cancel;
				}
				if ((save && !reader.SaveEntryByType(key, path, folder, progressCallback)) || cancel)
				{
					return false;
				}
			}
		}
		return true;
	}

	public string[] GetFileNames()
	{
		return ObservableResourceLabel.fileNames;
	}

	public IDictionary GetProperties(object item)
	{
		if (item == null)
		{
			return null;
		}
		IDictionary dictionary = new Hashtable();
		dictionary[StringTable.LookupString(-1936661973)] = this.GetKeyOf(item);
		return dictionary;
	}

	private void DisposeCore(bool disposing)
	{
		if (!this.disposed)
		{
			if (disposing)
			{
				this.ReleaseResources();
				if (this.inner != null)
				{
					this.inner.Dispose();
				}
			}
			this.disposed = true;
		}
	}

	private void ReleaseResources()
	{
		if (this.resourceManager != null)
		{
			this.resourceManager.ReleaseAllResources();
			this.resourceManager = null;
		}
	}

	public void Refresh()
	{
		this.ReleaseResources();
	}

	public void Dispose()
	{
		this.DisposeCore(true);
		GC.SuppressFinalize(this);
	}

	public override string ToString()
	{
		return this.fileName;
	}

	/// <summary>
	/// The kind shown for the set, as for an executable that is neither PE32 nor PE64.
	/// </summary>
	public string GetRootPath()
	{
		return StringTable.LookupString(-1936369199);
	}

	public object GetOwner()
	{
		return null;
	}

	public int GetCount()
	{
		return 3;
	}
}

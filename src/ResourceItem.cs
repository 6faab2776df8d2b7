using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;

internal sealed class ResourceItem : IFileSet, IDisposable
{
	private static readonly string[] fileNames;

	private readonly IFileSet inner;

	private string fileName;

	private ResourceManager resourceManager;

	private bool disposed;

	private SessionEventHandler sessionHandlers;

	public ResourceItem(string fileName)
	{
		this.fileName = fileName;
	}

	public ResourceItem(IFileSet inner, string fileName)
	{
		this.inner = inner;
		this.fileName = fileName;
	}

	static ResourceItem()
	{
		string[] array = new string[1];
		array[0] = StringTable.LookupString(-1936661973);
		ResourceItem.fileNames = array;
	}

	~ResourceItem()
	{
		this.DisposeCore(false);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	[SpecialName]
	public void AddSessionListener(SessionEventHandler handler)
	{
		this.sessionHandlers = (SessionEventHandler)Delegate.Combine(this.sessionHandlers, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	[SpecialName]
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

	protected object ResolveValue(CellKey key, int mode, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		object result;
		using (PortableExecutableReader reader = new PortableExecutableReader(this.fileName))
		{
			if (mode == -1)
			{
				if (key.Name != null)
				{
					result = reader.LoadNamedResource(key, loader, itemCallback);
				}
				else
				{
					switch (key.Row)
					{
					case 1:
					case 21:
						result = reader.LoadStreamResourceType2(key, loader, itemCallback, progressCallback);
						break;
					case 2:
						result = reader.LoadImageResource(key, loader);
						break;
					case 3:
					case 22:
						result = reader.LoadStreamResourceType1(key, loader, itemCallback, progressCallback);
						break;
					case 12:
						result = reader.LoadStreamResourceFallback(key, loader, itemCallback, progressCallback);
						break;
					case 14:
						result = reader.LoadStreamResource(key, loader, itemCallback, progressCallback);
						break;
					default:
						result = reader.LoadNamedResource(key, loader, itemCallback);
						break;
					}
				}
			}
			else if (mode == 0)
			{
				if (key.Name == null)
				{
					switch (key.Row)
					{
					case 1:
					case 21:
						result = reader.LoadStreamResourceType2(key, loader, itemCallback, progressCallback);
						break;
					case 2:
						result = reader.LoadImageResource(key, loader);
						break;
					case 3:
					case 22:
						result = reader.LoadStreamResourceType1(key, loader, itemCallback, progressCallback);
						break;
					case 4:
						result = reader.GetPlainStringResourceAt(key);
						break;
					case 5:
						result = reader.GetStringAtOffset(key, loader);
						break;
					case 6:
						result = reader.GetSizedStringResource(key, loader);
						break;
					case 7:
						result = reader.GetPlainStringResource(key);
						break;
					case 8:
					case 10:
					case 17:
					case 19:
					case 20:
						result = reader.ResolveRawResource(key, loader, itemCallback);
						break;
					case 9:
						result = reader.GetEncodedStringResourceAt(key, loader);
						break;
					case 11:
						result = reader.GetStringResourceWithOffset(key, loader);
						break;
					case 12:
						result = reader.LoadStreamResourceFallback(key, loader, itemCallback, progressCallback);
						break;
					case 14:
						result = reader.LoadStreamResource(key, loader, itemCallback, progressCallback);
						break;
					case 15:
						result = reader.GetStringResource(key, loader);
						break;
					case 16:
						result = reader.GetEncodedStringResource(key, loader);
						break;
					case 23:
						result = reader.ResolveResourceFallback(key, loader, itemCallback);
						break;
					case 24:
						result = reader.GetRawResource(key, loader);
						break;
					default:
						result = reader.ResolveResourceChecked(key, loader, itemCallback);
						break;
					}
				}
				else
				{
					result = reader.ResolveResource(key, loader, itemCallback);
				}
			}
			else
			{
				result = reader.LoadIndexedResource(key, mode);
			}
		}
		return result;
	}

	public static string[] FormatTypeNames(ZenviNex.ResourceTypes[] types)
	{
		string[] array = new string[types.Length];
		for (int i = 0; i < types.Length; i++)
		{
			array[i] = string.Format(StringTable.LookupString(-1936369412), types[i].ToString(StringTable.LookupString(-1936369533)));
		}
		return array;
	}

	public ICollection GetMatching(string[] filters)
	{
		return this.ReadItems(filters);
	}

	protected IList ReadItems(string[] filters)
	{
		IList result;
		using (PortableExecutableReader reader = new PortableExecutableReader(this.fileName))
		{
			result = reader.ListResourceEntries(filters);
		}
		return result;
	}

	public int GetIndexOf(object item)
	{
		if (item == null)
		{
			return -1;
		}
		CellKey key = (CellKey)item;
		if (key.Name == null)
		{
			int row = key.Row;
			try
			{
				if (Enum.IsDefined(typeof(ZenviNex.ResourceTypes), row))
				{
					return row;
				}
			}
			catch
			{
			}
		}
		return 0;
	}

	public string GetKeyOf(object item)
	{
		if (item == null)
		{
			return null;
		}
		CellKey key = (CellKey)item;
		string text = key.Name;
		if (text == null)
		{
			int row = key.Row;
			try
			{
				string text2 = Enum.Format(typeof(ZenviNex.ResourceTypes), row, StringTable.LookupString(-1936510524));
				text = this.ObtainResourceManager().GetString(text2);
				if (text == null)
				{
					return text2;
				}
			}
			catch
			{
			}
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
		string text = key.Alias;
		if (text == null)
		{
			int column = key.Column;
			string text2 = key.Name;
			if (text2 == null)
			{
				int row = key.Row;
				try
				{
					string text3 = Enum.Format(typeof(ZenviNex.ResourceTypes), row, StringTable.LookupString(-1936510524));
					text2 = this.ObtainResourceManager().GetString(text3);
					if (text2 == null)
					{
						return string.Format(StringTable.LookupString(-1936596820), column);
					}
				}
				catch
				{
				}
			}
			text = string.Format(StringTable.LookupString(-1936629869), text2, column);
		}
		return text;
	}

	protected string BuildMessage(CellKey key)
	{
		string alias = key.Alias;
		if (alias != null)
		{
			return FileUtilities.TrimQuotes(alias);
		}
		int column = key.Column;
		string name = key.Name;
		string text = null;
		if (name == null)
		{
			int row = key.Row;
			switch (row)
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
			try
			{
				string text2 = Enum.Format(typeof(ZenviNex.ResourceTypes), row, StringTable.LookupString(-1936510524));
				name = this.ObtainResourceManager().GetString(text2);
			}
			catch
			{
			}
			if (name == null)
			{
				return string.Concat(new object[]
				{
					column,
					text
				});
			}
		}
		return string.Concat(new object[]
		{
			name,
			StringTable.LookupString(-1936520749),
			column,
			text
		});
	}

	public string GetNameOf(object item)
	{
		using (StringWriter stringWriter = new StringWriter())
		{
			if (this.fileName != null)
			{
				stringWriter.Write(this.fileName);
				if (item != null)
				{
					stringWriter.Write(StringTable.LookupString(-1936497281), this.GetPathOf(item));
				}
			}
			else
			{
				stringWriter.Write(this.GetPathOf(item));
			}
			return stringWriter.ToString();
		}
	}

	public object Query(object item, int mode, IImageLoader loader, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		object result;
		if (item == null)
		{
			result = null;
		}
		else
		{
			CellKey key = (CellKey)item;
			object value = this.ResolveValue(key, mode, loader, itemCallback, progressCallback);
			if (this.sessionHandlers != null)
			{
				this.sessionHandlers(this, new KeyValueEventArgs(item, value));
			}
			result = value;
		}
		return result;
	}

	[SpecialName]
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

	[SpecialName]
	public IFileSet GetSubset()
	{
		return this.inner;
	}

	[SpecialName]
	public bool IsEmpty()
	{
		return this.inner != null;
	}

	public IFileSet Filter(object item, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		return null;
	}

	protected bool WriteEntries(PortableExecutableReader reader, ICollection items, string folder, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		bool flag = false;
		foreach (object obj in items)
		{
			CellKey key = (CellKey)obj;
			bool flag2 = true;
			string text = Path.Combine(folder, Path.GetFileName(this.BuildMessage(key)));
			if (itemCallback != null)
			{
				FileEventArgs args = new FileEventArgs(text);
				itemCallback(args);
				flag2 = args.ShouldContinue();
				flag = args.Cancel;
			}
			if (flag2 && !reader.SaveData(key, text, folder, progressCallback))
			{
				return false;
			}
			if (flag)
			{
				return false;
			}
		}
		return true;
	}

	public bool TryApply(ICollection items, string folder, ItemCallback itemCallback, ProcessCallback progressCallback)
	{
		bool result;
		using (PortableExecutableReader reader = new PortableExecutableReader(this.fileName))
		{
			result = this.WriteEntries(reader, items, folder, itemCallback, progressCallback);
		}
		return result;
	}

	[SpecialName]
	public string[] GetFileNames()
	{
		return ResourceItem.fileNames;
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

	protected void DisposeCore(bool disposing)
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

	protected void ReleaseResources()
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

	[SpecialName]
	public string GetRootPath()
	{
		return StringTable.LookupString(-1936369525);
	}

	[SpecialName]
	public object GetOwner()
	{
		return null;
	}

	[SpecialName]
	public int GetCount()
	{
		return 3;
	}
}

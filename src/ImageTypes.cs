/*
 * Exposes the entries of a lazily loaded resource set as a file set. Subclasses supply the set
 * through LoadResourceSet and the display form of names through WriteName, and the base class
 * caches the set until it is released, refreshed, renamed or disposed. Query turns one entry into
 * an object through CreateResourceObject. That method wraps images, icons, cursors and image lists
 * directly, and hands bytes, streams or other values to a loader, a name-matched wrapper or a
 * binary document according to the requested kind; Query then notifies session listeners. TryApply
 * and SaveResource write entries to disk, reporting progress and honoring cancellation through the
 * caller's callbacks. A small event-args class pairing a command with its cancellation details
 * follows.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;          

using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Names are passed around as object, but GetPathOf casts them to string, so callers must pass the
/// resource key string.
/// </summary>
internal abstract class ImageTypes : IFileSet, System.IDisposable
{
	/// <summary>
	/// Filled once by the static constructor from the string table and shared by every instance.
	/// </summary>
	private static readonly string resourceTableName;
	public static readonly string[] SupportedExtensions;
	private static readonly string[] fileNames;
	/// <summary>
	/// Set only by the second constructor; it decides IsEmpty, and disposing this object also
	/// disposes it.
	/// </summary>
	private readonly IFileSet parent;
	private readonly ItemCallback typeResolver;
	private readonly ProcessCallback aliasResolver;
	protected string resourceName;
	/// <summary>
	/// Cached result of LoadResourceSet; null means not loaded yet or released, and the next
	/// GetResourceSet call loads it again.
	/// </summary>
	private ResourceSet resourceSet;
	private bool disposed;
	/// <summary>
	/// Multicast delegate built with Delegate.Combine; it is null while no listener is attached.
	/// </summary>
	private SessionEventHandler sessionListeners;

	protected abstract ResourceSet LoadResourceSet();

	protected abstract void WriteName(StringWriter writer, object name);

	protected ImageTypes(string name, ItemCallback typeResolver, ProcessCallback aliasResolver)
	{
		this.resourceName = name;
		this.typeResolver = typeResolver;
		this.aliasResolver = aliasResolver;
	}

	protected ImageTypes(IFileSet parent, string name, ItemCallback typeResolver, ProcessCallback aliasResolver)
	{
		this.parent = parent;
		this.resourceName = name;
		this.typeResolver = typeResolver;
		this.aliasResolver = aliasResolver;
	}

	static ImageTypes()
	{
		resourceTableName = ZenviNex.ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));
		SupportedExtensions = new string[]
		{
			StringTable.LookupString(-1936661190),
			StringTable.LookupString(-1936661194)
		};
		fileNames = new string[] { StringTable.LookupString(-1936661973) };
	}

	/// <summary>
	/// The finalizer passes false, so it only marks the object disposed and leaves the resource set
	/// and parent untouched.
	/// </summary>
	~ImageTypes()
	{
		this.DisposeResources(false);
	}

	/// <summary>
	/// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
	/// handler while the multicast delegate is rebuilt.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSessionListener(SessionEventHandler handler)
	{
		this.sessionListeners = (SessionEventHandler)Delegate.Combine(this.sessionListeners, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSessionListener(SessionEventHandler handler)
	{
		// Removing the last handler yields null, which Query treats as having no listeners.
		this.sessionListeners = (SessionEventHandler)Delegate.Remove(this.sessionListeners, handler);
	}

	/// <summary>
	/// Loads on first use and reuses the cached set afterwards; if LoadResourceSet returns null,
	/// nothing is cached and every later call tries again.
	/// </summary>
	protected ResourceSet GetResourceSet()
	{
		if (this.resourceSet == null)
		{
			this.resourceSet = this.LoadResourceSet();
		}
		return this.resourceSet;
	}

	/// <summary>
	/// Unlike GetResourceSet, this always reloads and replaces the cached reference, and it turns a
	/// null result into a BadImageFormatException carrying the resource name.
	/// </summary>
	protected virtual void ValidateResourceSet()
	{
		this.resourceSet = this.LoadResourceSet();
		if (this.resourceSet == null)
		{
			throw new BadImageFormatException(ZenviNex.ApplicationUtilities.GetResourceString(ImageTypes.resourceTableName, StringTable.LookupString(-1936497565)), this.resourceName);
		}
	}

	/// <summary>
	/// The kind selects the conversion: -1 hands any value the drawing wrappers do not cover to a
	/// loader, 0 prefers name-based wrappers when no loader is given and returns values it cannot
	/// convert unchanged, and any other kind packs the raw data into a BinaryDocumentBase. Returns
	/// null when the set or the entry is missing.
	/// </summary>
	protected virtual object CreateResourceObject(string name, int kind, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
	{
		ResourceSet resourceSet = this.GetResourceSet();
		if (resourceSet == null)
		{
			return null;
		}
		object obj = resourceSet.GetObject(name);
		if (obj == null)
		{
			return null;
		}
		switch (kind)
		{
			case -1:
				{
					Image image = obj as Image;
					if (image != null)
					{
						obj = new ImageWrapper(image, false);
						break;
					}
					System.Drawing.Icon icon = obj as System.Drawing.Icon;
					if (icon != null)
					{
						obj = new IconImage(icon, false);
						break;
					}
					Cursor cursor = obj as Cursor;
					if (cursor != null)
					{
						obj = new IconImage2(System.Drawing.Icon.FromHandle(cursor.Handle));
						break;
					}
					ImageListStreamer imageListStreamer = obj as ImageListStreamer;
					if (imageListStreamer != null)
					{
						obj = new ImageListWrapper(imageListStreamer, false);
						break;
					}
					// The default loader is created only after the drawing types are ruled out,
					// and only when the caller supplied none.
					if (loader == null)
					{
						loader = ContextFactory.CreateDefaultLoader();
					}
					byte[] array = obj as byte[];
					if (array != null)
					{
						// Here the entry name goes to ConvertBytes as the only extra argument,
						// while kind 0 passes an empty array.
						obj = loader.ConvertBytes(array, callback, new object[] { name });
						break;
					}
					System.IO.Stream stream = obj as System.IO.Stream;
					// Any other value, such as a string or number, is serialized by WriteValue
					// into memory and converted like a byte array; Flush runs before ToArray so
					// the writer's output is all in the buffer.
					if (stream == null)
					{
						MemoryStream memoryStream = new MemoryStream();
						try
						{
							BinaryWriter writer = new BinaryWriter(memoryStream, System.Text.Encoding.UTF8);
							IFormatter formatter = new BinaryFormatter();
							ImageTypes.WriteValue(writer, obj, formatter);
							writer.Flush();
							obj = loader.ConvertBytes(memoryStream.ToArray(), callback, new object[] { name });
						}
						finally
						{
							if (memoryStream != null)
							{
								((IDisposable)memoryStream).Dispose();
							}
						}
						break;
					}
					// Rewinds because the stream held by the resource set may already have been
					// read by an earlier query.
					stream.Position = 0L;
					obj = loader.ConvertStream(stream, name, callback, progress, new object[0]);
					break;
				}
			case 0:
				{
					Image image = obj as Image;
					if (image != null)
					{
						obj = new ImageWrapper(image, false);
						break;
					}
					System.Drawing.Icon icon = obj as System.Drawing.Icon;
					if (icon != null)
					{
						obj = new IconImage(icon, false);
						break;
					}
					Cursor cursor = obj as Cursor;
					if (cursor != null)
					{
						obj = new IconImage2(System.Drawing.Icon.FromHandle(cursor.Handle));
						break;
					}
					ImageListStreamer imageListStreamer = obj as ImageListStreamer;
					if (imageListStreamer != null)
					{
						obj = new ImageListWrapper(imageListStreamer, false);
						break;
					}
					// With no loader, ResolveByteWrapper picks a wrapper by name, and the default
					// loader is created only when no pattern matched, so a matched wrapper is
					// kept.
					byte[] array = obj as byte[];
					if (array != null)
					{
						if (loader == null)
						{
							obj = this.ResolveByteWrapper(name, array);
							if (obj == null)
							{
								loader = ContextFactory.CreateDefaultLoader();
							}
						}
						if (loader != null)
						{
							obj = loader.ConvertBytes(array, callback, new object[0]);
						}
						break;
					}
					System.IO.Stream stream = obj as System.IO.Stream;
					// In this kind, values that are neither drawing objects, bytes nor streams are
					// returned unchanged.
					if (stream == null)
					{
						break;
					}
					stream.Position = 0L;
					// The stream is rewound before the name-based lookup, and the default loader
					// is used only when ResolveStreamWrapper returns null.
					if (loader == null)
					{
						obj = this.ResolveStreamWrapper(name, stream, progress);
						if (obj == null)
						{
							loader = ContextFactory.CreateDefaultLoader();
						}
					}
					if (loader != null)
					{
						obj = loader.ConvertStream(stream, name, callback, progress, new object[0]);
					}
					break;
				}
			default:
				{
					// Bytes are wrapped as they are with the requested kind, while other
					// non-stream values are first serialized by WriteValue.
					byte[] array2 = obj as byte[];
					if (array2 != null)
					{
						return new BinaryDocumentBase(array2, kind);
					}
					System.IO.Stream stream2 = obj as System.IO.Stream;
					if (stream2 == null)
					{
						MemoryStream memoryStream = new MemoryStream();
						try
						{
							BinaryWriter writer = new BinaryWriter(memoryStream, System.Text.Encoding.UTF8);
							IFormatter formatter = new BinaryFormatter();
							ImageTypes.WriteValue(writer, obj, formatter);
							writer.Flush();
							obj = new BinaryDocumentBase(memoryStream.ToArray(), kind);
						}
						finally
						{
							if (memoryStream != null)
							{
								((IDisposable)memoryStream).Dispose();
							}
						}
						break;
					}
					stream2.Position = 0L;
					// The rewound stream is read through BinaryDocumentBase.FromStream, and its
					// result is returned directly.
					return BinaryDocumentBase.FromStream(stream2, kind, name, progress);
				}
		}
		return obj;
	}

	/// <summary>
	/// Writes primitives in BinaryWriter's fixed little-endian layout and falls back to the
	/// formatter for everything else; null writes nothing, so the caller converts an empty array.
	/// For example, the int 5 becomes the four bytes 05 00 00 00, and the string "ab" becomes the
	/// length byte 02 followed by its two UTF-8 bytes.
	/// </summary>
	private static void WriteValue(BinaryWriter bin, object value, IFormatter f)
	{
		if (value == null)
		{
			return;
		}
		string text = value as string;
		if (text != null)
		{
			bin.Write(text);
			return;
		}
		if (value is byte)
		{
			bin.Write((byte)value);
			return;
		}
		if (value is sbyte)
		{
			bin.Write((sbyte)value);
			return;
		}
		if (value is bool)
		{
			bin.Write((bool)value);
			return;
		}
		if (value is short)
		{
			bin.Write((short)value);
			return;
		}
		if (value is ushort)
		{
			bin.Write((ushort)value);
			return;
		}
		if (value is int)
		{
			bin.Write((int)value);
			return;
		}
		if (value is uint)
		{
			bin.Write((uint)value);
			return;
		}
		if (value is long)
		{
			bin.Write((long)value);
			return;
		}
		if (value is ulong)
		{
			bin.Write((ulong)value);
			return;
		}
		if (value is float)
		{
			bin.Write((float)value);
			return;
		}
		if (value is double)
		{
			bin.Write((double)value);
			return;
		}
		if (value is decimal)
		{
			bin.Write((decimal)value);
			return;
		}
		if (value is char)
		{
			bin.Write((char)value);
			return;
		}
		// The Guid bytes go out raw with no length prefix, always 16 bytes.
		if (value is Guid)
		{
			Guid guid = (Guid)value;
			bin.Write(guid.ToByteArray());
			return;
		}
		// Only Ticks is kept, so the DateTime Kind is not written.
		if (value is DateTime)
		{
			DateTime dateTime = (DateTime)value;
			bin.Write(dateTime.Ticks);
			return;
		}
		if (value is TimeSpan)
		{
			TimeSpan timeSpan = (TimeSpan)value;
			bin.Write(timeSpan.Ticks);
			return;
		}
		// Any other type is serialized by the formatter straight into the underlying stream.
		f.Serialize(bin.BaseStream, value);
	}

	/// <summary>
	/// Picks a wrapper from the entry name by testing the pattern lists in this order, so the first
	/// matching list wins; returns null when none match so the caller falls back to the default
	/// loader.
	/// </summary>
	protected virtual object ResolveByteWrapper(string name, byte[] data)
	{
		if (FileUtilities.ContainsPatternMatch(name, new string[]
		{
			StringTable.LookupString(-1936661213)
		}))
		{
			return new BitmapResource(data);
		}
		if (FileUtilities.ContainsPatternMatch(name, new string[]
		{
			StringTable.LookupString(-1936661029)
		}))
		{
			return new EncodedArchive(data);
		}
		if (FileUtilities.ContainsPatternMatch(name, new string[]
		{
			StringTable.LookupString(-1936661009),
			StringTable.LookupString(-1936661006),
			StringTable.LookupString(-1936661114)
		}))
		{
			return new HtmlDataResult(data);
		}
		if (FileUtilities.ContainsPatternMatch(name, new string[]
		{
			StringTable.LookupString(-1936661110),
			StringTable.LookupString(-1936661103)
		}))
		{
			return new BinaryImage(data);
		}
		if (FileUtilities.ContainsPatternMatch(name, SwfExtractorBase.SupportedExtensions))
		{
			return new CursorResource(data);
		}
		if (FileUtilities.ContainsPatternMatch(name, BlobResource.SupportedExtensions))
		{
			return new LocatedArchive(data, name);
		}
		if (FileUtilities.ContainsPatternMatch(name, ResourceLoader2.MarkerNames))
		{
			return new XmlResourceFile(data);
		}
		if (FileUtilities.ContainsPatternMatch(name, ResourceLoader2.ReservedPaths))
		{
			return new TextDocument(data);
		}
		return null;
	}

	/// <summary>
	/// Works like ResolveByteWrapper but for streams, and adds a second check against
	/// ResourceEntry2.SupportedTypeNames that the byte version lacks; the stream is passed on at
	/// the position the caller set.
	/// </summary>
	protected virtual object ResolveStreamWrapper(string name, Stream stream, ProcessCallback progress)
	{
		string[] array = new string[]
		{
			StringTable.LookupString(-1936661213)
		};
		if (FileUtilities.ContainsPatternMatch(name, array))
		{
			return BitmapResource.FromStream(stream, name, progress);
		}
		if (FileUtilities.ContainsPatternMatch(name, ResourceEntry2.SupportedTypeNames))
		{
			return DocumentLoader.LoadFromStreamCore(stream, name, progress);
		}
		string[] array1 = new string[]
		{
			StringTable.LookupString(-1936661029)
		};
		if (FileUtilities.ContainsPatternMatch(name, array1))
		{
			return EncodedArchive.FromStream(stream, name, progress);
		}
		string[] array2 = new string[]
		{
			StringTable.LookupString(-1936661009),
			StringTable.LookupString(-1936661006),
			StringTable.LookupString(-1936661114)
		};
		if (FileUtilities.ContainsPatternMatch(name, array2))
		{
			return HtmlDataResult.FromStream(stream, name, progress);
		}
		string[] array3 = new string[]
		{
			StringTable.LookupString(-1936661110),
			StringTable.LookupString(-1936661103)
		};
		if (FileUtilities.ContainsPatternMatch(name, array3))
		{
			return BinaryImage.OpenStreamNamed(stream, name, progress);
		}
		if (FileUtilities.ContainsPatternMatch(name, SwfExtractorBase.SupportedExtensions))
		{
			return CursorResource.FromStream(stream, name, progress);
		}
		if (FileUtilities.ContainsPatternMatch(name, BlobResource.SupportedExtensions))
		{
			return LocatedArchive.FromStream(stream, name, progress);
		}
		if (FileUtilities.ContainsPatternMatch(name, ResourceLoader2.MarkerNames))
		{
			return XmlResourceFile.LoadFromStream(stream, name, progress);
		}
		if (FileUtilities.ContainsPatternMatch(name, ResourceLoader2.ReservedPaths))
		{
			return TextDocument.LoadFromStream(stream, name, progress);
		}
		return null;
	}

	public ICollection GetMatching(string[] filters)
	{
		return this.FindMatchingKeys(filters);
	}

	/// <summary>
	/// Enumerates every entry and keeps the keys for which ContainsPatternMatch succeeds; returns
	/// null when no set loads and an empty collection when nothing matches.
	/// </summary>
	protected virtual System.Collections.Specialized.StringCollection FindMatchingKeys(string[] filters)
	{
		ResourceSet resourceSet = this.GetResourceSet();
		if (resourceSet == null)
		{
			return null;
		}
		StringCollection stringCollection = new System.Collections.Specialized.StringCollection();
		IDictionaryEnumerator enumerator = resourceSet.GetEnumerator();
		while (enumerator.MoveNext())
		{
			string text = enumerator.Key.ToString();
			if (FileUtilities.ContainsPatternMatch(text, filters))
			{
				stringCollection.Add(text);
			}
		}
		return stringCollection;
	}

	/// <summary>
	/// A non-string name throws InvalidCastException here.
	/// </summary>
	public string GetPathOf(object name)
	{
		return (string)name;
	}

	/// <summary>
	/// Formatting is left to the subclass's WriteName.
	/// </summary>
	public string GetNameOf(object name)
	{
		using (StringWriter writer = new StringWriter())
		{
			this.WriteName(writer, name);
			return writer.ToString();
		}
	}

	/// <summary>
	/// Maps the stored value's type to a numeric code, testing in this order: images and image
	/// lists share code 2, strings are caught before the ValueType test, and raw bytes or streams
	/// take their code from the key's file kind. A missing entry or unlisted type gives 15, and a
	/// null name gives -1.
	/// </summary>
	public int GetIndexOf(object name)
	{
		if (name == null)
		{
			return -1;
		}
		string key = this.GetPathOf(name);
		object obj = this.GetResourceSet().GetObject(key);
		if (obj != null)
		{
			if (obj is Image)
			{
				return 2;
			}
			if (obj is ImageListStreamer)
			{
				return 2;
			}
			if (obj is System.Drawing.Icon)
			{
				return 14;
			}
			if (obj is Cursor)
			{
				return 12;
			}
			if (obj is Menu)
			{
				return 4;
			}
			if (obj is CommonDialog)
			{
				return 5;
			}
			if (obj is Font)
			{
				return 8;
			}
			if (obj is string)
			{
				return 6;
			}
			if (obj is ValueType)
			{
				return 10;
			}
			if (obj is byte[])
			{
				return FileUtilities.GetFileKind(key);
			}
			if (obj is Stream)
			{
				return FileUtilities.GetFileKind(key);
			}
		}
		return 15;
	}

	/// <summary>
	/// Returns the full CLR type name of the stored value, or null for a null name or missing
	/// entry; GetProperties exposes it.
	/// </summary>
	public string GetKeyOf(object name)
	{
		if (name == null)
		{
			return null;
		}
		ResourceSet resourceSet = this.GetResourceSet();
		object obj = resourceSet.GetObject(this.GetPathOf(name));
		if (obj == null)
		{
			return null;
		}
		return obj.GetType().FullName;
	}

	/// <summary>
	/// Listeners are notified after conversion with the name and the result, even when the result
	/// is null.
	/// </summary>
	public object Query(object name, int kind, IImageLoader loader, ItemCallback callback, ProcessCallback progress)
	{
		object obj = this.CreateResourceObject(this.GetPathOf(name), kind, loader, callback, progress);
		if (this.sessionListeners != null)
		{
			this.sessionListeners(this, new KeyValueEventArgs(name, obj));
		}
		return obj;
	}

	public object GetSource()
	{
		return this.GetSourceCore();
	}

	protected virtual object GetSourceCore()
	{
		return this.resourceName;
	}

	public string GetResourceName()
	{
		return this.resourceName;
	}

	/// <summary>
	/// Releases first, so the next access calls LoadResourceSet again instead of keeping the old
	/// set.
	/// </summary>
	public void SetResourceName(string name)
	{
		this.ReleaseResourceSet();
		this.resourceName = name;
	}

	public ItemCallback GetTypeResolver()
	{
		return this.typeResolver;
	}

	public ProcessCallback GetAliasResolver()
	{
		return this.aliasResolver;
	}

	public IFileSet GetSubset()
	{
		return this.parent;
	}

	public bool IsEmpty()
	{
		return this.parent != null;
	}

	/// <summary>
	/// Only byte or stream entries whose keys match one of the two pattern lists open as nested
	/// file sets with this object as parent; everything else, including a null name, gives null.
	/// </summary>
	public IFileSet Filter(object name, ItemCallback callback, ProcessCallback progress)
	{
		if (name == null)
		{
			return null;
		}
		string key = this.GetPathOf(name);
		object obj = this.GetResourceSet().GetObject(key);
		if (obj is byte[] || obj is Stream)
		{
			if (FileUtilities.ContainsPatternMatch(key, ResourceEntry2.SupportedTypeNames))
			{
				return new ResourceEntry2((IFileSet)this, key, callback, progress);
			}
			if (FileUtilities.ContainsPatternMatch(key, BlobResource.SupportedExtensions))
			{
				return new BlobResource((IFileSet)this, key, callback, progress);
			}
		}
		return null;
	}

	/// <summary>
	/// Saves each named entry under directory, escaping invalid search characters in the file name.
	/// The before-copy callback can skip an entry through ShouldContinue or end the run through
	/// Cancel; cancel is checked after the save, so the current entry is still written when
	/// allowed. A false result from SaveResource also ends the run at once.
	/// </summary>
	public bool TryApply(ICollection names, string directory, ItemCallback onBeforeResourceDataCopy, ProcessCallback onResourceDataCopied)
	{
		bool cancel = false;
		foreach (string text in names)
		{
			bool flag = true;
			string fileName = FileUtilities.EscapeInvalidChars(text, FileUtilities.GetInvalidSearchChars());
			fileName = Path.Combine(directory, fileName);
			if (onBeforeResourceDataCopy != null)
			{
				FileEventArgs fileEventArgs = new FileEventArgs(fileName);
				onBeforeResourceDataCopy(fileEventArgs);
				flag = fileEventArgs.ShouldContinue();
				cancel = fileEventArgs.Cancel;
			}
			if (flag && !this.SaveResource(text, fileName, onResourceDataCopied))
			{
				return false;
			}
			if (cancel)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Reports to onResourceDataCopied before copying and, whenever the copy is attempted, once
	/// more in finally, so the callback sees the final state, including an error taken from a
	/// caught exception. The return value is the inverse of the status's Cancel flag after the last
	/// callback, or true with no callback.
	/// </summary>
	protected bool SaveResource(string name, string path, ProcessCallback onResourceDataCopied)
	{
		bool result = true;
		bool flag = true;
		
		ExtractionProgress resourceDataCopyStatus = new ExtractionProgress(path);
		
		if(onResourceDataCopied != null)
		{
			onResourceDataCopied(resourceDataCopyStatus);
			flag = resourceDataCopyStatus.ShouldContinue();
			result = !resourceDataCopyStatus.Cancel;
		}
		if (flag)
		{
			try
			{
				try
				{
					resourceDataCopyStatus.SetCancelled(true);
					string directoryName = Path.GetDirectoryName(path);
					// Creates missing parent folders and deletes any old file before File.Create.
					if(!Directory.Exists(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}

					FileUtilities.DeleteFileIfExists(path);

					using (FileStream fs = File.Create(path))
					{
						object object2 = this.GetResourceSet().GetObject(name);
						
						Image image = object2 as Image;
						if (image != null)
						{
							image.Save(fs, image.RawFormat);
						}
						else if (object2 is System.Drawing.Icon)
						{
							System.Drawing.Icon icon = (System.Drawing.Icon)object2;
							icon.Save(fs);
						}
						else if (object2 is ImageListStreamer)
						{
							ImageListStreamer imageListStreamer = (ImageListStreamer)object2;
							ImageList imageList = new ImageList();
							imageList.ImageStream = imageListStreamer;
							StreamHelper.WriteImageList(imageList.Handle, fs);
						}
						else if (object2 is Cursor)
						{
							Cursor cursor = (Cursor)object2;
							// The cursor is written by invoking a private method on it, named
							// through the string table, with the file stream as its argument.
							ZenviNex.MethodUtilities.InvokePrivateMethod(cursor, StringTable.LookupString(-1936390903), new object[]
							{
								fs
							});
						}
						else if(object2 is byte[])
						{
							byte[] array = (byte[])object2;
							fs.Write(array, 0, array.Length);
						}
						else
						{
							if (object2 is Stream)
							{
								Stream stream = (Stream)object2;
								stream.Position = 0L;
								StreamCopier copier = new StreamCopier(stream);
								// The copier reports progress through the same status and
								// callback, and a false result marks the copy as stopped.
								flag = copier.CopyTo(fs, resourceDataCopyStatus, onResourceDataCopied);
							}
							else
							{
								// Other values are written as their string form in the system
								// default encoding.
								StreamWriter streamWriter = new StreamWriter(fs, System.Text.Encoding.Default);
								try
								{
									streamWriter.Write(object2);
								}
								finally
								{
									if (streamWriter != null)
									{
										((IDisposable)streamWriter).Dispose();
									}
								}
							}
						}
					}
					// After a complete copy the status records the final file length; after a
					// stopped copy the partial file is deleted.
					if (flag)
					{
						resourceDataCopyStatus.SetBytesDone(new System.IO.FileInfo(path).Length);
						resourceDataCopyStatus.SetFinished(true);
					}
					else
					{
						FileUtilities.DeleteFileIfExists(path);
					}
				}
				catch (Exception ex)
				{
					// Exceptions are kept on the status rather than thrown, so the caller sees
					// them only through the callback.
					resourceDataCopyStatus.SetError(ex);
				}
			}
			finally
			{
				if (onResourceDataCopied != null)
				{
					onResourceDataCopied(resourceDataCopyStatus);
					flag = resourceDataCopyStatus.ShouldContinue();
					result = !resourceDataCopyStatus.Cancel;
				}
			}
		}
		return result;
	}

	public string[] GetFileNames()
	{
		return ImageTypes.fileNames;
	}

	public System.Collections.IDictionary GetProperties(object name)
	{
		if (name == null)
		{
			return null;
		}
		IDictionary properties = new Hashtable();
		properties[StringTable.LookupString(-1936661973)] = this.GetKeyOf(name);
		return properties;
	}

	/// <summary>
	/// Runs once; managed cleanup, releasing the set and disposing the parent, happens only when
	/// called from Dispose.
	/// </summary>
	protected virtual void DisposeResources(bool disposing)
	{
		if (this.disposed)
		{
			return;
		}
		if (disposing)
		{
			this.ReleaseResourceSet();
			if (this.parent != null)
			{
				this.parent.Dispose();
			}
		}
		this.disposed = true;
	}

	/// <summary>
	/// Disposes and clears the cache so the next GetResourceSet reloads; Refresh and
	/// SetResourceName rely on this.
	/// </summary>
	protected virtual void ReleaseResourceSet()
	{
		if (this.resourceSet != null)
		{
			this.resourceSet.Dispose();
			this.resourceSet = null;
		}
	}

	public void Refresh()
	{
		this.ReleaseResourceSet();
	}

	public void Dispose()
	{
		this.DisposeResources(true);
		GC.SuppressFinalize(this);
	}

	public override string ToString()
	{
		return this.resourceName;
	}

	public string GetRootPath()
	{
		return StringTable.LookupString(-1936390873);
	}

	public object GetOwner()
	{
		return null;
	}

	public int GetCount()
	{
		return 2;
	}
}

/// <summary>
/// Immutable event data pairing a command with the cancellation details passed in as sender.
/// </summary>
internal sealed class ResourceStatusEventArgs :EventArgs
{
	private readonly ZenviNex.Command command;
	private readonly CancelEventDetails sender;

	public ResourceStatusEventArgs(ZenviNex.Command command, CancelEventDetails sender)
	{
		this.command = command;
		this.sender = sender;
	}

	public ZenviNex.Command GetCommand()
	{
		return this.command;
	}

	public CancelEventDetails GetSender()
	{
		return this.sender;
	}
}

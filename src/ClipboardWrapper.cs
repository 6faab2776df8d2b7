/*
 * Wraps a Windows Forms clipboard data object, either fetched from the system clipboard or passed
 * in, and exposes its formats as named entries. Query turns a format name into a value through
 * ConvertData, whose maxSize argument picks one of three routes: -1 hands raw data to an image
 * loader, 0 builds typed documents from streams, and any other value wraps bytes in a size-bounded
 * BinaryDocumentBase. GetIndexOf maps format names to numeric category codes, and TryApply writes
 * each named format to a file under a folder through SaveFile. Every read goes through
 * EnsureDataObject, which caches the data object until Refresh or Dispose clears it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Globalization;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Text;

internal sealed class ClipboardWrapper : IFileSet, System.IDisposable
{
	#region Protected Fields
	/// <summary>
	/// Shared by all instances and filled once by the static constructor with a single looked-up
	/// string; GetProperties uses the same string as its only key.
	/// </summary>
	private static readonly string[] fileNames ;
	/// <summary>
	/// Cached data object; null means the next EnsureDataObject call fetches the current clipboard
	/// contents.
	/// </summary>
	private System.Windows.Forms.IDataObject	dataObject ;
	/// <summary>
	/// Set only by the second constructor. When true, every EnsureDataObject call replaces the
	/// cached object with the current clipboard contents, including the object handed to the
	/// constructor.
	/// </summary>
	private readonly bool	alwaysRefresh ;
	/// <summary>
	/// Passed to GetData in ConvertData and to GetFormats, so it decides whether converted formats
	/// are offered as well as native ones.
	/// </summary>
	private bool	autoConvert = false ;
	private bool	disposed = false ;
	/// <summary>
	/// Multicast delegate that Query invokes after each conversion; null when no listener is
	/// registered.
	/// </summary>
	private SessionEventHandler	sessionHandler ;
	#endregion
	#region Constructors and Destructor
	/// <summary>
	/// Takes one snapshot of the clipboard; the refresh flag stays false, so this snapshot is kept
	/// until Refresh or Dispose clears it.
	/// </summary>
	public ClipboardWrapper ()
	{
		this.dataObject = Clipboard.GetDataObject() ;
	}
	/// <summary>
	/// The supplied object is used as-is until cleared; autoCloseClipboard is stored as the refresh
	/// flag.
	/// </summary>
	public ClipboardWrapper (System.Windows.Forms.IDataObject data, bool autoCloseClipboard)
	{
		this.dataObject = data ;
		this.alwaysRefresh = autoCloseClipboard ;
	}
	
	static ClipboardWrapper ()
	{
		fileNames = new string[]{ StringTable.LookupString(-1936661973) };
	}

	/// <summary>
	/// Passes false, so finalization only marks the wrapper disposed and leaves the data object
	/// field alone.
	/// </summary>
	~ClipboardWrapper ()
	{
		this .ReleaseResources(   false );
	}
	#endregion

	#region Session Listeners
	/// <summary>
	/// Synchronized locks the instance, so concurrent add and remove calls cannot lose each other's
	/// read-modify-write of the delegate field.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSessionListener (SessionEventHandler handler)
	{
		this.sessionHandler = (SessionEventHandler)Delegate.Combine(this.sessionHandler, handler) ;
	}

	/// <summary>
	/// When the last handler is removed the field becomes null, which is the state Query checks
	/// before invoking listeners.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSessionListener (SessionEventHandler handler)
	{
		this.sessionHandler = (SessionEventHandler)Delegate.Remove(this.sessionHandler, handler) ;
	}

	public object GetSource ()
	{
		return null ;
	}

	public IFileSet GetSubset ()
	{
		return null ;
	}

	public bool IsEmpty ()
	{
		return false ;
	}
	#endregion

	#region Protected Methods

	#region Clipboard Methods
	/// <summary>
	/// Fetches lazily; the result can still be null if the clipboard yields no data object, so
	/// every caller checks for null.
	/// </summary>
	protected System.Windows.Forms.IDataObject	EnsureDataObject () 
	{
		if (dataObject==null || alwaysRefresh)
			dataObject = Clipboard.GetDataObject() ; 
		return dataObject ; 
	}
	#endregion

	#region System.Windows.Forms.IDataObject Members
	/// <summary>
	/// Returns null when there is no data object or the format is absent. Example: byte[] data with
	/// maxSize -1 goes to the loader's ConvertBytes; with 0 it becomes BinaryDocumentBase(bytes,
	/// 0); with 4096 it becomes BinaryDocumentBase(bytes, 4096).
	/// </summary>
	protected object ConvertData(    string format        ,         int maxSize , bool autoConvert , IImageLoader imgHandler , ItemCallback xmlPluginHandler , 	ProcessCallback progressHandler )
	{
		var source = EnsureDataObject () ; 
		if (source==null)
			return null ; 
		
		object data = source.GetData(format , autoConvert) ; 
		if (data == null)
			return null ; 

		switch (maxSize)
		{
			case -1:
			{
				System.Drawing.Image image = data as System.Drawing.Image;
				// Cloning gives the wrapper its own image instead of the instance held by the data
				// object.
				if (image != null)
					return new ImageWrapper(image.Clone() as System.Drawing.Image) ; 

				if (data is string)
					return data ; 
				
				if (data is string[])
					return data ; 

				byte[] bytes = data as byte[] ;
				if (bytes != null)
				{
					// A default loader is created only when the caller passes none; the format
					// name travels as the single extra argument.
					if (imgHandler == null)
						imgHandler = ContextFactory.CreateLoader() ;
					return imgHandler.ConvertBytes(bytes , xmlPluginHandler , new object[] { format }) ;
				}

				// Streams go through ReadStreamFallback, which ends at the image loader rather
				// than a byte resource.
				var memoryStream = data as System.IO.MemoryStream ; 
				if (memoryStream != null)
					return this.ReadStreamFallback(format , imgHandler , memoryStream , xmlPluginHandler , progressHandler) ; 

				// Any other object is serialized to bytes with WriteValue and the bytes go to the
				// loader like a byte array would.
				if (imgHandler == null)
					imgHandler = ContextFactory.CreateLoader() ;
				using (MemoryStream stream = new MemoryStream())
				{
					using (BinaryWriter memoryWriter = new BinaryWriter(stream, Encoding.UTF8))
					{
						IFormatter formatter = new BinaryFormatter();
						WriteValue(memoryWriter, data, formatter);
						memoryWriter.Flush();
						data = imgHandler.ConvertBytes(stream.ToArray() , xmlPluginHandler , new object[] { format }) ;
					}
				}
				return data ;
			}
			// Plain strings are not caught before the format checks: RTF text becomes a
			// TextDocument2, HTML text an HtmlDataResult, and any other string or object is
			// returned unchanged.
			case 0:
			{
				System.Drawing.Image image = data as System.Drawing.Image;
				if (image != null)
					return new ImageWrapper(image.Clone() as System.Drawing.Image) ; 

				if (data is string[])
					return data ; 

				byte[] bytes = data as byte[] ;
				if (bytes != null)
					return new BinaryDocumentBase(bytes , maxSize) ;

				// Streams are decoded by format name in ReadStreamData.
				var memoryStream = data as System.IO.MemoryStream ; 
				if (memoryStream != null )
					return this.ReadStreamData(format , imgHandler, memoryStream , xmlPluginHandler , progressHandler) ; 

				if (System.Windows.Forms.DataFormats.Rtf.Equals(format))
					return new TextDocument2(data as string); 

				if (!System.Windows.Forms.DataFormats.Html.Equals(format))
					return data ;
				return HtmlDataResult.FromText(data as string);
			}
			// Every value ends up as bytes in a BinaryDocumentBase bounded by maxSize; only a
			// MemoryStream is handed over directly, through FromStream.
			default:
			{
				byte[] buf = data as byte[] ;
				if (buf != null)
					return new BinaryDocumentBase(buf, maxSize) ;

				MemoryStream memoryStream = data as MemoryStream;
				if (memoryStream != null)
					return BinaryDocumentBase.FromStream(memoryStream , maxSize , format , progressHandler);

				using (MemoryStream stream = new MemoryStream())
				{
					var image = data as System.Drawing.Image;
					string text = data as string;
					string[] textArray = data as string[];
					if (image != null)
					{
						// The image is encoded in its own raw format, so the bytes match what the
						// source held.
						ImageUtilities.SaveWithFormat(stream, image, image.RawFormat);
						stream.Flush();
						data = new BinaryDocumentBase(stream.ToArray(), maxSize);
					}
					else if (text != null)
					{
						// Unicode text is written as UTF-16, OEM text in the current culture's OEM
						// code page, and anything else in the system default encoding.
						Encoding defaultEncoding = Encoding.Default;
						if (DataFormats.UnicodeText.Equals(format))
							defaultEncoding = Encoding.Unicode;
						else if (DataFormats.OemText.Equals(format))
							defaultEncoding = Encoding.GetEncoding(Application.CurrentCulture.TextInfo.OEMCodePage);

						// The bytes are taken before the writer is disposed; with Encoding.Unicode
						// the writer emits a byte-order mark first.
						using (StreamWriter writer = new StreamWriter(stream, defaultEncoding))
						{
							writer.Write(text);
							writer.Flush();
							data = new BinaryDocumentBase(stream.ToArray(), maxSize);
						}
					}
					else if (textArray != null)
					{
						// Each element is followed by a NUL, so {"a","b"} becomes "a\0b\0"; UTF-16
						// is used unless the format matches the looked-up name, which switches to
						// the default encoding.
						Encoding defaultEncoding = Encoding.Unicode;
						if (StringTable.LookupString(-1936712120).Equals(format))
							defaultEncoding = Encoding.Default;

						using (StreamWriter writer = new StreamWriter(stream, defaultEncoding))
						{
							foreach (string value in textArray)
							{
								writer.Write(value);
								writer.Write('\0');
							}
							writer.Flush();
							data = new BinaryDocumentBase(stream.ToArray(), maxSize);
						}
					}
					else
					{
						// Other objects are encoded by WriteValue, as in the -1 route.
						using (BinaryWriter memoryWriter = new BinaryWriter(stream, Encoding.UTF8))
						{
							IFormatter formatter = new BinaryFormatter();
							WriteValue(memoryWriter, data, formatter);
							memoryWriter.Flush();
							data = new BinaryDocumentBase(stream.ToArray(), maxSize);
						}
					}
				}
				return data ;
			}
		}
	}

	/// <summary>
	/// Primitives use the BinaryWriter overloads: strings get a length prefix, a Guid writes 16
	/// bytes, and DateTime and TimeSpan write 64-bit ticks, so a DateTime's Kind is not kept. Any
	/// other type is serialized by the formatter straight into the base stream. Every branch
	/// returns, so the loop body runs at most once, and a null value writes nothing.
	/// </summary>
	private static void WriteValue(System.IO.BinaryWriter writer, object value, System.Runtime.Serialization.IFormatter formatter)
	{
		while (value != null)
		{
			string str = value as string;
			if (str != null)
			{
				writer.Write(str);
				return;
			}
			if (value is byte)
			{
				writer.Write((byte)value);
				return;
			}
			if (value is sbyte)
			{
				writer.Write((sbyte)value);
				return;
			}
			if (value is bool)
			{
				writer.Write((bool)value);
				return;
			}
			if (value is short)
			{
				writer.Write((short)value);
				return;
			}
			if (value is ushort)
			{
				writer.Write((ushort)value);
				return;
			}
			if (value is int)
			{
				writer.Write((int)value);
				return;
			}
			if (value is uint)
			{
				writer.Write((uint)value);
				return;
			}
			if (value is long)
			{
				writer.Write((long)value);
				return;
			}
			if (value is ulong)
			{
				writer.Write((ulong)value);
				return;
			}
			if (value is float)
			{
				writer.Write((float)value);
				return;
			}
			if (value is double)
			{
				writer.Write((double)value);
				return;
			}
			if (value is decimal)
			{
				writer.Write((decimal)value);
				return;
			}
			if (value is char)
			{
				writer.Write((char)value);
				return;
			}
			if (value is Guid)
			{
				Guid guid = (Guid)value;
				writer.Write(guid.ToByteArray());
				return;
			}
			if (value is DateTime)
			{
				DateTime time = (DateTime)value;
				writer.Write(time.Ticks);
				return;
			}
			if (value is TimeSpan)
			{
				TimeSpan span = (TimeSpan)value;
				writer.Write(span.Ticks);
				return;
			}
			formatter.Serialize(writer.BaseStream, value);
			return;
		}
	}

	/// <summary>
	/// Picks a reader by exact format name. DIB and metafile readers that return null fall through
	/// to the final ByteArrayResource, as does any format no branch claims.
	/// </summary>
	protected object ReadStreamData(string format , IImageLoader imgHandler , System.IO.MemoryStream stream , ItemCallback xmlExtensionHandler , ProcessCallback progressHandler)
	{
		if (DataFormats.Dib.Equals(format) || StringTable.LookupString(-1936696565).Equals(format) || StringTable.LookupString(-1936696543).Equals(format) || StringTable.LookupString(-1936392149).Equals(format) || StringTable.LookupString(-1936392134).Equals(format))
		{
			IImageFrame frame = StreamHelper.ReadDib(stream, imgHandler);
			if (frame != null)
				return frame;
		}
		else if (DataFormats.MetafilePict.Equals(format) || StringTable.LookupString(-1936391990).Equals(format))
		{
			IImageFrame meta = StreamHelper.ReadMetafilePict(stream);
			if (meta != null)
				return meta;
		}
		else
		{
			// Audio formats become named binary documents with progress reporting.
			if (DataFormats.Riff.Equals(format) || DataFormats.WaveAudio.Equals(format))
				return BinaryDocument.FromStreamWithName(stream, format, progressHandler);

			if (DataFormats.Palette.Equals(format))
			{
				var reader = new System.IO.BinaryReader(stream);
				return StreamHelper.ReadPalette(reader);
			}

			if (StringTable.LookupString(-1936696492).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Default);
				return reader.ReadToEnd().TrimEnd('\0');
			}

			if (StringTable.LookupString(-1936696471).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Unicode);
				return reader.ReadToEnd().TrimEnd('\0');
			}

			// Reads only the first four bytes as a locale identifier.
			if (DataFormats.Locale.Equals(format))
			{
				var reader = new System.IO.BinaryReader(stream);
				return reader.ReadInt32();
			}

			// Only the CSV comparison ignores case; the other names must match exactly, apart from
			// one prefix match.
			if (String.Compare(DataFormats.CommaSeparatedValue, format, true, CultureInfo.InvariantCulture) == 0 || DataFormats.Dif.Equals(format) || DataFormats.SymbolicLink.Equals(format) || StringTable.LookupString(-1936391974).Equals(format) || StringTable.LookupString(-1936391957).Equals(format) || StringTable.LookupString(-1936391938).Equals(format) || format.StartsWith(StringTable.LookupString(-1936392056)) || StringTable.LookupString(-1936392034).Equals(format) || StringTable.LookupString(-1936392018).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Default);
				return reader.ReadToEnd();
			}
			if (StringTable.LookupString(-1936392011).Equals(format) || StringTable.LookupString(-1936391842).Equals(format) || StringTable.LookupString(-1936391830).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Unicode);
				return reader.ReadToEnd();
			}
			if (StringTable.LookupString(-1936391931).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Unicode);
				// Splitting keeps empty pieces, so "a\0b\0" yields {"a","b",""}.
				return reader.ReadToEnd().Split('\0');
			}

			// A prefix match, so any format whose name begins with the RTF name lands here.
			if (format.StartsWith(DataFormats.Rtf))
				return BitmapResource.FromStream(stream, format, progressHandler);
			
			// The two item-collection formats differ only in the boolean passed to the reader.
			if (StringTable.LookupString(-1936391920).Equals(format))
				return FileUtilities.ReadItemCollection(stream, false);
			if (StringTable.LookupString(-1936391882).Equals(format))
				return FileUtilities.ReadItemCollection(stream, true);

			if (StringTable.LookupString(-1936391731).Equals(format))
				return FileUtilities.ReadEntryCollection(stream);
			if (StringTable.LookupString(-1936391720).Equals(format) || StringTable.LookupString(-1936391695).Equals(format))
				return FileUtilities.ReadTableCollection(stream);
			if (StringTable.LookupString(-1936391787).Equals(format) || StringTable.LookupString(-1936391763).Equals(format))
				return FileUtilities.ReadFileHeader(stream);
			
			if (StringTable.LookupString(-1936376242).Equals(format))
				return DocumentLoader.LoadFromStreamCore(stream, format, progressHandler);

			// A null result from the loader falls through to the byte resource at the end.
			if (DataFormats.EnhancedMetafile.Equals(format) || StringTable.LookupString(-1936376228).Equals(format))
			{
				if (imgHandler == null)
					imgHandler = ContextFactory.CreateLoader();
				IImageFrame plugInValue = imgHandler.ConvertStream(stream, format, xmlExtensionHandler, progressHandler, new object[0]);
				if (plugInValue != null)
					return plugInValue;
			}
			else if (DataFormats.Tiff.Equals(format) || format.StartsWith(StringTable.LookupString(-1936376212)) || format.StartsWith(StringTable.LookupString(-1936376206)) || format.StartsWith(StringTable.LookupString(-1936376200)))
			{
				if (imgHandler == null)
					imgHandler = ContextFactory.CreateLoader();
				return imgHandler.ConvertStream(stream, format, xmlExtensionHandler, progressHandler, new object[0]);
			}
			else if (imgHandler != null)
				return imgHandler.ConvertStream(stream, format, xmlExtensionHandler, progressHandler, new object[0]);
		}

		return ByteArrayResource.FromStream(stream , format , progressHandler);
	}

	/// <summary>
	/// Matches the same names as ReadStreamData minus the palette, locale, RTF, collection and
	/// document branches. Anything unmatched, or a null from the DIB or metafile reader, goes to
	/// the image loader, which is created when none was passed.
	/// </summary>
	protected object ReadStreamFallback(    string format        , IImageLoader imgHandler , System.IO.MemoryStream stream , ItemCallback xmlExtensionHandler , ProcessCallback progressHandler)
	{
		if (DataFormats.Dib.Equals(format) || StringTable.LookupString(-1936696565).Equals(format) || StringTable.LookupString(-1936696543).Equals(format) || StringTable.LookupString(-1936392149).Equals(format) || StringTable.LookupString(-1936392134).Equals(format))
		{
			IImageFrame frame = StreamHelper.ReadDib(stream, imgHandler);
			if (frame != null)
				return frame;
		}
		else if (DataFormats.MetafilePict.Equals(format) || StringTable.LookupString(-1936391990).Equals(format))
		{
			IImageFrame meta = StreamHelper.ReadMetafilePict(stream);
			if (meta != null)
				return meta;
		}
		else
		{
			if (DataFormats.Riff.Equals(format) || DataFormats.WaveAudio.Equals(format))
				return BinaryDocument.FromStreamWithName(stream, format, progressHandler);

			if (StringTable.LookupString(-1936696492).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Default);
				return reader.ReadToEnd().TrimEnd('\0');
			}

			if (StringTable.LookupString(-1936696471).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Unicode);
				return reader.ReadToEnd().TrimEnd('\0');
			}

			if (String.Compare(DataFormats.CommaSeparatedValue, format, true, CultureInfo.InvariantCulture) == 0 || DataFormats.Dif.Equals(format) || DataFormats.SymbolicLink.Equals(format) || StringTable.LookupString(-1936391974).Equals(format) || StringTable.LookupString(-1936391957).Equals(format) || StringTable.LookupString(-1936391938).Equals(format) || format.StartsWith(StringTable.LookupString(-1936392056)) || StringTable.LookupString(-1936392034).Equals(format) || StringTable.LookupString(-1936392018).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Default);
				return reader.ReadToEnd();
			}
			if (StringTable.LookupString(-1936392011).Equals(format) || StringTable.LookupString(-1936391842).Equals(format) || StringTable.LookupString(-1936391830).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Unicode);
				return reader.ReadToEnd();
			}
			if (StringTable.LookupString(-1936391931).Equals(format))
			{
				StreamReader reader = new System.IO.StreamReader(stream, Encoding.Unicode);
				return reader.ReadToEnd().Split('\0');
			}

			if (DataFormats.EnhancedMetafile.Equals(format) || StringTable.LookupString(-1936376228).Equals(format))
			{
				if (imgHandler == null)
					imgHandler = ContextFactory.CreateLoader();
				IImageFrame plugInValue = imgHandler.ConvertStream(stream, format, xmlExtensionHandler, progressHandler, new object[0]);
				if (plugInValue != null)
					return plugInValue;
			}
			else if (DataFormats.Tiff.Equals(format) || format.StartsWith(StringTable.LookupString(-1936376212)) || format.StartsWith(StringTable.LookupString(-1936376206)) || format.StartsWith(StringTable.LookupString(-1936376200)))
			{
				if (imgHandler == null)
					imgHandler = ContextFactory.CreateLoader();
				return imgHandler.ConvertStream(stream, format, xmlExtensionHandler, progressHandler, new object[0]);
			}
		}

		if (imgHandler == null)
			imgHandler = ContextFactory.CreateLoader() ;
		return imgHandler.ConvertStream(stream , format , xmlExtensionHandler , progressHandler , new object[0]);
	}

	/// <summary>
	/// Returns every format the data object reports under the current autoConvert setting, or null
	/// without a data object.
	/// </summary>
	public ICollection GetMatching( string [] format ) 
	{
		return GetFormatCollection(format) ;
	}
	
	/// <summary>
	/// A new collection is built on each call, so callers get a snapshot of the formats at that
	/// moment.
	/// </summary>
	private StringCollection	GetFormatCollection (string [] format) 
	{
		var source = EnsureDataObject() ; 
		if (source==null)
			return null ; 

		StringCollection returns = new System.Collections.Specialized.StringCollection() ; 
		returns.AddRange(source.GetFormats(autoConvert)) ; 

		return returns;
	}

	/// <summary>
	/// Null becomes an empty string, so any object whose ToString yields a format name can serve as
	/// a format key.
	/// </summary>
	public string GetPathOf(   object value     ) 
	{
		if (value == null)
			return string.Empty;
		return value.ToString();
	}

	public string GetNameOf(   object value     ) 
	{
		return this.GetPathOf(value) ; 
	}
	
	/// <summary>
	/// Checks run in order and the first match wins: image formats give 2, CSV and DIF 6, text 11,
	/// HTML 23, RTF-prefixed names 27, and unmatched names 10; null gives -1. Example:
	/// DataFormats.Bitmap yields 2.
	/// </summary>
	public int  GetIndexOf(    object value     )
	{
		if (value == null)
			return  -1; 
		
		string name = this .GetPathOf(value) ; 
		if (DataFormats.Bitmap.Equals(name) || DataFormats.MetafilePict.Equals(name) || DataFormats.EnhancedMetafile.Equals(name) || DataFormats.Dib.Equals(name) || DataFormats.Tiff.Equals(name) || StringTable.LookupString(-1936392149).Equals(name) || StringTable.LookupString(-1936392134).Equals(name) || StringTable.LookupString(-1936391990).Equals(name) || StringTable.LookupString(-1936376228).Equals(name) || name.StartsWith(StringTable.LookupString(-1936376212)) || name.StartsWith(StringTable.LookupString(-1936376206)) || name.StartsWith(StringTable.LookupString(-1936376200)) || typeof(System.Drawing.Bitmap).FullName.Equals(name))
			return 2; 
		if (string.Compare(DataFormats.CommaSeparatedValue, name, true, CultureInfo.InvariantCulture) == 0 || DataFormats.Dif.Equals(name))
			return 6; 
		if (DataFormats.Text.Equals(name) || DataFormats.OemText.Equals(name) || DataFormats.UnicodeText.Equals(name) || DataFormats.StringFormat.Equals(name) || StringTable.LookupString(-1936392034).Equals(name) || StringTable.LookupString(-1936392018).Equals(value) || StringTable.LookupString(-1936391830).Equals(value)) 
			return 11; 
		if (StringTable.LookupString(-1936696565).Equals(name) || StringTable.LookupString(-1936696543).Equals(name)) 
			return 13; 
		if (DataFormats.Serializable.Equals(name)) 
			return 17;
		if (DataFormats.Palette.Equals(name)) 
			return 18;
		if (DataFormats.Html.Equals(name)) 
			return 23;
		if (DataFormats.WaveAudio.Equals(name) || DataFormats.Riff.Equals(name))
			return 25;
		if (name.StartsWith(DataFormats.Rtf)) 
			return 27;
		if (DataFormats.PenData.Equals(name)) 
			return 28;
		if (DataFormats.Locale.Equals(name)) 
			return 29;
		if (StringTable.LookupString(-1936696492).Equals(name) || StringTable.LookupString(-1936696471).Equals(name)) 
			return 30;
		if (DataFormats.FileDrop.Equals(name) || StringTable.LookupString(-1936712120).Equals(name) || StringTable.LookupString(-1936376305).Equals(name) || StringTable.LookupString(-1936391720).Equals(name) || DataFormats.SymbolicLink.Equals(name))
			return 32;
		if (StringTable.LookupString(-1936391938).Equals(name))
			return 35 ;
		if (StringTable.LookupString(-1936376242).Equals(name))
			return 43 ;
		return 10;
	}

	/// <summary>
	/// Uses the one-argument GetData, so the autoConvert setting is ignored here. Returns the
	/// runtime type name of the data, such as System.String for text, or null when the value, the
	/// data object or the data is missing.
	/// </summary>
	public string GetKeyOf(   object value     )
	{
		if (value == null)
			return null;
		var source = EnsureDataObject() ; 
		if (source == null)
			return null;

		object data = source.GetData(this.GetPathOf(value)) ; 
		if (data == null)
			return null ; 
		return data.GetType().FullName;
	}

	/// <summary>
	/// The progress handler runs before and after the write. ShouldContinue from the first call
	/// decides whether anything is written, and the return value is the negation of Cancel from the
	/// last call. Without a handler it returns true even when writing fails.
	/// </summary>
	protected bool SaveFile(     string format        , string filePath , ProcessCallback progressHandler )
	{
		var source = EnsureDataObject() ; 
		if (source==null)
			return false ; 

		bool result = true;
		bool bResult = true;
		
		ExtractionProgress progressChangedArgs = new ExtractionProgress(filePath) ;

		if ( progressHandler != null )
		{
			progressHandler(progressChangedArgs) ; 
			bResult = progressChangedArgs.ShouldContinue();
			result = !progressChangedArgs.Cancel;
		}

		if (bResult)
		{
			try
			{				
				try
				{
					// Marks the arguments cancelled before writing; only the success path below
					// then records bytes done and the finished state.
					progressChangedArgs.SetCancelled(true);
					// File.Create truncates an existing file. When the format has no data, an
					// empty file is left and reported finished with zero bytes.
					using (FileStream stream = File.Create(filePath))
					{
						object value = source.GetData(format , false);
						if (value != null)
						{
							System.Drawing.Image image = value as System.Drawing.Image;
							string text = value as string;
							string[] textArray = value as string[];
							byte[] bytes = value as byte[];
							if (image != null)
							{
								// Saved in the image's own raw format.
								image.Save(stream, image.RawFormat);
							}
							else if (text != null)
							{
								Encoding defaultEncoding = Encoding.Default;
								if (DataFormats.UnicodeText.Equals(format))
									defaultEncoding = Encoding.Unicode;
								else if (DataFormats.OemText.Equals(format)) 
									defaultEncoding = Encoding.GetEncoding(Application.CurrentCulture.TextInfo.OEMCodePage);

								// Same encoding choice as ConvertData. Disposing the writer also
								// closes the file stream early, and the outer using disposes it
								// again.
								using(StreamWriter writer = new StreamWriter(stream, defaultEncoding))
								{
									writer.Write(text);
								}
							}
							else if (textArray != null)
							{
								Encoding defaultEncoding = Encoding.Unicode;
								if (StringTable.LookupString(-1936712120).Equals(format)) 
									defaultEncoding = Encoding.Default ;

								using(StreamWriter writer = new System.IO.StreamWriter(stream, defaultEncoding))
								{
									foreach (string str2 in textArray)
									{
										writer.Write(str2);
										writer.Write('\0');
									}
								}
							}
							else if (bytes != null) 
							{
								stream.Write(bytes, 0, bytes.Length);
							}
							else
							{
								var sourceStream = value as System.IO.Stream;
								if (sourceStream != null) 
								{
									// The copier reports progress through the same arguments; a
									// false result leads to the partial file being deleted below.
									StreamCopier rw = new StreamCopier(sourceStream);
									bResult = rw.CopyTo(stream, progressChangedArgs, progressHandler);
								}
								else
								{
									BinaryFormatter formatter = new BinaryFormatter();
									formatter.Serialize(stream, value);
								}
							}
						}
					}
					if (bResult)
					{
						// The length is read after the using block has closed the stream, so it
						// reflects the complete file.
						progressChangedArgs.SetBytesDone(new System.IO.FileInfo(filePath).Length);
						progressChangedArgs.SetFinished(true) ; 
					}
					else
					{
						FileUtilities.DeleteFileIfExists(filePath);
					}
				}
				catch (Exception exim) 
				{
					progressChangedArgs.SetError(exim);
				}
			}
			finally
			{
				if (progressHandler != null)
				{
					progressHandler(progressChangedArgs) ; 
					bResult = progressChangedArgs.ShouldContinue() ;
					result = !progressChangedArgs.Cancel;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// A null format becomes an empty name. Listeners receive the original format object and the
	/// result, even when the result is null.
	/// </summary>
	public object  Query(     object format         , int maxSize , IImageLoader imgHandler , ItemCallback xmlExtensionHandler , ProcessCallback progressHandler)
	{
		object ret = null ; 
		string filter = GetPathOf(format) ;
		ret = this.ConvertData(filter , maxSize , autoConvert , imgHandler , xmlExtensionHandler , progressHandler) ; 
		if (sessionHandler != null)
			sessionHandler(this ,  new KeyValueEventArgs(format, ret)); 
		return ret ; 
	}

	/// <summary>
	/// Only the one looked-up format produces a nested ResourceEntry2 set; every other format
	/// yields null.
	/// </summary>
	public IFileSet  Filter(     object format         , ItemCallback xmlExtensionHandler , 	ProcessCallback progressHandler)
	{
		if (format == null)
			return null ;
		string dataFormat = this.GetPathOf(format) ;
		IFileSet v = null ; 
		if (StringTable.LookupString(-1936376242).Equals(dataFormat))
			v = new ResourceEntry2(this, dataFormat, xmlExtensionHandler , progressHandler);
		return v ; 
	}
	
	/// <summary>
	/// Each element must be a string naming a format, and it becomes a file name under filePath.
	/// Names that resolve outside the folder are skipped. The item callback can skip a save through
	/// ShouldContinue or stop the loop after the current item through Cancel. A failed SaveFile
	/// returns false at once.
	/// </summary>
	public bool TryApply(     ICollection e        ,    string filePath , ItemCallback itemCallback , ProcessCallback progressCallback )
	{
		bool cancel = false; 
		bool bResult = false;

		var enumerator = e.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				string displayName3 = (string)enumerator.Current;	
				// Reset for each item, so a skip decided by the callback never carries over to the
				// next name.
				bResult = true;
				string	fileName3 = Path.Combine(filePath, displayName3);
				if (!IsInsideFolder(filePath, fileName3))
					continue;
				if (itemCallback != null)
				{
					FileEventArgs progressChangedArgs = new FileEventArgs(fileName3);
					itemCallback(progressChangedArgs);
					bResult = progressChangedArgs.ShouldContinue();
					cancel = progressChangedArgs.Cancel;
				}
				if (bResult && !this.SaveFile(displayName3, fileName3, progressCallback))
					return false;
				if (cancel)
					return false;
			}
		}
		finally
		{
			// Disposes the enumerator as foreach would, including on an early return.
			var disposable = enumerator as System.IDisposable ; 
			if (disposable != null)
				disposable.Dispose();
		}
		return true;
	}

	/// <summary>
	/// Adding the trailing separator keeps "C:\out" from accepting "C:\outside\f". The path equal
	/// to the folder itself is also rejected: an empty name gives "C:\out", which does not start
	/// with "C:\out\". An empty folder means the current directory, and the comparison ignores
	/// case.
	/// </summary>
	private static bool IsInsideFolder(string folder, string path)
	{
		string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
		if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
			root += Path.DirectorySeparatorChar;
		string full = Path.GetFullPath(path);
		return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
	}

	/// <summary>
	/// Returns the shared static array itself, so a change made by a caller is seen by every
	/// instance.
	/// </summary>
	public string [] GetFileNames () 
	{
		return fileNames ; 
	}

	/// <summary>
	/// Builds a one-entry table whose value is the data's type name from GetKeyOf, or null.
	/// </summary>
	public IDictionary  GetProperties( object format )
	{
		if (format == null)
			return null ; 
		IDictionary itmp = new Hashtable() ;
		itmp[StringTable.LookupString(-1936661973)] = GetKeyOf(format) ;  
		return itmp;
	}

	/// <summary>
	/// The disposed flag makes this run once. The data object is cleared only on the Dispose path,
	/// not from the finalizer.
	/// </summary>
	protected void  ReleaseResources(    bool disposingObjected        ) 
	{
		if (!disposed)
		{
			if (disposingObjected)
				ClearDataObject() ; 
			
			disposed = true;
		}
	}

	protected void ClearDataObject()
	{
		this .dataObject = null;
	}
	#endregion

	#endregion

	#region Public Methods

	#region Dispose
	/// <summary>
	/// The next access refetches from the clipboard, so even a wrapper built around a supplied data
	/// object then reads the live clipboard.
	/// </summary>
	public void		Refresh 	() 
	{
		ClearDataObject() ; 
	}
	
	/// <summary>
	/// Suppressing finalization is possible because cleanup is already done and the finalizer would
	/// only set the flag again.
	/// </summary>
	public void  	Dispose () 
	{
		this .ReleaseResources(   true);
		GC.SuppressFinalize(this);
	}
	#endregion
	
	#region Override Methods
	public override string 	ToString () 
	{
		return null;
	}
	#endregion
	#endregion 

	#region Public Properties
	/// <summary>
	/// Affects ConvertData and GetFormatCollection, but not GetKeyOf.
	/// </summary>
	public bool GetAutoConvert () 
	{
		return autoConvert; 
	}
	public void SetAutoConvert (bool value) 
	{
		autoConvert = value ; 
	}
	
	public string GetRootPath () 
	{
		return StringTable.LookupString(-1936376289) ; 
	}

	public object GetOwner()
	{
		return null ; 
	}

	public int GetCount()
	{
		return 4;
	}
	#endregion 
}

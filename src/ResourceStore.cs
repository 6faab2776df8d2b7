/*
 * Wraps a native module loaded from a file path and reads raw resource bytes from it through
 * LoadResourceBytes. It either turns those bytes into image, bitmap, dialog or binary objects, or
 * writes them to a file. When LoadResourceBytes yields null, each reader returns null and each
 * writer returns true without calling anything else. The Save methods share one callback protocol:
 * an ExtractionProgress goes to the callback before the write to decide whether it happens, and
 * goes to it again afterwards carrying the written size or the exception.
 */
using ZenviNex;
using System;
using System.IO;
using System.Text;
using System.Reflection.Emit;
using DiscUtils;
using DiscUtils.Fat;

/// <summary>
/// The base class receives the path from the constructor and calls LoadNativeLibrary below to
/// obtain the module handle that the resource reads use.
/// </summary>
sealed class ResourceStore: NativeModule
{
	public ResourceStore(string path) : base(path) {}
	/// <summary>
	/// Loads the file with LoadLibraryEx using flags value 2 and no reserved file handle, and
	/// returns the handle unchanged on success.
	/// </summary>
	protected override IntPtr LoadNativeLibrary(string path)
	{
		IntPtr module = NativeMethods.LoadLibraryEx(path, IntPtr.Zero, 2);
		if(module.Equals(IntPtr.Zero))
		{
			// The Win32 error must be read immediately after the failed load, before any other
			// call can overwrite it; it is then formatted with the path as the message argument.
			int lastError = ApplicationUtilities.GetLastWin32Error();
			throw new BadImageFormatException(ResourceParser.FormatSystemMessage(lastError, new string[] { path }), path);
		}
		return module;
	}
	
	/// <summary>
	/// Builds the loader stream with CreateResourceStream, which also receives this module, unlike
	/// LoadIconData, which uses CreateImageStream with kind 1; the resource name is forwarded as
	/// NameId.
	/// </summary>
	public override object GetIconResourceWithOptions(ResourceEntry structFormat, IImageLoader reader, ItemCallback itemCallback, ProcessCallback processCallback)
	{
		byte[] data = LoadResourceBytes(structFormat);
		if (data != null)
		{
			// A null reader is replaced per call by a fresh loader from ContextFactory, so callers
			// may pass null.
			if (reader == null)
				reader = ContextFactory.CreateLoader();
			MemoryStream s = StreamHelper.CreateResourceStream(this, data);
			return reader.ConvertStream(s, structFormat.NameId, itemCallback, processCallback, new object[0]);
		}
		return null;
	}
	public override object GetCursorResourceWithOptions(ResourceEntry structFormat, IImageLoader reader, ItemCallback itemCallback, ProcessCallback processCallback)
	{
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			if (reader == null)
				reader = ContextFactory.CreateLoader();
			MemoryStream s = StreamHelper.CreateResourceStream(this, data);
			return reader.ConvertStream(s, structFormat.NameId, itemCallback, processCallback, new object[0]);
		}
		return null;
	}
	public override object LoadIconData(ResourceEntry structFormat, IImageLoader reader, ItemCallback itemCallback, ProcessCallback processCallback)
	{
		byte[] data = LoadResourceBytes(structFormat);
		if (data != null)
		{
			if (reader == null)
				reader = ContextFactory.CreateLoader();
			// The stream kind here is 1, and LoadCursorData differs only by passing 2.
			MemoryStream s = StreamHelper.CreateImageStream(1, data);
			return reader.ConvertStream(s, structFormat.NameId, itemCallback, processCallback, new object[0]);
		}
		return null;
	}
	public override object LoadCursorData(ResourceEntry structFormat, IImageLoader reader, ItemCallback itemCallback, ProcessCallback processCallback)
	{
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			if (reader == null)
				reader = ContextFactory.CreateLoader();
			MemoryStream s = StreamHelper.CreateImageStream(2, data);
			return reader.ConvertStream(s, structFormat.NameId, itemCallback, processCallback, new object[0]);
		}
		return null;
	}
	/// <summary>
	/// Returns the bytes wrapped in a BinaryDocument without parsing them; the reader argument is
	/// ignored.
	/// </summary>
	public override object GetAnimatedIconResource(ResourceEntry structFormat, IImageLoader reader) {
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			return new BinaryDocument(data);
		}
		return null;
	}
	public override object GetCursorResource(ResourceEntry structFormat, IImageLoader reader) {
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			return new BinaryDocument(data);
		}
		return null;
	}
	public override object LoadBitmapData(ResourceEntry structFormat, IImageLoader reader) {
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			object value;
			// The stream is disposed as soon as ReadDib returns, so ReadDib must finish reading
			// before it returns.
			using (MemoryStream stream = new MemoryStream(data))
				value = StreamHelper.ReadDib(stream, reader);
			return value;
		}
		return null;
	}
	public override object LoadDialogPreview(ResourceEntry structFormat, IImageLoader reader) {
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null) {
			string value = structFormat.NameId;
			// If NameId starts with the prefix looked up from the string table, exactly one
			// leading character is removed before parsing. A null NameId would throw here.
			if (value.StartsWith(StringTable.LookupString(-1936369420)))
				value = value.Substring(1);
			return ResourceParser.ParseDialogResource(data, Encoding.Unicode, value, structFormat.WordLanguage);
		}
		return null;
	}
	public override bool SaveRawResource(ResourceEntry structFormat, string path, string dir, ProcessCallback fileCallback)
	{
		// Stays true unless a callback sets Cancel, so a null resource or a missing callback both
		// report true.
		bool result = true;
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			bool cancel = true;
			ExtractionProgress args = new ExtractionProgress(path);
			// The first callback lets the caller skip this file; ShouldContinue decides whether the
			// write happens at all.
			if(fileCallback != null)
			{
				fileCallback(args);
				cancel = args.ShouldContinue();
				// The local named cancel actually means proceed: the write runs only when
				// ShouldContinue returned true, and it defaults to true when there is no callback.
				result = !args.Cancel;
			}
			if(cancel)
			{
				try
				{
					args.SetCancelled(true);
					using (MemoryStream stream = StreamHelper.CreateMemoryStream(data))
					{
						using (FileStream output = File.Create(path))
						{
							stream.WriteTo(output);
						}
					}
					// The reported byte count is the file's length on disk after the streams are
					// closed, not the length of data.
					args.SetBytesDone(new FileInfo(path).Length);
					args.SetFinished(true);
				}
				catch(Exception ex)
				{
					// Any failure to create or write the file is stored on args instead of thrown.
					// Without a callback it is discarded and the method still returns true.
					args.SetError(ex);
				}
				finally
				{
					// The second callback fires after success or failure, so the caller sees the
					// finished flag, byte count or error, and its Cancel value becomes the return
					// value.
					if(fileCallback != null)
					{
						fileCallback(args);
						cancel = args.ShouldContinue();
						result = !args.Cancel;
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Same flow as SaveRawResource, but the file receives the stream from CreateImageStream with
	/// kind 1 rather than the plain copy.
	/// </summary>
	public override bool SaveGroupResource(ResourceEntry structFormat, string path, string dir, ProcessCallback fileCallback)
	{
		bool result = true;
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			bool cancel = true;
			ExtractionProgress args = new ExtractionProgress(path);
			if(fileCallback != null)
			{
				fileCallback(args);
				cancel = args.ShouldContinue();
				result = !args.Cancel;
			}
			if(cancel)
			{
				try
				{
					args.SetCancelled(true);
					using (MemoryStream stream = StreamHelper.CreateImageStream(1, data))
					{
						using (FileStream output = File.Create(path))
						{
							stream.WriteTo(output);
						}
					}
					args.SetBytesDone(new FileInfo(path).Length);
					args.SetFinished(true);
				}
				catch(Exception ex)
				{
					args.SetError(ex);
				}
				finally
				{
					if(fileCallback != null)
					{
						fileCallback(args);
						cancel = args.ShouldContinue();
						result = !args.Cancel;
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Same flow as SaveGroupResource, with image stream kind 2.
	/// </summary>
	public override bool SaveVersionResource(ResourceEntry structFormat, string path, string dir, ProcessCallback fileCallback)
	{
		bool result = true;
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			bool cancel = true;
			ExtractionProgress args = new ExtractionProgress(path);
			if(fileCallback != null)
			{
				fileCallback(args);
				cancel = args.ShouldContinue();
				result = !args.Cancel;
			}
			if(cancel)
			{
				try
				{
					args.SetCancelled(true);
					using (MemoryStream stream = StreamHelper.CreateImageStream(2, data))
					{
						using (FileStream output = File.Create(path))
						{
							stream.WriteTo(output);
						}
					}
					args.SetBytesDone(new FileInfo(path).Length);
					args.SetFinished(true);
				}
				catch(Exception ex)
				{
					args.SetError(ex);
				}
				finally
				{
					if(fileCallback != null)
					{
						fileCallback(args);
						cancel = args.ShouldContinue();
						result = !args.Cancel;
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Writes the stream from CreateResourceStream, the same one the icon and cursor readers pass
	/// to the loader.
	/// </summary>
	public override bool SaveManifestResource(ResourceEntry structFormat, string path, string dir, ProcessCallback fileCallback)
	{
		bool result = true;
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			bool cancel = true;
			ExtractionProgress args = new ExtractionProgress(path);
			if(fileCallback != null)
			{
				fileCallback(args);
				cancel = args.ShouldContinue();
				result = !args.Cancel;
			}
			if(cancel)
			{
				try
				{
					args.SetCancelled(true);
					using (MemoryStream stream = StreamHelper.CreateResourceStream(this, data))
					{
						using (FileStream output = File.Create(path))
						{
							stream.WriteTo(output);
						}
					}
					args.SetBytesDone(new FileInfo(path).Length);
					args.SetFinished(true);
				}
				catch(Exception ex)
				{
					args.SetError(ex);
				}
				finally
				{
					if(fileCallback != null)
					{
						fileCallback(args);
						cancel = args.ShouldContinue();
						result = !args.Cancel;
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Identical in behaviour to SaveManifestResource, including the CreateResourceStream output
	/// and the double callback.
	/// </summary>
	public override bool SaveDefaultResource(ResourceEntry structFormat, string path, string dir, ProcessCallback fileCallback)
	{
		bool result = true;
		byte[] data = LoadResourceBytes(structFormat);
		if(data != null)
		{
			bool cancel = true;
			ExtractionProgress args = new ExtractionProgress(path);
			if(fileCallback != null)
			{
				fileCallback(args);
				cancel = args.ShouldContinue();
				result = !args.Cancel;
			}
			if(cancel)
			{
				try
				{
					args.SetCancelled(true);
					using (MemoryStream stream = StreamHelper.CreateResourceStream(this, data))
					{
						using (FileStream output = File.Create(path))
						{
							stream.WriteTo(output);
						}
					}
					args.SetBytesDone(new FileInfo(path).Length);
					args.SetFinished(true);
				}
				catch(Exception ex)
				{
					args.SetError(ex);
				}
				finally
				{
					if(fileCallback != null)
					{
						fileCallback(args);
						cancel = args.ShouldContinue();
						result = !args.Cancel;
					}
				}
			}
		}
		return result;
	}
}

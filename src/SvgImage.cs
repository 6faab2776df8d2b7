/*
 * Loads SVG markup into a SharpVectors document, sizes its window from the root element,
 * rasterizes it through the GDI renderer and answers most image-frame queries by delegating to
 * that cached bitmap. The stream, file and byte factories and Clone all follow the same order:
 * build a window, load the document, fix the window size, construct SvgImage (whose constructor
 * renders at once), then record the source byte size. A few metadata queries instead run XPath
 * against the SVG document itself. A second class holds a class-id string and, when asked to
 * resize, creates that COM object, inserts it into a rich-edit document and releases its local
 * reference.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

using ZenviNex;

using SharpVectors.Dom.Svg;
using SharpVectors.Renderers.Forms;
using SharpVectors.Renderers.Gdi;

internal sealed class SvgImage : IEnumerable, ICloneable, IDisposable, IImageFrame {

	#region private Fields

	private bool isDisposed;
	/// <summary>
	/// Byte length of the source: stream length, file length or array length, depending on the
	/// factory. Clone copies it because the constructor never sets it.
	/// </summary>
	private long imagesize;
	/// <summary>
	/// Rendered raster frame. The constructor sets it, DisposeBitmap clears it, and GetCachedImage
	/// rebuilds it from document when it is null.
	/// </summary>
	private IImageFrame wrapper;
	/// <summary>
	/// Created on the first GetFactory call and reused after that.
	/// </summary>
	private IImageFactory factory;
	private SvgDocument document;

	private static readonly string resourceName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));

	/// <summary>
	/// Passes false, so finalization only sets isDisposed and leaves the managed wrapper untouched.
	/// </summary>
	~SvgImage() {
		Dispose(false);
	}

	#endregion

	#region public Constructors

	/// <summary>
	/// Renders right away, so the document's window must already be sized. Every caller here sets
	/// InnerWidth and InnerHeight first.
	/// </summary>
	public SvgImage(SvgDocument aDocument) {
		document = aDocument;
		wrapper = RenderBitmap();
	}

	public static IImageFrame FromStream(Stream stream, string sName, ItemCallback aContextData, ProcessCallback aCancelToken) {
		// The window starts at 0x0 because the real size can only be read from the root element
		// once the document is loaded.
		SvgWindow _wnd = new SvgPictureBoxWindow(0, 0, null);
		SvgImage _wrapper;
		SvgDocument _doc = new SvgDocument(_wnd);
		_doc.Load(stream);
		ISvgSvgElement _rootElement = _doc.RootElement;
		// Sizes are rounded up to whole pixels, so 100.2 becomes 101. A result of zero falls back
		// to the viewBox size, also rounded up.
		_wnd.InnerWidth = (long)Math.Ceiling(_rootElement.Width.BaseVal.Value);
		_wnd.InnerHeight = (long)Math.Ceiling(_rootElement.Height.BaseVal.Value);
		if (_wnd.InnerWidth == 0L) {
			_wnd.InnerWidth = (long) Math.Ceiling(_rootElement.ViewBox.AnimVal.Width);
		}
		if (_wnd.InnerHeight == 0L) {
			_wnd.InnerHeight = (long) Math.Ceiling(_rootElement.ViewBox.AnimVal.Height);
		}

		_wrapper = new SvgImage(_doc);
		// Length is read after loading and is the stream's total length, not what remained from
		// the start position.
		_wrapper.imagesize=stream.Length;

		return _wrapper;
	}

	public static IImageFrame FromFile(string aPath, ItemCallback aContextData) {
		SvgWindow _wnd = new SvgPictureBoxWindow(0, 0, null);
		SvgImage _wrapper;
		SvgDocument _doc = new SvgDocument(_wnd);
		// The file is closed as soon as the load finishes; the parsed document is all that is
		// kept.
		using (Stream _stream = File.OpenRead(aPath)) {
			_doc.Load(_stream);
		}
		ISvgSvgElement _rootElement = _doc.RootElement;
		_wnd.InnerWidth = (long)Math.Ceiling(_rootElement.Width.BaseVal.Value);
		_wnd.InnerHeight = (long)Math.Ceiling(_rootElement.Height.BaseVal.Value);
		if (_wnd.InnerWidth == 0L) {
			_wnd.InnerWidth = (long) Math.Ceiling(_rootElement.ViewBox.AnimVal.Width);
		}
		if (_wnd.InnerHeight == 0L) {
			_wnd.InnerHeight = (long) Math.Ceiling(_rootElement.ViewBox.AnimVal.Height);
		}

		_wrapper = new SvgImage(_doc);
		// The size comes from FileInfo after the stream has been closed, not from the stream
		// itself.
		FileInfo _info = new FileInfo(aPath);
		_wrapper.imagesize=_info.Length;

		return _wrapper;
	}

	public static IImageFrame FromBytes(byte[] aBytes, string sName, ItemCallback aContextData)
	{
		SvgWindow _wnd = new SvgPictureBoxWindow(0, 0, null);
		SvgImage _wrapper;
		SvgDocument _doc = new SvgDocument(_wnd);
		using (Stream stream = new MemoryStream(aBytes)) {
			_doc.Load(stream);
		}
		ISvgSvgElement _rootElement = _doc.RootElement;
		_wnd.InnerWidth = (long)Math.Ceiling(_rootElement.Width.BaseVal.Value);
		_wnd.InnerHeight = (long)Math.Ceiling(_rootElement.Height.BaseVal.Value);
		if (_wnd.InnerWidth == 0L) {
			_wnd.InnerWidth = (long) Math.Ceiling(_rootElement.ViewBox.AnimVal.Width);
		}
		if (_wnd.InnerHeight == 0L) {
			_wnd.InnerHeight = (long) Math.Ceiling(_rootElement.ViewBox.AnimVal.Height);
		}

		_wrapper = new SvgImage(_doc);
		_wrapper.imagesize=aBytes.Length;

		return _wrapper;
	}

	#endregion

	#region Protected Methods

	/// <summary>
	/// The flag makes repeated calls do nothing. Resources are released only when the call comes
	/// from the public Dispose.
	/// </summary>
	private void Dispose(bool aDisposing) {
		if (!isDisposed) {
			if (aDisposing) {
				ReleaseResources();
			}
			isDisposed = true;
		}
	}

	/// <summary>
	/// Attaches a new renderer to the document's window only while Render runs, then detaches both
	/// sides before the using block disposes the renderer. The raster image is copied into a new
	/// Bitmap inside that block, and the copy is what ImageWrapper receives. Each call yields a
	/// separate frame.
	/// </summary>
	protected IImageFrame RenderBitmap() {
		using (GdiGraphicsRenderer _renderer = new GdiGraphicsRenderer()) {
			_renderer.BackColor = Color.Transparent;
			SvgWindow _window = document.Window as SvgWindow;
			_window.Renderer = _renderer;
			_renderer.Window = _window;
			_renderer.Render(document);
			_window.Renderer = null;
			_renderer.Window = null;

			Bitmap _bitmap = _renderer.RasterImage;
			return new ImageWrapper(new System.Drawing.Bitmap(_bitmap));
		}
	}

	protected IImageFrame GetCachedImage() {
		if (wrapper == null) {
			wrapper = RenderBitmap();
		}
		return wrapper;
	}

	#endregion

	/// <summary>
	/// Filling in image information
	/// </summary>
	public void FillInfo(ImageInfoDataSet aDataSet) {
		ImageInfoExtractor.AddImageInfo(aDataSet, this);
	}

	public void Dispose() {
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	public void ReleaseResources() {
		DisposeBitmap();
		if (this.document != null) {
			this.document = null;
		}
	}

	private void DisposeBitmap() {
		if (wrapper != null) {
			wrapper.Dispose();
			wrapper = null;
		}
	}

	/// <summary>
	/// Reparses the serialized OuterXml into a new document with its own window instead of sharing
	/// the DOM. It then applies the same sizing rules as the factories, and the new instance
	/// renders its own bitmap in its constructor.
	/// </summary>
	public object Clone() {
		SvgWindow _wnd = new SvgPictureBoxWindow(0, 0, null);
		SvgDocument _doc = new SvgDocument(_wnd);
		using (StringReader _reader = new StringReader(this.document.OuterXml)) {
			_doc.Load(_reader);
		}
		ISvgSvgElement _rootElement = _doc.RootElement;
		_wnd.InnerWidth = (long)Math.Ceiling(_rootElement.Width.BaseVal.Value);
		_wnd.InnerHeight = (long)Math.Ceiling(_rootElement.Height.BaseVal.Value);
		if (_wnd.InnerWidth == 0L) {
			_wnd.InnerWidth = (long) Math.Ceiling(_rootElement.ViewBox.AnimVal.Width);
		}
		if (_wnd.InnerHeight == 0L) {
			_wnd.InnerHeight = (long) Math.Ceiling(_rootElement.ViewBox.AnimVal.Height);
		}
		SvgImage _newImageWrapper = new SvgImage(_doc);

		//It does not become Clone if imagesize is not acquired here.
		_newImageWrapper.imagesize=this.imagesize;
		return _newImageWrapper;
	}

	public int GetPageCount() {
		return 1;
	}

	public int GetHeight() {
		return 0;
	}

	/// <summary>
	/// The result of IsFrameValid, which returns false, is discarded, so the index has no effect.
	/// </summary>
	public void SetIndex(int aIndex) {
		IsFrameValid(aIndex);
	}

	public int GetBitsPerPixel() {
		// Like the other delegating getters, this goes through GetCachedImage and returns a
		// neutral value (0 here) when no frame is available.
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetBitsPerPixel() : 0;
	}

	public long GetFileSize() {
		return imagesize;
	}

	public string GetFileName() {
		// The resource name comes from a string-table entry and is passed to GetResourceString
		// together with a second entry; GetCreator does the same with a different name.
		string _name = ResourceHelper.GetResourceName(StringTable.LookupString(-1936521000));
		return ApplicationUtilities.GetResourceString(_name, StringTable.LookupString(-1936520938));
	}

	public string GetFormatName() {
		return StringTable.LookupString(-1936520932);
	}

	public string GetCreator() {
		string _name = ResourceHelper.GetResourceName(StringTable.LookupString(-1936521076));
		return ApplicationUtilities.GetResourceString(_name, StringTable.LookupString(-1936520938));
	}

	public Size GetSize() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetSize() : Size.Empty;
	}

	public Point GetOffset() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetOffset() : Point.Empty;
	}

	public Image GetThumbnail() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetThumbnail() : null;
	}

	public Icon GetIconImage() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetIconImage() : null;
	}

	public string GetCaption() {
		return ImageStorageType.Vector.ToString();
	}

	/// <summary>
	/// X resolution is fixed at -1, while GetYResolution asks the rendered frame.
	/// </summary>
	public int GetXResolution() {
		return -1;
	}

	public int GetYResolution() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetYResolution() : -1;
	}

	public ImageFormat GetImageFormat() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetImageFormat() : null;
	}

	/// <summary>
	/// Renders anew instead of handing out the cached wrapper, so disposing the result leaves the
	/// cache intact.
	/// </summary>
	public IImageFrame Duplicate() {
		return RenderBitmap();
	}

	public IImageFactory GetFactory() {
		if (factory == null) {
			// The factory is given this instance, so its operations act on the SVG image.
			factory = new ImageOperations(this);
		}
		return factory;
	}

	public string GetMake() {
		// GetMake, GetModel and Subject read the SVG XML through SelectNodeText, not the rendered
		// bitmap.
		return SelectNodeText(StringTable.LookupString(-1936520926));
	}

	public string GetSoftware() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetSoftware() : null;
	}

	public string GetArtist() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetArtist() : null;
	}

	public string GetCopyright() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetCopyright() : null;
	}

	public string GetModel() {
		return SelectNodeText(StringTable.LookupString(-1936520741));
	}

	public string Subject() {
		return SelectNodeText(StringTable.LookupString(-1936520825));
	}

	/// <summary>
	/// Finds the first node matching the XPath using the document's namespace manager, so prefixed
	/// paths resolve. Normalize merges adjacent text nodes before the inner XML goes through a
	/// regex replace whose pattern and replacement come from the string table. Returns null when no
	/// node matches.
	/// </summary>
	private string SelectNodeText(string aXPath) {
		XmlNode _node = document.SelectSingleNode(aXPath, document.NamespaceManager);
		if (_node != null) {
			_node.Normalize();
			return Regex.Replace(_node.InnerXml, StringTable.LookupString(-1936520753), StringTable.LookupString(-1936520749));
		}
		return null;
	}

	public byte[] GetRawData() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetRawData() : null;
	}

	public IImageFrame GetCopy() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetCopy() : null;
	}

	public int GetOrientation() {
		return 0;
	}

	public SRational GetExposure() {
		return default(SRational);
	}

	public int GetFrameCount() {
		return 0;
	}

	/// <summary>
	/// The index is ignored; each call renders a new frame, as Duplicate does.
	/// </summary>
	public IImageFrame GetFrame(int aIndex) {
		return RenderBitmap();
	}

	public bool IsFrameValid(int aIndex) {
		return false;
	}

	public bool IsIndexed() {
		return false;
	}

	public bool IsAnimated() {
		return false;
	}

	public bool MovePrevious() {
		return false;
	}

	public bool IsReadOnly() {
		return false;
	}

	public byte[] GetThumbnailData() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.GetThumbnailData() : null;
	}

	public IImageFrame Crop(int aLeft, int aTop, int aSize) {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.Crop(aLeft, aTop, aSize) : null;
	}

	public bool HasTag(string aTag) {
		IImageFrame _image = GetCachedImage();
		return _image != null && _image.HasTag(aTag);
	}

	/// <summary>
	/// Writes the document to the given path and returns true. Any exception from Save propagates
	/// to the caller.
	/// </summary>
	public bool HasProperty(string aPath) {
		document.Save(aPath);
		return true;
	}

	public bool HasValue(string aName, int aValue) {
		IImageFrame _image = GetCachedImage();
		return _image != null && _image.HasValue(aName, aValue);
	}

	public IImageFrame Flip() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.Flip() : null;
	}

	public IImageFrame Rotate() {
		IImageFrame _image = GetCachedImage();
		return _image != null ? _image.Rotate() : null;
	}

	public System.Collections.IEnumerator GetEnumerator() {
		// The enumerator receives this instance; GetFrames passes a start index and count as well.
		return new RangeEnumerator(this);
	}

	public System.Collections.IEnumerator GetFrames(int startIndex, int Frames) {
		return new RangeEnumerator(this, startIndex, Frames);
	}

	public override string ToString() {
		return ImageInfoExtractor.DescribeImage(this);
	}
}

/// <summary>
/// Stores the class-id string given at construction; GetClassId and ToString both return it
/// unchanged.
/// </summary>
internal sealed class ClassIdObject : IRichEditCallback {
	private readonly string browserLauncherUniqueClsidString;

	public ClassIdObject(string iD) {
		browserLauncherUniqueClsidString = iD;
	}

	public string GetClassId() {
		return browserLauncherUniqueClsidString;
	}

	public override string ToString() {
		return browserLauncherUniqueClsidString;
	}

	/// <summary>
	/// Empty hook that TryResize calls after a successful insert.
	/// </summary>
	public void OnObjectCreated(object _rtf) {
	}

	/// <summary>
	/// Ignores rcSize. Parses the stored string as a Guid, which throws on a malformed value,
	/// creates that COM instance, and inserts it with a default FormatEtc. OnObjectCreated runs
	/// only on success, and the local reference is released whether or not the insert succeeded.
	/// </summary>
	public bool TryResize(OleHelper.IRichEditOle doc, ref System.Drawing.Size rcSize) {
		NativeMethods.FormatEtc _ole2link=default(NativeMethods.FormatEtc);
		object _rtf = ApplicationUtilities.CreateInstanceFromClsid(new Guid(browserLauncherUniqueClsidString), new object[0]);
		bool _succeeded = OleHelper.InsertObject(doc, _rtf as OleHelper.IOleObject, _ole2link);
		if (_succeeded) {
			OnObjectCreated(_rtf);
		}
		OleHelper.ReleaseComObject(_rtf, false); //COM object decrement of reference count
		return _succeeded;
	}
}

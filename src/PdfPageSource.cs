/*
 * Wraps a PDFLibNet PDFWrapper so that one PDF document can be used as an image frame with a
 * current page. A document is loaded from a stream source or from a file path. If loading throws a
 * SecurityException, the page-changed handlers are asked for a password and the load is retried
 * once with it. Page navigation moves pageIndex (zero-based) and the wrapper's CurrentPage
 * (one-based) together and drops the cached render. Most image queries render the current page
 * once at 96 DPI into cachedPage and delegate to that frame, while Crop, Duplicate and GetFrame
 * build fresh frames as either Bitmaps or EMF metafiles.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using PDFLibNet;
using ZenviNex;

sealed class PdfPageSource : IEnumerable, ICloneable, IDisposable, IImageFrame
{
	/// <summary>
	/// GDI mapping mode passed to SetMapMode so the window and viewport extents can scale each axis
	/// independently.
	/// </summary>
	private const int MM_ANISOTROPIC = 8;

	private static readonly string resourceName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936660805));

	private bool disposed;

	private int pageCount;

	/// <summary>
	/// Zero-based current page; the wrapper's CurrentPage is kept at this value plus one.
	/// </summary>
	private int pageIndex;

	private long fileSize;

	/// <summary>
	/// Render of the current page, built lazily by CachedPage and disposed by ClearCache whenever
	/// the page changes or the object is closed.
	/// </summary>
	private IImageFrame cachedPage;

	private IImageFactory factory;

	private PDFWrapper pdfWrapper;

	private IAssetSource source;

	/// <summary>
	/// Fixed at construction: true renders pages into Bitmaps, false into EMF metafiles.
	/// </summary>
	private readonly bool renderAsBitmap;

	private string password;

	/// <summary>
	/// Multicast delegate raised when a document needs a password; handlers fill in the
	/// StatusCancelEventArgs they receive.
	/// </summary>
	private ProgressEventHandler pageChanged;

	/// <summary>
	/// Chains to the other constructor first, so the wrapper and its DPI are set up before the flag
	/// is stored.
	/// </summary>
	public PdfPageSource(IAssetSource source, bool renderAsBitmap) :
		this(source)
	{
		this.renderAsBitmap = renderAsBitmap;
	}

	public PdfPageSource(IAssetSource source)
	{
		this.source = source;
		this.pdfWrapper = new PDFWrapper();

		// 对于PDF预览来说96就已经足够了，如果提高以此将显著提高预览时的内存需求
		this.pdfWrapper.RenderDPI = 96;
	}

	/// <summary>
	/// Synchronized locks on the instance, so concurrent add and remove calls cannot lose a handler
	/// while the combined delegate is rebuilt.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddPageChanged(ProgressEventHandler handler)
	{
		this.pageChanged = (ProgressEventHandler)Delegate.Combine(this.pageChanged, handler);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemovePageChanged(ProgressEventHandler handler)
	{
		this.pageChanged = (ProgressEventHandler)Delegate.Remove(this.pageChanged, handler);
	}

	/// <summary>
	/// Returns false only when a handler cancels the password prompt; if the retried load fails
	/// again, its exception propagates to the caller.
	/// </summary>
	public bool LoadFromSource(IStreamSource document)
	{
		Stream stream = document.OpenStream();
		try
		{
			this.pdfWrapper.LoadPDF(stream);
		}
		catch (System.Security.SecurityException)
		{
			// The status flag reports cancellation and the status text carries the password the
			// handler supplied.
			StatusCancelEventArgs e = new StatusCancelEventArgs();
			this.OnPageChanged(e);
			if (e.GetStatusFlag())
			{
				return false;
			}
			else
			{
				// A new wrapper replaces the one that failed, and the password is applied to it
				// before a new stream is opened for the retry.
				this.pdfWrapper = new PDFWrapper();
				this.pdfWrapper.RenderDPI = 96;
				this.SetPassword(e.GetStatusText());
				stream = document.OpenStream();
				this.pdfWrapper.LoadPDF(stream);
			}
		}

		this.pageCount = this.pdfWrapper.PageCount;
		// The size comes from whichever stream loaded successfully, so after a password retry it
		// is the reopened stream's length.
		this.fileSize = stream.Length;

		return true;
	}

	/// <summary>
	/// Same password flow as LoadFromSource, except that the same wrapper is reused and the size is
	/// read from the file on disk.
	/// </summary>
	public bool LoadFile(string filename)
	{
		try
		{
			this.pdfWrapper.LoadPDF(filename);
		}
		catch (System.Security.SecurityException)
		{
			StatusCancelEventArgs e = new StatusCancelEventArgs();
			this.OnPageChanged(e);
			if (e.GetStatusFlag())
			{
				return false;
			}
			else
			{
				this.SetPassword(e.GetStatusText());
				this.pdfWrapper.LoadPDF(filename);
			}
		}

		this.pageCount = this.pdfWrapper.PageCount;
		FileInfo fileInfo = new FileInfo(filename);
		this.fileSize = fileInfo.Length;

		return true;
	}

	~PdfPageSource()
	{
		this.Dispose(false);
	}

	private void OnPageChanged(StatusCancelEventArgs protectedEventArgs)
	{
		if (this.pageChanged != null)
		{
			this.pageChanged(this, protectedEventArgs);
		}
	}

	/// <summary>
	/// Reads the whole stream into memory with progress reporting; a null result from the reader
	/// yields null instead of a frame.
	/// </summary>
	public static IImageFrame CreateFromStream(Stream stream, string filename, ItemCallback callback, ProcessCallback progress)
	{
		byte[] pdfBytes = FileUtilities.ReadStreamWithProgress(stream, filename, progress);
		if (pdfBytes == null)
		{
			return null;
		}

		return CreateFromBytes(pdfBytes, filename, callback);
	}

	public static IImageFrame CreateFromFile(string filename, ItemCallback callback)
	{
		FilePageImage docWrapper = new FilePageImage(filename, callback);
		return docWrapper.Load();
	}

	public static IImageFrame CreateFromBytes(byte[] pdfBytes, string filename, ItemCallback callback)
	{
		EncodedImage docWrapper = new EncodedImage(pdfBytes, callback);
		return docWrapper.Load();
	}

	/// <summary>
	/// When the finalizer passes false, Close is skipped, so the wrapper and the cached page are
	/// released only by an explicit Dispose.
	/// </summary>
	private void Dispose(bool disposing)
	{
		if (!this.disposed)
		{
			if (disposing)
			{
				this.Close();
			}

			disposed = true;
		}
	}

	/// <summary>
	/// Syncs the wrapper's page with pageIndex while holding a lock on the wrapper, then renders a
	/// new frame at the page's own size; the result is not cached.
	/// </summary>
	protected IImageFrame RenderCurrent()
	{
		if (this.pageCount == 0)
		{
			return null;
		}

		lock (this.pdfWrapper)
		{
			int currentPage = this.pageIndex + 1;

			if (this.pdfWrapper.CurrentPage != currentPage)
			{
				this.pdfWrapper.CurrentPage = currentPage;
			}

			return RealRenderToGdiImage();
		}
	}

	private IImageFrame RealRenderToGdiImage()
	{
		if (this.pageCount == 0)
		{
			return null;
		}

		// RenderPage takes a window handle, so a temporary PictureBox supplies one and is disposed
		// once the frame is built.
		using (PictureBox pb = new PictureBox())
		{
			this.pdfWrapper.RenderDPI = 96;
			this.pdfWrapper.RenderPage(pb.Handle);

			return ConvertCurrentPageToGdiImage(pdfWrapper.PageWidth, pdfWrapper.PageHeight, 0);
		}
	}

	/// <summary>
	/// The first call renders and stores the page; later calls return that same instance until
	/// ClearCache disposes it.
	/// </summary>
	protected IImageFrame CachedPage()
	{
		if (this.cachedPage == null)
		{
			this.cachedPage = RealRenderToGdiImage();
		}

		return this.cachedPage;
	}

	public void FillInfo(ImageInfoDataSet dataSet)
	{
		ImageInfoWriter.Write(dataSet, this);
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Also reached from Dispose(true); once it has run, pdfWrapper is null, so methods that use
	/// the wrapper can no longer be called.
	/// </summary>
	public void Close()
	{
		this.ClearCache();

		if (pdfWrapper != null)
		{
			pdfWrapper.Dispose();
			pdfWrapper = null;
		}

		if (source != null)
		{
			source = null;
		}
	}

	private void ClearCache()
	{
		if (this.cachedPage != null)
		{
			this.cachedPage.Dispose();
			this.cachedPage = null;
		}
	}

	/// <summary>
	/// Returns whatever the source's Load produces rather than copying this object's state.
	/// </summary>
	public object Clone()
	{
		return this.source.Load();
	}

	public IAssetSource GetSource()
	{
		return this.source;
	}

	[SpecialName]
	public int GetPageCount()
	{
		return this.pageCount;
	}

	[SpecialName]
	public int GetHeight()
	{
		// Returns the zero-based current page index.
		return this.pageIndex;
	}

	[SpecialName]
	public void SetIndex(int value)
	{
		this.IsFrameValid(value);
	}

	[SpecialName]
	public int GetBitsPerPixel()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetBitsPerPixel();
		}

		return 0;
	}

	[SpecialName]
	public long GetFileSize()
	{
		return this.fileSize;
	}

	[SpecialName]
	public string GetFileName()
	{
		string name = ResourceHelper.GetResourceName(StringTable.LookupString(-1936521000));
		return ApplicationUtilities.GetResourceString(name, StringTable.LookupString(-1936520976));
	}

	[SpecialName]
	public string GetFormatName()
	{
		return StringTable.LookupString(-1936521082);
	}

	[SpecialName]
	public string GetCreator()
	{
		string name = ResourceHelper.GetResourceName(StringTable.LookupString(-1936521076));
		return ApplicationUtilities.GetResourceString(name, StringTable.LookupString(-1936520976));
	}

	[SpecialName]
	public Size GetSize()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetSize();
		}

		return Size.Empty;
	}

	[SpecialName]
	public Point GetOffset()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetOffset();
		}

		return Point.Empty;
	}

	[SpecialName]
	public Image GetThumbnail()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetThumbnail();
		}

		return null;
	}

	[SpecialName]
	public Icon GetIconImage()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetIconImage();
		}

		return null;
	}

	[SpecialName]
	public string GetCaption()
	{
		return ImageStorageType.Document.ToString();
	}

	[SpecialName]
	public int GetXResolution()
	{
		return -1;
	}

	[SpecialName]
	public int GetYResolution()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetYResolution();
		}

		return -1;
	}

	[SpecialName]
	public ImageFormat GetImageFormat()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetImageFormat();
		}

		return null;
	}

	[SpecialName]
	public IImageFrame Duplicate()
	{
		return this.RenderCurrent();
	}

	[SpecialName]
	public IImageFactory GetFactory()
	{
		if (this.factory == null)
		{
			this.factory = new ImageOperations(this);
		}

		return this.factory;
	}

	internal string GetPassword()
	{
		return this.password;
	}

	/// <summary>
	/// The single prompted string is used as both the owner password and the user password.
	/// </summary>
	internal void SetPassword(string ownerPassword)
	{
		this.password = ownerPassword;
		this.pdfWrapper.OwnerPassword = password;
		pdfWrapper.UserPassword = password;
	}

	[SpecialName]
	public string GetMake()
	{
		return this.pdfWrapper.Title;
	}

	public string GetCreator2()
	{
		return this.pdfWrapper.Creator;
	}

	public string GetProducer()
	{
		return this.pdfWrapper.Producer;
	}

	[SpecialName]
	public string GetSoftware()
	{
		return this.pdfWrapper.Author;
	}

	[SpecialName]
	public string GetArtist()
	{
		return this.pdfWrapper.Subject;
	}

	[SpecialName]
	public string GetCopyright()
	{
		return this.pdfWrapper.Keywords;
	}

	[SpecialName]
	public string GetModel()
	{
		// Pages is looked up with the one-based page number, matching CurrentPage.
		PDFPage page = this.pdfWrapper.Pages[this.pageIndex + 1];
		return page.Text;
	}

	/// <summary>
	/// Any exception while reading the date yields DateTime.MinValue.
	/// </summary>
	public DateTime GetCreationDate()
	{
		try
		{
			return this.pdfWrapper.CreationDate;
		}
		catch
		{
			return DateTime.MinValue;
		}
	}

	public DateTime GetLastModifiedDate()
	{
		try
		{
			return this.pdfWrapper.LastModifiedDate;
		}
		catch
		{
			return DateTime.MinValue;
		}
	}

	[SpecialName]
	public byte[] GetRawData()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetRawData();
		}

		return null;
	}

	[SpecialName]
	public IImageFrame GetCopy()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetCopy();
		}

		return null;
	}

	[SpecialName]
	public int GetOrientation()
	{
		return 0;
	}

	[SpecialName]
	public SRational GetExposure()
	{
		return new SRational();
	}

	[SpecialName]
	public int GetFrameCount()
	{
		return 0;
	}

	/// <summary>
	/// For another page, the wrapper is moved there, rendered and moved back while holding the
	/// lock, so pageIndex and the cache are untouched; with pageIndex 2 and index 5, CurrentPage
	/// goes 6, then back to 3.
	/// </summary>
	[SpecialName]
	public IImageFrame GetFrame(int index)
	{
		IImageFrame img = null;

		if (this.pageIndex != index)
		{
			lock (this.pdfWrapper)
			{
				this.pdfWrapper.CurrentPage = index + 1;
				img = RealRenderToGdiImage();
				this.pdfWrapper.CurrentPage = pageIndex + 1;
			}
		}
		else
		{
			img = this.RenderCurrent();
		}
		return img;
	}

	/// <summary>
	/// Always returns true and accepts any index; changing the page discards the cached render so
	/// later queries reflect the new page.
	/// </summary>
	public bool IsFrameValid(int index)
	{
		if (this.pageIndex != index)
		{
			this.ClearCache();
			this.pdfWrapper.CurrentPage = index + 1;
			this.pageIndex = index;
		}

		return true;
	}

	public bool IsIndexed()
	{
		// Jumps to the first page.
		return this.IsFrameValid(0);
	}

	public bool IsAnimated()
	{
		// Jumps to the last page; with pageCount 0 the index becomes -1 and CurrentPage becomes 0.
		return this.IsFrameValid(this.pageCount - 1);
	}

	/// <summary>
	/// Steps back only when not already on the first page, moving the wrapper and pageIndex
	/// together.
	/// </summary>
	public bool MovePrevious()
	{
		if (this.pageIndex > 0)
		{
			this.ClearCache();
			this.pdfWrapper.PreviousPage();
			this.pageIndex--;

			return true;
		}

		return false;
	}

	/// <summary>
	/// Steps forward unless on the last page; with 4 pages, index 2 advances to 3, and at index 3
	/// it returns false.
	/// </summary>
	public bool IsReadOnly()
	{
		int index = this.pageIndex;
		if (index < this.pageCount - 1)
		{
			this.ClearCache();
			this.pdfWrapper.NextPage();
			this.pageIndex++;
			return true;
		}

		return false;
	}

	public byte[] GetThumbnailData()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.GetThumbnailData();
		}

		return null;
	}

	/// <summary>
	/// Fits the current page into a width by height box; the products are compared as long to avoid
	/// int overflow. A 600x800 page into 300x300 gives 240000 against 180000, so FitToWidth is
	/// chosen.
	/// </summary>
	public IImageFrame Crop(int width, int height, int quality)
	{
		if (this.pageCount == 0)
		{
			return null;
		}

		lock (this.pdfWrapper)
		{
			int currentPage = this.pageIndex + 1;

			if (this.pdfWrapper.CurrentPage != currentPage)
			{
				this.pdfWrapper.CurrentPage = currentPage;
			}

			using (PictureBox pb = new PictureBox())
			{
				pb.Size = new Size(width, height);

				if (((long)width * this.pdfWrapper.PageHeight) > ((long)height * this.pdfWrapper.PageWidth))
				{
					this.pdfWrapper.FitToWidth(pb.Handle);
				}
				else
				{
					this.pdfWrapper.FitToHeight(pb.Handle);
				}

				this.pdfWrapper.RenderPage(pb.Handle);
				return ConvertCurrentPageToGdiImage(width, height, quality);
			}
		}
	}

	private IImageFrame ConvertCurrentPageToGdiImage(int width, int height, int quality)
	{
		int xf = 0;
		int yf = 0;

		Rectangle rect = new Rectangle(xf, yf, width, height);

		// ClientBounds is reset to the full page size before drawing.
		pdfWrapper.ClientBounds = new Rectangle(0, 0, pdfWrapper.PageWidth, pdfWrapper.PageHeight);

		if (this.renderAsBitmap)
		{
			Bitmap img = new Bitmap(width, height);
			RenderPageIntoGdiImage(img, width, height, quality);
			return new ImageWrapper(img, true);
		}
		else
		{
			// The metafile records into the memory stream, using the screen DC as its reference;
			// disposing the metafile completes the recording before the stream is rewound and read
			// back.
			MemoryStream ms = new MemoryStream();
			IntPtr hdc = NativeMethods.GetDC(IntPtr.Zero);
			Metafile emf = new Metafile(ms, hdc,
				rect, MetafileFrameUnit.Pixel, EmfType.EmfOnly, null);

			try
			{
				RenderPageIntoGdiImage(emf, width, height, quality);
			}
			finally
			{
				if (emf != null)
				{
					((IDisposable)emf).Dispose();
				}
			}

			NativeMethods.ReleaseDC(IntPtr.Zero, hdc);
			ms.Position = 0;

			return ImageWrapper.FromStream(ms);
		}
	}

	private void RenderPageIntoGdiImage(Image img, int width, int height, int quality)
	{
		using (Graphics gx = Graphics.FromImage(img))
		{
			// Quality is cast directly to InterpolationMode, so 0 gives Default.
			gx.InterpolationMode = (System.Drawing.Drawing2D.InterpolationMode)quality;

			// Get the HDC for drawing on the graphics object and pass
			// the DC to PDFWrapper
			IntPtr hdc = gx.GetHdc();

			// When the target size differs from the page size, anisotropic mapping scales page
			// units onto the target; a 600x800 page drawn at 300x300 scales x by 0.5 and y by
			// 0.375.
			if (pdfWrapper.PageWidth != width ||
					pdfWrapper.PageHeight != height)
			{
				NativeMethods.SetMapMode(hdc, MM_ANISOTROPIC);
				NativeMethods.FormatEtc size;
				NativeMethods.SetWindowExtEx(hdc, pdfWrapper.PageWidth, pdfWrapper.PageHeight,
						out size);
				NativeMethods.SetViewportExtEx(hdc, width, height, out size);
			}

			// Drawing goes through the raw HDC between GetHdc and ReleaseHdc, and no GDI+ calls on
			// gx may be made in between.
			pdfWrapper.DrawPageHDC(hdc);

			gx.ReleaseHdc();
		}
	}

	public bool HasTag(string docPass)
	{
		IImageFrame img = this.CachedPage();

		if (img == null)
		{
			return false;
		}

		return img.HasTag(docPass);
	}

	public bool HasProperty(string paramName)
	{
		// Passes the argument on to the source's SaveAs and returns its result.
		return this.source.SaveAs(paramName);
	}

	public bool HasValue(string arg, int size)
	{
		IImageFrame img = this.CachedPage();
		if (img == null)
		{
			return false;
		}

		return img.HasValue(arg, size);
	}

	public IImageFrame Flip()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.Flip();
		}

		return null;
	}

	public IImageFrame Rotate()
	{
		IImageFrame img = this.CachedPage();

		if (img != null)
		{
			return img.Rotate();
		}

		return null;
	}

	/// <summary>
	/// Enumeration goes through RangeEnumerator over this object; GetFrames limits it to the start
	/// and stop range.
	/// </summary>
	public IEnumerator GetEnumerator()
	{
		return new RangeEnumerator(this);
	}

	public IEnumerator GetFrames(int start, int stop)
	{
		return new RangeEnumerator(this, start, stop);
	}

	public override string ToString()
	{
		return ImageInfoExtractor.DescribeImage(this);
	}
}

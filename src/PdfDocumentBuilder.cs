/*
 * Builds a PDF page by page from image frames or from the pages of an existing PDF, then saves it
 * to a file or stream. Matches is the entry point: it either imports every page of the PDF a frame
 * comes from or adds each frame's thumbnail as an image page. It reports progress through the
 * callback after each page and once more at the end. Any callback can cancel, which makes Matches
 * return false with the pages added so far kept.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;

internal sealed class PdfDocumentBuilder : IItemFilter, IDisposable
{
	private PdfSharp.Pdf.PdfDocument doc;

	public PdfDocumentBuilder()
	{
		this.doc = new PdfSharp.Pdf.PdfDocument();
	}
	/// <summary>
	/// Sets the metadata and, when s is given, copies its flags and two of its text fields into the
	/// security settings as permissions and passwords.
	/// </summary>
	public PdfDocumentBuilder(string title, string author, string subject, string keywords, string creator, DisplayOptions s)
	{
		this.doc = new PdfSharp.Pdf.PdfDocument();

		PdfSharp.Pdf.PdfDocumentInformation info = doc.Info;
		info.Title = title;
		info.Author = author;
		info.Subject = subject;
		info.Keywords = keywords;
		info.Creator = creator;

		if (s != null)
		{
			PdfSecuritySettings pdfSec = doc.SecuritySettings;
			pdfSec.PermitPrint = s.IsVisible;
			pdfSec.PermitModifyDocument = s.IsLocked;
			pdfSec.PermitExtractContent = s.IsHidden;
			pdfSec.PermitAnnotations = s.IsReadOnly;
			pdfSec.PermitFormsFill = s.IsDefault;
			// PDFsharp 6 leaves extraction for accessibility always permitted (PDF 2.0 retires that
			// flag), so IsSelected has nothing to set.
			pdfSec.PermitAssembleDocument = s.IsEditable;
			pdfSec.PermitFullQualityPrint = s.IsSystem;
			pdfSec.UserPassword = s.Title;
			pdfSec.OwnerPassword = s.Description;
		}
	}

	~PdfDocumentBuilder()
	{
		this.Dispose(false);
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// Only an explicit Dispose releases the document; the finalizer path touches no managed
	/// object.
	/// </summary>
	private void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.doc != null)
			{
				this.doc.Dispose();
				this.doc = null;
			}
		}
	}

	/// <summary>
	/// Null images add nothing, and non-Bitmap images are copied into a new Bitmap first. Depths of
	/// 16 and 48 bits are converted to 24-bit RGB and 64 to 32-bit ARGB; any depth not listed adds
	/// no page.
	/// </summary>
	private void AddImage(Image image)
	{
		if (image != null)
		{
			Bitmap source = image as Bitmap;
			if (source == null)
			{
				using (Bitmap bitmap = new Bitmap(image))
					this.AddImagePage(bitmap);
			}
			else
			{
				switch (Image.GetPixelFormatSize(source.PixelFormat))
				{
					case 1:
					case 4:
					case 8:
					case 24:
					case 32:
						this.AddImagePage(source);
						break;
					case 16:
					case 48:
						using (Bitmap converted = ImageUtilities.CreateBitmapWithFormat(source, PixelFormat.Format24bppRgb))
							this.AddImagePage(converted);
						break;
					case 64:
						using (Bitmap converted = ImageUtilities.CreateBitmapWithFormat(source, PixelFormat.Format32bppArgb))
							this.AddImagePage(converted);
						break;
				}
			}
		}
	}
	/// <summary>
	/// AddPage with a page from another document imports a copy, which needs that document opened
	/// in Import mode, as LoadPdfDocument does.
	/// </summary>
	private void AddPdfPage(PdfPage pdfPage)
	{
		PdfSharp.Pdf.PdfDocument d = this.doc;
		PdfSharp.Pdf.PdfPage page = d.AddPage(pdfPage);
		page.Close();
	}
	private void AddImagePage(Image image)
	{
		PdfSharp.Pdf.PdfPage p = doc.AddPage();
		// PDFsharp's portable build reads images from encoded data, so the image goes in as PNG.
		System.IO.MemoryStream png = new System.IO.MemoryStream();
		image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
		png.Position = 0;
		PdfSharp.Drawing.XImage x = PdfSharp.Drawing.XImage.FromStream(png);
		PdfSharp.Drawing.XPoint xp = new PdfSharp.Drawing.XPoint();

		// The page takes the image's size with its corner at the origin, so the image fills the
		// page.
		PdfSharp.Pdf.PdfRectangle r = new PdfSharp.Pdf.PdfRectangle(xp, x.Size);
		p.MediaBox = r;
		PdfSharp.Drawing.XGraphics g = PdfSharp.Drawing.XGraphics.FromPdfPage(p);

		g.DrawImage(x, xp);
		p.Close();
	}

	public bool Matches(IImageFrame frame, PageCallback callback)
	{
		// A null frame adds nothing and counts as success.
		if (frame == null)
			return true;

		bool cancel = false;
		IStreamSource source = null;
		long position = frame.GetFrameCount();
		CancelEventDetails progress = new CancelEventDetails(position, frame.GetXResolution());

		PdfPageSource pageSource = frame as PdfPageSource;
		if (pageSource != null)
			source = pageSource.GetSource() as IStreamSource;

		// source is set only for a PdfPageSource, so pageSource is non-null here. A PDF that
		// cannot be opened falls back to adding the frames as images.
		if (source != null)
		{
			using (System.IO.Stream stream = source.OpenStream())
			{
				PdfSharp.Pdf.PdfDocument existDoc = PdfDocumentBuilder.LoadPdfDocument(stream, pageSource.GetPassword());
				if (existDoc == null)
				{
					if (!this.AddFrames(frame, callback, progress))
						return false;
				}
				else
				{
					using (existDoc)
					{
						if (existDoc.PageCount > 0)
						{
							foreach (PdfSharp.Pdf.PdfPage pg in existDoc.Pages)
							{
								this.AddPdfPage(pg);

								progress.SetPosition(progress.GetPosition() + 1);
								if (callback != null)
								{
									callback(progress);
									cancel = progress.Cancel;
								}

								if (cancel)
									return false;
							}
						}
					}
				}
			}
		}
		else if (!this.AddFrames(frame, callback, progress))
		{
			return false;
		}

		// The last report carries the flag set, after all per-page reports.
		progress.SetFlagged(true);

		if (callback != null)
		{
			callback(progress);
			cancel = progress.Cancel;
		}
		if (cancel)
			return false;
		return true;
	}

	private bool AddFrames(IImageFrame frames, PageCallback callback, CancelEventDetails args)
	{
		bool cancel = false;

		// Null items are skipped without counting; each other item adds its thumbnail as one page
		// and advances the position by one.
		foreach (IImageFrame item in frames)
		{
			if (item != null)
			{
				this.AddImage(item.GetThumbnail());

				args.SetPosition(args.GetPosition() + 1);
				if (callback != null)
				{
					callback(args);
					cancel = args.Cancel;
				}

				if (cancel)
					return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Any exception, such as from a wrong password or damaged data, yields null instead of
	/// propagating.
	/// </summary>
	private static PdfSharp.Pdf.PdfDocument LoadPdfDocument(System.IO.Stream stream, string password)
	{
		try
		{
			return PdfReader.Open(stream, password, PdfDocumentOpenMode.Import);
		}
		catch (Exception)
		{
		}
		return null;
	}
	public void SaveToFile(string fileName)
	{
		this.doc.Save(fileName);
	}

	public void SaveToStream(System.IO.Stream stream)
	{
		this.doc.Save(stream);
	}
}

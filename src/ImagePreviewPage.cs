using ZenviNex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class ImagePreviewPage : TabPage
{
	private ImageDocument document;
	private System.Drawing.Brush checkerBrush;
	private ILog log;
	private EventHandler labelChanged;
	private EventHandler previewUpdated;
	private EventHandler imageLoaded;
	private EventHandler refreshed;
	private EventHandler activated;
	private ImagePreviewPage.ImageHoverHandler imageHovered;
	private Splitter splitter;
	private Panel thumbnailPanel;
	private PictureBox imageBox;
	private PictureBox thumbnailBox;
	private Panel imagePanel;

	internal ImagePreviewPage()
	{
		this.InitializeComponent();
		this.document = new ImageDocument();
	}

	internal ImagePreviewPage(ImageDocument document)
	{
		this.InitializeComponent();
		this.document = document;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddLabelChanged(EventHandler handler)
	{
		this.labelChanged += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveLabelChanged(EventHandler handler)
	{
		this.labelChanged -= handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddPreviewUpdated(EventHandler handler)
	{
		this.previewUpdated += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemovePreviewUpdated(EventHandler handler)
	{
		this.previewUpdated -= handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddImageLoaded(EventHandler handler)
	{
		this.imageLoaded += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveImageLoaded(EventHandler handler)
	{
		this.imageLoaded -= handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRefreshed(EventHandler handler)
	{
		this.refreshed += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRefreshed(EventHandler handler)
	{
		this.refreshed -= handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddActivated(EventHandler handler)
	{
		this.activated += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveActivated(EventHandler handler)
	{
		this.activated -= handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddImageHovered(ImagePreviewPage.ImageHoverHandler handler)
	{
		this.imageHovered += handler;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveImageHovered(ImagePreviewPage.ImageHoverHandler handler)
	{
		this.imageHovered -= handler;
	}

	private void InitializeComponent()
	{
		this.imagePanel = new Panel();
		this.imageBox = new PictureBox();
		this.splitter = new Splitter();
		this.thumbnailPanel = new Panel();
		this.thumbnailBox = new PictureBox();
		base.SuspendLayout();
		this.imagePanel.AutoScroll = true;
		this.imagePanel.BackColor = SystemColors.ControlDark;
		this.imagePanel.BorderStyle = BorderStyle.Fixed3D;
		this.imagePanel.Dock = DockStyle.Fill;
		this.imagePanel.Location = new Point(0, 0);
		this.imagePanel.Name = "pagMainControl";
		this.imagePanel.Size = new Size(200, 100);
		this.imagePanel.TabIndex = 0;
		this.imagePanel.Click += this.OnImagePanelClick;
		this.imageBox.BorderStyle = BorderStyle.Fixed3D;
		this.imageBox.Location = new Point(0, 0);
		this.imageBox.Name = "picMain";
		this.imageBox.Size = new Size(16, 16);
		this.imageBox.SizeMode = PictureBoxSizeMode.StretchImage;
		this.imageBox.TabIndex = 0;
		this.imageBox.TabStop = false;
		this.imageBox.Visible = false;
		this.imageBox.MouseDown += this.OnImageBoxMouseDown;
		this.imageBox.MouseLeave += this.OnImageBoxMouseLeave;
		this.imageBox.MouseMove += delegate(object e, MouseEventArgs x)
		{
			this.OnImageMouseMove(this.imageBox, x);
		};
		this.imageBox.Resize += delegate(object e, EventArgs x)
		{
		};
		this.splitter.BorderStyle = BorderStyle.Fixed3D;
		this.splitter.Dock = DockStyle.Right;
		this.splitter.Location = new Point(100, 0);
		this.splitter.Name = "spltVirtualTob";
		this.splitter.Size = new Size(3, 3);
		this.splitter.TabIndex = 1;
		this.splitter.TabStop = false;
		this.splitter.Visible = false;
		this.thumbnailPanel.AutoScroll = true;
		this.thumbnailPanel.BackColor = SystemColors.ControlDark;
		this.thumbnailPanel.BorderStyle = BorderStyle.Fixed3D;
		this.thumbnailPanel.Dock = DockStyle.Right;
		this.thumbnailPanel.Location = new Point(200, 0);
		this.thumbnailPanel.Name = "pagVirtualTob";
		this.thumbnailPanel.Size = new Size(200, 100);
		this.thumbnailPanel.TabIndex = 2;
		this.thumbnailPanel.Visible = false;
		this.thumbnailPanel.Click += delegate(object e, EventArgs x)
		{
			try
			{
				this.thumbnailBox.Select();
			}
			catch (Exception exception)
			{
				this.GetLog().WriteException(this, exception);
			}
		};
		this.thumbnailBox.BorderStyle = BorderStyle.Fixed3D;
		this.thumbnailBox.Location = new Point(0, 0);
		this.thumbnailBox.Name = "picVirtualTob";
		this.thumbnailBox.Size = new Size(16, 16);
		this.thumbnailBox.SizeMode = PictureBoxSizeMode.StretchImage;
		this.thumbnailBox.TabIndex = 0;
		this.thumbnailBox.TabStop = false;
		this.thumbnailBox.Visible = false;
		this.thumbnailBox.MouseDown += delegate(object e, MouseEventArgs x)
		{
			this.OnBoxMouseDown(this.thumbnailBox, x);
		};
		this.thumbnailBox.MouseLeave += this.OnThumbnailBoxMouseLeave;
		this.thumbnailBox.MouseMove += delegate(object e, MouseEventArgs x)
		{
			this.OnThumbnailMouseMove(this.thumbnailBox, x);
		};
		this.thumbnailBox.Resize += this.OnThumbnailBoxResize;
		base.ResumeLayout(false);
	}

	public Panel ImagePanel()
	{
		return this.imagePanel;
	}

	public Panel ThumbnailPanel()
	{
		return this.thumbnailPanel;
	}

	public PictureBox ImageBox()
	{
		return this.imageBox;
	}

	public PictureBox ThumbnailBox()
	{
		return this.thumbnailBox;
	}

	public ImageDocument Model()
	{
		return this.document;
	}

	protected ILog GetLog()
	{
		if (this.log == null)
		{
			ILog log = AppBootstrap.GetInstance().LoggingHandler.GetLog(base.GetType());
			this.log = log;
		}
		return this.log;
	}

	protected System.Drawing.Brush GetCheckerBrush()
	{
		if (this.checkerBrush == null)
		{
			this.checkerBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, System.Drawing.Color.LightGray, System.Drawing.Color.White);
		}
		return this.checkerBrush;
	}

	private void AttachDocument(ImageDocument document)
	{
		document.AddLabelChanged(new EventHandler(this.OnDocumentLabelChanged));
		document.AddImageChanged(new EventHandler(this.OnDocumentImageChanged));
		document.AddThumbnailChanged(new EventHandler(this.OnDocumentThumbnailChanged));
		document.AddActivated(new EventHandler(this.OnDocumentActivated));
		document.AddZoomChanged(new EventHandler(this.OnDocumentZoomChanged));
	}

	private void DetachDocument(ImageDocument document)
	{
		document.RemoveZoomChanged(new EventHandler(this.OnDocumentZoomChanged));
		document.RemoveActivated(new EventHandler(this.OnDocumentActivated));
		document.RemoveImageChanged(new EventHandler(this.OnDocumentImageChanged));
		document.RemoveThumbnailChanged(new EventHandler(this.OnDocumentThumbnailChanged));
		document.RemoveLabelChanged(new EventHandler(this.OnDocumentLabelChanged));
	}

	public void SetZoom(int n)
	{
		if (n != 0)
		{
			this.document.SetZoom(n);
		}
	}

	public void ZoomIn()
	{
		if (this.imageBox.Image != null)
		{
			ImageDocument document = this.document;
			document.SetZoom(document.GetZoom() * 2);
		}
	}

	public void ZoomOut()
	{
		if (this.imageBox.Image != null)
		{
			ImageDocument document = this.document;
			document.SetZoom(document.GetZoom() / 2);
		}
	}

	public void FitWidth()
	{
		if (this.imageBox.Image != null)
		{
			this.Parent.Visible = true;
			int num = this.imagePanel.ClientSize.Width * 100 / this.imageBox.Image.Width;
			if (num > 1600)
			{
				num = 1600;
			}
			else if (num < 1)
			{
				num = 1;
			}
			this.document.SetZoom(num);
		}
	}

	public void FitHeight()
	{
		if (this.imageBox.Image != null)
		{
			this.Parent.Visible = true;
			int num = this.imagePanel.ClientSize.Height * 100 / this.imageBox.Image.Height;
			if (num > 1600)
			{
				num = 1600;
			}
			else if (num < 1)
			{
				num = 1;
			}
			this.document.SetZoom(num);
		}
	}

	public void FitPage()
	{
		if (this.imageBox.Image != null)
		{
			this.Parent.Visible = true;
			int num = this.imagePanel.ClientSize.Width * 100 / this.imageBox.Image.Width;
			int num2 = this.imagePanel.ClientSize.Height * 100 / this.imageBox.Image.Height;
			int num3 = Math.Min(num, num2);
			if (num3 > 1600)
			{
				num3 = 1600;
			}
			else if (num3 < 1)
			{
				num3 = 1;
			}
			this.document.SetZoom(num3);
		}
	}

	public void GoToPage(int n)
	{
		try
		{
			this.document.GoToPage(n);
		}
		finally
		{
			this.document.SetLocked(true);
		}
	}

	public void PreviousPage()
	{
		try
		{
			this.document.PreviousPage();
		}
		finally
		{
			this.document.SetLocked(true);
		}
	}

	public void NextPage()
	{
		try
		{
			this.document.NextPage();
		}
		finally
		{
			this.document.SetLocked(true);
		}
	}

	public void FirstPage()
	{
		try
		{
			this.document.FirstPage();
		}
		finally
		{
			this.document.SetLocked(true);
		}
	}

	public void LastPage()
	{
		try
		{
			this.document.LastPage();
		}
		finally
		{
			this.document.SetLocked(true);
		}
	}

	public void ToggleLocked()
	{
		ImageDocument document = this.document;
		document.SetLocked(!document.IsLocked());
	}

	private void UpdateThumbnail()
	{
		bool flag = this.document.GetShowThumbnail();
		if (flag && this.imageBox.Image != null)
		{
			this.thumbnailBox.Image = this.document.GetThumbnailFrame().GetThumbnail();
			ImagePreviewPage.ApplyZoom(this.thumbnailBox, this.document.GetZoom());
			this.thumbnailBox.Visible = true;
		}
		else
		{
			this.thumbnailBox.Image = null;
			this.thumbnailBox.Visible = false;
		}
		this.splitter.Visible = flag;
		this.thumbnailPanel.Visible = flag;
	}

	private void UpdateImage()
	{
		this.imageBox.Image = null;
		try
		{
			IImageFrame frame = this.document.GetCurrentFrame();
			if (frame != null)
			{
				this.imageBox.Image = frame.GetThumbnail();
			}
		}
		finally
		{
			if (this.imageBox.Image == null)
			{
				this.imageBox.Visible = false;
			}
			else
			{
				ImagePreviewPage.ApplyZoom(this.imageBox, this.document.GetZoom());
				this.imageBox.Visible = true;
			}
			this.UpdateThumbnail();
		}
	}

	private static void ApplyZoom(PictureBox box, int n)
	{
		if (n > 0)
		{
			if (box.Image != null)
			{
				box.Size = new System.Drawing.Size(box.Image.Width * n / 100, box.Image.Height * n / 100);
			}
		}
	}

	private void OnDocumentZoomChanged(object obj, EventArgs e)
	{
		try
		{
			ImagePreviewPage.ApplyZoom(this.imageBox, this.document.GetZoom());
			if (this.document.GetShowThumbnail())
			{
				ImagePreviewPage.ApplyZoom(this.thumbnailBox, this.document.GetZoom());
			}
			if (this.refreshed != null)
			{
				this.refreshed.Invoke(this, e);
			}
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void OnDocumentThumbnailChanged(object obj, EventArgs e)
	{
		try
		{
			this.UpdateThumbnail();
			if (this.previewUpdated != null)
			{
				this.previewUpdated.Invoke(this, e);
			}
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void OnDocumentImageChanged(object obj, EventArgs e)
	{
		try
		{
			try
			{
				this.UpdateImage();
			}
			catch (Exception exception)
			{
				this.GetLog().WriteException(this, exception);
			}
		}
		finally
		{
			if (this.imageLoaded != null)
			{
				this.imageLoaded.Invoke(this, e);
			}
		}
	}

	private void OnDocumentActivated(object obj, EventArgs e)
	{
		try
		{
			if (this.activated != null)
			{
				this.activated.Invoke(this, e);
			}
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void OnDocumentLabelChanged(object obj, EventArgs e)
	{
		try
		{
			this.UpdateImage();
			this.Text = this.document.GetTitle();
			this.ToolTipText = this.document.GetDescription();
			if (this.labelChanged != null)
			{
				this.labelChanged.Invoke(this, e);
			}
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void OnImageHovered(object obj, HoverArgs args)
	{
		try
		{
			if (this.imageHovered != null)
			{
				this.imageHovered.Invoke(this, args);
			}
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	public void InitializeLayout()
	{
		this.imageBox.BackgroundImage = ImageUtilities.CreateFilledImage(this.GetCheckerBrush(), 8, 8);
		this.thumbnailBox.BackgroundImage = ImageUtilities.CreateFilledImage(this.GetCheckerBrush(), 8, 8);
		this.imagePanel.Controls.Add(this.imageBox);
		this.thumbnailPanel.Controls.Add(this.thumbnailBox);
		base.Controls.Add(this.imagePanel);
		base.Controls.Add(this.splitter);
		base.Controls.Add(this.thumbnailPanel);
		this.AttachDocument(this.document);
		this.UpdateImage();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.ReleaseResources();
		}
		base.Dispose(disposing);
	}

	protected void ReleaseResources()
	{
		if (this.document != null)
		{
			this.DetachDocument(this.document);
			this.document.Dispose();
			this.document = null;
		}
		ImagePreviewPage.ReleaseBackground(this.thumbnailBox);
		ImagePreviewPage.ReleaseBackground(this.imageBox);
		if (this.checkerBrush != null)
		{
			this.checkerBrush.Dispose();
			this.checkerBrush = null;
		}
	}

	private void OnImagePanelClick(object obj, EventArgs e)
	{
		try
		{
			this.imageBox.Select();
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void OnThumbnailBoxResize(object obj, EventArgs e)
	{
	}

	private static void ReleaseBackground(PictureBox box)
	{
		if (box.BackgroundImage != null)
		{
			System.Drawing.Image backgroundImage = box.BackgroundImage;
			box.BackgroundImage = null;
			backgroundImage.Dispose();
		}
	}

	public void CopyImage(bool copyTransparent)
	{
		IDataObject dataObject = null;
		ImageDocument document = this.document;
		IImageFrame frame;
		if (document.IsLocked())
		{
			frame = document.GetFrame();
		}
		else
		{
			frame = document.GetPageFrame();
		}
		IImageFrame selected = frame;
		if (selected != null)
		{
			System.Drawing.Size size = selected.GetSize();
			if (document.GetPageCount() > 1 || size.Width > 256 || size.Height > 256)
			{
				dataObject = ImageUtilities.CreateDataObject(selected.GetThumbnail(), copyTransparent);
			}
			else
			{
				dataObject = ImageUtilities.CreateClipboardData(selected.GetThumbnail(), document.GetThumbnailFrame().GetThumbnail(), copyTransparent);
			}
		}
		if (dataObject != null)
		{
			Clipboard.SetDataObject(dataObject, true);
		}
	}

	public void CopyText()
	{
		string text = this.document.GetDescription();
		IDataObject dataObject = new DataObject();
		if (text != null)
		{
			dataObject.SetData(DataFormats.UnicodeText, text);
			Clipboard.SetDataObject(dataObject, true);
		}
		else
		{
			Clipboard.SetDataObject(dataObject);
		}
	}

	public void LoadFile(string fileName)
	{
		IFileSet fileSet = new ResourceLoader2();
		this.document.SetFrame(fileSet.Query(fileName, 0, ContextFactory.CreateDefaultLoader(), null, null) as IImageFrame);
		this.document.Invalidate(true);
	}

	public void ClearImage()
	{
		this.document.SetFrame(null);
		this.document.Invalidate(true);
	}

	private void StartDrag(PictureBox box, MouseEventArgs x)
	{
		if ((x.Button & MouseButtons.Left) == MouseButtons.Left)
		{
			this.AllowDrop = true;
			box.DoDragDrop(ImageUtilities.CreateDataObject(box.Image, true), DragDropEffects.Copy);
			this.AllowDrop = false;
		}
	}

	private void OnBoxMouseDown(PictureBox box, MouseEventArgs x)
	{
		try
		{
			box.Select();
			this.StartDrag(box, x);
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void OnImageMouseMove(PictureBox box, MouseEventArgs x)
	{
		try
		{
			if (box.Visible)
			{
				IImageFrame frame = this.Model().GetCurrentFrame();
				if (frame != null)
				{
					System.Drawing.Image image = frame.GetThumbnail() as Bitmap;
					if (image == null)
					{
						frame = this.Model().GetFrame();
						if (frame != null)
						{
							image = frame.GetThumbnail();
						}
					}
					if (image != null)
					{
						HoverArgs args = null;
						if (x != null)
						{
							args = new HoverArgs(x.X, x.Y, box.Size, image);
						}
						this.OnImageHovered(this, args);
					}
				}
			}
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void OnThumbnailMouseMove(PictureBox box, MouseEventArgs x)
	{
		try
		{
			if (box.Visible)
			{
				IImageFrame frame = this.Model().GetThumbnailFrame();
				if (frame != null)
				{
					System.Drawing.Image image = frame.GetThumbnail();
					if (image != null)
					{
						HoverArgs args = null;
						if (x != null)
						{
							args = new HoverArgs(x.X, x.Y, box.Size, image);
						}
						this.OnImageHovered(this, args);
					}
				}
			}
		}
		catch (Exception exception)
		{
			this.GetLog().WriteException(this, exception);
		}
	}

	private void OnImageBoxMouseDown(object sender, MouseEventArgs e)
	{
		this.OnBoxMouseDown(this.imageBox, e);
	}

	private void OnImageBoxMouseLeave(object sender, EventArgs e)
	{
		this.OnImageMouseMove(this.imageBox, null);
	}

	private void OnThumbnailBoxMouseLeave(object sender, EventArgs e)
	{
		this.OnThumbnailMouseMove(this.thumbnailBox, null);
	}

	public delegate void ImageHoverHandler(object sender, HoverArgs e);
}

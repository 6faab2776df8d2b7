/*
 * Turns clipboard or drag-and-drop data into image layers, builds new shape and text layers
 * through a settings dialog, and manages the layer list. PasteData checks the offered formats in a
 * fixed priority order and hands the first usable one to a layer constructor, to AddImageLayer, or
 * to the file loaders PasteImageFromUri and PasteFilePath. All new layers go through AddImageItem.
 * The removal and disposal helpers keep the list view items and their two thumbnail image lists in
 * step by index. CopyLayer writes layer data in the form that PasteData reads first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ZenviNex;
using ZenviNex.Drawing;

#region MainForm4 class

internal sealed partial class MainForm4 : Form
{
	/// <summary>
	/// Takes its data from the given data object, or from the system clipboard when none is given.
	/// Formats are tried from richest to plainest: layer objects, two looked-up string formats,
	/// file drops, metafiles, DIB, bitmaps, then text. The first one whose query yields a value
	/// ends the search, and a warning is shown if none do. Any exception is written to the log and
	/// is not rethrown.
	/// </summary>
	private void PasteData(IDataObject dataObject, bool preferClipboard, string title)
	{
		try
		{
			IFileSet clipboardHandler = null;

			if (dataObject != null)
			{
				clipboardHandler = new ClipboardWrapper(dataObject, preferClipboard);
			}
			else
			{
				clipboardHandler = CreateClipboardAccessor();
			}

			// A null result means nothing can be read, so the method returns quietly without
			// showing the warning.
			ICollection formatData = clipboardHandler.GetMatching(null);

			if (formatData == null)
			{
				return;
			}

			// Keys each format object by its path name, so the checks below can look formats up by
			// name. If two formats report the same name, the later one wins.
			IDictionary resultData = new Hashtable();

			foreach (object format in formatData)
			{
				resultData[clipboardHandler.GetPathOf(format)] = format;
			}

			// Layer arrays are stored under the full type name. This matches how
			// DataObject.SetData(object) in CopyLayer names its format, so a copied layer is
			// pasted back as layers rather than as a picture.
			if (resultData.Contains(typeof(LayerDto[]).FullName))
			{
				object layerData = resultData[typeof(LayerDto[]).FullName];
				LayerDto[] layerSet = clipboardHandler.Query(layerData, 0, null, null, null) as LayerDto[];
			
				// If the query yields no array, the search goes on to the plainer formats below.
				if (layerSet != null)
				{
					foreach (LayerDto layer in layerSet)
					{
						RectangleLayerDto rectLayer = layer as RectangleLayerDto;
						// Each shape kind gets its own localized title. Opacity is scaled to a
						// percentage, for example 0.75 becomes 75. Convert.ToInt32 rounds half to
						// even, so 0.125 becomes 12.
						if (rectLayer != null)
						{
							string rectLayerTitle = ApplicationUtilities.GetResourceString(
								dataResourceName, StringTable.LookupString(-1936696776));

							IImageItem rectImageLayer = new RectangleLayer(layer.Text, 
								rectLayer.Pen, 
								rectLayerTitle, 
								layer.Location, 
								Convert.ToInt32(layer.Opacity * 100.0));

							this.AddImageItem(rectImageLayer);
							continue;
						}

						EllipseLayerDto ellipseLayer = layer as EllipseLayerDto;

						if (ellipseLayer != null)
						{
							string ellipseLayerTitle = ApplicationUtilities.GetResourceString(
								dataResourceName, StringTable.LookupString(-1936696611));

							IImageItem ellipseImageLayer = new EllipseLayer(layer.Text, 
								ellipseLayer.Pen, 
								ellipseLayerTitle, 
								layer.Location, 
								Convert.ToInt32(layer.Opacity * 100.0));

							this.AddImageItem(ellipseImageLayer);
							continue;
						}

						FilledRectangleLayerDto fillRectLayer = layer as FilledRectangleLayerDto;

						if (fillRectLayer != null)
						{
							string filledRectLayerTitle = ApplicationUtilities.GetResourceString(
								dataResourceName, StringTable.LookupString(-1936696592));

							IImageItem fillRectImageLayer = new FilledRectangleLayer(layer.Text, 
								fillRectLayer.Brush, 
								filledRectLayerTitle, 
								layer.Location, 
								Convert.ToInt32(layer.Opacity * 100.0));

							this.AddImageItem(fillRectImageLayer);
							continue;
						}

						FilledEllipseLayerDto fillEllipseLayer = layer as FilledEllipseLayerDto;

						if (fillEllipseLayer != null)
						{
							string filledEllipseLayerTitle = ApplicationUtilities.GetResourceString(
								dataResourceName, StringTable.LookupString(-1936696673));

							IImageItem fillEllipseImageLayer = new FilledEllipseLayer(layer.Text, 
								fillEllipseLayer.Brush, 
								filledEllipseLayerTitle, 
								layer.Location, 
								Convert.ToInt32(layer.Opacity * 100.0));

							this.AddImageItem(fillEllipseImageLayer);
							continue;
						}

						TextLayerDto textLayer = layer as TextLayerDto;

						if (textLayer != null)
						{
							string textLayerTitle = ApplicationUtilities.GetResourceString(
								dataResourceName, StringTable.LookupString(-1936696644));

							IImageItem textImageLayer = new TextLayer(layer.Text, 
								textLayer.Font, 
								textLayer.Format, 
								textLayer.Brush, textLayerTitle, 
								layer.Location, 
								Convert.ToInt32(layer.Opacity * 100.0));

							this.AddImageItem(textImageLayer);
							continue;
						}

						ImageLayerDto imageLayer = layer as ImageLayerDto;

						if (imageLayer != null)
						{
							// Unlike the shape kinds, image layers take the form's caption and
							// keep the whole DTO as their tag.
							IImageItem newImageLayer = new ImageLayer2(imageLayer.Image, 
								caption);
							newImageLayer.SetTag(imageLayer);
							this.AddImageItem(newImageLayer);
						}
					}
					return;
				}
			}

			// Both looked-up formats are read as a single string and loaded through the URI path.
			// A null result falls through to the next format.
			if (resultData.Contains(StringTable.LookupString(-1936696492)))
			{
				object fileListObject = resultData[StringTable.LookupString(-1936696492)];
				string fileList = clipboardHandler.Query(fileListObject, -1, null, null, null) as string;

				if (fileList != null)
				{
					PasteImageFromUri(fileList, title);
					return;
				}
			}

			if (resultData.Contains(StringTable.LookupString(-1936696471)))
			{
				object fileListObject = resultData[StringTable.LookupString(-1936696471)];
				string fileList = clipboardHandler.Query(fileListObject, -1, null, null, null) as string;

				if (fileList != null)
				{
					PasteImageFromUri(fileList, title);
					return;
				}
			}

			// A file drop yields a string array, which is handed as a whole to
			// ProcessSelectedFiles.
			if (resultData.Contains(DataFormats.FileDrop))
			{
				object fileListObject = resultData[DataFormats.FileDrop];
				string[] fileList = clipboardHandler.Query(fileListObject, -1, null, null, null) as string[];
				
				if (fileList != null)
				{
					ProcessSelectedFiles(fileList);
					return;
				}
			}

			// The format name is passed on as the layer title, so the new layer shows which format
			// it came from.
			if (resultData.Contains(DataFormats.EnhancedMetafile))
			{
				object imageObject = resultData[DataFormats.EnhancedMetafile];
				IImageFrame image = clipboardHandler.Query(imageObject, -1, null, null, null) as IImageFrame;

				if (image != null)
				{
					AddImageLayer(image, DataFormats.EnhancedMetafile);
					return;
				}
			}

			if (resultData.Contains(DataFormats.MetafilePict))
			{
				object imageObject = resultData[DataFormats.MetafilePict];
				IImageFrame image = clipboardHandler.Query(imageObject, -1, null, null, null) as IImageFrame;

				if (image != null)
				{
					AddImageLayer(image, DataFormats.MetafilePict);
					return;
				}
			}
			
			// This branch returns even when the query yields null, so the DIB, bitmap and text
			// formats are not tried once this format is present.
			if (resultData.Contains(typeof(Metafile).FullName))
			{
				object imageObject = resultData[typeof(Metafile).FullName];
				IImageFrame image = clipboardHandler.Query(imageObject, -1, null, null, null) as IImageFrame;

				if (image != null)
				{
					AddImageLayer(image, typeof(Metafile).FullName);
				}
				return;
			}

			if (resultData.Contains(DataFormats.Dib))
			{
				object imageObject = resultData[DataFormats.Dib];

				// When both extra formats are present, the image is built from their raw bytes:
				// one stream is passed first and the other second to ReadFrame. The plain DIB
				// query below is used only if this is skipped or either block source is null.
				if (resultData.Contains(StringTable.LookupString(-1936696565)) &&
					resultData.Contains(StringTable.LookupString(-1936696543)))
				{
					IBlockSource headerEquality = clipboardHandler.Query(resultData[StringTable.LookupString(-1936696565)], 1, null, null, null) as IBlockSource;
					IBlockSource colsEquality = clipboardHandler.Query(resultData[StringTable.LookupString(-1936696543)], 1, null, null, null) as IBlockSource;

					if (headerEquality != null &&
						colsEquality != null)
					{
						MemoryStream headerStream = new MemoryStream(headerEquality.GetBytes());
						MemoryStream colsStream = new MemoryStream(colsEquality.GetBytes());

						IImageFrame image = StreamHelper.ReadFrame(headerStream, colsStream, null);
						AddImageLayer(image, DataFormats.Dib);
						return;
					}
				}

				IImageFrame dibImage = clipboardHandler.Query(imageObject, -1, null, null, null) as IImageFrame;

				if (dibImage != null)
				{
					AddImageLayer(dibImage, DataFormats.Dib);
					return;
				}
			}

			if (resultData.Contains(typeof(Bitmap).FullName))
			{
				object imageObject = resultData[typeof(Bitmap).FullName];
				IImageFrame image = clipboardHandler.Query(imageObject, -1, null, null, null) as IImageFrame;

				if (image != null)
				{
					AddImageLayer(image, typeof(Bitmap).FullName);
					return;
				}
			}
			
			if (resultData.Contains(DataFormats.Bitmap))
			{
				object imageObject = resultData[DataFormats.Bitmap];
				IImageFrame image = clipboardHandler.Query(imageObject, -1, null, null, null) as IImageFrame;

				if (image != null)
				{
					AddImageLayer(image, DataFormats.Bitmap);
					return;
				}
			}
			
			if (resultData.Contains(DataFormats.UnicodeText))
			{
				object textObject = resultData[DataFormats.UnicodeText];
				string text = clipboardHandler.Query(textObject, -1, null, null, null) as string;

				if (text != null)
				{
					// Empty text ends the paste without loading anything and without the warning.
					if (text.Length > 0)
					{
						// Text is treated as a path or URI and loaded with a fresh loader.
						this.PasteFilePath(title, ContextFactory.CreateLoader(), text);
					}
					return;
				}
			}

			if (resultData.Contains(DataFormats.Text))
			{
				object textObject = resultData[DataFormats.Text];
				string text = clipboardHandler.Query(textObject, -1, null, null, null) as string;

				if (text != null)
				{
					if (text.Length > 0)
					{
						this.PasteFilePath(title, ContextFactory.CreateLoader(), text);
					}
					return;
				}
			}

			ShowMessage(
				ApplicationUtilities.GetResourceString(imageResourceName, StringTable.LookupString(-1936696377)), 
				title,
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation);
		}
		catch (Exception exception)
		{
			ResolveLog().WriteException(this, exception);
		}
	}

	/// <summary>
	/// An empty path is ignored. File URIs are loaded through the chooser with their local path.
	/// Any other URI goes through a new FileResource2 with the full URI string. Both cases start
	/// the task with the shared imageLoader.
	/// </summary>
	private void PasteImageFromUri(string path, string title)
	{
		if (path.Length > 0)
		{
			IFileSet fileSet = null;
			string location;

			Uri uri = ZenviNex.ApplicationUtilities.CalculateUri(path);

			if (uri.IsFile)
			{
				fileSet = chooser;
				location = uri.LocalPath;
			}
			else
			{
				fileSet = new FileResource2();
				location = uri.ToString();
			}

			StartTask(imageLoader, fileSet, location, title);
		}
	}

	/// <summary>
	/// A path with characters that a file path may not hold is not parsed as a URI. It goes
	/// straight to the chooser as typed. Otherwise local paths are expanded as patterns, and
	/// non-file URIs are downloaded.
	/// </summary>
	private void PasteFilePath(string title, IImageLoader loader, string path)
	{
		if (path.IndexOfAny(FileUtilities.GetInvalidPathChars()) >= 0)
		{
			StartTask(loader, chooser, path, title);
			return;
		}

		Uri uri = ZenviNex.ApplicationUtilities.CalculateUri(path);

		if (uri.IsFile)
		{
			string localPath = uri.LocalPath;

			string fileName = Path.GetFileName(localPath);
			string directoryName = Path.GetDirectoryName(localPath);

			// A bare file name has no directory part. It is then searched in the working
			// directory, so "a.png" means CurrentDirectory\a.png.
			if ((directoryName == null) || (directoryName.Length == 0))
			{
				directoryName = Environment.CurrentDirectory;
			}

			if (Directory.Exists(directoryName))
			{
				// The file name serves as a search pattern. "*.png" can match many files, which
				// are all passed to StartConversion together.
				string[] result = Directory.GetFiles(directoryName, fileName);

				if (result.Length == 0)
				{
					// Two formatted lines, each with the local path, are shown as one warning
					// message.
					using (StringWriter writer = new StringWriter())
					{
						writer.WriteLine(ZenviNex.ApplicationUtilities.FormatResourceString(
							imageResourceName,
							StringTable.LookupString(-1936616181),
							new object[] { localPath }));
						writer.WriteLine(ZenviNex.ApplicationUtilities.FormatResourceString(
							imageResourceName, 
							StringTable.LookupString(-1936696347),
							new object[] { localPath }));

						ShowMessage(writer.ToString(), title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				else
				{
					StartConversion(loader, result, title);
				}
			}
			else
			{
				// If the directory is missing, nothing is searched and the path is handed to the
				// chooser as is.
				StartTask(loader, chooser, localPath, title);
			}
		}
		else
		{
			IFileSet downloader = new FileResource2();
			StartTask(loader, downloader, uri.ToString(), title);
		}		
	}

	/// <summary>
	/// Each add-layer method follows the same steps: bump its own counter, name a default DTO from
	/// that counter, show the settings dialog with the DTO in its context, and build a layer from
	/// the DTO's values on OK. The counter is bumped before the dialog, so a cancel still uses up a
	/// number.
	/// </summary>
	private void AddTextLayer()
	{
		string layerName = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936697236));
		string caption = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936696644));
		// The shared format receives the localized name and the counter as arguments 0 and 1.
		string nameFormat = StringTable.LookupString(-1936629869);

		columnCount++;
		string name        = layerName;
		int    index       = columnCount;
		string defaultName = String.Format(
			nameFormat, name, index);

		// New layers start at the origin with half the canvas size. For an 800×600 canvas the
		// layer is 0,0,400,300.
		TextLayerDto newText = new TextLayerDto(defaultName, 
			SolidBrushDto.Default.Clone() as BrushDto, 
			(Font) Control.DefaultFont.Clone(), 
			StringFormatDto.Default.Clone() as StringFormatDto, 
			new Rectangle(0, 0, canvasSize.Width / 2, canvasSize.Height / 2));

		using (SettingsForm3 dialog = new SettingsForm3(caption))
		{
			// The DTO is stored in the dialog's context under a looked-up key before the dialog
			// opens. Its values are read back only after the dialog returns OK.
			ICustomContext addState = dialog.GetCustomContext();
			((IDictionary)addState)[StringTable.LookupString(-1936597907)] = newText;

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// The brush is cloned so the layer does not share it with the DTO. The font and
				// format are passed on as they are.
				IImageItem addedText = new TextLayer(
					newText.Text,
					newText.Font,
					newText.Format,
					newText.Brush.Clone() as BrushDto,
					caption,
					newText.Location, 
					Convert.ToInt32(newText.Opacity * 100.0));

				AddImageItem(addedText);
			}
		}
	}

	private void AddRectangleLayer()
	{
		string layerName = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936696324));
		string caption = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936696776));
		string nameFormat = StringTable.LookupString(-1936629869);

		// Rectangle layers are numbered by pageIndex, not by a counter named for rectangles.
		pageIndex++;
		string name        = layerName;
		int    index       = pageIndex;
		string defaultName = String.Format(
			nameFormat, name, index);

		RectangleLayerDto newRect = new RectangleLayerDto(
			defaultName, 
			new PenDto(),
			new Rectangle(0, 0, canvasSize.Width / 2, canvasSize.Height / 2));

		using (SettingsForm3 dialog = new SettingsForm3(caption))
		{
			ICustomContext addState = dialog.GetCustomContext();
			((IDictionary)addState)[StringTable.LookupString(-1936597907)] = newRect;

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// The pen is copied through the PenDto constructor, not passed by reference. This
				// differs from the paste path, which hands the DTO's own pen to the layer.
				IImageItem addedRect = new RectangleLayer(
					newRect.Text, 
					new PenDto(newRect.Pen), 
					caption,
					newRect.Location, 
					Convert.ToInt32(newRect.Opacity * 100.0));

				AddImageItem(addedRect);
			}
		}
	}

	private void AddEllipseLayer()
	{
		string layerName = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936696430));
		string caption = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936696611));
		string nameFormat = StringTable.LookupString(-1936629869);

		// Ellipse layers keep their own numbering in ellipseCounter, apart from the other layer
		// kinds.
		ellipseCounter++;
		string name        = layerName;
		int    index       = ellipseCounter;
		string defaultName = String.Format(
			nameFormat, name, index);

		EllipseLayerDto newRect = new EllipseLayerDto(
			defaultName, 
			new PenDto(),
			new Rectangle(0, 0, canvasSize.Width / 2, canvasSize.Height / 2));

		using (SettingsForm3 dialog = new SettingsForm3(caption))
		{
			ICustomContext addState = dialog.GetCustomContext();
			((IDictionary)addState)[StringTable.LookupString(-1936597907)] = newRect;

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// As with rectangles, the pen is copied and not shared with the DTO.
				IImageItem addedRect = new EllipseLayer(
					newRect.Text, 
					new PenDto(newRect.Pen), 
					caption,
					newRect.Location,
					Convert.ToInt32(newRect.Opacity * 100.0));

				AddImageItem(addedRect);
			}
		}
	}

	private void AddFilledRectangleLayer()
	{
		string layerName = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936696406));
		string caption = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936696592));
		string nameFormat = StringTable.LookupString(-1936629869);

		// Filled rectangles take a clone of the default solid brush, so the shared default is
		// never edited.
		filledRectangleCounter++;
		string name        = layerName;
		int    index       = filledRectangleCounter;
		string defaultName = String.Format(
			nameFormat, name, index);

		FilledRectangleLayerDto newRect = new FilledRectangleLayerDto(
			defaultName, 
			SolidBrushDto.Default.Clone() as BrushDto,
			new Rectangle(0, 0, canvasSize.Width / 2, canvasSize.Height / 2));

		using (SettingsForm3 dialog = new SettingsForm3(caption))
		{
			ICustomContext addState = dialog.GetCustomContext();
			((IDictionary)addState)[StringTable.LookupString(-1936597907)] = newRect;

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// The edited brush is cloned once more, so the layer does not share it with the
				// DTO given to the dialog.
				IImageItem addedRect = new FilledRectangleLayer(
					newRect.Text, 
					newRect.Brush.Clone() as BrushDto, 
					caption,
					newRect.Location, 
					Convert.ToInt32(newRect.Opacity * 100.0));

				AddImageItem(addedRect);
			}
		}
	}

	private void AddFilledEllipseLayer()
	{
		string layerName = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936697270));
		string caption = ApplicationUtilities.GetResourceString(dataResourceName, StringTable.LookupString(-1936696673));
		string nameFormat = StringTable.LookupString(-1936629869);

		// Filled ellipses keep their own numbering in filledEllipseCounter.
		filledEllipseCounter++;
		string name        = layerName;
		int    index       = filledEllipseCounter;
		string defaultName = String.Format(
			nameFormat, name, index);

		FilledEllipseLayerDto newRect = new FilledEllipseLayerDto(
			defaultName, 
			SolidBrushDto.Default.Clone() as BrushDto,
			new Rectangle(0, 0, canvasSize.Width / 2, canvasSize.Height / 2));

		using (SettingsForm3 dialog = new SettingsForm3(caption))
		{
			ICustomContext addState = dialog.GetCustomContext();
			((IDictionary)addState)[StringTable.LookupString(-1936597907)] = newRect;

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// As with filled rectangles, the edited brush is cloned before the layer is built.
				IImageItem addedRect = new FilledEllipseLayer(
					newRect.Text, 
					newRect.Brush.Clone() as BrushDto,
					caption,
					newRect.Location, 
					Convert.ToInt32(newRect.Opacity * 100.0));

				AddImageItem(addedRect);
			}
		}
	}

	/// <summary>
	/// Wraps a pasted frame as a layer under the form's caption. The title passed in, such as a
	/// clipboard format name, becomes the layer's title.
	/// </summary>
	private void AddImageLayer(IImageFrame frame, string title)
	{
		IImageItem item = new ImageLayer2(frame, this.caption);
		item.SetTitle(title);
		AddImageItem(item);
	}

	/// <summary>
	/// Disposes the layer of each unselected list item but leaves the items and thumbnails in the
	/// list. Items whose tag is not a layer are skipped.
	/// </summary>
	private void DisposeUnusedLayers()
	{
		foreach (ListViewItem listItem in this.fileList.Items)
		{
			IImageItem node = listItem.Tag as IImageItem;

			if (node != null && !node.IsSelected())
			{
				node.Dispose();
			}
		}
	}

	/// <summary>
	/// Disposes every layer tag in the list. The list items themselves are left in place.
	/// </summary>
	private void DisposeAllLayers()
	{
		foreach (ListViewItem listItem in this.fileList.Items)
		{
			IImageItem node = listItem.Tag as IImageItem;

			if (node != null)
			{
				node.Dispose();
			}
		}
	}

	/// <summary>
	/// For each selected item the layer is disposed and the item removed. Its thumbnail is then
	/// taken out of both image lists at the same index.
	/// </summary>
	private void RemoveSelectedLayers()
	{
		foreach (ListViewItem selected in this.fileList.SelectedItems)
		{
			IImageItem node = selected.Tag as IImageItem;

			if (node != null)
			{
				node.Dispose();
			}

			int imageIndex = selected.ImageIndex;
			fileList.Items.Remove(selected);

			// Items after the removed thumbnail shift down by one. Removing index 2 moves the item
			// at 3 to 2, so it still points at its own picture after RemoveAt.
			foreach (ListViewItem other in fileList.Items)
			{
				if (other.ImageIndex > imageIndex)
				{
					other.ImageIndex -= 1;
				}
			}

			smallImages.Images.RemoveAt(imageIndex);
			largeImageList.Images.RemoveAt(imageIndex);
		}

		// After all removals the layer view, toolbar state and refresh timer are updated once.
		UpdateLayerView(true);
		UpdateToolbarState(GetLayoutStore().GetDeviceInfo() != AnchorSide.None);
		RestartRefreshTimer();
	}

	/// <summary>
	/// Chooses the clipboard wrapper by the thread's OLE apartment state: an Unknown state gets
	/// ClipboardWrapper, any other state gets DataObjectWrapper.
	/// </summary>
	private static IFileSet CreateClipboardAccessor()
	{
		if (Application.OleRequired() == ApartmentState.Unknown)
		{
			return new ClipboardWrapper();
		}

		return new DataObjectWrapper();
	}

	/// <summary>
	/// Does nothing when there is no current image. Otherwise it places the current image's
	/// thumbnail on the clipboard, and the flag is passed to CreateDataObject. The copy flag of
	/// true asks the clipboard to keep the data after the application exits.
	/// </summary>
	public void CopyImage(bool includeFormats)
	{
		if (this.currentImage == null)
		{
			return;
		}

		Image image = this.currentImage.GetThumbnail();
		IDataObject dataObject = ImageUtilities.CreateDataObject(image, includeFormats);

		if (dataObject != null)
		{
			Clipboard.SetDataObject(dataObject, true);
		}
	}

	/// <summary>
	/// Puts the model's layer on the clipboard as a one-element array, which PasteData reads back
	/// first. If the tag is not a LayerDto, an empty data object still replaces the clipboard
	/// contents.
	/// </summary>
	private void CopyLayer()
	{
		if (this.dataModel == null)
		{
			return;
		}

		DataObject dataObject = new DataObject();
		LayerDto layer = this.dataModel.GetTag() as LayerDto;

		if (layer != null)
		{
			dataObject.SetData(new LayerDto[] { layer });
		}

		Clipboard.SetDataObject(dataObject);
	}

	/// <summary>
	/// Adds a clone of each selected layer through AddImageItem. Null tags are skipped.
	/// </summary>
	private void CloneSelectedLayers()
	{
		foreach (IImageItem node in this.GetSelectedItemTags())
		{
			if (node != null)
			{
				AddImageItem(node.Clone() as IImageItem);
			}
		}
	}

	/// <summary>
	/// Starts label editing on the first selected item only. With no selection it does nothing.
	/// </summary>
	private void BeginEditSelectedLabel()
	{
		ListView.SelectedListViewItemCollection listLayer = this.fileList.SelectedItems;

		if (listLayer.Count > 0)
		{
			ListViewItem item = listLayer[0];
			item.BeginEdit();
		}
	}

	/// <summary>
	/// Refreshes each selected layer. When a model is present, it then reads its bounds into
	/// gridBounds, shows the width and height in the two text boxes, and rescales the preview. The
	/// refresh timer is restarted in every case.
	/// </summary>
	private void RefreshCanvasSize()
	{
		foreach (IImageItem node in this.GetSelectedItemTags())
		{
			if (node != null)
			{
				node.Refresh();
			}
		}

		if (dataModel != null)
		{
			gridBounds = dataModel.GetBounds();
			widthBox.Text  = Convert.ToString(gridBounds.Width);
			heightBox.Text = Convert.ToString(gridBounds.Height);
			RescaleSourceToPreview();
		}

		this.RestartRefreshTimer();
	}
}
#endregion

/*
 * Gathers descriptive properties of an image or image frame into an ImageProperties data table.
 * Every entry is written through ImageProperties.SetProperty under a name looked up from
 * StringTable. AddImageInfo is the combined entry point: it records the thumbnail's image traits,
 * then file details, then frame dimensions. AddBasicImageProperties passes the image to the
 * palette and metafile helpers through `as` casts, so each helper gets null, and does nothing,
 * when the image is not of its type. DescribeImage builds a short text summary instead of table
 * entries.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZenviNex;
using ImagePropertiesDataTable = ZenviNex.ImageInfoDataSet.ImagePropertiesDataTable;

/// <summary>
/// Instances exist only to carry a table into the metafile record callback; every other member is
/// static and takes the table as an argument.
/// </summary>
internal sealed class ImageInfoExtractor
{
	/// <summary>
	/// Set once by the constructor and written on each metafile record that OnMetafileRecord
	/// receives.
	/// </summary>
	private readonly ImagePropertiesDataTable propertiesTable;
	public ImageInfoExtractor(ImagePropertiesDataTable table)
	{
		this.propertiesTable = table;
	}
	public static void AddBasicImageProperties(ImagePropertiesDataTable table, System.Drawing.Image image)
	{
		ImageProperties.SetProperty(table, StringTable.LookupString(-1936345724), image.HorizontalResolution);
		ImageProperties.SetProperty(table, StringTable.LookupString(-1936345701), image.VerticalResolution);
		// Boolean traits are stored only when true, so a missing entry means the trait is absent.
		if (ImageUtilities.HasTransparency(image))
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936619795), true);
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936345680), ImageUtilities.CountTransparentColors(image));
		}
		// Converts the integer Flags value to ImageFlags so the bit tests below can use named
		// members.
		ImageFlags imageFlags = (ImageFlags)Enum.ToObject(typeof(ImageFlags), image.Flags);
		if ((imageFlags & ImageFlags.ColorSpaceGray) == ImageFlags.ColorSpaceGray)
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346526), true);
		}
		if ((imageFlags & ImageFlags.ColorSpaceCmyk) == ImageFlags.ColorSpaceCmyk)
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346616), true);
		}
		PixelFormat pixelFormat = image.PixelFormat;
		if (System.Drawing.Image.IsAlphaPixelFormat(pixelFormat))
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346620), true);
		}
		if ((pixelFormat & PixelFormat.Indexed) == PixelFormat.Indexed)
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346510), true);
		}
		if (System.Drawing.Image.IsCanonicalPixelFormat(pixelFormat))
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346793), true);
		}
		if (System.Drawing.Image.IsExtendedPixelFormat(pixelFormat))
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936661699), true);
		}
		// A value that combines several flags is not a defined member, so it is masked by the
		// value from GetEnumValues before it is stored.
		if (!Enum.IsDefined(typeof(ImageFlags), imageFlags))
		{
			imageFlags &= (ImageFlags)(object)ApplicationUtilities.GetEnumValues(typeof(ImageFlags));
		}
		ImageProperties.SetProperty(table, StringTable.LookupString(-1936346334), imageFlags);
		ImageProperties.SetProperty(table, StringTable.LookupString(-1936598497), pixelFormat);
		ImageInfoExtractor.AddPaletteProperties(table, image as System.Drawing.Bitmap);
		ImageInfoExtractor.AddMetafileHeaderProperties(table, image as Metafile);
	}
	public static void AddFrameDimensions(ImagePropertiesDataTable table, IImageFrame frame)
	{
		if (frame != null)
		{
			// Icons, and frames without a thumbnail, skip GDI+ frame dimensions and record only
			// the frame's own count at the end.
			ImageFormat icon = ImageFormat.Icon;
			// Icons, and frames without a thumbnail, are not read through GDI+ frame dimensions.
			// Their frame count comes from the frame itself instead.
			if (!icon.Equals(frame.GetImageFormat()) && frame.GetThumbnail() != null)
			{
				// The null check above made a separate GetThumbnail call; this call fetches the
				// image again for use.
				System.Drawing.Image image = frame.GetThumbnail();
				System.Guid[] frameDimensionsList = image.FrameDimensionsList;
				// Each dimension in the thumbnail's list adds one entry. Page, Resolution and Time
				// get their own names, and any other dimension uses the same name as the fallback
				// count at the end.
				foreach (System.Guid current in frameDimensionsList)
				{
					if (current == FrameDimension.Page.Guid)
					{
						ImageProperties.SetProperty(table, StringTable.LookupString(-1936520887), image.GetFrameCount(FrameDimension.Page));
					}
					else
					{
						if (current == FrameDimension.Resolution.Guid)
						{
							ImageProperties.SetProperty(table, StringTable.LookupString(-1936346777), image.GetFrameCount(FrameDimension.Resolution));
						}
						else
						{
							if (current == FrameDimension.Time.Guid)
							{
								ImageProperties.SetProperty(table, StringTable.LookupString(-1936346758), image.GetFrameCount(FrameDimension.Time));
							}
							else
							{
								ImageProperties.SetProperty(table, StringTable.LookupString(-1936509738), image.GetFrameCount(new FrameDimension(current)));
							}
						}
					}
				}
				// Returning here skips the frame.GetFrameCount fallback below.
				return;
			}
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936509738), frame.GetFrameCount());
		}
	}
	public static void AddPaletteProperties(ImagePropertiesDataTable table, System.Drawing.Image image)
	{
		if (image != null)
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346593), image.Palette.Entries.Length);
			// The mask keeps only the low three bits of the palette flags, so a Flags value of
			// 0x0B is stored as 3.
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346345), Enum.ToObject(typeof(PaletteFlags), image.Palette.Flags & 7));
		}
	}
	public static void AddMetafileHeaderProperties(ImagePropertiesDataTable table, Metafile metafile)
	{
		if (metafile != null)
		{
			var metafileHeader = metafile.GetMetafileHeader();
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346857), metafileHeader.MetafileSize);
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346846), metafileHeader.Bounds);
			// The header version is stored as text built from a looked-up format string.
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346817), string.Format(StringTable.LookupString(-1936346679), metafileHeader.Version));
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346664), metafileHeader.Type);
		}
	}
	/// <summary>
	/// The destination rectangle starts at the origin and spans the metafile's full width and
	/// height. A Bitmap rendered from the metafile provides the Graphics that the enumeration runs
	/// against. The metafile must be non-null because its Width is read first.
	/// </summary>
	public static void EnumerateMetafileRecords(ImagePropertiesDataTable table, Metafile metafile)
	{
		ImageInfoExtractor extractor = new ImageInfoExtractor(table);
		int left = 0;
		int top = 0;
		int width = metafile.Width;
		int height = metafile.Height;
		Rectangle destRect = new Rectangle(left, top, width, height);
		Graphics.EnumerateMetafileProc callback = new Graphics.EnumerateMetafileProc(extractor.OnMetafileRecord);
		Image image = new Bitmap(metafile);
		using (Graphics graphics = Graphics.FromImage(image))
		{
			graphics.EnumerateMetafile(metafile, destRect, callback);
		}
	}
	/// <summary>
	/// The record type's name becomes the property name and the record flags become the value.
	/// Records of the same type reuse one name. Returning true lets enumeration continue to the
	/// next record.
	/// </summary>
	private bool OnMetafileRecord(EmfPlusRecordType recordType, int flags, int dataSize, IntPtr data, PlayRecordCallback callbackData)
	{
		ImagePropertiesDataTable table = this.propertiesTable;
		// Enum.ToObject followed by Convert.ToString yields the member name, or the plain number
		// when the record type is not a defined member.
		string propertyName = Convert.ToString(Enum.ToObject(typeof(EmfPlusRecordType), recordType));
		ImageProperties.SetProperty(table, propertyName, flags);
		return true;
	}
	public static void AddStringProperty(ImagePropertiesDataTable table, string message)
	{
		if (message != null)
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936470333), message);
		}
	}
	/// <summary>
	/// Creator, size and bits per pixel are recorded for any non-null frame. A caption is added
	/// only when it is non-null, and a file size only when it is positive, so a size of zero is
	/// omitted.
	/// </summary>
	public static void AddFileInfoProperties(ImagePropertiesDataTable table, IImageFrame frame)
	{
		if (frame != null)
		{
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346438), frame.GetCreator());
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346294), frame.GetSize());
			ImageProperties.SetProperty(table, StringTable.LookupString(-1936346278), frame.GetBitsPerPixel());
			string caption = frame.GetCaption();
			if (caption != null)
			{
				ImageProperties.SetProperty(table, StringTable.LookupString(-1936346261), caption);
			}
			if (frame.GetFileSize() > 0L)
			{
				ImageProperties.SetProperty(table, StringTable.LookupString(-1936346247), frame.GetFileSize());
			}
		}
	}
	public static void AddImageProperties(ImageInfoDataSet dataSet, System.Drawing.Image image)
	{
		if (image != null)
		{
			ImagePropertiesDataTable imageProperties = dataSet.ImageProperties;
			ImageInfoExtractor.AddBasicImageProperties(imageProperties, image);
			// For a non-Bitmap image the metadata filler receives null.
			ZenviNex.ImageMetadataAssembler.FillImageMetadata(dataSet.ImageMetadata, image as System.Drawing.Bitmap);
		}
	}
	public static void AddImageInfo(ImageInfoDataSet dataSet, IImageFrame frame)
	{
		// This line calls GetThumbnail directly, so frame must be non-null here even though the
		// later helpers check for null.
		ImageInfoExtractor.AddImageProperties(dataSet, frame.GetThumbnail());
		ImageInfoExtractor.AddFileInfoProperties(dataSet.ImageProperties, frame);
		ImageInfoExtractor.AddFrameDimensions(dataSet.ImageProperties, frame);
	}
	/// <summary>
	/// The creator goes on the first line, followed by width, height and bits per pixel through a
	/// looked-up format string. The frame count is appended only when it exceeds one, so a
	/// single-frame image never shows a count.
	/// </summary>
	public static string DescribeImage(IImageFrame frame)
	{
		string result;
		using (StringWriter stringWriter = new StringWriter())
		{
			stringWriter.WriteLine(frame.GetCreator());
			Size size = frame.GetSize();
			stringWriter.Write(StringTable.LookupString(-1936538061), size.Width, size.Height, frame.GetBitsPerPixel());
			if (frame.GetFrameCount() > 1)
			{
				stringWriter.Write(StringTable.LookupString(-1936346633), frame.GetFrameCount());
			}
			result = stringWriter.ToString();
		}
		return result;
	}
}

/*
 * Writes image facts into a properties table of an image-info data set, one named property per
 * fact. FillDataSetProperties first adds the extractor's info, then the format of the frame's
 * thumbnail, which is read only once the frame is loaded.
 */
using System.Drawing;

using ZenviNex;

internal sealed class ImagePropertyFiller
{
	/// <summary>
	/// Only static members are used, so no instance is made.
	/// </summary>
	private ImagePropertyFiller()
	{
	}

	public static void FillIconProperties(ImageInfoDataSet.ImagePropertiesDataTable row, Icon icon)
	{
		ImageProperties.SetProperty(row, StringTable.LookupString(-1936346294), icon.Size);
		ImageProperties.SetProperty(row, StringTable.LookupString(-1936346278), StreamHelper.GetIconBitDepth(icon));
		ImageProperties.SetProperty(row, StringTable.LookupString(-1936509738), StreamHelper.GetIconColorCount(icon));
	}

	public static void FillImageProperties(ImageInfoDataSet.ImagePropertiesDataTable row, Image image)
	{
		// A null image adds no properties.
		if (image is null)
		{
			return;
		}
		ImageProperties.SetProperty(row, StringTable.LookupString(-1936509721), ImageUtilities.LookupFormatName(image.RawFormat));
	}

	public static void FillDocumentProperties(ImageInfoDataSet self, ImageFrameBase image)
	{
		if (image != null && image.IsLoaded())
		{
			FillImageProperties(self.ImageProperties, image.GetThumbnail());
		}
	}

	public static void FillDataSetProperties(ImageInfoDataSet self, ImageFrameBase image)
	{
		ImageInfoExtractor.AddImageInfo(self, image);
		FillDocumentProperties(self, image);
	}
}

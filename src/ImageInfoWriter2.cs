/*
 * Adds image details to a data set: the general properties first, then one extra row holding the
 * frame's offset.
 */
using ZenviNex;

internal sealed class ImageInfoWriter2
{
	private ImageInfoWriter2()
	{
	}

	public static void FillProperties(ImageInfoDataSet.ImagePropertiesDataTable table, IImageFrame frame)
	{
		// A null frame adds no row.
		if (frame != null)
		{
			ImageProperties.AddProperty(table, StringTable.LookupString(-1936345760), (object)frame.GetOffset());
		}
	}

	public static void FillDataSet(ImageInfoDataSet dataSet, ImageFrameBase frame)
	{
		ImagePropertyFiller.FillDataSetProperties(dataSet, frame);
		FillProperties(dataSet.ImageProperties, frame);
	}
}

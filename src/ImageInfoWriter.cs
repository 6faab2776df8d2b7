using ZenviNex;

/// <summary>
/// Writes a document frame's details into the information data set; the private constructor keeps
/// it from being instantiated.
/// </summary>
internal sealed class ImageInfoWriter
{
	private ImageInfoWriter()
	{
	}

	public static void Write(ImageInfoDataSet dataSet, IImageFrame frame)
	{
		ImageInfoExtractor.AddImageInfo(dataSet, frame);
	}
}

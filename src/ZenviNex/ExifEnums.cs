namespace ZenviNex
{
	/// <summary>
	/// EXIF LightSource (tag 0x9208). The names are the resource keys of LightSourceResources.
	/// </summary>
	internal enum LightSource
	{
		Unknown,

		Daylight,

		Fluorescent,

		Tungsten,

		Flash,

		FineWeather = 9,

		CloudyWeather,

		Shade,

		DaylightFluorescent,

		DayWhiteFluorescent,

		CoolWhiteFluorescent,

		WhiteFluorescent,

		StandardLightA = 17,

		StandardLightB,

		StandardLightC,

		D55,

		D65,

		D75,

		D50,

		ISOStudioTungsten,

		Other = 255,
	}

	/// <summary>
	/// EXIF MeteringMode (tag 0x9207). The names are the resource keys of MeteringModeResources.
	/// </summary>
	internal enum MeteringMode
	{
		Unknown,

		Average,

		CenterWeightedAverage,

		Spot,

		MultiSpot,

		Pattern,

		Partial,

		Other = 255,
	}

	/// <summary>
	/// TIFF PhotometricInterpretation (tag 0x0106). The names are the resource keys of
	/// PhotometricInterpretationResources.
	/// </summary>
	internal enum PhotometricInterpretation
	{
		WhiteIsZero,

		BlackIsZero,

		RGB,

		Palette,

		TransparencyMask,

		Separated,

		YCbCr,

		CIELab = 8,
	}

	/// <summary>
	/// TIFF/EXIF Compression (tag 0x0103).
	/// </summary>
	internal enum Compression
	{
		Uncompressed = 1,

		CCITT1D,

		Group3Fax,

		Group4Fax,

		LZW,

		OldJPEG,

		JPEG,

		Deflate,

		PackBits = 32773,
	}

	/// <summary>
	/// EXIF ExposureProgram (tag 0x8822).
	/// </summary>
	internal enum ExposureProgram
	{
		NotDefined,

		Manual,

		Normal,

		AperturePriority,

		ShutterPriority,

		Creative,

		Action,

		Portrait,

		Landscape,
	}
}

/*
 * Defines metadata value types: two fraction structs, enums that give names to integer codes, and
 * plain field-only structs for assembled records. The fraction structs each hold a numerator and a
 * denominator, and route ==, !=, < and > through their own Equals and CompareTo, so the operators
 * follow those methods. The record structs nest inside one another. CodeTable holds RationalPair
 * entries built from FixedU16 values, and ImageInfo, ColorRange and ImageMetadata embed
 * ColorTriplet, which is built from Fixed16 values. ProfileBlock holds LookupEntry items and
 * Section2 holds CodeSet items.
 */
namespace ZenviNex
{
	public partial struct Rational : System.IComparable
	{
		private uint numerator;

		private uint denominator;

		/// <summary>
		/// Euclid's algorithm: each pass replaces (a, b) with (b, a % b) until b is zero, and a is
		/// then the divisor. For (12, 18) the pairs run (18, 12), (12, 6), (6, 0), giving 6. When b
		/// is zero on entry, a comes back unchanged, so (0, 0) yields 0.
		/// </summary>
		private static uint GreatestCommonDivisor(uint a, uint b)
		{
			while (b != 0u)
			{
				uint temp = b;
				b = a % b;
				a = temp;
			}
			return a;
		}

		/// <summary>
		/// Equality defers to Equals, so == and != stay consistent with it and with each other.
		/// </summary>
		public static bool operator ==(Rational r1, Rational r2)
		{
			return r1.Equals(r2);
		}

		/// <summary>
		/// Strict ordering reads only the sign of CompareTo, so a zero result makes both &lt; and
		/// &gt; false.
		/// </summary>
		public static bool operator <(Rational r1, Rational r2)
		{
			return r1.CompareTo(r2) < 0;
		}

		public static bool operator >(Rational r1, Rational r2)
		{
			return r1.CompareTo(r2) > 0;
		}

		public static bool operator !=(Rational r1, Rational r2)
		{
			return !r1.Equals(r2);
		}
	}

	public partial struct SRational : System.IComparable
	{
		private int numerator;

		private int denominator;

		/// <summary>
		/// Same Euclid loop on signed values. C# remainder takes the sign of the dividend, so the
		/// result can be negative. (4, -6) runs (-6, 4), (4, -2), (-2, 0) and returns -2, while
		/// (-4, 6) runs (6, -4), (-4, 2), (2, 0) and returns 2.
		/// </summary>
		private static int GreatestCommonDivisor(int a, int b)
		{
			while (b != 0)
			{
				int temp = b;
				b = a % b;
				a = temp;
			}
			return a;
		}

		public static bool operator ==(SRational sr1, SRational sr2)
		{
			return sr1.Equals(sr2);
		}

		public static bool operator !=(SRational sr1, SRational sr2)
		{
			return !sr1.Equals(sr2);
		}

		public static bool operator <(SRational sr1, SRational sr2)
		{
			return sr1.CompareTo(sr2) < 0;
		}

		public static bool operator >(SRational sr1, SRational sr2)
		{
			return sr1.CompareTo(sr2) > 0;
		}
	}

	internal enum CleanFaxData
	{
		Clean,

		Regenerated,

		Unclean,
	}

	/// <summary>
	/// Members are listed out of numeric order. Uncalibrated is 65535, the largest ushort value, so
	/// a cast from a 16-bit field can reach it.
	/// </summary>
	internal enum ColorSpace
	{
		Uncalibrated = 65535,

		sRGB = 1,
	}

	internal enum ColorantEncoding
	{
		Unknown,

		ITU,

		SMPTE,

		EBU,

		P22,
	}

	/// <summary>
	/// Stored as byte. Cb through B continue by implicit increment from Y = 1, giving 2 to 6.
	/// </summary>
	internal enum ComponentConfiguration : byte
	{
		Y = 1,

		Cb,

		Cr,

		R,

		G,

		B,
	}

	internal enum Contrast
	{
		Normal,

		Soft,

		Hard,
	}

	internal enum CustomRendered
	{
		Normal,

		Custom,
	}

	/// <summary>
	/// No Flags attribute is applied. Reflective is 0, Transparency 1 and Matte 2, then Negative
	/// and BlackWhite jump to 4 and 8.
	/// </summary>
	public enum DeviceAttributes
	{
		Reflective,

		Transparency,

		Matte,

		Negative = 4,

		BlackWhite = 8,
	}

	internal enum DisplayUnit
	{
		Inch = 1,

		Centimeter,

		Point,

		Pica,

		Column,
	}

	internal enum ExposureMode
	{
		AutoExposure,

		ManualExposure,

		AutoBracket,
	}

	/// <summary>
	/// ReflectionPrintScanner takes 2 by implicit increment, and DigitalCamera states 3 explicitly,
	/// the same value the increment would give.
	/// </summary>
	internal enum FileSource
	{
		FilmScanner = 1,

		ReflectionPrintScanner,

		DigitalCamera = 3,
	}

	internal enum FillOrder
	{
		MSB2LSB = 1,

		LSB2MSB,
	}

	internal enum FlashStatus
	{
		NotFired,

		Fired = 1,

		StrobeReturnNoLight = 5,

		StrobeReturnLight = 7,

		CompulsoryFired = 9,

		CompulsoryFiredNoLight = 13,

		CompulsoryFiredLight = 15,

		CompulsoryNotFired = 16,

		AutoNotFired = 24,

		AutoFired = 25,

		AutoFiredNoLight = 29,

		AutoFiredLight = 31,

		NoFlash = 32,

		RedEyeFired = 65,

		RedEyeFiredNoLight = 69,

		RedEyeFiredLight = 71,

		RedEyeCompulsoryFired = 73,

		RedEyeCompulsoryFiredNoLight = 77,

		RedEyeCompulsoryFiredLight = 79,

		RedEyeAutoFired = 89,

		RedEyeAutoFiredNoLight = 93,

		RedEyeAutoFiredLight = 95,
	}

	internal enum GainControl
	{
		None,

		LowGainUp,

		HighGainUp,

		LowGainDown,

		HighGainDown,
	}

	internal enum HalftoneShape
	{
		Round,

		Ellipse,

		Line,

		Square,

		Cross,

		Diamond,
	}

	internal enum ImageOrientation
	{
		TopLeftSide = 1,

		TopRightSide,

		BottomRightSide,

		BottomLeftSide,

		LeftSideTop,

		RightSideTop,

		RightSideBottom,

		LeftSideBottom,
	}

	internal enum InkSet
	{
		CMYK = 1,

		MultiInk,
	}

	internal enum MeasureUnit
	{
		NoUnit = 1,

		Inch,

		Centimeter,

		Millimeter,

		Micrometer,
	}

	internal enum MeasurementGeometry
	{
		Unknown,

		Geometry045or450,

		Geometry0dord0,
	}

	public enum MediaInfoType
	{
		Media,

		Information,

		Program,

		Animation,

		Audio,

		Video,

		Midi,

		Text,

		Palette,

		Bitmap,

		Attachment,

		Data,
	}

	internal enum NewSubfileType
	{
		FullResolution,

		ReducedResolution,

		SinglePage,

		SinglePageReducedResolution,

		TransparencyMask,

		TransparencyMaskReducedResolution,

		TransparencyMaskMultiPage,

		TransparencyMaskReducedResolutionMultiPage,
	}

	internal enum ObserverStandard
	{
		Unknown,

		CIE1931,

		CIE1964,
	}

	internal enum PlanarConfiguration
	{
		Chunky = 1,

		Planar,
	}

	internal enum Predictor
	{
		NoPrediction = 1,

		HorizontalDifferencing,
	}

	public enum ProfileFlags
	{
		Independent,

		Embedded,

		DependentOnData,
	}

	internal enum RenderingIntent
	{
		Picture,

		Proof,

		Graphic,

		Match,
	}

	internal enum ResponseUnit
	{
		Tenths = 1,

		Hundredths,

		Thousandths,

		TenThousandths,

		HundredThousandths,
	}

	internal enum SampleFormat
	{
		Unsigned = 1,

		Signed,

		IEEE,

		Undefined,

		Complex,

		ComplexIEEE,
	}

	internal enum Saturation
	{
		Normal,

		Low,

		High,
	}

	internal enum SceneCaptureType
	{
		Standard,

		Landscape,

		Portrait,

		NightScene,
	}

	/// <summary>
	/// Numbering skips 6: Trilinear is set to 7 and ColorSequentialLinear follows as 8.
	/// </summary>
	internal enum SensingMethod
	{
		NotDefined = 1,

		OneChipColorArea,

		TwoChipColorArea,

		ThreeChipColorArea,

		ColorSequentialArea,

		Trilinear = 7,

		ColorSequentialLinear,
	}

	internal enum Sharpness
	{
		Normal,

		Soft,

		Hard,
	}

	internal enum SubfileType
	{
		FullResolution = 1,

		ReducedResolution,

		SinglePage,
	}

	internal enum SubjectDistanceRange
	{
		Unknown,

		Macro,

		CloseView,

		DistantView,
	}

	internal enum ThreshHolding
	{
		Bilevel = 1,

		Halftone,

		ErrorDiffuse,
	}

	internal enum ThumbnailFormat
	{
		RawRGB,

		JPEG,
	}

	/// <summary>
	/// Values are explicit, unordered and not contiguous. Casting any other integer to Urgency
	/// still succeeds but yields an unnamed value.
	/// </summary>
	internal enum Urgency
	{
		Normal = 54,

		Low = 56,

		High = 49,
	}

	internal enum WhiteBalance
	{
		Auto,

		Manual,
	}

	internal enum YCbCrPositioning
	{
		Center = 1,

		DatumPoint,
	}
}

/// <summary>
/// Because Entries is an array reference, copying a CodeTable copies only the reference, so both
/// copies share one Entries array.
/// </summary>
internal struct CodeTable
{
	public ushort Code;

	public RationalPair[] Entries;
}

internal partial struct ImageInfo : System.IFormattable
{
	public int Kind;

	public ColorTriplet Origin;

	public int Flags;

	public FixedU16 Rating;

	public int Index;
}

internal partial struct ColorRange : System.IFormattable
{
	public ColorTriplet Start;

	public ColorTriplet End;

	public int Steps;
}

internal partial struct GridSize : System.IFormattable
{
	public ushort Width;

	public ushort Height;

	public Fixed16 Anchor;
}

/// <summary>
/// Length is a separate field, and nothing here ties it to Payload.Length.
/// </summary>
internal struct TaggedBlock
{
	public string Title;

	public uint Length;

	public byte[] Payload;
}

/// <summary>
/// Mutable field-only record. A default instance has null strings and arrays, zero numbers and
/// CaptureTime at DateTime.MinValue. Copies share the Thumbnail, Data and Profile arrays.
/// </summary>
internal struct ImageMetadata
{
	public int Id;

	public string Make;

	public byte[] Thumbnail;

	public string Model;

	public string Software;

	public string Artist;

	public System.DateTime CaptureTime;

	public string Copyright;

	public string Description;

	public int ExposureProgram;

	public string Lens;

	public string SerialNumber;

	public long FileSize;

	public int Orientation;

	public ColorTriplet ColorTriplet;

	public string Notes;

	public byte[] Data;

	public byte[] Profile;
}

internal partial struct RationalPair : System.IFormattable
{
	public FixedU16 Numerator;

	public FixedU16 Denominator;
}

internal struct ProfileBlock
{
	public uint Count;

	public uint Offset;

	public uint Size;

	public string Name;

	public string Label;

	public LookupEntry[] Entries;
}

internal struct MediaRecord
{
	public string Title;

	public string Subtitle;

	public long Timestamp;

	public string Note;

	/// <summary>
	/// Items and Tags are typed only as non-generic ICollection, so their element types are not
	/// fixed here and each element comes back as object.
	/// </summary>
	public System.Collections.ICollection Items;

	public System.Collections.ICollection Tags;
}

internal struct LookupEntry
{
	public string Name;

	public ushort[] Values;

	public ushort[] Indices;
}

/// <summary>
/// Minimum and Maximum are independent fields, and nothing in the struct keeps Minimum at or below
/// Maximum.
/// </summary>
internal struct ValueRange
{
	public string Label;

	public string Units;

	public int Minimum;

	public int Maximum;
}

internal struct KeyedCodes
{
	public string Key;

	public ushort[] Codes;
}

internal struct CodeSet
{
	public string Name;

	public ushort[] Codes;
}

internal partial struct ColorTriplet : System.IFormattable
{
	public Fixed16 First;

	public Fixed16 Second;

	public Fixed16 Third;
}

internal struct Section2
{
	public uint Offset;

	public uint Length;

	public string Title;

	public string Description;

	public CodeSet[] Channels;
}

internal struct Dimensions
{
	public string Label;

	public int Columns;

	public int Rows;
}

internal partial struct TaggedValue : System.IFormattable
{
	public string Label;

	public uint Flags;

	/// <summary>
	/// Value is typed object, so any value type stored here is boxed and must be cast back when
	/// read.
	/// </summary>
	public object Value;
}

internal partial struct ColorimetricProfile : System.IFormattable
{
	public ushort MajorVersion;

	public ushort MinorVersion;

	public Fixed16 RedPrimary;

	public Fixed16 GreenPrimary;

	public Fixed16 BluePrimary;

	public Fixed16 WhitePoint;

	public Fixed16 ReferenceWhite;

	public Fixed16 Midpoint;

	public Fixed16 Ambient;
}

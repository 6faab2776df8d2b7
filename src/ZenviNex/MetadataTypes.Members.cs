using System;
using System.Globalization;

namespace ZenviNex
{
	/// <summary>
	/// An unsigned EXIF RATIONAL, kept reduced to lowest terms, so 2/4 equals 1/2.
	/// </summary>
	public partial struct Rational
	{
		public Rational(uint numerator, uint denominator)
		{
			uint divisor = GreatestCommonDivisor(numerator, denominator);
			// (0, 0) has no divisor and is kept as it is.
			if (divisor != 0u)
			{
				numerator /= divisor;
				denominator /= divisor;
			}
			this.numerator = numerator;
			this.denominator = denominator;
		}

		public uint Numerator
		{
			get { return numerator; }
		}

		public uint Denominator
		{
			get { return denominator; }
		}

		/// <summary>
		/// The quotient; a zero denominator gives infinity or NaN.
		/// </summary>
		public double Value
		{
			get { return (double)numerator / denominator; }
		}

		/// <summary>
		/// Orders by value, comparing the cross products exactly.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is Rational))
			{
				throw new ArgumentException("Object must be of type Rational.", "obj");
			}
			Rational other = (Rational)obj;
			return ((ulong)numerator * other.denominator).CompareTo((ulong)other.numerator * denominator);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Rational))
			{
				return false;
			}
			Rational other = (Rational)obj;
			return numerator == other.numerator && denominator == other.denominator;
		}

		public override int GetHashCode()
		{
			return (int)(numerator ^ (denominator << 16 | denominator >> 16));
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}/{1}", numerator, denominator);
		}
	}

	/// <summary>
	/// A signed EXIF SRATIONAL, kept reduced to lowest terms, so 2/4 equals 1/2 and 2/-4 equals
	/// -1/2.
	/// </summary>
	public partial struct SRational
	{
		public SRational(int numerator, int denominator)
		{
			int divisor = GreatestCommonDivisor(numerator, denominator);
			if (divisor != 0)
			{
				numerator /= divisor;
				denominator /= divisor;
			}
			// The divisor's sign follows either argument, so the sign is moved to the numerator.
			if (denominator < 0)
			{
				numerator = -numerator;
				denominator = -denominator;
			}
			this.numerator = numerator;
			this.denominator = denominator;
		}

		public int Numerator
		{
			get { return numerator; }
		}

		public int Denominator
		{
			get { return denominator; }
		}

		/// <summary>
		/// The quotient; a zero denominator gives infinity or NaN.
		/// </summary>
		public double Value
		{
			get { return (double)numerator / denominator; }
		}

		/// <summary>
		/// Orders by value, comparing the cross products exactly (denominators are never negative).
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is SRational))
			{
				throw new ArgumentException("Object must be of type SRational.", "obj");
			}
			SRational other = (SRational)obj;
			return ((long)numerator * other.denominator).CompareTo((long)other.numerator * denominator);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is SRational))
			{
				return false;
			}
			SRational other = (SRational)obj;
			return numerator == other.numerator && denominator == other.denominator;
		}

		public override int GetHashCode()
		{
			return numerator ^ (denominator << 16 | (int)((uint)denominator >> 16));
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}/{1}", numerator, denominator);
		}
	}
}

internal partial struct ImageInfo
{
	/// <summary>
	/// Observer; backing XYZ; geometry; flare; illuminant, each in the given number format.
	/// </summary>
	public string ToString(string format, System.IFormatProvider formatProvider)
	{
		return string.Format(formatProvider, "{0}; {1}; {2}; {3}; {4}", Kind, Origin.ToString(format, formatProvider), Flags, Rating.ToString(format, formatProvider), Index);
	}
}

internal partial struct ColorRange
{
	public string ToString(string format, System.IFormatProvider formatProvider)
	{
		return string.Format(formatProvider, "{0}; {1}; {2}", Start.ToString(format, formatProvider), End.ToString(format, formatProvider), Steps);
	}
}

internal partial struct GridSize
{
	public string ToString(string format, System.IFormatProvider formatProvider)
	{
		return string.Format(formatProvider, "{0} x {1}; {2}", Width, Height, Anchor.ToString(format, formatProvider));
	}
}

internal partial struct RationalPair
{
	public string ToString(string format, System.IFormatProvider formatProvider)
	{
		return string.Format(formatProvider, "{0}, {1}", Numerator.ToString(format, formatProvider), Denominator.ToString(format, formatProvider));
	}
}

internal partial struct ColorTriplet
{
	public string ToString(string format, System.IFormatProvider formatProvider)
	{
		return string.Format(formatProvider, "{0}, {1}, {2}", First.ToString(format, formatProvider), Second.ToString(format, formatProvider), Third.ToString(format, formatProvider));
	}
}

internal partial struct TaggedValue
{
	/// <summary>
	/// The signature, then the value through the provider (arrays and curves included).
	/// </summary>
	public string ToString(string format, System.IFormatProvider formatProvider)
	{
		string defaultFormat = ZenviNex.ApplicationUtilities.CreateFormatString(format, new object[] { 0 });
		return Label + ": " + string.Format(formatProvider, defaultFormat, new object[] { Value });
	}
}

internal partial struct ColorimetricProfile
{
	/// <summary>
	/// The function type, then the parameters g, a, b, c, d, e, f that it uses.
	/// </summary>
	public string ToString(string format, System.IFormatProvider formatProvider)
	{
		Fixed16[] parameters = { RedPrimary, GreenPrimary, BluePrimary, WhitePoint, ReferenceWhite, Midpoint, Ambient };
		int[] counts = { 1, 3, 4, 5, 7 };
		int count = MajorVersion < counts.Length ? counts[MajorVersion] : 0;
		string[] texts = new string[count];
		for (int i = 0; i < count; i++)
		{
			texts[i] = parameters[i].ToString(format, formatProvider);
		}
		return string.Format(formatProvider, "{0}: {1}", MajorVersion, string.Join(", ", texts));
	}
}

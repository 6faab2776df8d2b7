/*
 * Static numeric helpers that convert and format values for display. ReadDouble turns a 10-byte
 * extended-precision value into a double. WriteHex writes bytes as uppercase hex digits.
 * FormatNumber and FormatDouble build a .NET custom format string from a FormatOptions style, a
 * digit count and a minimum number of decimals. For currency they format the absolute value and
 * hand it to FormatPositiveCurrency or FormatNegativeCurrency. Those two read the symbol and
 * pattern number from the provider's NumberFormatInfo, falling back to the invariant culture.
 */
using System;
using System.Text;
using System.Globalization;

internal sealed class NumberFormatting
{
	private NumberFormatting(){}

	/// <summary>
	/// Rounds toward zero, so 2.7 gives 2 and -2.7 gives -2.
	/// </summary>
	public static double Truncate(double x)
	{
		if(x>0)
			return Math.Floor(x);
		else
			return Math.Ceiling(x);
	}

	public static double ReadDouble(byte[] bytes)
	{
		if (bytes == null)
			throw new ArgumentNullException("bytes");

		// Expects at least 10 bytes in little-endian order: eight mantissa bytes, then two bytes
		// holding the sign and 15-bit exponent.
		if (bytes.Length < 10)
			throw new ArgumentException("NumLib_Err", "bytes");

		int sign = bytes[9] & 128;
		// The exponent is the low 7 bits of byte 9 followed by all of byte 8.
		int exponent = (bytes[9] & 127) << 8 | bytes[8];
		// Bit 7 of byte 7 is the top bit of the 64-bit mantissa. With a non-zero exponent it must
		// be set, otherwise the value is rejected as not supported.
		int mantissaSign = (bytes[7] & 128) >> 7;
		long mantissa = (long) (bytes[7] & 127) << 56 |
						(long) (bytes[6] & 255) << 48 |
						(long) (bytes[5] & 255) << 40 |
						(long) (bytes[4] & 255) << 32 |
						(long) (bytes[3] & 255) << 24 |
						(long) (bytes[2] & 255) << 16 |
						(long) (bytes[1] & 255) <<  8 |
						(long) (bytes[0] & 255);

		// A zero exponent returns 0 regardless of the mantissa and sign bits.
		if (exponent == 0)
		{
			return 0;
		}

		if (mantissaSign == 0)
		{
			throw new NotSupportedException("NumLib_DoesNotSupportDenormalized");
		}

		// The all-ones exponent 32767 maps to NaN for a non-zero mantissa, or to signed infinity.
		if (exponent == 32767)
		{
			if (mantissa != 0)
				return Double.NaN;

			if (sign == 0)
				return Double.PositiveInfinity;

			return Double.NegativeInfinity;
		}

		// Dropping 11 low bits leaves 52 bits, once the top bit is masked off above, which is the
		// width of a double's fraction; the dropped bits are truncated, not rounded.
		mantissa >>= 11;
		// Re-biases from 16383 to 1023 (16383 - 1023 = 15360).
		exponent -= 15360;

		if (exponent >= 2047)
			throw new OverflowException();

		// Below -51 even a shifted fraction would lose every bit, so 0 is returned; for example, a
		// result exponent of -1 shifts the fraction with its leading bit right by 2.
		if (exponent < -51)
		{
			return 0;
		}

		if (exponent < 0)
		{
			// Number is too small for normalized representation: create a denormalized representation by shifting the mantissa.
			mantissa = (mantissa | (1L << 52)) >> (1 - exponent);
			exponent = 0;
		}

		// sign is 0 or 128, so shifting by 56 lands it on bit 63; the exponent fills bits 52 to
		// 62.
		return BitConverter.Int64BitsToDouble((long) sign << 56 | (long) exponent << 52 | mantissa);
	}

	private static string HexTable = "0123456789ABCDEF";

	/// <summary>
	/// Writes two characters per byte, high nibble first, so 0xA3 becomes 'A','3'. chars needs
	/// 2*length free slots from charIndex.
	/// </summary>
	public static void WriteHex(byte[] bytes, int index, char[] chars, int charIndex, int length)
	{
		for (int i = 0; i < length; i ++)
		{
			chars[charIndex + (i << 1)] = HexTable[(bytes[index + i] >> 4)];
			chars[charIndex + 1 + (i << 1)] = HexTable[(bytes[index + i] & 0x0F)];
		}
	}

	/// <summary>
	/// A null provider, or one that yields no NumberFormatInfo, falls back to the invariant
	/// culture's symbol and pattern.
	/// </summary>
	public static string FormatPositiveCurrency(string aWord, IFormatProvider provider)
	{
		NumberFormatInfo format = null;
		if (provider != null)
		{
			format = provider.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
		}
		if (format == null)
		{
			format = NumberFormatInfo.InvariantInfo;
		}
		return ApplyPositiveCurrencyPattern(aWord, format.CurrencySymbol, 
			(byte) format.CurrencyPositivePattern);
	}

	public static string FormatNegativeCurrency(string word, IFormatProvider provider)
	{
		NumberFormatInfo format = null;
		if (provider != null)
		{
			format = provider.GetFormat(typeof(NumberFormatInfo)) as NumberFormatInfo;
		}
		if (format == null)
		{
			format = NumberFormatInfo.InvariantInfo;
		}
		return ApplyNegativeCurrencyPattern(word, format.CurrencySymbol, 
			(byte) format.CurrencyNegativePattern);
	}

	/// <summary>
	/// Only patterns 0 to 3 are handled; any other value returns null.
	/// </summary>
	public static string ApplyPositiveCurrencyPattern(string aWord, string aSymbol, byte pattern)
	{
		switch (pattern)
		{
			case 0:
				return (aSymbol + aWord);

			case 1:
				return (aWord + aSymbol);

			case 2:
				return (aSymbol + " " + aWord);

			case 3:
				return (aWord + " " + aSymbol);
		}
		return null;
	}

	/// <summary>
	/// Patterns 0 to 15 choose where the symbol, the digits and the negative mark or parentheses
	/// go; any other value returns null.
	/// </summary>
	public static string ApplyNegativeCurrencyPattern(string word, string symbol, byte pattern)
	{
		switch (pattern)
		{
			case 0:
				return String.Format("({0}{1})", symbol, word);

			case 1:
				return String.Format("-{0}{1}", symbol, word);

			case 2:
				return String.Format("-{0} {1}", symbol, word);

			case 3:
				return String.Format("{0} {1}-", symbol, word);

			case 4:
				return String.Format("({0}{1})", word, symbol);

			case 5:
				return String.Format("-{0}{1}", word, symbol);

			case 6:
				return String.Format("-{0} {1}", word, symbol);

			case 7:
				return String.Format("{0} {1}-", word, symbol);

			case 8:
				return String.Format("{1} {0}", word, symbol);

			case 9:
				return String.Format("{1} {0}", symbol, word);

			case 10:
				return String.Format("{1} {0}-", word, symbol);

			case 11:
				return String.Format("{1} {0}-", symbol, word);

			case 12:
				return String.Format(StringTable.LookupString(-1936629869), symbol, word);

			case 13:
				return String.Format("{0}- {1}", word, symbol);

			case 14:
				return String.Format("{0}{1}-", symbol, word);

			case 15:
				return String.Format("({0} {1})", word, symbol);
		}
		return null;
	}

	public static string FormatNumber(CurrencyValue num, FormatOptions style, int decimals, IFormatProvider provider)
	{
		switch (style)
		{
			case FormatOptions.General:
				return num.ToString(num.GetFormatString(), provider);

			case FormatOptions.Fixed:
				// Fixed style always shows at least one decimal place.
				if (decimals <= 0)
				{
					decimals = 1;
				}
				// Eighteen zeros force at least 18 integer digits, so 5 with two decimals gives
				// 000000000000000005.00.
				return num.ToString("#" + new string('0', 18) + "." + new string('0', decimals), provider);

			case FormatOptions.Number:
				return num.ToString("#" + new string('0', decimals), provider);

			case FormatOptions.Decimal:
				return num.ToString("0." + new string('0', decimals), provider);

			case FormatOptions.Currency:
				CurrencyValue theNum;
				if (num < (CurrencyValue)0)
					theNum = -num;
				else
					theNum = num;
				// The absolute value is formatted so that the negative mark comes only from the
				// negative currency pattern chosen by the sign of num.
				string aStr = theNum.ToString("0." + new string('0', decimals), provider);
				if (num >= (CurrencyValue)0)
				{
					return FormatPositiveCurrency(aStr, provider);
				}
				else
				{
					return FormatNegativeCurrency(aStr, provider);
				}
		}
		return null;
	}

	public static string FormatDouble(double d, FormatOptions format, int decimals, int min, IFormatProvider provider)
	{
		StringBuilder tmp = new StringBuilder();
		string digitsPart = string.Empty;
		bool useExponents = true;
		// digitCount keeps the caller's min until the non-exponent branch below overwrites it.
		int digitCount = min;
		if (format == FormatOptions.Fixed)
		{
			if (min <= 0)
			{
				min = 1;
			}
			// decimals must be at least 1 here, as new string cannot take a negative count. This
			// branch always ends at the early return, since useExponents stays true.
			digitsPart = "#" + new string('0', decimals - 1)
				+ "." + new string('0', min);
		}
		else
		{
			double theVal;
			if (d != 0)
				theVal = Math.Abs((Math.Log10(Math.Abs(d))));
			else
				theVal = 0;
			// theVal is the order of magnitude of d (123.4 gives about 2.09); when it reaches
			// decimals, an exponent format from the string table is used.
			if (theVal >= decimals)
			{
                digitsPart = "#" + new string('#', decimals - 1) + StringTable.LookupString(-1936330131);
			}
			else
			{
				useExponents = false;
				// Digits left after the integer part. For 123.4 with decimals 6: 6 - (2 + 1) = 3,
				// so General uses "###" and sets min to 3.
				digitCount = (int) (decimals - (Convert.ToInt64(NumberFormatting.Truncate(theVal)) + 1L));
				if (format == FormatOptions.General)
				{
					digitsPart = new string('#', digitCount);
					min = digitCount;
				}
				else
				{
					if (min < digitCount)
					{
						digitCount = min;
					}
					digitsPart = new string('0', digitCount);
				}
				// Formats between Decimal and Currency in the enum order get a leading "0.", so
				// 0.5 keeps its zero; other formats get "#".
				if ((format >= FormatOptions.Decimal) && (format <= FormatOptions.Currency))
				{
					digitsPart = "0." + digitsPart;
				}
				else
				{
					digitsPart = "#" + digitsPart;
				}
			}
		}
		// Only a negative Currency value in non-exponent form is formatted as its absolute value,
		// leaving the sign to the currency pattern.
		if ((useExponents || (d >= 0)) || (format != FormatOptions.Currency))
		{
			tmp.Append(d.ToString(digitsPart, provider));}
		else
		{
			tmp.Append((-d).ToString(digitsPart, provider));
		}

		if (useExponents)
		{
			return tmp.ToString();
		}
		// Pads trailing zeros up to min, first adding a decimal point when no fraction digits were
		// written; for example, min 3 with digitCount 1 adds "00".
		if (min > digitCount)
		{
			if (digitCount == 0)
				tmp.Append('.');
			tmp.Append(new string('0', min - digitCount));
		}

		// only currency values get a currency symbol
		if (format != FormatOptions.Currency)
		{
			return tmp.ToString();
		}

		if (d >= 0)
		{
			return FormatPositiveCurrency(tmp.ToString(), provider);
		}
		else
		{
			return FormatNegativeCurrency(tmp.ToString(), provider);
		}
	}
}

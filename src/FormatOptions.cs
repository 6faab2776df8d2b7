/// <summary>
/// How NumberFormatting writes a number. Decimal and Currency, the last two, put a leading zero
/// before the fraction.
/// </summary>
internal enum FormatOptions
{
	General,
	Fixed,
	Number,
	Decimal,
	Currency
}

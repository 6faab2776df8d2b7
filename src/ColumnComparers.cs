using System;
using System.Collections;
using System.Globalization;

/// <summary>
/// Comparers for the browse window's columns that do not sort as text.
/// </summary>
internal static class ColumnComparers
{
    /// <summary>
    /// Compares numbers written as text (sizes, counts); an empty text is the smallest.
    /// </summary>
    public static readonly IComparer Numeric = new NumericComparer();

    private sealed class NumericComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ToNumber(x).CompareTo(ToNumber(y));
        }

        private static decimal ToNumber(object value)
        {
            string text = Convert.ToString(value);
            return text.Length == 0 ? decimal.MinValue : decimal.Parse(text, NumberStyles.Any, CultureInfo.CurrentCulture);
        }
    }
}

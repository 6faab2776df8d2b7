/*
 * Tests items against a fixed string with case-insensitive, culture-aware comparison: Evaluate is
 * true only when the stored string begins with the item's text, so an empty item text matches, and
 * false for a null string or item.
 */
using System;
using System.Globalization;
using ZenviNex;

internal sealed class PrefixPredicate : IPredicate
{
    #region Data Members
    private readonly string compString;
    /// <summary>
    /// The culture is taken once, when the predicate is created.
    /// </summary>
    private readonly CompareInfo compareInfo = System.Globalization.CultureInfo.CurrentCulture.CompareInfo;
    #endregion

    public PrefixPredicate(string value)
    {
        compString = value;
    }
    #region IPredicate Members
    public bool Evaluate(object item)
    {
        if (compString != null)
        {
            if (item != null)
            {
                String s = item.ToString();
                if (compareInfo.IsPrefix(this.compString, s, CompareOptions.IgnoreCase))
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion
}

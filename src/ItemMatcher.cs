/// <summary>
/// Matches a value whose text equals the stored name, ignoring case under the culture current
/// when the matcher was created; the exact-name counterpart of SuffixPredicate.
/// </summary>
internal sealed class ItemMatcher : global::ZenviNex.IPredicate
{
    private readonly string name;
    private readonly System.Globalization.CompareInfo cinfo = System.Globalization.CultureInfo.CurrentCulture.CompareInfo;

    public ItemMatcher(string name)
    {
        this.name = name;
    }

    public bool Evaluate(object item)
    {
        // A null name or a null value never matches.
        if (name == null || item == null)
        {
            return false;
        }
        return cinfo.Compare(name, item.ToString(), System.Globalization.CompareOptions.IgnoreCase) == 0;
    }
}

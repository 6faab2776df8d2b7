/// <summary>
/// Tests whether the stored string ends with the ToString text of the object passed in, ignoring
/// case under the current culture captured at construction. A null stored string or null argument
/// yields false.
/// </summary>
internal sealed class SuffixPredicate : global::ZenviNex.IPredicate
{
    private readonly string strTo;
    private readonly System.Globalization.CompareInfo cinfo = System.Globalization.CultureInfo.CurrentCulture.CompareInfo;

    public SuffixPredicate(string obj)
    {
        if (obj != null)
        {
            strTo = obj;
        }
    }

    public bool Evaluate(object predicate)
    {
        if ((strTo != null) && (predicate != null))
        {
            string valueStr = predicate.ToString();
            if (cinfo.IsSuffix(strTo, valueStr, System.Globalization.CompareOptions.IgnoreCase))
            {
                return (true);
            }
        }
        return (false);
    }
}

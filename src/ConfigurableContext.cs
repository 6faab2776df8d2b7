/*
 * Carries the values given to the constructor. When the context is requested, it writes them into
 * a Hashtable under looked-up keys and passes it to SetContext on the ClipboardCopyCommand base.
 */
using System.Collections;
using System.Globalization;
using ZenviNex;

internal sealed class ConfigurableContext : ClipboardCopyCommand
{
    private readonly string _comment;
    private readonly string _tagDataType;
    private readonly string _tagType;
    private readonly string _tagValue;
    private readonly string _tagValueRational;
    private readonly CultureInfo _culInfo;
    private readonly IAuthorizationGate _valType;

    public ConfigurableContext(IQueryMatcher host, string title, string tagId,
        string tagDataType, 
        string comment, 
        string tagType, 
        string tagValue,
        string tagValueRational,
        IAuthorizationGate valueType,
        CultureInfo culInfo)
        : base(host, title, tagId)
    {
        _tagDataType = tagDataType;
        _comment = comment;
        _tagType = tagType;
        _tagValue = tagValue;
        _tagValueRational = tagValueRational;
        _valType = valueType;
        _culInfo = culInfo;
    }


    /// <summary>
    /// Builds a new Hashtable on each call; the culture goes in as its name string and only when
    /// one was given, so a null culture leaves that key absent.
    /// </summary>
    protected override bool OnEnsureContext(ICustomContext context)
    {
        IDictionary hash = new Hashtable();
        string key;

        key = StringTable.LookupString(-1936712101);
        hash[key] = _comment;

        key = StringTable.LookupString(-1936712120);
        hash[key] = _tagDataType;

        key = StringTable.LookupString(-1936712087);
        hash[key] = _tagType;

        key = StringTable.LookupString(-1936712067);
        hash[key] = _tagValue;

        key = StringTable.LookupString(-1936712177);
        hash[key] = _tagValueRational;

        key = StringTable.LookupString(-1936712162);
        hash[key] = _valType;

        if (_culInfo != null)
            hash[StringTable.LookupString(-1936712159)] = _culInfo.ToString();

        return SetContext(hash);
    }
    /// <summary>
    /// These return the _comment and _tagDataType fields as they are.
    /// </summary>
    public string GetAppName() => _comment;
    public string GetFilePath() => _tagDataType;

}

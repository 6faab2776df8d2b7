/*
 * Form settings extended with MRUList, which starts as an empty collection, not null.
 */
using System.Collections.Specialized;

namespace ZenviNex;

public sealed class SaveSettingsDto : FormSettingsDto
{
    public SaveSettingsDto()
        : base() { }

    public StringCollection MRUList = [];
}

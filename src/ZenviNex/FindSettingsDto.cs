/*
 * Form settings plus a list of recent find patterns that starts empty.
 */
using System.Collections.Specialized;

namespace ZenviNex
{
    public sealed class FindSettingsDto
        : FormSettingsDto
    {
        public StringCollection MRUFindPatterns = new StringCollection();

        public FindSettingsDto()
        {
        }
    }
}

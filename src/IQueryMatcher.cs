/*
 * Matches a query string against a dictionary of values, or reports that it matches everything.
 */
using System.Collections;

internal interface IQueryMatcher
{
    bool IsMatchAll();
    bool TryMatch(IDictionary values, string query, ItemCallback itemCallback, ProcessCallback progressCallback);
}

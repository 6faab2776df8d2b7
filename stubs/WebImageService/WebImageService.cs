// Stand-in for the web services the main window hands images to (File menu: copy a link to the
// uploaded image, copy a reference to it, share it; MainForm's GetLinkCommandService,
// GetReferenceCommandService, GetShareCommandService). No such service is in this source or
// rebuilt here: the service reports itself unavailable, so the main window hides those items,
// and a request sent to it anyway is refused.
using System.Collections;

internal sealed class WebImageService : IQueryMatcher
{
    public bool IsMatchAll()
    {
        return false;
    }

    public bool TryMatch(IDictionary values, string query, ItemCallback itemCallback, ProcessCallback progressCallback)
    {
        return false;
    }
}

/// <summary>
/// Callback receiving CancelEventDetails, passed to IItemFilter.Matches.
/// </summary>
internal delegate void PageCallback(CancelEventDetails details);

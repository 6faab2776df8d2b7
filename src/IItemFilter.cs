/// <summary>
/// Decides whether a frame matches, with a PageCallback passed along for the check.
/// </summary>
internal interface IItemFilter
{
    bool Matches(IImageFrame frame, PageCallback callback);
}

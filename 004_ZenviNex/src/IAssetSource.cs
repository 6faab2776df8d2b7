internal interface IAssetSource
{
    /// <summary>
    /// Produces one frame from the source; callers check CanLoad with the path first.
    /// </summary>
    IImageFrame Load();
    bool CanLoad(string path);
}

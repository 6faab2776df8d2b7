internal interface IAssetSource
{
    /// <summary>
    /// Produces one frame from the source.
    /// </summary>
    IImageFrame Load();

    /// <summary>
    /// Writes the source to the file at the path.
    /// </summary>
    bool SaveAs(string path);
}

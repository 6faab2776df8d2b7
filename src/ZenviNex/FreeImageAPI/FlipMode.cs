namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// Rescaling filters (FREE_IMAGE_FILTER in FreeImage.h), under the names the viewer uses.
    /// </summary>
    internal enum FlipMode
    {
        Box = 0,
        Bicubic = 1,
        Bilinear = 2,
        BSpline = 3,
        CatmullRom = 4,
        Lanczos3 = 5
    }
}

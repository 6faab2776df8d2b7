namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// Colour models of a standard bitmap (FREE_IMAGE_COLOR_TYPE in FreeImage.h).
    /// </summary>
    internal enum ColorType
    {
        FIC_MINISWHITE = 0,
        FIC_MINISBLACK = 1,
        FIC_RGB = 2,
        FIC_PALETTE = 3,
        FIC_RGBALPHA = 4,
        FIC_CMYK = 5
    }
}

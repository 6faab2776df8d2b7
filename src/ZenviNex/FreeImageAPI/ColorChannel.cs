namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// Colour channels (FREE_IMAGE_COLOR_CHANNEL in FreeImage.h), under the names the viewer uses.
    /// </summary>
    internal enum ColorChannel
    {
        RGB = 0,
        Red = 1,
        Green = 2,
        Blue = 3,
        Alpha = 4,
        Black = 5,
        Real = 6,
        Imaginary = 7,
        Magnitude = 8,
        Phase = 9
    }
}

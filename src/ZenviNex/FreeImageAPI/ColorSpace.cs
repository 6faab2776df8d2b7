namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// Tone mapping operators (FREE_IMAGE_TMO in FreeImage.h).
    /// </summary>
    internal enum ColorSpace
    {
        FITMO_DRAGO03 = 0,
        FITMO_REINHARD05 = 1,
        FITMO_FATTAL02 = 2
    }
}

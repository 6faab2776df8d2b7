namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// Colour quantization algorithms (FREE_IMAGE_QUANTIZE in FreeImage.h).
    /// </summary>
    internal enum BitmapFlags
    {
        FIQ_WUQUANT = 0,
        FIQ_NNQUANT = 1,
        FIQ_LFPQUANT = 2
    }
}

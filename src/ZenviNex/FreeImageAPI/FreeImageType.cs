namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// Pixel data types (FREE_IMAGE_TYPE in FreeImage.h).
    /// </summary>
    internal enum FreeImageType
    {
        FIT_UNKNOWN = 0,
        FIT_BITMAP = 1,
        FIT_UINT16 = 2,
        FIT_INT16 = 3,
        FIT_UINT32 = 4,
        FIT_INT32 = 5,
        FIT_FLOAT = 6,
        FIT_DOUBLE = 7,
        FIT_COMPLEX = 8,
        FIT_RGB16 = 9,
        FIT_RGBA16 = 10,
        FIT_RGBF = 11,
        FIT_RGBAF = 12
    }
}

namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// Metadata models (FREE_IMAGE_MDMODEL in FreeImage.h).
    /// </summary>
    internal enum FREE_IMAGE_MDMODEL
    {
        FIMD_NODATA = -1,
        FIMD_COMMENTS = 0,
        FIMD_EXIF_MAIN = 1,
        FIMD_EXIF_EXIF = 2,
        FIMD_EXIF_GPS = 3,
        FIMD_EXIF_MAKERNOTE = 4,
        FIMD_EXIF_INTEROP = 5,
        FIMD_IPTC = 6,
        FIMD_XMP = 7,
        FIMD_GEOTIFF = 8,
        FIMD_ANIMATION = 9,
        FIMD_CUSTOM = 10,
        FIMD_EXIF_RAW = 11
    }
}

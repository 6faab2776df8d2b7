namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// Data types of a metadata tag (FREE_IMAGE_MDTYPE in FreeImage.h).
    /// </summary>
    internal enum MetadataType
    {
        FIDT_NOTYPE = 0,
        FIDT_BYTE = 1,
        FIDT_ASCII = 2,
        FIDT_SHORT = 3,
        FIDT_LONG = 4,
        FIDT_RATIONAL = 5,
        FIDT_SBYTE = 6,
        FIDT_UNDEFINED = 7,
        FIDT_SSHORT = 8,
        FIDT_SLONG = 9,
        FIDT_SRATIONAL = 10,
        FIDT_FLOAT = 11,
        FIDT_DOUBLE = 12,
        FIDT_IFD = 13,
        FIDT_PALETTE = 14,
        FIDT_LONG8 = 16,
        FIDT_SLONG8 = 17,
        FIDT_IFD8 = 18
    }
}

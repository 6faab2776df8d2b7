namespace ZenviNex
{
    /// <summary>
    /// The metadata families, one tab each in the image information window, in this order; the
    /// value is the ImageMetadata table's MetadataModel column (the tag table's model of a tag,
    /// Unknown for a tag it does not list).
    /// </summary>
    public enum MetadataModel
    {
        Unknown,

        Image,

        Exif,

        Gps,

        Interoperability,

        Thumbnail,

        Iptc,

        MakerNote,
    }
}

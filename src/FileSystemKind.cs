/// <summary>
/// The file system found in a partition or image.
/// </summary>
internal enum FileSystemKind
{
    Unknown,
    Fat,
    Ntfs,
    Ext,
    Ext2,
    Ext4,
    SquashFs,
    HfsPlus,
    Iso9660,
    Udf
}

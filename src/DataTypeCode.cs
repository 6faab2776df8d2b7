/// <summary>
/// Values are fixed codes, so they must not be renumbered.
/// </summary>
internal enum DataTypeCode : ushort
{
    Int8 = 0,
    Int16 = 1,
    Int32 = 2,
    UInt8 = 3,
    UInt16 = 4,
    UInt32 = 5,
    Bool = 6,
    Fix32 = 7,
    Frame = 8,
    Str32 = 9,
    Str64 = 10,
    Str128 = 11,
    Str255 = 12,
    Str1024 = 13,
    Str512 = 14,
    /// <summary>
    /// No value (TWON_DONTCARE16 in the type code).
    /// </summary>
    Null = 0xFFFF,
}

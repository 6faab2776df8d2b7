/*
 * Declares cabinet compression methods, header option bits for linked cabinets and a reserve area,
 * and special folder indexes.
 */
namespace SharpCabLib.MSCab
{
    public enum CompressionMethod
    {
        None,
        MSZip,
        Quantum,
        LZX
    }

    public enum CabinetFileOptions
    {
        HasPrevious = 0x0001,
        HasNext = 0x0002,
        ReservePresent = 0x0004
    }

    public enum CabinetFolderIndex
    {
        /// <summary>
        /// The unchecked casts give 0xFFFD, 0xFFFE and 0xFFFF, the three top ushort values.
        /// </summary>
        ContinuedFromPrevious = unchecked((ushort) -3),
        ContinuedToNext = unchecked((ushort) -2),
        ContinuedPreviousAndNext = unchecked((ushort) -1)
    }
}

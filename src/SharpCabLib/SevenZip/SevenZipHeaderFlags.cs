namespace SharpCabLib.SevenZip {
	/// <summary>
	/// Flags relating to 7z file headers
	/// </summary>
	public enum SevenZipHeaderFlags {
		/// <summary>
		/// Each value is a distinct bit, so flags can be combined with bitwise OR.
		/// </summary>
		Reserved				= 0x01,
		Compression				= 0x02,
		ReadOnly				= 0x04,
		Spanned					= 0x08,
		ResourceOnly			= 0x10,
		MetadataOnly			= 0x20,
		WriteInProgress			= 0x40,
		RPFix					= 0x80
	}
}

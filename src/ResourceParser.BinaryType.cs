using System;
using System.IO;
using ZenviNex;

internal sealed partial class ResourceParser {
    /// <summary>
    /// The kind of executable read from the file's headers, for systems without GetBinaryType:
    /// an MZ file is a DOS program unless its new header is PE (32 or 64 bit by the optional
    /// header's magic) or NE (16-bit OS/2 or Windows by its target system). Anything else, or a
    /// file that cannot be read, is Unknown.
    /// </summary>
    private static BinaryType DetectBinaryType(string fileName) {
        try {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName))) {
                Stream stream = reader.BaseStream;
                if (stream.Length < 0x40 || reader.ReadUInt16() != 0x5A4D) {
                    return BinaryType.Unknown;
                }
                stream.Position = 0x3C;
                long header = reader.ReadUInt32();
                if (header < 0x40 || header + 0x40 > stream.Length) {
                    return BinaryType.DOS;
                }
                stream.Position = header;
                ushort signature = reader.ReadUInt16();
                if (signature == 0x4550 && reader.ReadUInt16() == 0) {
                    // The optional header follows the 20-byte file header.
                    stream.Position = header + 24;
                    return reader.ReadUInt16() == 0x20B ? BinaryType.PE64 : BinaryType.PE32;
                }
                if (signature == 0x454E) {
                    stream.Position = header + 0x36;
                    return reader.ReadByte() == 1 ? BinaryType.OS216 : BinaryType.WOW;
                }
                return BinaryType.DOS;
            }
        } catch (IOException) {
            return BinaryType.Unknown;
        } catch (UnauthorizedAccessException) {
            return BinaryType.Unknown;
        }
    }
}

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Checksum;
using SharpCabLib;
using SharpCabLib.Check;
using SharpCabLib.SevenZip;
using Xunit;

public class ArchiveTests
{
    // The archive jobs themselves (ArchiveBase.OpenArchive, ResourceEntry2) are not in the build
    // yet; see the README. This checks the copy-with-check that WIM extraction rests on.
    [Fact]
    public void DamagedEntryFailsItsHashCheck()
    {
        byte[] data = Encoding.ASCII.GetBytes("entry data held in a WIM resource");
        byte[] hash = SHA1.Create().ComputeHash(data);

        var output = new MemoryStream();
        Assert.True(new VerifiedCabStream(new MemoryStream(data), data.Length, hash, new HashCheck(new SHA1Managed()))
            .CopyTo(output, new ExtractionProgress("entry"), null));
        Assert.Equal(data, output.ToArray());

        data[3] ^= 0xFF;
        Assert.Throws<CabException>(() => new VerifiedCabStream(new MemoryStream(data), data.Length, hash, new HashCheck(new SHA1Managed()))
            .CopyTo(new MemoryStream(), new ExtractionProgress("entry"), null));
    }

    // A 7z entry encrypted with a password is read as SevenZipArchive extracts it: the folder
    // stream of SevenZipFile copied through a CRC-checked section. The right password gives the
    // content; a wrong one is refused by the check.
    [Fact]
    public void WrongPasswordIsRefused()
    {
        byte[] content = Encoding.ASCII.GetBytes("thirty-two bytes of secret text!");
        byte[] archive = MakeEncrypted7z("note.txt", content, "right");

        Assert.Equal(content, Extract7z(archive, "right"));
        Assert.Throws<CabException>(() => Extract7z(archive, "wrong"));
    }

    private static byte[] Extract7z(byte[] archive, string password)
    {
        var file = new SevenZipFile();
        file.Password = password;
        file.Open(new MemoryStream(archive));
        try
        {
            SevenZipEntry entry = file.GetEntries()[file.FindEntry("note.txt", true)];
            Assert.True(entry.IsCrypted && entry.CrcDefined);
            var output = new MemoryStream();
            using (Stream input = file.GetFolderStream(entry.FolderIndex))
            {
                Assert.True(new CrcSlicedStream(input, entry.Size, 0, entry.Crc).CopyTo(output, new ExtractionProgress(entry.FileName), null));
            }
            return output.ToArray();
        }
        finally
        {
            file.Close();
        }
    }

    /// <summary>
    /// One file in one AES-256 folder (no compression, content a multiple of 16 bytes), the key
    /// hashed from the password in one round.
    /// </summary>
    private static byte[] MakeEncrypted7z(string name, byte[] content, string password)
    {
        byte[] iv = new byte[16];
        for (int i = 0; i < iv.Length; i++)
        {
            iv[i] = (byte)(i * 7 + 1);
        }
        byte[] pass = Encoding.Unicode.GetBytes(password);
        byte[] key = SHA256.Create().ComputeHash(Combine(pass, new byte[8]));
        byte[] packed;
        using (Aes aes = Aes.Create())
        {
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.None;
            packed = aes.CreateEncryptor(key, iv).TransformFinalBlock(content, 0, content.Length);
        }
        var crc = new Crc32();
        crc.Update(content);

        var header = new MemoryStream();
        header.Write(new byte[] { 0x01, 0x04, 0x06, 0x00, 0x01, 0x09, (byte)packed.Length, 0x00 }, 0, 8);
        header.Write(new byte[] { 0x07, 0x0B, 0x01, 0x00, 0x01, 0x24, 0x06, 0xF1, 0x07, 0x01, 0x12, 0x40, 0x0F }, 0, 13);
        header.Write(iv, 0, iv.Length);
        header.Write(new byte[] { 0x0C, (byte)content.Length, 0x00, 0x08, 0x0A, 0x01 }, 0, 6);
        header.Write(BitConverter.GetBytes((uint)crc.Value), 0, 4);
        byte[] fileName = Encoding.Unicode.GetBytes(name + "\0");
        header.Write(new byte[] { 0x00, 0x00, 0x05, 0x01, 0x11, (byte)(fileName.Length + 1), 0x00 }, 0, 7);
        header.Write(fileName, 0, fileName.Length);
        header.Write(new byte[] { 0x00, 0x00 }, 0, 2);
        byte[] headerBytes = header.ToArray();

        var next = new MemoryStream();
        next.Write(BitConverter.GetBytes((long)packed.Length), 0, 8);
        next.Write(BitConverter.GetBytes((long)headerBytes.Length), 0, 8);
        crc.Reset();
        crc.Update(headerBytes);
        next.Write(BitConverter.GetBytes((uint)crc.Value), 0, 4);
        byte[] startHeader = next.ToArray();

        var result = new MemoryStream();
        result.Write(new byte[] { 0x37, 0x7A, 0xBC, 0xAF, 0x27, 0x1C, 0x00, 0x04 }, 0, 8);
        crc.Reset();
        crc.Update(startHeader);
        result.Write(BitConverter.GetBytes((uint)crc.Value), 0, 4);
        result.Write(startHeader, 0, startHeader.Length);
        result.Write(packed, 0, packed.Length);
        result.Write(headerBytes, 0, headerBytes.Length);
        return result.ToArray();
    }

    private static byte[] Combine(byte[] first, byte[] second)
    {
        byte[] result = new byte[first.Length + second.Length];
        first.CopyTo(result, 0);
        second.CopyTo(result, first.Length);
        return result;
    }
}

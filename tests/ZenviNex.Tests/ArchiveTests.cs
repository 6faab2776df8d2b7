using System.IO;
using System.Security.Cryptography;
using System.Text;
using SharpCabLib;
using SharpCabLib.Check;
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
}

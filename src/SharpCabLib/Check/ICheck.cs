/*
 * Declares a checksum fed byte ranges, then finished into bytes and verified.
 */
namespace SharpCabLib.Check
{
    public interface ICheck
    {
        int Size { get; }
        void Update(byte[] buffer, int offset, int count);
        byte[] Finish();
        void Verify(byte[] signature);
    }
}

/*
 * Numbers host operating systems from 0, each next one counting up by one.
 */
namespace SharpCabLib.Debian
{
    public enum HostSystemID
    {
        Msdos = 0x00,
        OS2,
        Win32,
        Unix,
        Macintosh,
        BeOS
    }
}

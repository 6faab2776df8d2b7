using System.Runtime.InteropServices;

namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// One palette entry or 32-bit pixel as FreeImage stores it (RGBQUAD): blue, green, red, then
    /// the reserved (alpha) byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RgbaPixel
    {
        public byte rgbBlue;
        public byte rgbGreen;
        public byte rgbRed;
        public byte rgbReserved;
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The part of StreamHelper that makes frames.
/// </summary>
internal sealed partial class StreamHelper
{
    /// <summary>
    /// A frame of the packed DIB at the stream's position (as the clipboard holds one), made a
    /// bitmap file and handed to the loader, or decoded by GDI+ when there is no loader.
    /// </summary>
    public static IImageFrame ReadDib(Stream stream, IImageLoader loader)
    {
        using (MemoryStream file = CreateBitmapFile(stream))
        {
            if (loader == null)
            {
                return ImageWrapper.FromBytes(file.ToArray());
            }
            return loader.ConvertStream(file, null, null, null, new object[0]);
        }
    }

    /// <summary>
    /// Writes a BITMAPINFOHEADER field for field.
    /// </summary>
    public static void WriteBitmapInfoHeader(BinaryWriter writer, BitmapInfoHeader header)
    {
        writer.Write(header.Size);
        writer.Write(header.Width);
        writer.Write(header.Height);
        writer.Write(header.Planes);
        writer.Write(header.BitCount);
        writer.Write(header.Compression);
        writer.Write(header.SizeImage);
        writer.Write(header.XPelsPerMeter);
        writer.Write(header.YPelsPerMeter);
        writer.Write(header.ClrUsed);
        writer.Write(header.ClrImportant);
    }

    /// <summary>
    /// The address of the pixels of the packed DIB at the pointer: past its header and colour table.
    /// </summary>
    public static IntPtr GetDibBits(IntPtr dib)
    {
        int headerSize = Marshal.ReadInt32(dib);
        short bitCount = Marshal.ReadInt16(dib, 14);
        int colors = Marshal.ReadInt32(dib, 32);
        if (colors == 0 && bitCount <= 8)
        {
            colors = 1 << bitCount;
        }
        return new IntPtr(dib.ToInt64() + headerSize + colors * 4);
    }

    /// <summary>
    /// A GDI bitmap of the packed DIB whose header is at info and whose pixels are at bits; the
    /// caller deletes it.
    /// </summary>
    public static IntPtr CreateDibBitmap(int width, int height, short bitCount, IntPtr header, IntPtr bits, IntPtr info)
    {
        int stride = ((width * bitCount + 31) & ~31) >> 3;
        byte[] dib = new byte[bits.ToInt64() - info.ToInt64() + (long)stride * Math.Abs(height)];
        Marshal.Copy(info, dib, 0, dib.Length);
        using (MemoryStream file = CreateBitmapFile(new MemoryStream(dib)))
        using (Bitmap bitmap = new Bitmap(file))
        {
            return bitmap.GetHbitmap();
        }
    }
}

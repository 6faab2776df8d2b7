using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Reads and writes the Windows bitmap and icon layouts: packed DIBs, icon and cursor files and
/// the icon and cursor resources they are built from. The private constructor keeps it from being
/// instantiated.
/// </summary>
internal sealed partial class StreamHelper
{
    /// <summary>
    /// Size of BITMAPFILEHEADER, the part a BMP file has in front of a packed DIB.
    /// </summary>
    private const int FileHeaderSize = 14;

    /// <summary>
    /// Size of the icon directory header and of one directory entry.
    /// </summary>
    private const int IconDirSize = 6;
    private const int IconEntrySize = 16;

    private StreamHelper()
    {
    }

    /// <summary>
    /// BITMAPINFOHEADER, field for field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct BitmapInfoHeader
    {
        public int Size;
        public int Width;
        public int Height;
        public short Planes;
        public short BitCount;
        public int Compression;
        public int SizeImage;
        public int XPelsPerMeter;
        public int YPelsPerMeter;
        public int ClrUsed;
        public int ClrImportant;
    }

    /// <summary>
    /// METAFILEPICT: the mapping mode, the extents and the metafile handle of a clipboard picture.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct WmfHeader
    {
        public int Mode;
        public int Width;
        public int Height;
        public IntPtr MetafileHandle;
    }

    /// <summary>
    /// The first four bytes as two little-endian words, the first one high: 1 for an icon file,
    /// 2 for a cursor file; a RIFF file gives 0x49524646 and a PDF 0x50254644. Shorter data gives 0.
    /// </summary>
    public static int GetSignature(byte[] data)
    {
        if (data == null || data.Length < 4)
        {
            return 0;
        }
        return (BitConverter.ToUInt16(data, 0) << 16) | BitConverter.ToUInt16(data, 2);
    }

    /// <summary>
    /// Reads the signature at the stream's position and puts the position back, so the stream can
    /// be handed on as it came.
    /// </summary>
    public static int GetSignature(Stream stream)
    {
        long position = stream.Position;
        byte[] data = new byte[4];
        int count = 0;
        int read;
        while (count < data.Length && (read = stream.Read(data, count, data.Length - count)) > 0)
        {
            count += read;
        }
        stream.Position = position;
        return count < data.Length ? 0 : GetSignature(data);
    }

    public static MemoryStream CreateMemoryStream(byte[] data)
    {
        return new MemoryStream(data, 0, data.Length, false, true);
    }

    /// <summary>
    /// Draws the whole image into the rectangle; an opacity below 100 percent blends it with what
    /// is already drawn.
    /// </summary>
    public static void DrawImage(Graphics graphics, Image image, Rectangle destination, int opacity)
    {
        GraphicsUnit unit = GraphicsUnit.Pixel;
        RectangleF source = image.GetBounds(ref unit);
        using (ImageAttributes attributes = new ImageAttributes())
        {
            if (opacity < 100)
            {
                ColorMatrix matrix = new ColorMatrix();
                matrix.Matrix33 = Math.Max(0, opacity) / 100f;
                attributes.SetColorMatrix(matrix);
            }
            graphics.DrawImage(image, destination, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
        }
    }

    /// <summary>
    /// Writes the image as a DIB, with a BMP file header in front when asked.
    /// </summary>
    /// <returns>The number of bytes written.</returns>
    public static int WriteDib(Stream stream, Image image, bool includeFileHeader)
    {
        byte[] data;
        using (MemoryStream bmp = new MemoryStream())
        {
            // The BMP encoder writes a file header and a packed DIB; images that are not bitmaps,
            // such as metafiles, are rendered first.
            if (image is Bitmap)
            {
                image.Save(bmp, ImageFormat.Bmp);
            }
            else
            {
                using (Bitmap bitmap = new Bitmap(image))
                {
                    bitmap.Save(bmp, ImageFormat.Bmp);
                }
            }
            data = bmp.ToArray();
        }
        int offset = includeFileHeader ? 0 : FileHeaderSize;
        stream.Write(data, offset, data.Length - offset);
        return data.Length - offset;
    }

    /// <summary>
    /// Puts a BMP file header in front of the packed DIB that starts at the stream's position.
    /// </summary>
    private static MemoryStream CreateBitmapFile(Stream dib)
    {
        MemoryStream packed = new MemoryStream();
        dib.CopyTo(packed);
        byte[] data = packed.ToArray();
        int headerSize = BitConverter.ToInt32(data, 0);
        int colors = 0;
        int masks = 0;
        if (headerSize >= 40)
        {
            short bitCount = BitConverter.ToInt16(data, 14);
            int compression = BitConverter.ToInt32(data, 16);
            colors = BitConverter.ToInt32(data, 32);
            if (colors == 0 && bitCount <= 8)
            {
                colors = 1 << bitCount;
            }
            // BI_BITFIELDS keeps its three masks after a 40-byte header.
            if (compression == 3 && headerSize == 40)
            {
                masks = 12;
            }
            colors *= 4;
        }
        else
        {
            // BITMAPCOREHEADER: the colour table has three bytes an entry.
            short bitCount = BitConverter.ToInt16(data, 10);
            colors = bitCount <= 8 ? (1 << bitCount) * 3 : 0;
        }
        MemoryStream file = new MemoryStream(FileHeaderSize + data.Length);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write((short)0x4D42);
        writer.Write(FileHeaderSize + data.Length);
        writer.Write(0);
        writer.Write(FileHeaderSize + headerSize + masks + colors);
        writer.Write(data);
        writer.Flush();
        file.Position = 0L;
        return file;
    }

    /// <summary>
    /// Makes an icon file (type 1) or a cursor file (type 2) of one image from the data of an icon
    /// or cursor resource. Cursor data starts with the hot spot, which goes into the directory
    /// entry.
    /// </summary>
    public static MemoryStream CreateImageStream(int type, byte[] data)
    {
        int offset = 0;
        short hotX = 0;
        short hotY = 0;
        if (type == 2)
        {
            hotX = BitConverter.ToInt16(data, 0);
            hotY = BitConverter.ToInt16(data, 2);
            offset = 4;
        }
        int width;
        int height;
        int bitCount;
        if (data.Length >= offset + 24 && data[offset] == 0x89 && data[offset + 1] == (byte)'P')
        {
            // A PNG image: the size is in the IHDR chunk, big-endian.
            width = ReadBigEndian(data, offset + 16);
            height = ReadBigEndian(data, offset + 20);
            bitCount = 32;
        }
        else
        {
            // The DIB of an icon has the mask under the image, so its height counts twice.
            width = BitConverter.ToInt32(data, offset + 4);
            height = BitConverter.ToInt32(data, offset + 8) / 2;
            bitCount = BitConverter.ToInt16(data, offset + 14);
        }
        int length = data.Length - offset;
        MemoryStream stream = new MemoryStream(IconDirSize + IconEntrySize + length);
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write((short)0);
        writer.Write((short)type);
        writer.Write((short)1);
        // Sizes of 256 and more are written as 0.
        writer.Write((byte)(width >= 256 ? 0 : width));
        writer.Write((byte)(height >= 256 ? 0 : height));
        writer.Write((byte)(bitCount < 8 ? 1 << bitCount : 0));
        writer.Write((byte)0);
        writer.Write(type == 2 ? hotX : (short)1);
        writer.Write(type == 2 ? hotY : (short)bitCount);
        writer.Write(length);
        writer.Write(IconDirSize + IconEntrySize);
        writer.Write(data, offset, length);
        writer.Flush();
        stream.Position = 0L;
        return stream;
    }

    /// <summary>
    /// Cuts the image at the index out of an icon or cursor file and makes a file of it alone.
    /// </summary>
    public static MemoryStream GetIconFrameStream(byte[] data, int index)
    {
        int count = BitConverter.ToInt16(data, 4);
        if (index < 0 || index >= count)
        {
            throw new ArgumentOutOfRangeException("index");
        }
        int entry = IconDirSize + index * IconEntrySize;
        int length = BitConverter.ToInt32(data, entry + 8);
        int offset = BitConverter.ToInt32(data, entry + 12);
        MemoryStream stream = new MemoryStream(IconDirSize + IconEntrySize + length);
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write(data, 0, 4);
        writer.Write((short)1);
        writer.Write(data, entry, 8);
        writer.Write(length);
        writer.Write(IconDirSize + IconEntrySize);
        writer.Write(data, offset, length);
        writer.Flush();
        stream.Position = 0L;
        return stream;
    }

    /// <summary>
    /// The two words after the colour count of the directory entry at the index: the hot spot of a
    /// cursor image.
    /// </summary>
    public static Point GetSize(byte[] data, int index)
    {
        int entry = IconDirSize + index * IconEntrySize;
        return new Point(BitConverter.ToInt16(data, entry + 4), BitConverter.ToInt16(data, entry + 6));
    }

    public static int GetIconFrameCount(Icon icon)
    {
        return BitConverter.ToInt16(GetIconFileData(icon), 4);
    }

    /// <summary>
    /// The bits per pixel of the icon's first image.
    /// </summary>
    public static int GetIconBitDepth(Icon icon)
    {
        byte[] data = GetIconFileData(icon);
        int bitCount = BitConverter.ToInt16(data, IconDirSize + 6);
        if (bitCount == 0)
        {
            // Some writers leave the entry empty; the image's own header has the value.
            int offset = BitConverter.ToInt32(data, IconDirSize + 12);
            bitCount = data[offset] == 0x89 ? 32 : BitConverter.ToInt16(data, offset + 14);
        }
        return bitCount;
    }

    /// <summary>
    /// The number of colours the first image can hold; 0 for true colour.
    /// </summary>
    public static int GetIconColorCount(Icon icon)
    {
        int bitCount = GetIconBitDepth(icon);
        return bitCount <= 8 ? 1 << bitCount : 0;
    }

    private static byte[] GetIconFileData(Icon icon)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            icon.Save(stream);
            return stream.ToArray();
        }
    }

    private static int ReadBigEndian(byte[] data, int offset)
    {
        return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
    }
}

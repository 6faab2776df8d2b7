using System;
using System.Collections.Generic;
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
    /// Builds an icon file (kind 1) or a cursor file (kind 2) from images: the images of icon and
    /// cursor files as they are, any other picture as a 32-bit image.
    /// </summary>
    internal sealed class Decoder : IItemFilter, IDisposable
    {
        private readonly short kind;
        private readonly List<byte[]> entries = new List<byte[]>();
        private readonly List<byte[]> images = new List<byte[]>();

        public Decoder(short kind)
        {
            this.kind = kind;
        }

        /// <summary>
        /// Adds every page of the frame. The callback hears of each page before it is added
        /// (the start is the page count, the percentage the page); a cancel stops with false.
        /// </summary>
        public bool Matches(IImageFrame frame, PageCallback callback)
        {
            int count = frame.GetFrameCount();
            for (int i = 0; i < count; i++)
            {
                CancelEventDetails details = new CancelEventDetails(count, i);
                if (callback != null)
                {
                    callback(details);
                }
                if (details.Cancel)
                {
                    return false;
                }
                using (IImageFrame page = frame.GetFrame(i))
                {
                    byte[] data = page.GetRawData();
                    int signature = GetSignature(data);
                    if (signature == 1 || signature == 2)
                    {
                        Add(data);
                    }
                    else
                    {
                        Point hotSpot = page.GetOffset();
                        byte[] resource = CreateIconResource(page.GetThumbnail());
                        int width = BitConverter.ToInt32(resource, 4);
                        int height = BitConverter.ToInt32(resource, 8) / 2;
                        AddImage((byte)(width >= 256 ? 0 : width), (byte)(height >= 256 ? 0 : height), 0,
                            kind == 2 ? (short)hotSpot.X : (short)1, kind == 2 ? (short)hotSpot.Y : (short)32, resource);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds every image of an icon or cursor file; null adds nothing.
        /// </summary>
        public void Add(byte[] data)
        {
            if (data == null)
            {
                return;
            }
            int count = BitConverter.ToInt16(data, 4);
            for (int i = 0; i < count; i++)
            {
                int entry = IconDirSize + i * IconEntrySize;
                int length = BitConverter.ToInt32(data, entry + 8);
                int offset = BitConverter.ToInt32(data, entry + 12);
                byte[] image = new byte[length];
                Array.Copy(data, offset, image, 0, length);
                AddImage(data[entry], data[entry + 1], data[entry + 2],
                    BitConverter.ToInt16(data, entry + 4), BitConverter.ToInt16(data, entry + 6), image);
            }
        }

        /// <summary>
        /// Writes the file of all images added.
        /// </summary>
        public void WriteTo(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((short)0);
            writer.Write(kind);
            writer.Write((short)images.Count);
            int offset = IconDirSize + images.Count * IconEntrySize;
            for (int i = 0; i < images.Count; i++)
            {
                writer.Write(entries[i]);
                writer.Write(images[i].Length);
                writer.Write(offset);
                offset += images[i].Length;
            }
            foreach (byte[] image in images)
            {
                writer.Write(image);
            }
            writer.Flush();
        }

        public void Dispose()
        {
            entries.Clear();
            images.Clear();
        }

        private void AddImage(byte width, byte height, byte colors, short planes, short bitCount, byte[] image)
        {
            byte[] entry = new byte[8];
            entry[0] = width;
            entry[1] = height;
            entry[2] = colors;
            BitConverter.GetBytes(planes).CopyTo(entry, 4);
            BitConverter.GetBytes(bitCount).CopyTo(entry, 6);
            entries.Add(entry);
            images.Add(image);
        }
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
    /// Writes the metafile as a Windows metafile (WMF) through GDI+, in the map mode of the
    /// screen (MM_ANISOTROPIC), and leaves the metafile without its handle.
    /// </summary>
    public static void ConvertToWmf(Stream stream, Metafile metafile, IntPtr hdc)
    {
        const int MappingModeAnisotropic = 8;
        IntPtr emf = metafile.GetHenhmetafile();
        try
        {
            int size = NativeMethods.GdipEmfToWmfBits(emf, 0, null, MappingModeAnisotropic, 0);
            byte[] data = new byte[size];
            NativeMethods.GdipEmfToWmfBits(emf, size, data, MappingModeAnisotropic, 0);
            stream.Write(data, 0, size);
        }
        finally
        {
            NativeMethods.DeleteEnhMetaFile(emf);
        }
    }

    /// <summary>
    /// Writes the image list of the handle in the common controls' own format.
    /// </summary>
    public static void WriteImageList(IntPtr imageList, Stream stream)
    {
        System.Runtime.InteropServices.ComTypes.IStream buffer;
        Marshal.ThrowExceptionForHR(NativeMethods.CreateStreamOnHGlobal(IntPtr.Zero, true, out buffer));
        try
        {
            NativeMethods.ImageList_Write(imageList, buffer);
            System.Runtime.InteropServices.ComTypes.STATSTG stat;
            buffer.Stat(out stat, 1);
            byte[] data = new byte[stat.cbSize];
            buffer.Seek(0L, 0, IntPtr.Zero);
            buffer.Read(data, data.Length, IntPtr.Zero);
            stream.Write(data, 0, data.Length);
        }
        finally
        {
            Marshal.ReleaseComObject(buffer);
        }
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
    /// Makes an icon file or a cursor file from the data of a group icon or group cursor resource:
    /// each of its entries names an icon (resource type 3) or cursor (type 1) resource, which is
    /// read from the owner by its number. A cursor image's hot spot, at the start of its
    /// resource, goes into its directory entry.
    /// </summary>
    public static MemoryStream CreateResourceStream(IPixelReader owner, byte[] data)
    {
        const int GroupEntrySize = 14;
        short type = BitConverter.ToInt16(data, 2);
        int count = BitConverter.ToInt16(data, 4);
        byte[][] images = new byte[count][];
        byte[][] entries = new byte[count][];
        for (int i = 0; i < count; i++)
        {
            int entry = IconDirSize + i * GroupEntrySize;
            ushort id = BitConverter.ToUInt16(data, entry + 12);
            byte[] image = owner.ReadPixels((ushort)(type == 2 ? 1 : 3), id) ?? new byte[0];
            byte[] header = new byte[8];
            Array.Copy(data, entry, header, 0, 8);
            if (type == 2 && image.Length >= 4)
            {
                // The cursor's hot spot takes the place of the planes and the bit count.
                Array.Copy(image, 0, header, 4, 4);
                byte[] rest = new byte[image.Length - 4];
                Array.Copy(image, 4, rest, 0, rest.Length);
                image = rest;
            }
            entries[i] = header;
            images[i] = image;
        }
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write((short)0);
        writer.Write(type);
        writer.Write((short)count);
        int offset = IconDirSize + count * IconEntrySize;
        for (int i = 0; i < count; i++)
        {
            writer.Write(entries[i]);
            writer.Write(images[i].Length);
            writer.Write(offset);
            offset += images[i].Length;
        }
        for (int i = 0; i < count; i++)
        {
            writer.Write(images[i]);
        }
        writer.Flush();
        stream.Position = 0L;
        return stream;
    }

    /// <summary>
    /// A bitmap of a GDI bitmap (with its palette, when there is one) in the given format.
    /// </summary>
    public static Bitmap BitmapFromHBitmap(IntPtr hbitmap, IntPtr hpalette, PixelFormat pixelFormat)
    {
        using (Bitmap bitmap = Image.FromHbitmap(hbitmap, hpalette))
        {
            return bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), pixelFormat);
        }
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

    /// <summary>
    /// Writes the image as an icon file (type 1) or a cursor file (type 2, hot spot at the top
    /// left) of one 32-bit image.
    /// </summary>
    public static void WriteIconData(Stream stream, Image image, short type)
    {
        byte[] resource = CreateIconResource(image);
        if (type == 2)
        {
            byte[] cursor = new byte[resource.Length + 4];
            resource.CopyTo(cursor, 4);
            resource = cursor;
        }
        CreateImageStream(type, resource).WriteTo(stream);
    }

    /// <summary>
    /// The largest image of the icon as data a Bitmap reads: its PNG data, or an icon file of it
    /// alone.
    /// </summary>
    public static byte[] GetIconImageData(Icon icon)
    {
        byte[] data = GetIconFileData(icon);
        int count = BitConverter.ToInt16(data, 4);
        int best = -1;
        int bestArea = -1;
        for (int i = 0; i < count; i++)
        {
            int entry = IconDirSize + i * IconEntrySize;
            int width = data[entry] == 0 ? 256 : data[entry];
            int height = data[entry + 1] == 0 ? 256 : data[entry + 1];
            if (width * height > bestArea)
            {
                best = i;
                bestArea = width * height;
            }
        }
        if (best < 0)
        {
            return null;
        }
        int length = BitConverter.ToInt32(data, IconDirSize + best * IconEntrySize + 8);
        int offset = BitConverter.ToInt32(data, IconDirSize + best * IconEntrySize + 12);
        if (data[offset] == 0x89)
        {
            byte[] png = new byte[length];
            Array.Copy(data, offset, png, 0, length);
            return png;
        }
        return GetIconFrameStream(data, best).ToArray();
    }

    /// <summary>
    /// The second image drawn over the first, on a canvas as large as both.
    /// </summary>
    public static Bitmap MergeImages(Image first, Image second)
    {
        Bitmap result = new Bitmap(Math.Max(first.Width, second.Width), Math.Max(first.Height, second.Height), PixelFormat.Format32bppArgb);
        using (Graphics graphics = Graphics.FromImage(result))
        {
            graphics.DrawImage(first, 0, 0, first.Width, first.Height);
            graphics.DrawImage(second, 0, 0, second.Width, second.Height);
        }
        return result;
    }

    /// <summary>
    /// A GDI bitmap of the image; the caller deletes it.
    /// </summary>
    public static IntPtr GetHBitmap(Image image)
    {
        using (Bitmap bitmap = new Bitmap(image))
        {
            return bitmap.GetHbitmap();
        }
    }

    /// <summary>
    /// A GDI bitmap of the given size and format, drawn by the renderer; an indexed format takes
    /// the given palette and each pixel its nearest entry. The caller deletes it.
    /// </summary>
    public static IntPtr CreateHBitmap(Image image, PixelFormat pixelFormat, int width, int height, Color[] palette, IImageRenderer renderer, ImageAttributes attributes)
    {
        using (Bitmap canvas = new Bitmap(width, height, PixelFormat.Format32bppArgb))
        {
            using (Graphics graphics = Graphics.FromImage(canvas))
            {
                renderer.Draw(graphics, image, width, height, attributes);
            }
            if ((pixelFormat & PixelFormat.Indexed) == 0)
            {
                using (Bitmap converted = canvas.Clone(new Rectangle(0, 0, width, height), pixelFormat))
                {
                    return converted.GetHbitmap();
                }
            }
            using (Bitmap indexed = ToIndexed(canvas, pixelFormat, palette))
            {
                return indexed.GetHbitmap();
            }
        }
    }

    private static Bitmap ToIndexed(Bitmap source, PixelFormat pixelFormat, Color[] colors)
    {
        int width = source.Width;
        int height = source.Height;
        int bits = Image.GetPixelFormatSize(pixelFormat);
        Bitmap result = new Bitmap(width, height, pixelFormat);
        ColorPalette palette = result.Palette;
        int count = Math.Min(palette.Entries.Length, colors == null ? 0 : colors.Length);
        for (int i = 0; i < count; i++)
        {
            palette.Entries[i] = colors[i];
        }
        result.Palette = palette;
        BitmapData data = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, pixelFormat);
        byte[] row = new byte[data.Stride];
        for (int y = 0; y < height; y++)
        {
            Array.Clear(row, 0, row.Length);
            for (int x = 0; x < width; x++)
            {
                int index = Nearest(source.GetPixel(x, y), colors, count);
                // Pixels are packed from the high bits of each byte.
                int bit = x * bits;
                row[bit / 8] |= (byte)(index << (8 - bits - bit % 8));
            }
            Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row.Length);
        }
        result.UnlockBits(data);
        return result;
    }

    private static int Nearest(Color color, Color[] colors, int count)
    {
        int best = 0;
        int bestDistance = int.MaxValue;
        for (int i = 0; i < count; i++)
        {
            int r = color.R - colors[i].R;
            int g = color.G - colors[i].G;
            int b = color.B - colors[i].B;
            int a = color.A - colors[i].A;
            int distance = r * r + g * g + b * b + a * a;
            if (distance < bestDistance)
            {
                best = i;
                bestDistance = distance;
            }
        }
        return best;
    }

    /// <summary>
    /// The data of an icon resource of the image, at most 256 pixels a side: a 32-bit DIB with
    /// its height doubled and an all-zero AND mask, the alpha channel giving the transparency.
    /// </summary>
    private static byte[] CreateIconResource(Image image)
    {
        int width = Math.Min(image.Width, 256);
        int height = Math.Min(image.Height, 256);
        using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
        using (MemoryStream stream = new MemoryStream())
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.DrawImage(image, 0, 0, width, height);
            }
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(40);
            writer.Write(width);
            writer.Write(height * 2);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(0);
            writer.Write(width * height * 4);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            writer.Write(0);
            // Rows go bottom up, as in every DIB.
            for (int y = height - 1; y >= 0; y--)
            {
                for (int x = 0; x < width; x++)
                {
                    writer.Write(bitmap.GetPixel(x, y).ToArgb());
                }
            }
            writer.Write(new byte[((width + 31) / 32) * 4 * height]);
            writer.Flush();
            return stream.ToArray();
        }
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

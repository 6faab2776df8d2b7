using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The part of StreamHelper that reads the GDI objects of the clipboard: palettes, bitmaps and
/// metafiles.
/// </summary>
internal sealed partial class StreamHelper
{
    /// <summary>
    /// GetObjectType's value for a Windows metafile (OBJ_METAFILE).
    /// </summary>
    private const int MetafileObjectType = 9;

    /// <summary>
    /// LOGPALETTE: the palette version (0x300) and its entries.
    /// </summary>
    internal sealed class NativeImageInfo
    {
        public short Version = 0x300;
        public Color[] Entries = new Color[0];
    }

    /// <summary>
    /// The entries of a GDI palette.
    /// </summary>
    public static NativeImageInfo ReadPalette(IntPtr hpalette)
    {
        NativeImageInfo palette = new NativeImageInfo();
        int count = NativeMethods.GetPaletteEntries(hpalette, 0, 0, null);
        if (count > 0)
        {
            int[] entries = new int[count];
            count = NativeMethods.GetPaletteEntries(hpalette, 0, count, entries);
            palette.Entries = new Color[count];
            for (int i = 0; i < count; i++)
            {
                // PALETTEENTRY is red, green, blue and flags, one byte each.
                palette.Entries[i] = Color.FromArgb(entries[i] & 0xFF, (entries[i] >> 8) & 0xFF, (entries[i] >> 16) & 0xFF);
            }
        }
        return palette;
    }

    /// <summary>
    /// A palette as WritePalette writes it (the clipboard's Palette format).
    /// </summary>
    public static NativeImageInfo ReadPalette(BinaryReader reader)
    {
        NativeImageInfo palette = new NativeImageInfo();
        palette.Version = reader.ReadInt16();
        palette.Entries = new Color[reader.ReadUInt16()];
        for (int i = 0; i < palette.Entries.Length; i++)
        {
            byte[] entry = reader.ReadBytes(4);
            palette.Entries[i] = Color.FromArgb(entry[0], entry[1], entry[2]);
        }
        return palette;
    }

    /// <summary>
    /// Writes the palette in the LOGPALETTE layout: version, count, then red, green, blue and a
    /// zero flags byte per entry.
    /// </summary>
    public static void WritePalette(BinaryWriter writer, NativeImageInfo palette)
    {
        writer.Write(palette.Version);
        writer.Write((ushort)palette.Entries.Length);
        foreach (Color color in palette.Entries)
        {
            writer.Write(color.R);
            writer.Write(color.G);
            writer.Write(color.B);
            writer.Write((byte)0);
        }
    }

    /// <summary>
    /// Writes the part of a GDI bitmap at (left, top), width by height (0 for the rest of it), as
    /// a DIB; keepAlpha takes it in 32-bit ARGB.
    /// </summary>
    public static int WriteBitmap(Stream stream, IntPtr hbitmap, IntPtr hpalette, int left, int top, int width, int height, bool includeFileHeader, bool keepAlpha)
    {
        using (Bitmap bitmap = Image.FromHbitmap(hbitmap, hpalette))
        {
            Rectangle part = new Rectangle(left, top, width == 0 ? bitmap.Width - left : width, height == 0 ? bitmap.Height - top : height);
            using (Bitmap copy = bitmap.Clone(part, keepAlpha ? PixelFormat.Format32bppArgb : bitmap.PixelFormat))
            {
                return WriteDib(stream, copy, includeFileHeader);
            }
        }
    }

    /// <summary>
    /// The bytes of an enhanced metafile.
    /// </summary>
    public static byte[] GetEnhMetafileBits(IntPtr hemf)
    {
        byte[] data = new byte[NativeMethods.GetEnhMetaFileBits(hemf, 0, null)];
        NativeMethods.GetEnhMetaFileBits(hemf, data.Length, data);
        return data;
    }

    /// <summary>
    /// Throws when the handle is not a Windows metafile.
    /// </summary>
    public static void CheckMetafile(IntPtr hmetafile)
    {
        if (NativeMethods.GetObjectType(hmetafile) != MetafileObjectType)
        {
            throw new ArgumentException("The handle is not a metafile.", "hmetafile");
        }
    }

    /// <summary>
    /// A frame of the METAFILEPICT a clipboard stream holds (mapping mode, extents and the
    /// metafile's handle); null when it has no handle.
    /// </summary>
    public static IImageFrame ReadMetafilePict(Stream stream)
    {
        byte[] data = new byte[Marshal.SizeOf(typeof(WmfHeader))];
        if (stream.Read(data, 0, data.Length) < data.Length)
        {
            return null;
        }
        GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
        WmfHeader meta;
        try
        {
            meta = (WmfHeader)Marshal.PtrToStructure(pin.AddrOfPinnedObject(), typeof(WmfHeader));
        }
        finally
        {
            pin.Free();
        }
        if (meta.MetafileHandle == IntPtr.Zero)
        {
            return null;
        }
        CheckMetafile(meta.MetafileHandle);
        WmfPlaceableFileHeader header = new WmfPlaceableFileHeader();
        header.BboxRight = (short)meta.Width;
        header.BboxBottom = (short)meta.Height;
        using (Metafile metafile = new Metafile(meta.MetafileHandle, header, false))
        {
            return new ImageWrapper((Image)metafile.Clone());
        }
    }

    /// <summary>
    /// A frame of a DIB given as two blocks: the bitmap (its BITMAPINFOHEADER and bits) and its
    /// colour table, which goes between them.
    /// </summary>
    public static IImageFrame ReadFrame(Stream header, Stream colors, IImageLoader loader)
    {
        BinaryReader reader = new BinaryReader(header);
        int headerSize = reader.ReadInt32();
        header.Position -= 4;
        MemoryStream dib = new MemoryStream();
        dib.Write(reader.ReadBytes(headerSize), 0, headerSize);
        colors.CopyTo(dib);
        header.CopyTo(dib);
        dib.Position = 0L;
        return ReadDib(dib, loader);
    }
}

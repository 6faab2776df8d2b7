/*
 * Wraps System.Drawing (GDI+) images with helpers for color effects, pixel-format conversion,
 * cropping and affine drawing, icon and OLE picture conversion, multi-format saving, frame
 * selection and clipboard data. Most image-producing methods first classify the source pixel
 * format. Indexed images either get a palette-only adjustment through AdjustPalette or are
 * re-rendered through RenderIndexed. Format16bppArgb1555 and Format16bppGrayScale go through
 * RenderViaHandle, which builds a native HBITMAP with StreamHelper.CreateHBitmap. Every other
 * format is drawn with a Graphics on a new Bitmap. SaveImage maps a format index to a
 * format-specific saver, and the only shared state is four string tables filled once by the static
 * constructor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ImageQuantization;
using ZenviNex;

/// <summary>
/// Every member except the constructor is static, and the private constructor keeps code outside
/// the class from creating instances.
/// </summary>
internal sealed class ImageUtilities
{
    /// <summary>
    /// The four tables are readonly, so the array references cannot be replaced after the static
    /// constructor, but any code in the assembly can still overwrite their elements.
    /// </summary>
    internal static readonly string[] Names;
    internal static readonly string[] Labels;
    internal static readonly string[] Messages;
    internal static readonly string[] Tags;

    private ImageUtilities()
    {
    }

    /// <summary>
    /// Runs once, before the first use of any static member, and fills every table through
    /// StringTable.LookupString by numeric key; an exception thrown here surfaces as a
    /// TypeInitializationException and leaves the whole class unusable.
    /// </summary>
    static ImageUtilities()
    {
        // Names has 44 slots filled one by one; slots 0 and 1, 10 and 11, 12 and 13, and 14 and 15
        // each share a key, so changing one key of such a pair breaks the match with its twin.
        string[] names = new string[44];
        names[0] = StringTable.LookupString(-1936469443);
        names[1] = StringTable.LookupString(-1936469443);
        names[2] = StringTable.LookupString(-1936511483);
        names[3] = StringTable.LookupString(-1936469487);
        names[4] = StringTable.LookupString(-1936460085);
        names[5] = StringTable.LookupString(-1936460066);
        names[6] = StringTable.LookupString(-1936460160);
        names[7] = StringTable.LookupString(-1936460137);
        names[8] = StringTable.LookupString(-1936461280);
        names[9] = StringTable.LookupString(-1936461257);
        names[10] = StringTable.LookupString(-1936459881);
        names[11] = StringTable.LookupString(-1936459881);
        names[12] = StringTable.LookupString(-1936459852);
        names[13] = StringTable.LookupString(-1936459852);
        names[14] = StringTable.LookupString(-1936459871);
        names[15] = StringTable.LookupString(-1936459871);
        names[16] = StringTable.LookupString(-1936459845);
        names[17] = StringTable.LookupString(-1936459833);
        names[18] = StringTable.LookupString(-1936459918);
        names[19] = StringTable.LookupString(-1936459809);
        names[20] = StringTable.LookupString(-1936460020);
        names[21] = StringTable.LookupString(-1936460722);
        names[22] = StringTable.LookupString(-1936460715);
        names[23] = StringTable.LookupString(-1936460686);
        names[24] = StringTable.LookupString(-1936460788);
        names[25] = StringTable.LookupString(-1936386699);
        names[26] = StringTable.LookupString(-1936459911);
        names[27] = StringTable.LookupString(-1936459987);
        names[28] = StringTable.LookupString(-1936459947);
        names[29] = StringTable.LookupString(-1936459984);
        names[30] = StringTable.LookupString(-1936459779);
        names[31] = StringTable.LookupString(-1936460013);
        names[32] = StringTable.LookupString(-1936459786);
        names[33] = StringTable.LookupString(-1936459904);
        names[34] = StringTable.LookupString(-1936460114);
        names[35] = StringTable.LookupString(-1936459944);
        names[36] = StringTable.LookupString(-1936460107);
        names[37] = StringTable.LookupString(-1936459878);
        names[38] = StringTable.LookupString(-1936460104);
        names[39] = StringTable.LookupString(-1936459954);
        names[40] = StringTable.LookupString(-1936459921);
        names[41] = StringTable.LookupString(-1936459994);
        names[42] = StringTable.LookupString(-1936460752);
        names[43] = StringTable.LookupString(-1936460601);
        Names = names;
        // Labels reuses many keys from Names in a different order, so the same index does not
        // select the same key in both arrays; for example the key in Names slot 2 sits in Labels
        // slot 3.
        Labels = new string[]{StringTable.LookupString(-1936469443), StringTable.LookupString(-1936469312), StringTable.LookupString(-1936469289), StringTable.LookupString(-1936511483), StringTable.LookupString(-1936460085), StringTable.LookupString(-1936460066), StringTable.LookupString(-1936460059), StringTable.LookupString(-1936460055), StringTable.LookupString(-1936460036), StringTable.LookupString(-1936460160), StringTable.LookupString(-1936460137), StringTable.LookupString(-1936460134), StringTable.LookupString(-1936386695), StringTable.LookupString(-1936461280), StringTable.LookupString(-1936461257), StringTable.LookupString(-1936460114), StringTable.LookupString(-1936460107), StringTable.LookupString(-1936460104), StringTable.LookupString(-1936459954), StringTable.LookupString(-1936459947), StringTable.LookupString(-1936459944), StringTable.LookupString(-1936459921), StringTable.LookupString(-1936459918), StringTable.LookupString(-1936459911), StringTable.LookupString(-1936460020), StringTable.LookupString(-1936460013), StringTable.LookupString(-1936459994), StringTable.LookupString(-1936459987), StringTable.LookupString(-1936459984), StringTable.LookupString(-1936459833), StringTable.LookupString(-1936459830), StringTable.LookupString(-1936459809), StringTable.LookupString(-1936459806), StringTable.LookupString(-1936459786), StringTable.LookupString(-1936459779), StringTable.LookupString(-1936459904), StringTable.LookupString(-1936459881), StringTable.LookupString(-1936459878), StringTable.LookupString(-1936459871), StringTable.LookupString(-1936459852), StringTable.LookupString(-1936459845), StringTable.LookupString(-1936460722), StringTable.LookupString(-1936460715), StringTable.LookupString(-1936460712), StringTable.LookupString(-1936460689), StringTable.LookupString(-1936460686), StringTable.LookupString(-1936460679), StringTable.LookupString(-1936460788), StringTable.LookupString(-1936460781), StringTable.LookupString(-1936460762), StringTable.LookupString(-1936460755), StringTable.LookupString(-1936460752), StringTable.LookupString(-1936460601), StringTable.LookupString(-1936460598), StringTable.LookupString(-1936460578), StringTable.LookupString(-1936460571), StringTable.LookupString(-1936460568), StringTable.LookupString(-1936460545), StringTable.LookupString(-1936460670), StringTable.LookupString(-1936460663), StringTable.LookupString(-1936460644), StringTable.LookupString(-1936460640), StringTable.LookupString(-1936460617), StringTable.LookupString(-1936460614), StringTable.LookupString(-1936460479), StringTable.LookupString(-1936460460), StringTable.LookupString(-1936460453), StringTable.LookupString(-1936460434), StringTable.LookupString(-1936460427), StringTable.LookupString(-1936460424), StringTable.LookupString(-1936460529), StringTable.LookupString(-1936460526), StringTable.LookupString(-1936460520), StringTable.LookupString(-1936460497), StringTable.LookupString(-1936460494), StringTable.LookupString(-1936460487), StringTable.LookupString(-1936460340), StringTable.LookupString(-1936460333), StringTable.LookupString(-1936460314), StringTable.LookupString(-1936460307), StringTable.LookupString(-1936460304), StringTable.LookupString(-1936460409), StringTable.LookupString(-1936460406), StringTable.LookupString(-1936460399), StringTable.LookupString(-1936460380), StringTable.LookupString(-1936460373), StringTable.LookupString(-1936460354), StringTable.LookupString(-1936461243), StringTable.LookupString(-1936461240), StringTable.LookupString(-1936461217), StringTable.LookupString(-1936461214), StringTable.LookupString(-1936461207), StringTable.LookupString(-1936461188), StringTable.LookupString(-1936461309), StringTable.LookupString(-1936461290)};
        Messages = new string[]{StringTable.LookupString(-1936661398), StringTable.LookupString(-1936661401), StringTable.LookupString(-1936510107), StringTable.LookupString(-1936661424), StringTable.LookupString(-1936510101), StringTable.LookupString(-1936660583), StringTable.LookupString(-1936660563), StringTable.LookupString(-1936661246), StringTable.LookupString(-1936661239), StringTable.LookupString(-1936510082), StringTable.LookupString(-1936510203), StringTable.LookupString(-1936510200), StringTable.LookupString(-1936661430), StringTable.LookupString(-1936510177), StringTable.LookupString(-1936660560), StringTable.LookupString(-1936510174), StringTable.LookupString(-1936386803), StringTable.LookupString(-1936661493), StringTable.LookupString(-1936661391), StringTable.LookupString(-1936661252), StringTable.LookupString(-1936386799), StringTable.LookupString(-1936661281), StringTable.LookupString(-1936510167), StringTable.LookupString(-1936661310), StringTable.LookupString(-1936510148), StringTable.LookupString(-1936510013), StringTable.LookupString(-1936509994), StringTable.LookupString(-1936509987), StringTable.LookupString(-1936509984), StringTable.LookupString(-1936661303), StringTable.LookupString(-1936509961), StringTable.LookupString(-1936509958), StringTable.LookupString(-1936510079), StringTable.LookupString(-1936510060), StringTable.LookupString(-1936510056), StringTable.LookupString(-1936661474), StringTable.LookupString(-1936510901), StringTable.LookupString(-1936661467), StringTable.LookupString(-1936510033), StringTable.LookupString(-1936661373), StringTable.LookupString(-1936386779), StringTable.LookupString(-1936661344), StringTable.LookupString(-1936661321), StringTable.LookupString(-1936661461), StringTable.LookupString(-1936661442), StringTable.LookupString(-1936510029), StringTable.LookupString(-1936510905), StringTable.LookupString(-1936661354), StringTable.LookupString(-1936661347), StringTable.LookupString(-1936386773), StringTable.LookupString(-1936386753), StringTable.LookupString(-1936661318), StringTable.LookupString(-1936661170), StringTable.LookupString(-1936661166), StringTable.LookupString(-1936661122), StringTable.LookupString(-1936510882)};
        // Tags holds 14 entries, each looked up by its own key.
        Tags = new string[]{StringTable.LookupString(-1936386621), StringTable.LookupString(-1936386602), StringTable.LookupString(-1936386596), StringTable.LookupString(-1936386589), StringTable.LookupString(-1936386570), StringTable.LookupString(-1936386564), StringTable.LookupString(-1936386685), StringTable.LookupString(-1936386665), StringTable.LookupString(-1936386661), StringTable.LookupString(-1936386642), StringTable.LookupString(-1936386635), StringTable.LookupString(-1936386632), StringTable.LookupString(-1936387505), StringTable.LookupString(-1936387501)};
    }

    /// <summary>
    /// Returns null instead of throwing when width or height is zero or negative, so callers must
    /// check for null; otherwise the result is a default 32-bit ARGB Bitmap filled edge to edge
    /// with the brush.
    /// </summary>
    internal static Image CreateFilledImage(Brush brush, int width, int height)
    {
        Image image = null;
        if (width > 0 && height > 0)
        {
            image = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                // Pixel page units make the FillRectangle coordinates match bitmap pixels whatever
                // the bitmap's DPI is.
                graphics.PageUnit = GraphicsUnit.Pixel;
                graphics.FillRectangle(brush, 0, 0, width, height);
            }
        }
        return image;
    }

    internal static Bitmap CombineImages(Image first, Image second)
    {
        return StreamHelper.MergeImages(first, second);
    }

    /// <summary>
    /// Builds a washed-out gray copy of the image: every output channel gets the same weighted sum
    /// plus a constant lift. Non-indexed sources are drawn over the background color, while indexed
    /// sources only have their palette recolored and ignore background.
    /// </summary>
    internal static Bitmap ApplyColorTint(Image image, Color background)
    {
        PixelFormat pixelFormat = image.PixelFormat;
        // Rows are input R, G, B, A and the constant term, and columns are outputs. Each of R, G
        // and B becomes 0.2125R + 0.2577G + 0.0361B + 0.38, and alpha is kept. Black becomes 0.38
        // (about 97 of 255) and white becomes 0.8863 (about 226).
        float[][] matrix = new float[][]
        {
            new float[] { 0.2125f, 0.2125f, 0.2125f, 0f, 0f },
            new float[] { 0.2577f, 0.2577f, 0.2577f, 0f, 0f },
            new float[] { 0.0361f, 0.0361f, 0.0361f, 0f, 0f },
            new float[] { 0f, 0f, 0f, 1f, 0f },
            new float[] { 0.38f, 0.38f, 0.38f, 0f, 1f }
        };
        // A Metafile holds vector data, so its reported pixel format is not used and it is
        // rasterized into 32-bit ARGB.
        if (image is Metafile)
        {
            pixelFormat = PixelFormat.Format32bppArgb;
        }

        // For indexed formats no pixels are recomputed: the image is copied in its own format, and
        // its palette is passed through the color matrix and assigned to the copy.
        if ((pixelFormat & PixelFormat.Indexed) == PixelFormat.Indexed)
        {
            using (ImageAttributes imageAttributes = new ImageAttributes())
            {
                ColorMatrix colorMatrix = new ColorMatrix(matrix);
                imageAttributes.ClearColorKey();
                imageAttributes.SetColorMatrix(colorMatrix);
                // The copy comes from CreateBitmapWithFormat, which may remap translucent palette
                // entries; assigning the adjusted source palette afterwards overrides whatever
                // palette the copy received.
                Bitmap result = CreateBitmapWithFormat(image, pixelFormat);
                ColorPalette palette = image.Palette;
                AdjustPalette(imageAttributes, palette, ColorAdjustType.Bitmap);
                result.Palette = palette;
                return result;
            }
        }

        // Elsewhere in this class these two 16-bit formats are never drawn with
        // Graphics.FromImage. Here they are widened to 32-bit ARGB and 48-bit RGB, so a Graphics
        // can draw into the new bitmap.
        if (pixelFormat == PixelFormat.Format16bppArgb1555)
        {
            pixelFormat = PixelFormat.Format32bppArgb;
        }
        else if (pixelFormat == PixelFormat.Format16bppGrayScale)
        {
            pixelFormat = PixelFormat.Format48bppRgb;
        }
        Size size = image.Size;
        GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
        // GetBounds reports the source rectangle in the unit it writes back into graphicsUnit; for
        // a Metafile the origin can be non-zero, so X and Y are passed on rather than assumed to
        // be zero.
        RectangleF bounds = image.GetBounds(ref graphicsUnit);
        Bitmap bitmap = new Bitmap(size.Width, size.Height, pixelFormat);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            // Clearing to the background first means transparent or partly transparent source
            // pixels blend over that color rather than over an empty bitmap.
            graphics.Clear(background);
            using (ImageAttributes imageAttributes2 = new ImageAttributes())
            {
                ColorMatrix colorMatrix2 = new ColorMatrix(matrix);
                imageAttributes2.ClearColorKey();
                imageAttributes2.SetColorMatrix(colorMatrix2);
                graphics.DrawImage(image, new Rectangle(0, 0, size.Width, size.Height), bounds.X, bounds.Y, bounds.Width, bounds.Height, graphicsUnit, imageAttributes2);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// Applies the sepia color matrix with the same three routes as ApplyColorTint (indexed palette
    /// edit, widened 16-bit formats, plain drawing), but with no background fill.
    /// </summary>
    internal static Bitmap ApplySepiaTone(Image image)
    {
        PixelFormat pixelFormat;
        if (image is Metafile)
        {
            pixelFormat = PixelFormat.Format32bppArgb;
        }
        else
        {
            pixelFormat = image.PixelFormat;
        }
        // Output R = 0.393R + 0.769G + 0.189B, G = 0.349R + 0.686G + 0.168B, B = 0.272R + 0.534G +
        // 0.131B, and alpha is kept. White gives R 1.351 and G 1.203, both clamped to 1, and B
        // 0.937 (about 239).
        float[][] matrix = new float[][]
        {
            new float[] { 0.393f, 0.349f, 0.272f, 0f, 0f },
            new float[] { 0.769f, 0.686f, 0.534f, 0f, 0f },
            new float[] { 0.189f, 0.168f, 0.131f, 0f, 0f },
            new float[] { 0f, 0f, 0f, 1f, 0f },
            new float[] { 0f, 0f, 0f, 0f, 1f }
        };

        // Indexed sources keep their format; only the palette goes through the matrix, so the
        // pixel indexes are unchanged.
        if ((pixelFormat & PixelFormat.Indexed) == PixelFormat.Indexed)
        {
            using (ImageAttributes imageAttributes = new ImageAttributes())
            {
                ColorMatrix colorMatrix = new ColorMatrix(matrix);
                imageAttributes.ClearColorKey();
                imageAttributes.SetColorMatrix(colorMatrix);
                Bitmap result = CreateBitmapWithFormat(image, pixelFormat);
                ColorPalette palette = image.Palette;
                AdjustPalette(imageAttributes, palette, ColorAdjustType.Bitmap);
                result.Palette = palette;
                return result;
            }
        }

        if (pixelFormat == PixelFormat.Format16bppArgb1555)
        {
            pixelFormat = PixelFormat.Format32bppArgb;
        }
        else if (pixelFormat == PixelFormat.Format16bppGrayScale)
        {
            pixelFormat = PixelFormat.Format48bppRgb;
        }
        Size size = image.Size;
        GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
        RectangleF bounds = image.GetBounds(ref graphicsUnit);
        Bitmap bitmap = new Bitmap(size.Width, size.Height, pixelFormat);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            // Unlike ApplyColorTint there is no Clear here, so pixels the source leaves
            // transparent keep the new bitmap's initial contents.
            using (ImageAttributes imageAttributes2 = new ImageAttributes())
            {
                ColorMatrix colorMatrix2 = new ColorMatrix(matrix);
                imageAttributes2.ClearColorKey();
                imageAttributes2.SetColorMatrix(colorMatrix2);
                graphics.DrawImage(image, new Rectangle(0, 0, size.Width, size.Height), bounds.X, bounds.Y, bounds.Width, bounds.Height, graphicsUnit, imageAttributes2);
            }
        }
        return bitmap;
    }

    /// <summary>
    /// Changes the given palette in place by running it through the attributes' color adjustment,
    /// and callers assign the palette back to a bitmap afterwards. The adjustment is skipped when
    /// MethodUtilities.GetMemberAttribute, asked about ImageAttributes with a looked-up name and
    /// the parameter types (ColorPalette, ColorAdjustType), returns a non-null object. In that case
    /// the palette is left as it came.
    /// </summary>
    private static void AdjustPalette(ImageAttributes attributes, ColorPalette palette, ColorAdjustType adjustType)
    {
        Type attributesType = typeof(ImageAttributes);
        Type attributeType = typeof(Attribute);
        string name = StringTable.LookupString(-1936386931);
        Type[] types = new Type[2];
        types[0] = typeof(ColorPalette);
        types[1] = typeof(ColorAdjustType);
        object memberAttribute = MethodUtilities.GetMemberAttribute(attributesType, attributeType, name, types);
        if (memberAttribute == null)
        {
            // GetAdjustedPalette rewrites each palette entry with the color adjustment set for
            // bitmaps on these attributes.
            attributes.GetAdjustedPalette(palette, ColorAdjustType.Bitmap);
        }
    }

    /// <summary>
    /// Returns null when StreamHelper.GetHBitmap yields a zero handle. Otherwise Image.FromHbitmap
    /// makes a managed copy, which is why the GDI handle can be deleted right away without
    /// affecting the result.
    /// </summary>
    internal static Bitmap ConvertToBitmap(Image image)
    {
        Bitmap result = null;
        IntPtr hbitmap = StreamHelper.GetHBitmap(image);
        if (!IntPtr.Zero.Equals(hbitmap))
        {
            result = Image.FromHbitmap(hbitmap);
            NativeMethods.DeleteObject(hbitmap);
        }
        return result;
    }

    /// <summary>
    /// Produces a bitmap through a 16-bit GDI bitmap made by ControlPaint.CreateHBitmap16Bit with
    /// the given transparent color. An image that is not a Bitmap is first copied into a temporary
    /// Bitmap, which is disposed once the handle has been turned into the result.
    /// </summary>
    internal static Bitmap ConvertTo16BitBitmap(Image image, Color transparentColor)
    {
        IntPtr hbitmap = IntPtr.Zero;
        Bitmap result = null;
        Bitmap bitmap = image as Bitmap;
        if (bitmap != null)
        {
            hbitmap = ControlPaint.CreateHBitmap16Bit(bitmap, transparentColor);
            result = Image.FromHbitmap(hbitmap);
            NativeMethods.DeleteObject(hbitmap);
        }
        else
        {
            using (bitmap = new Bitmap(image))
            {
                hbitmap = ControlPaint.CreateHBitmap16Bit(bitmap, transparentColor);
                result = Image.FromHbitmap(hbitmap);
                NativeMethods.DeleteObject(hbitmap);
            }
        }
        return result;
    }

    /// <summary>
    /// Uses the bottom-left pixel as the background color. An image with zero width or height has
    /// no pixel to read, so it falls back to LightGray.
    /// </summary>
    internal static Color GetBackgroundColor(Image image)
    {
        Color result = Color.LightGray;
        if (image.Height > 0 && image.Width > 0)
        {
            result = GetPixelColor(image, 0, image.Height - 1);
        }
        return result;
    }

    internal static Size GetIconSize()
    {
        return SystemInformation.IconSize;
    }

    /// <summary>
    /// Returns the palette as ARGB integers. Non-indexed bitmaps report an empty palette, and
    /// non-Bitmap images such as metafiles get none at all; both fall back to the default 16-entry
    /// palette from CreatePalette(16), so the result is never empty.
    /// </summary>
    internal static int[] GetPaletteArgb(Image image)
    {
        ColorPalette colorPalette = null;
        Color[] entries = null;
        if (image is Bitmap)
        {
            colorPalette = image.Palette;
            entries = colorPalette.Entries;
            if (entries.Length == 0)
            {
                colorPalette = CreatePalette(16);
                entries = colorPalette.Entries;
            }
        }
        else
        {
            colorPalette = CreatePalette(16);
            entries = colorPalette.Entries;
        }
        int[] argbValues = new int[entries.Length];
        for (int i = 0; i < entries.Length; i++)
        {
            argbValues[i] = entries[i].ToArgb();
        }
        return argbValues;
    }

    /// <summary>
    /// Returns a copy in which the bottom-left pixel color becomes transparent, by one of three
    /// routes depending on whether the format is indexed, extended or neither.
    /// </summary>
    internal static Bitmap GetTransparentBitmap(Image image)
    {
        PixelFormat pixelFormat = image.PixelFormat;
        if ((pixelFormat & PixelFormat.Indexed) != PixelFormat.Indexed)
        {
            // Extended formats (48 and 64 bits per pixel) are drawn into a 64-bit ARGB bitmap with
            // a color key, keeping their extra precision instead of going through the
            // parameterless MakeTransparent.
            if (Image.IsExtendedPixelFormat(pixelFormat))
            {
                Color color = GetBackgroundColor(image);
                int width = image.Width;
                int height = image.Height;
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                RectangleF bounds = image.GetBounds(ref graphicsUnit);
                Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format64bppArgb);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Transparent);
                    Rectangle destRect = new Rectangle(0, 0, width, height);
                    using (ImageAttributes imageAttributes = new ImageAttributes())
                    {
                        // A key range whose low and high ends are the same color makes exactly
                        // that one color transparent while drawing.
                        imageAttributes.SetColorKey(color, color);
                        graphics.DrawImage(image, destRect, bounds.X, bounds.Y, bounds.Width, bounds.Height, graphicsUnit, imageAttributes);
                    }
                }
                return bitmap;
            }
            // Other non-indexed formats are copied into a new Bitmap and then have the
            // parameterless MakeTransparent applied to the copy.
            Bitmap bitmap2 = new Bitmap(image);
            bitmap2.MakeTransparent();
            return bitmap2;
        }
        else
        {
            // For indexed images every palette entry equal to the background color, compared with
            // Color's == operator, becomes fully transparent black, so all pixels using those
            // indexes turn transparent.
            Color color2 = GetBackgroundColor(image);
            Bitmap bitmap3 = CreateBitmapWithFormat(image, pixelFormat);
            ColorPalette palette = image.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                Color color3 = palette.Entries[i];
                if (color3 == color2)
                {
                    palette.Entries[i] = Color.FromArgb(0);
                }
            }
            bitmap3.Palette = palette;
            return bitmap3;
        }
    }

    /// <summary>
    /// The code makes every output channel equal the input red channel, whatever the method name
    /// says: (200, 50, 10) becomes (200, 200, 200). Alpha is kept.
    /// </summary>
    internal static Image ApplyBrightenFilter(Image image)
    {
        float[][] matrix = new float[5][];
        // Row 0 is the red input, so a 1 in each of the first three columns copies red into R, G
        // and B; the all-zero rows for green and blue drop those inputs.
        matrix[0] = new float[]
        {
            1f,
            1f,
            1f,
            0f,
            0f
        };
        matrix[1] = new float[5];
        matrix[2] = new float[5];
        float[] alphaRow = new float[5];
        alphaRow[3] = 1f;
        matrix[3] = alphaRow;
        float[] translationRow = new float[5];
        translationRow[4] = 1f;
        matrix[4] = translationRow;
        return ApplyColorMatrix(image, new ColorMatrix(matrix));
    }

    /// <summary>
    /// Same construction as ApplyBrightenFilter but with the 1s on the green input row, so every
    /// output channel equals input green: (200, 50, 10) becomes (50, 50, 50).
    /// </summary>
    internal static Image ApplyContrastFilter(Image image)
    {
        float[][] matrix = new float[5][];
        matrix[0] = new float[5];
        matrix[1] = new float[]
        {
            1f,
            1f,
            1f,
            0f,
            0f
        };
        matrix[2] = new float[5];
        float[] alphaRow = new float[5];
        alphaRow[3] = 1f;
        matrix[3] = alphaRow;
        float[] translationRow = new float[5];
        translationRow[4] = 1f;
        matrix[4] = translationRow;
        return ApplyColorMatrix(image, new ColorMatrix(matrix));
    }

    /// <summary>
    /// Same construction with the 1s on the blue input row, so every output channel equals input
    /// blue: (200, 50, 10) becomes (10, 10, 10).
    /// </summary>
    internal static Image ApplyHighlightFilter(Image image)
    {
        float[][] matrix = new float[5][];
        matrix[0] = new float[5];
        matrix[1] = new float[5];
        matrix[2] = new float[]
        {
            1f,
            1f,
            1f,
            0f,
            0f
        };
        float[] alphaRow = new float[5];
        alphaRow[3] = 1f;
        matrix[3] = alphaRow;
        float[] translationRow = new float[5];
        translationRow[4] = 1f;
        matrix[4] = translationRow;
        return ApplyColorMatrix(image, new ColorMatrix(matrix));
    }

    /// <summary>
    /// Indexed images keep their format and only their palette goes through the matrix. Any other
    /// image is rendered by ReduceColors into an 8-bit indexed bitmap with a 256-level gray
    /// palette. Its first entry is made transparent when the source image flags an alpha channel.
    /// </summary>
    internal static Image ApplyColorMatrix(Image image, ColorMatrix colorMatrix)
    {
        PixelFormat pixelFormat = image.PixelFormat;
        if ((pixelFormat & PixelFormat.Indexed) == PixelFormat.Indexed)
        {
            Bitmap bitmap = CreateBitmapWithFormat(image, pixelFormat);
            using (ImageAttributes imageAttributes = new ImageAttributes())
            {
                imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                ColorPalette palette = image.Palette;
                AdjustPalette(imageAttributes, palette, ColorAdjustType.Bitmap);
                bitmap.Palette = palette;
            }
            return bitmap;
        }
        return ReduceColors(image, 256, (image.Flags & (int)ImageFlags.HasAlpha) != 0, colorMatrix);
    }

    /// <summary>
    /// Converts to gray with luma weights 0.299, 0.587 and 0.114, and ReduceColors quantizes the
    /// result to a gray palette of the requested size.
    /// </summary>
    internal static Image ToGrayscale(Image image, int colors, bool transparent)
    {
        float[][] matrix = new float[5][];
        // The three input rows carry the red, green and blue weights into every output column, so
        // each channel becomes 0.299R + 0.587G + 0.114B. For (200, 100, 50) that gives 124.2, the
        // same in all three channels.
        matrix[0] = new float[]
        {
            0.299f,
            0.299f,
            0.299f,
            0f,
            0f
        };
        matrix[1] = new float[]
        {
            0.587f,
            0.587f,
            0.587f,
            0f,
            0f
        };
        matrix[2] = new float[]
        {
            0.114f,
            0.114f,
            0.114f,
            0f,
            0f
        };
        float[] alphaRow = new float[5];
        alphaRow[3] = 1f;
        matrix[3] = alphaRow;
        float[] translationRow = new float[5];
        translationRow[4] = 1f;
        matrix[4] = translationRow;
        return ReduceColors(image, colors, transparent, new ColorMatrix(matrix));
    }

    /// <summary>
    /// Renders the image through the matrix into an 8-bit indexed GDI bitmap built by
    /// StreamHelper.CreateHBitmap, with a gray palette of the requested size.
    /// </summary>
    internal static Image ReduceColors(Image image, int colors, bool transparent, ColorMatrix matrix)
    {
        // colors is clamped to 2 through 256; the lower bound also keeps the colors - 1 divisor
        // below from being zero.
        if (colors > 256)
        {
            colors = 256;
        }
        if (colors < 2)
        {
            colors = 2;
        }
        Bitmap bitmap = null;
        Color[] entries = new Color[colors];
        for (int i = 0; i < colors; i++)
        {
            // Gray levels are spread evenly from 0 to 255 using integer division: with colors = 4
            // the entries are 0, 85, 170 and 255.
            int level = i * 255 / (colors - 1);
            entries[i] = Color.FromArgb(255, level, level, level);
        }
        using (ImageAttributes imageAttributes = new ImageAttributes())
        {
            int width = image.Width;
            int height = image.Height;
            GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
            RectangleF bounds = image.GetBounds(ref graphicsUnit);
            imageAttributes.SetColorMatrix(matrix);
            Rectangle destRect = new Rectangle(0, 0, width, height);
            // ImageDrawBase is given the source bounds and a destination rectangle the size of the
            // image, so the output keeps the source dimensions.
            IImageRenderer renderer = new ImageDrawBase(bounds, destRect);
            IntPtr hbitmap = StreamHelper.CreateHBitmap(image, PixelFormat.Format8bppIndexed, width, height, entries, renderer, imageAttributes);
            // FromHbitmap copies the GDI bitmap, so the handle is deleted immediately after.
            bitmap = Image.FromHbitmap(hbitmap, IntPtr.Zero);
            NativeMethods.DeleteObject(hbitmap);
            // With transparent set, palette entry 0, which is black, becomes fully transparent, so
            // every pixel mapped to the darkest level disappears; the palette is read, changed and
            // assigned back for the change to reach the bitmap.
            if (transparent)
            {
                ColorPalette palette = bitmap.Palette;
                if (palette.Entries.Length > 0)
                {
                    palette.Entries[0] = Color.FromArgb(0, 0, 0, 0);
                }
                bitmap.Palette = palette;
            }
        }
        return bitmap;
    }

    /// <summary>
    /// Returns a rotated or flipped copy and leaves the source untouched.
    /// </summary>
    internal static Bitmap RotateFlipImage(Image image, RotateFlipType rotateFlipType)
    {
        Bitmap result = null;
        PixelFormat pixelFormat = image.PixelFormat;
        // Most formats are cloned with CloneAsBitmap and rotated in place on the copy.
        if (pixelFormat != PixelFormat.Format1bppIndexed)
        {
            result = CloneAsBitmap(image);
            result.RotateFlip(rotateFlipType);
        }
        else
        {
            // For 1-bit images the source is expanded into a new Bitmap, rotated there, and then
            // rendered back to 1 bit per pixel through a GDI bitmap. The original two palette
            // entries are used for that render, so the result keeps the source's format and
            // colors.
            using (Bitmap bitmap = new Bitmap(image))
            {
                bitmap.RotateFlip(rotateFlipType);
                int width = bitmap.Width;
                int height = bitmap.Height;
                Rectangle rect = new Rectangle(0, 0, width, height);
                IImageRenderer renderer = new ClipRenderer(rect);
                IntPtr hbitmap = StreamHelper.CreateHBitmap(bitmap, pixelFormat, width, height, image.Palette.Entries, renderer, null);
                result = Image.FromHbitmap(hbitmap);
                NativeMethods.DeleteObject(hbitmap);
            }
        }
        return result;
    }

    /// <summary>
    /// Computes the size needed to hold a drawing whose destination is given by points. Width and
    /// height are the largest X and Y among the points, and for three points also among the implied
    /// fourth corner, never below 0. The result is measured from the origin, not as max minus min.
    /// </summary>
    internal static SizeF GetBoundingSize(PointF[] points)
    {
        float width = 0f;
        float height = 0f;
        // Three points are read as upper-left, upper-right and lower-left of a parallelogram, so
        // the fourth corner is p1 + p2 - p0. For (10,0), (60,30) and (-5,40) it is (45,70), and
        // the size becomes 60 by 70.
        if (points.Length == 3)
        {
            SizeF corner = new SizeF(points[2]);
            SizeF extent = corner + new SizeF(points[1]) - new SizeF(points[0]);
            if (extent.Width > width)
            {
                width = extent.Width;
            }
            if (extent.Height > height)
            {
                height = extent.Height;
            }
        }
        foreach (PointF point in points)
        {
            if (point.X > width)
            {
                width = point.X;
            }
            if (point.Y > height)
            {
                height = point.Y;
            }
        }
        return new SizeF(width, height);
    }

    /// <summary>
    /// Draws the whole image onto the parallelogram given by points and returns a bitmap sized by
    /// GetBoundingSize, truncated to whole pixels by ToSize, in the source pixel format (32-bit
    /// ARGB for metafiles).
    /// </summary>
    internal static Bitmap TransformImage(Image image, PointF[] points)
    {
        Bitmap result;
        PixelFormat pixelFormat = image.PixelFormat;
        if (image is Metafile)
        {
            pixelFormat = PixelFormat.Format32bppArgb;
        }
        GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
        RectangleF bounds = image.GetBounds(ref graphicsUnit);
        IImageRenderer renderer = new ImageDrawer(bounds, points);
        Size size = GetBoundingSize(points).ToSize();
        if ((pixelFormat & PixelFormat.Indexed) == 0)
        {
            // These two 16-bit formats go through a GDI bitmap handle rather than
            // Graphics.FromImage, the same split used by CreateBitmapWithFormat and
            // RenderWithAttributes.
            if (pixelFormat == PixelFormat.Format16bppArgb1555 || pixelFormat == PixelFormat.Format16bppGrayScale)
            {
                result = RenderViaHandle(image, pixelFormat, size.Width, size.Height, null, renderer, null);
            }
            else
            {
                result = new Bitmap(size.Width, size.Height, pixelFormat);
                using (Graphics graphics = Graphics.FromImage(result))
                {
                    renderer.Draw(graphics, image, size.Width, size.Height, null);
                }
            }
        }
        else
        {
            result = RenderIndexed(image, pixelFormat, size.Width, size.Height, renderer);
            if ((image.Flags & (int)ImageFlags.HasAlpha) != 0)
            {
                ColorPalette palette = image.Palette;
                result.Palette = palette;
            }
        }
        return result;
    }

    /// <summary>
    /// Crops sourceRect out of the image into a bitmap exactly that size, with its top-left at
    /// (0,0). It reuses the TransformImage routing, with an axis-aligned destination made of (0,0),
    /// (width,0) and (0,height).
    /// </summary>
    internal static Bitmap RenderWithRectangle(Image image, RectangleF sourceRect)
    {
        Bitmap result;
        PixelFormat pixelFormat = image.PixelFormat;
        if (image is Metafile)
        {
            pixelFormat = PixelFormat.Format32bppArgb;
        }
        PointF[] points = new PointF[3];
        points[0] = new PointF(0f, 0f);
        points[1] = new PointF(sourceRect.Width, 0f);
        points[2] = new PointF(0f, sourceRect.Height);
        IImageRenderer renderer = new ImageDrawer(sourceRect, points);
        // ToSize truncates, so a 10.7 by 5.2 rectangle gives a 10 by 5 bitmap and the renderer
        // draws into that truncated area.
        Size size = sourceRect.Size.ToSize();
        if ((pixelFormat & PixelFormat.Indexed) == 0)
        {
            if (pixelFormat == PixelFormat.Format16bppArgb1555 || pixelFormat == PixelFormat.Format16bppGrayScale)
            {
                result = RenderViaHandle(image, pixelFormat, size.Width, size.Height, null, renderer, null);
            }
            else
            {
                result = new Bitmap(size.Width, size.Height, pixelFormat);
                using (Graphics graphics = Graphics.FromImage(result))
                {
                    renderer.Draw(graphics, image, size.Width, size.Height, null);
                }
            }
        }
        else
        {
            result = RenderIndexed(image, pixelFormat, size.Width, size.Height, renderer);
            if ((image.Flags & (int)ImageFlags.HasAlpha) != 0)
            {
                ColorPalette palette = image.Palette;
                result.Palette = palette;
            }
        }
        return result;
    }

    internal static Image GetThumbnail(Image image, int width, int height)
    {
        // A null image gives null rather than an exception; no abort callback is passed.
        return image?.GetThumbnailImage(width, height, null, IntPtr.Zero);
    }

    /// <summary>
    /// Converts the icon to an OLE IPicture and writes it to the stream. It returns -1 when the
    /// conversion yields nothing, and otherwise whatever OlePictureHelper.SavePicture returns.
    /// </summary>
    internal static int SaveIconPicture(Stream stream, Icon icon)
    {
        stdole.IPicture picture = OlePictureHelper.IconToPicture(icon);
        if (picture == null)
        {
            return -1;
        }
        try
        {
            return OlePictureHelper.SavePicture(stream, picture);
        }
        finally
        {
            // Released in finally so the COM reference is dropped even when SavePicture throws.
            Marshal.ReleaseComObject(picture);
        }
    }

    /// <summary>
    /// Same flow as SaveIconPicture, starting from an Image instead of an Icon.
    /// </summary>
    internal static int SaveImagePicture(Stream stream, Image image)
    {
        stdole.IPicture picture = OlePictureHelper.ImageToPicture(image);
        if (picture == null)
        {
            return -1;
        }
        try
        {
            return OlePictureHelper.SavePicture(stream, picture);
        }
        finally
        {
            Marshal.ReleaseComObject(picture);
        }
    }

    /// <summary>
    /// Loads an OLE picture from the stream and wraps it: icons become IconImage and everything
    /// else becomes ImageWrapper. It returns null when nothing could be loaded.
    /// </summary>
    internal static IImageFrame LoadPicture(Stream stream)
    {
        stdole.IPicture picture = OlePictureHelper.LoadPicture(stream);
        if (picture == null)
        {
            return null;
        }
        try
        {
            // In OLE picture types, 3 is the icon type.
            if (picture.Type == 3)
            {
                return new IconImage(OlePictureHelper.PictureToIcon(picture));
            }
            return new ImageWrapper(OlePictureHelper.PictureToImage(picture));
        }
        finally
        {
            Marshal.ReleaseComObject(picture);
        }
    }

    /// <summary>
    /// Returns false only for a null image. GIF sources are saved as they are, so their frames and
    /// palette are kept; anything else is first quantized to at most 255 colors.
    /// </summary>
    internal static bool SaveAsGif(Stream stream, Image image)
    {
        if (image != null)
        {
            if (ImageFormat.Gif.Equals(image.RawFormat))
            {
                image.Save(stream, ImageFormat.Gif);
            }
            else
            {
                // The bit depth passed to the quantizer is capped at 8, which is GIF's limit: a
                // 24-bit source gives 8, while a 4-bit source stays 4.
                int pixelFormatSize = Image.GetPixelFormatSize(image.PixelFormat);
                if (pixelFormatSize > 8)
                {
                    pixelFormatSize = 8;
                }
                // The quantized copy exists only for this save and is disposed right after it.
                using (Image quantized = QuantizeImage(image, 255, pixelFormatSize))
                {
                    quantized.Save(stream, ImageFormat.Gif);
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Records the image into a new metafile written straight into stream, using the screen DC as
    /// reference device and a pixel frame the size of the image. Returns false only for a null
    /// image.
    /// </summary>
    internal static bool SaveAsEmf(Stream stream, Image image, EmfType emfType)
    {
        if (image != null)
        {
            // GetDC with a zero window handle returns the screen DC; it is released once the
            // metafile has been disposed.
            IntPtr screenDC = NativeMethods.GetDC(IntPtr.Zero);
            Rectangle frameRect = new Rectangle(0, 0, image.Width, image.Height);
            // Disposing the Graphics ends recording, and disposing the Metafile finishes the data
            // written to stream, so both must happen before the stream is used.
            using (Image metafile = new Metafile(stream, screenDC, frameRect, MetafileFrameUnit.Pixel, emfType, null))
            {
                using (Graphics graphics = Graphics.FromImage(metafile))
                {
                    graphics.DrawImage(image, frameRect);
                }
            }
            NativeMethods.ReleaseDC(IntPtr.Zero, screenDC);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Records the image as an EMF into a temporary memory stream, then has
    /// StreamHelper.ConvertToWmf write the Windows metafile form into stream using the same screen
    /// DC.
    /// </summary>
    internal static bool SaveAsWmf(Stream stream, Image image)
    {
        if (image != null)
        {
            IntPtr screenDC = NativeMethods.GetDC(IntPtr.Zero);
            Rectangle frameRect = new Rectangle(0, 0, image.Width, image.Height);
            using (Stream tempStream = new MemoryStream())
            {
                using (Metafile metafile = new Metafile(tempStream, screenDC, frameRect, MetafileFrameUnit.Pixel, EmfType.EmfOnly, null))
                {
                    // The Graphics is disposed before conversion so the recording is complete when
                    // ConvertToWmf reads the metafile.
                    using (Graphics graphics = Graphics.FromImage(metafile))
                    {
                        graphics.DrawImage(image, frameRect);
                    }
                    StreamHelper.ConvertToWmf(stream, metafile, screenDC);
                }
            }
            NativeMethods.ReleaseDC(IntPtr.Zero, screenDC);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns false for a null image; otherwise ImageFileWriter writes the image to path and is
    /// disposed right after.
    /// </summary>
    internal static bool SaveToPath(string path, Image image)
    {
        if (image != null)
        {
            using (ImageFileWriter writer = new ImageFileWriter(path))
            {
                writer.Write(image);
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Writes every frame of every page into one multi-page TIFF in the sequence GDI+ requires: the
    /// first frame is saved with MultiFrame, each later frame is added with FrameDimensionPage, and
    /// a final Flush closes the file. It returns false for a null or empty array, and true
    /// otherwise even when no frame was found.
    /// </summary>
    internal static bool SaveAsMultiPageTiff(Stream stream, IImageFrame[] pages)
    {
        if (pages == null)
        {
            return false;
        }
        if (pages.Length == 0)
        {
            return false;
        }
        Image first = null;
        EncoderParameters encoderParameters = new EncoderParameters();
        // The same EncoderParameters object is reused through the whole save; only its single
        // parameter is swapped between the three stages.
        EncoderParameter param = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
        encoderParameters.Param[0] = param;
        ImageCodecInfo encoder = FindEncoder(ImageFormat.Tiff);
        foreach (IImageFrame page in pages)
        {
            if (page != null)
            {
                if (first == null)
                {
                    // Only the first page that yields a frame supplies the base image; its
                    // remaining frames are appended in the inner loop, and later pages go through
                    // the else branch.
                    IEnumerator enumerator = page.GetEnumerator();
                    if (enumerator.MoveNext())
                    {
                        IImageFrame frame = enumerator.Current as IImageFrame;
                        if (frame != null)
                        {
                            // The base is a CloneAsBitmap copy of the frame's thumbnail, and every
                            // SaveAdd call goes through it until the flush.
                            first = CloneAsBitmap(frame.GetThumbnail());
                            if (first != null)
                            {
                                first.Save(stream, encoder, encoderParameters);
                                // After the first save every following frame must be added with
                                // FrameDimensionPage.
                                param = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                                encoderParameters.Param[0] = param;
                                while (enumerator.MoveNext())
                                {
                                    frame = enumerator.Current as IImageFrame;
                                    if (frame != null)
                                    {
                                        AppendFrame(first, frame.GetThumbnail(), encoderParameters);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Pages after the base has been set append all their non-null frames.
                    foreach (IImageFrame frame in page)
                    {
                        if (frame != null)
                        {
                            AppendFrame(first, frame.GetThumbnail(), encoderParameters);
                        }
                    }
                }
            }
        }
        // Flush is only sent when a base image was saved; AppendFrame with a null image calls
        // SaveAdd with parameters alone.
        if (first != null)
        {
            param = new EncoderParameter(Encoder.SaveFlag, (long)EncoderValue.Flush);
            encoderParameters.Param[0] = param;
            AppendFrame(first, null, encoderParameters);
        }
        return true;
    }

    /// <summary>
    /// Adds next as a frame through first.SaveAdd, or, when next is null, sends only the
    /// parameters, which is how the Flush stage is sent. Returns false only when first is null.
    /// </summary>
    internal static bool AppendFrame(Image first, Image next, EncoderParameters parameters)
    {
        if (first == null)
        {
            return false;
        }
        if (next != null)
        {
            // In-memory bitmaps are added directly with no fallback.
            if (ImageFormat.MemoryBmp.Equals(next.RawFormat))
            {
                first.SaveAdd(next, parameters);
            }
            else
            {
                try
                {
                    first.SaveAdd(next, parameters);
                }
                catch
                {
                    // If adding a decoded image throws, it is retried as a CloneAsBitmap copy,
                    // which is disposed right after.
                    using (Bitmap bitmap = CloneAsBitmap(next))
                    {
                        first.SaveAdd(bitmap, parameters);
                    }
                }
            }
        }
        else
        {
            first.SaveAdd(parameters);
        }
        return true;
    }

    /// <summary>
    /// Collects the raw data of every non-null child frame of the given frames into a
    /// StreamHelper.Decoder created with iconType, then writes it to stream. Returns false for a
    /// null or empty array and true otherwise.
    /// </summary>
    internal static bool SaveAsIcon(Stream stream, short iconType, IImageFrame[] frames)
    {
        if (frames == null)
        {
            return false;
        }
        if (frames.Length == 0)
        {
            return false;
        }
        StreamHelper.Decoder decoder = new StreamHelper.Decoder(iconType);
        foreach (IImageFrame frame in frames)
        {
            if (frame != null)
            {
                foreach (IImageFrame child in frame)
                {
                    if (child != null)
                    {
                        decoder.Add(child.GetRawData());
                    }
                }
            }
        }
        decoder.WriteTo(stream);
        return true;
    }

    /// <summary>
    /// Writes the frame's thumbnail image to path in the format chosen by formatIndex. It returns
    /// false when there is no thumbnail, and otherwise the result of the saver used.
    /// </summary>
    internal static bool SaveImage(string path, IImageFrame frame, int formatIndex)
    {
        ImageFormat imageFormat = ImageFormat.MemoryBmp;
        Image image = frame.GetThumbnail();
        if (image == null)
        {
            return false;
        }
        // 0 keeps the frame's own format, 1 BMP, 2 and 3 icon, 4 GIF, 5 JPEG, 6 PNG, 7 TIFF, 8
        // WMF, 9 EMF; GetFormatIndex maps formats back to these numbers, with icon always as 2.
        switch (formatIndex)
        {
            case 0:
                imageFormat = frame.GetImageFormat();
                break;
            case 1:
                imageFormat = ImageFormat.Bmp;
                break;
            case 2:
            case 3:
                imageFormat = ImageFormat.Icon;
                break;
            case 4:
                imageFormat = ImageFormat.Gif;
                break;
            case 5:
                imageFormat = ImageFormat.Jpeg;
                break;
            case 6:
                imageFormat = ImageFormat.Png;
                break;
            case 7:
                imageFormat = ImageFormat.Tiff;
                break;
            case 8:
                imageFormat = ImageFormat.Wmf;
                break;
            case 9:
                imageFormat = ImageFormat.Emf;
                break;
            default:
                // Any other index is passed to FreeImageHelper.HasMetadataTag with the image and
                // path, and its result is returned; this method writes no file for it.
                return FreeImageHelper.HasMetadataTag(image, path, formatIndex);
        }
        // A single-frame TIFF or PNG whose pixel format is extended (48 or 64 bits) also goes to
        // FreeImageHelper instead of the GDI+ savers.
        if (frame.GetFrameCount() == 1 && Image.IsExtendedPixelFormat(image.PixelFormat) && (ImageFormat.Tiff.Equals(imageFormat) || ImageFormat.Png.Equals(imageFormat)))
        {
            return FreeImageHelper.HasMetadataTag(image, path, formatIndex);
        }
        bool result = false;
        // File.Create truncates an existing file, so an earlier file at path is lost even when the
        // chosen saver later returns false or throws.
        using (Stream stream = File.Create(path))
        {
            if (ImageFormat.Icon.Equals(imageFormat))
            {
                // Index 3 passes 2 as the icon type and index 2 passes 1. The default case can be
                // reached through index 0 when the frame's own format is Icon, and it also uses 1.
                switch (formatIndex)
                {
                    case 3:
                        result = SaveAsIcon(stream, 2, new IImageFrame[] { frame });
                        break;
                    case 2:
                        result = SaveAsIcon(stream, 1, new IImageFrame[] { frame });
                        break;
                    default:
                        result = SaveAsIcon(stream, 1, new IImageFrame[] { frame });
                        break;
                }
            }
            else if (ImageFormat.Tiff.Equals(imageFormat) && frame.GetFrameCount() != 1)
            {
                // Multi-frame TIFF goes through SaveAsMultiPageTiff with all frames; single-frame
                // TIFF falls to SaveWithFormat.
                result = SaveAsMultiPageTiff(stream, new IImageFrame[] { frame });
            }
            else if (ImageFormat.Emf.Equals(imageFormat))
            {
                result = SaveAsEmf(stream, image, EmfType.EmfPlusDual);
            }
            else if (ImageFormat.Wmf.Equals(imageFormat))
            {
                result = SaveAsWmf(stream, image);
            }
            else if (ImageFormat.Gif.Equals(imageFormat))
            {
                result = SaveAsGif(stream, image);
            }
            else if (ImageFormat.MemoryBmp.Equals(imageFormat))
            {
                // MemoryBmp has no encoder of its own, so an in-memory image reached through index
                // 0 is written as BMP.
                result = SaveWithFormat(stream, image, ImageFormat.Bmp);
            }
            else
            {
                result = SaveWithFormat(stream, image, imageFormat);
            }
        }
        return result;
    }

    /// <summary>
    /// Renders the whole image at its own size into a new bitmap of the requested format, using one
    /// of three routes: drawing on a Graphics, a GDI handle for the two 16-bit formats, or
    /// RenderIndexed for indexed formats.
    /// </summary>
    internal static Bitmap CreateBitmapWithFormat(Image image, PixelFormat pixelFormat)
    {
        Bitmap result = null;
        GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
        RectangleF bounds = image.GetBounds(ref graphicsUnit);
        int width = image.Width;
        int height = image.Height;
        Rectangle destRect = new Rectangle(0, 0, width, height);
        IImageRenderer renderer = new ImageDrawBase(bounds, destRect);
        if ((pixelFormat & PixelFormat.Indexed) == 0)
        {
            if (pixelFormat == PixelFormat.Format16bppArgb1555 || pixelFormat == PixelFormat.Format16bppGrayScale)
            {
                result = RenderViaHandle(image, pixelFormat, width, height, null, renderer, null);
            }
            else
            {
                result = new Bitmap(width, height, pixelFormat);
                using (Graphics graphics = Graphics.FromImage(result))
                {
                    // Clearing to transparent makes areas the source does not cover come out
                    // transparent rather than with leftover pixel data.
                    graphics.Clear(Color.Transparent);
                    renderer.Draw(graphics, image, width, height, null);
                }
            }
        }
        else
        {
            result = RenderIndexed(image, pixelFormat, width, height, renderer);
        }
        return result;
    }

    /// <summary>
    /// Renders into an indexed GDI bitmap. When the source palette has translucent entries, a remap
    /// table turns them into opaque colors for the render, and the edited entries are passed as the
    /// palette.
    /// </summary>
    internal static Bitmap RenderIndexed(Image image, PixelFormat pixelFormat, int width, int height, IImageRenderer renderer)
    {
        Bitmap bitmap = null;
        // CountTransparentColors sizes the remap table exactly; BuildRemapTable fills one slot per
        // non-opaque entry, so the two counts must stay in step.
        int transparentCount = CountTransparentColors(image);
        if (transparentCount > 0)
        {
            // BuildRemapTable rewrites this entries array in place, and the rewritten array is
            // what RenderViaHandle receives as the palette.
            Color[] entries = image.Palette.Entries;
            ColorMap[] remapTable = BuildRemapTable(entries, transparentCount);
            using (ImageAttributes imageAttributes = new ImageAttributes())
            {
                imageAttributes.SetRemapTable(remapTable);
                bitmap = RenderViaHandle(image, pixelFormat, width, height, entries, renderer, imageAttributes);
            }
        }
        else
        {
            bitmap = RenderViaHandle(image, pixelFormat, width, height, null, renderer, null);
        }
        return bitmap;
    }

    /// <summary>
    /// For each entry whose alpha is not 255, records a map from that color to an opaque
    /// replacement and writes the replacement back into entries. count must equal the number of
    /// such entries, or the colorMaps index runs out of range or slots stay null.
    /// </summary>
    private static ColorMap[] BuildRemapTable(Color[] entries, int count)
    {
        int index = -1;
        ColorMap[] colorMaps = new ColorMap[count];
        for (int i = 0; i < entries.Length; i++)
        {
            if (entries[i].A != 255)
            {
                colorMaps[++index] = new ColorMap();
                colorMaps[index].OldColor = entries[i];
                Color color = Color.FromArgb((int)entries[i].R, (int)entries[i].G, (int)entries[i].B);
                // The opaque version with the same RGB is used only when no entry already has that
                // exact color. For example, transparent black next to an existing opaque black
                // cannot become black, since two indexes would then share a color.
                if (IndexOfColor(entries, color) < 0)
                {
                    entries[i] = color;
                }
                else
                {
                    // On a clash, the first color of a default palette of the same size that is
                    // absent from entries is used. If every candidate is taken, the entry keeps
                    // its translucent color and NewColor equals OldColor.
                    ColorPalette colorPalette = CreatePalette(entries.Length);
                    foreach (Color candidate in colorPalette.Entries)
                    {
                        if (IndexOfColor(entries, candidate) < 0)
                        {
                            entries[i] = candidate;
                            break;
                        }
                    }
                }
                colorMaps[index].NewColor = entries[i];
            }
        }
        return colorMaps;
    }

    /// <summary>
    /// Linear search with Color.Equals that returns the first matching index, or -1 when there is
    /// none.
    /// </summary>
    private static int IndexOfColor(Color[] colors, Color color)
    {
        for (int i = 0; i < colors.Length; i++)
        {
            if (color.Equals(colors[i]))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Reads one pixel with no bounds check, so x and y must lie inside the image. Non-Bitmap
    /// images are copied into a temporary Bitmap for each call.
    /// </summary>
    internal static Color GetPixelColor(Image image, int x, int y)
    {
        Bitmap bitmap = image as Bitmap;
        Color result;
        if (bitmap != null)
        {
            result = bitmap.GetPixel(x, y);
        }
        else
        {
            using (bitmap = new Bitmap(image))
            {
                result = bitmap.GetPixel(x, y);
            }
        }
        return result;
    }

    /// <summary>
    /// Draws the list's image at index scaled to width by height, with the interpolation mode
    /// controlling the scaling, into a new 32-bit ARGB bitmap.
    /// </summary>
    internal static Bitmap GetImageListBitmap(ImageList imageList, int index, int width, int height, InterpolationMode interpolationMode)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.InterpolationMode = interpolationMode;
            imageList.Draw(graphics, 0, 0, width, height, index);
        }
        return bitmap;
    }

    /// <summary>
    /// Draws the icon stretched to width by height into a new 32-bit ARGB bitmap, with the
    /// interpolation mode controlling the scaling.
    /// </summary>
    internal static Bitmap IconToBitmap(Icon icon, int width, int height, InterpolationMode interpolationMode)
    {
        Bitmap bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.InterpolationMode = interpolationMode;
            Rectangle rectangle = new Rectangle(0, 0, width, height);
            graphics.DrawIcon(icon, rectangle);
        }
        return bitmap;
    }

    /// <summary>
    /// Renders sourceRect of the image into a width by height bitmap of the source format (32-bit
    /// ARGB for metafiles), applying attributes and the interpolation mode through ImageDrawBase.
    /// </summary>
    internal static Bitmap RenderWithAttributes(Image image, int width, int height, RectangleF sourceRect, InterpolationMode interpolationMode, ImageAttributes attributes)
    {
        PixelFormat pixelFormat = image.PixelFormat;
        if (image is Metafile)
        {
            pixelFormat = PixelFormat.Format32bppArgb;
        }
        Rectangle rectangle = new Rectangle(0, 0, width, height);
        IImageRenderer renderer = new ImageDrawBase(sourceRect, rectangle, interpolationMode);
        if ((pixelFormat & PixelFormat.Indexed) == 0)
        {
            Bitmap bitmap;
            if (pixelFormat == PixelFormat.Format16bppArgb1555 || pixelFormat == PixelFormat.Format16bppGrayScale)
            {
                bitmap = RenderViaHandle(image, pixelFormat, width, height, null, renderer, attributes);
            }
            else
            {
                bitmap = new Bitmap(width, height, pixelFormat);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Transparent);
                    renderer.Draw(graphics, image, width, height, attributes);
                }
            }
            return bitmap;
        }
        // Indexed sources go through RenderIndexed, and the source palette is assigned back when
        // the image flags alpha so translucent entries survive the opaque remap.
        Bitmap indexed = RenderIndexed(image, pixelFormat, width, height, renderer);
        if ((image.Flags & (int)ImageFlags.HasAlpha) != 0)
        {
            ColorPalette palette = image.Palette;
            indexed.Palette = palette;
        }
        return indexed;
    }

    /// <summary>
    /// Builds a GDI bitmap with StreamHelper.CreateHBitmap; palette and attributes may be null, as
    /// several callers pass them. The handle is deleted once FromHbitmap has copied it.
    /// </summary>
    internal static Bitmap RenderViaHandle(Image image, PixelFormat pixelFormat, int width, int height, Color[] palette, IImageRenderer renderer, ImageAttributes attributes)
    {
        IntPtr hbitmap = StreamHelper.CreateHBitmap(image, pixelFormat, width, height, palette, renderer, attributes);
        Bitmap result = Image.FromHbitmap(hbitmap, IntPtr.Zero);
        NativeMethods.DeleteObject(hbitmap);
        return result;
    }

    /// <summary>
    /// Makes an independent pixel copy of a Bitmap in its own format, including the palette when it
    /// has one; other image types are cloned with Image.Clone.
    /// </summary>
    internal static Image CloneBitmapRegion(Image image)
    {
        Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);
        Bitmap bitmap = image as Bitmap;
        if (bitmap == null)
        {
            return (Image)image.Clone();
        }
        BitmapData sourceData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, bitmap.PixelFormat);
        // A zero scan0 makes GDI+ allocate fresh memory for the copy with the given stride, so the
        // copy does not share the source's locked buffer.
        Bitmap copy = new Bitmap(sourceData.Width, sourceData.Height, sourceData.Stride, sourceData.PixelFormat, IntPtr.Zero);
        // Only indexed copies have palette entries; for those the source palette is assigned so
        // the copied indexes keep their colors.
        if (copy.Palette.Entries.Length > 0)
        {
            copy.Palette = image.Palette;
        }
        BitmapData targetData = copy.LockBits(rect, ImageLockMode.WriteOnly, copy.PixelFormat);
        int height = sourceData.Height;
        // Whole rows are copied, padding included: a 3-pixel-wide 24-bit row is 9 bytes of pixels
        // padded to a stride of 12, and all 12 are copied.
        int rowBytes = Math.Abs(sourceData.Stride);
        int sourceRow = 0;
        int targetRow = 0;
        for (int i = 0; i < height; i++)
        {
            int sourceOffset = sourceRow;
            int targetOffset = targetRow;
            for (int j = 0; j < rowBytes; j++)
            {
                byte value = Marshal.ReadByte(sourceData.Scan0, sourceOffset++);
                Marshal.WriteByte(targetData.Scan0, targetOffset++, value);
            }
            // Offsets advance by the signed stride of each bitmap, so a bottom-up layout with
            // negative stride is followed row by row from Scan0.
            sourceRow += sourceData.Stride;
            targetRow += targetData.Stride;
        }
        copy.UnlockBits(targetData);
        bitmap.UnlockBits(sourceData);
        return copy;
    }

    /// <summary>
    /// Saves the image in format and returns false only for a null image.
    /// </summary>
    internal static bool SaveWithFormat(Stream stream, Image image, ImageFormat format)
    {
        if (image != null)
        {
            if (ImageFormat.MemoryBmp.Equals(image.RawFormat))
            {
                image.Save(stream, format);
            }
            else
            {
                try
                {
                    image.Save(stream, format);
                }
                catch
                {
                    // If saving a decoded image throws, a CloneAsBitmap copy is saved instead and
                    // disposed afterwards; in-memory bitmaps get no such retry.
                    using (Bitmap bitmap = CloneAsBitmap(image))
                    {
                        bitmap.Save(stream, format);
                    }
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns null for a null image. On Windows the icon is built from icon-file data written by
    /// WriteIcon; elsewhere it comes from Bitmap.GetHicon through ConvertToIcon.
    /// </summary>
    internal static Icon ToIcon(Image image)
    {
        Icon result = null;
        if (image != null)
        {
            if (FileUtilities.IsWindowsPlatform())
            {
                using (Stream stream = new MemoryStream())
                {
                    WriteIcon(stream, image);
                    // The stream must be rewound after writing, or the Icon constructor would
                    // start reading at its end.
                    stream.Position = 0L;
                    result = new Icon(stream);
                }
            }
            else
            {
                result = ConvertToIcon(image);
            }
        }
        return result;
    }

    /// <summary>
    /// Scales the image to size with the Bitmap resize constructor, then converts the scaled copy
    /// with GetHicon; returns null for a null image.
    /// </summary>
    internal static Icon ToSizedIcon(Image image, Size size)
    {
        Icon result = null;
        if (image != null)
        {
            using (Bitmap bitmap = new Bitmap(image, size.Width, size.Height))
            {
                result = ConvertToIcon(bitmap);
            }
        }
        return result;
    }

    /// <summary>
    /// Creates an icon from an HICON made by Bitmap.GetHicon; an image that is not a Bitmap is
    /// copied into a temporary Bitmap first.
    /// </summary>
    internal static Icon ConvertToIcon(Image image)
    {
        Icon result = null;
        Bitmap bitmap = image as Bitmap;
        if (bitmap != null)
        {
            result = Icon.FromHandle(bitmap.GetHicon());
        }
        else
        {
            using (bitmap = new Bitmap(image))
            {
                result = Icon.FromHandle(bitmap.GetHicon());
            }
        }
        return result;
    }

    /// <summary>
    /// Writes the image to stream as icon data and returns false only for a null image. On Windows
    /// StreamHelper.WriteIconData is used with 1 as its last argument; elsewhere an icon from
    /// ConvertToIcon is saved.
    /// </summary>
    internal static bool WriteIcon(Stream stream, Image image)
    {
        if (image != null)
        {
            if (FileUtilities.IsWindowsPlatform())
            {
                StreamHelper.WriteIconData(stream, image, 1);
            }
            else
            {
                using (Icon icon = ConvertToIcon(image))
                {
                    icon.Save(stream);
                }
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Tries ever simpler ways to get a bitmap from the icon, and returns null only for a null
    /// icon.
    /// </summary>
    internal static Bitmap ExtractBitmapFromIcon(Icon icon)
    {
        Bitmap result = null;
        if (icon != null)
        {
            try
            {
                byte[] data = StreamHelper.GetIconImageData(icon);
                if (data == null)
                {
                    // When no image data comes back, the bitmap is made straight from the icon
                    // handle.
                    result = Bitmap.FromHicon(icon.Handle);
                }
                else
                {
                    // GDI+ needs the stream behind a stream-loaded Bitmap to stay open for the
                    // bitmap's life, so this MemoryStream is not disposed here.
                    result = new Bitmap(new MemoryStream(data));
                }
            }
            catch
            {
                try
                {
                    // Any exception from the first attempt falls back to Icon.ToBitmap.
                    result = icon.ToBitmap();
                }
                catch
                {
                    // Last resort: a blank bitmap the icon's size, painted by invoking a private
                    // method of the icon, found by a looked-up name, with the Graphics and target
                    // rectangle as arguments.
                    Size size = icon.Size;
                    result = new Bitmap(size.Width, size.Height);
                    using (Graphics graphics = Graphics.FromImage(result))
                    {
                        Rectangle rectangle = new Rectangle(0, 0, size.Width, size.Height);
                        object[] args = new object[2];
                        args[0] = graphics;
                        args[1] = rectangle;
                        MethodUtilities.InvokePrivateMethod(icon, StringTable.LookupString(-1936386910), args);
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Copies any image into a Bitmap of its own format (32-bit ARGB for metafiles) through
    /// CreateBitmapWithFormat.
    /// </summary>
    internal static Bitmap CloneAsBitmap(Image image)
    {
        PixelFormat pixelFormat = image.PixelFormat;
        if (image is Metafile)
        {
            pixelFormat = PixelFormat.Format32bppArgb;
        }
        Bitmap bitmap = CreateBitmapWithFormat(image, pixelFormat);
        // For indexed sources flagged with alpha, the source palette replaces the one left by
        // RenderIndexed, restoring translucent entries it had made opaque.
        if ((pixelFormat & PixelFormat.Indexed) == PixelFormat.Indexed && (image.Flags & (int)ImageFlags.HasAlpha) != 0)
        {
            ColorPalette palette = image.Palette;
            bitmap.Palette = palette;
        }
        return bitmap;
    }

    /// <summary>
    /// Brightness and contrast are percentages and gamma is passed to SetGamma. Indexed images only
    /// have their palette adjusted; other images are re-rendered at their own size through
    /// RenderWithAttributes.
    /// </summary>
    internal static Bitmap AdjustColors(Image image, float brightness, float contrast, float gamma)
    {
        PixelFormat pixelFormat = image.PixelFormat;
        // Each channel becomes x(1 + c/100) + b/100 - c/200, which stretches values around
        // mid-gray. With brightness 20 and contrast 50 the scale is 1.5 and the offset -0.05, so
        // 0.5 becomes 0.70.
        float brightnessOffset = 0.01f * brightness;
        float contrastScale = 0.01f * contrast;
        float contrastOffset = -0.5f * contrastScale;
        float[][] matrix = new float[][]
        {
            new float[] { 1f + contrastScale, 0f, 0f, 0f, 0f },
            new float[] { 0f, 1f + contrastScale, 0f, 0f, 0f },
            new float[] { 0f, 0f, 1f + contrastScale, 0f, 0f },
            new float[] { 0f, 0f, 0f, 1f, 0f },
            new float[] { brightnessOffset + contrastOffset, brightnessOffset + contrastOffset, brightnessOffset + contrastOffset, 0f, 1f }
        };
        ColorMatrix colorMatrix = new ColorMatrix(matrix);
        Bitmap result;
        using (ImageAttributes imageAttributes = new ImageAttributes())
        {
            imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            // Gamma is applied by the same attributes along with the matrix, on both routes.
            imageAttributes.SetGamma(gamma, ColorAdjustType.Bitmap);
            if ((pixelFormat & PixelFormat.Indexed) == PixelFormat.Indexed)
            {
                Bitmap bitmap = CreateBitmapWithFormat(image, pixelFormat);
                ColorPalette palette = image.Palette;
                AdjustPalette(imageAttributes, palette, ColorAdjustType.Bitmap);
                // After adjustment, any entry with zero alpha is set to transparent black, so
                // every fully transparent entry ends up identical whatever RGB the matrix
                // produced.
                for (int i = 0; i < palette.Entries.Length; i++)
                {
                    Color color = palette.Entries[i];
                    if (color.A == 0)
                    {
                        palette.Entries[i] = Color.FromArgb(0);
                    }
                }
                bitmap.Palette = palette;
                result = bitmap;
            }
            else
            {
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                RectangleF bounds = image.GetBounds(ref graphicsUnit);
                int width = image.Width;
                int height = image.Height;
                result = RenderWithAttributes(image, width, height, bounds, InterpolationMode.Default, imageAttributes);
            }
        }
        return result;
    }

    /// <summary>
    /// Each of R, G and B becomes 1 minus its value and alpha is kept: (200, 50, 10) becomes (55,
    /// 205, 245). Indexed images are handled through their palette, as in AdjustColors.
    /// </summary>
    internal static Bitmap InvertColors(Image image)
    {
        PixelFormat pixelFormat = image.PixelFormat;
        float[][] matrix = new float[][]
        {
            new float[] { -1f, 0f, 0f, 0f, 0f },
            new float[] { 0f, -1f, 0f, 0f, 0f },
            new float[] { 0f, 0f, -1f, 0f, 0f },
            new float[] { 0f, 0f, 0f, 1f, 0f },
            new float[] { 1f, 1f, 1f, 0f, 1f }
        };
        Bitmap result;
        using (ImageAttributes imageAttributes = new ImageAttributes())
        {
            ColorMatrix colorMatrix = new ColorMatrix(matrix);
            imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            if ((pixelFormat & PixelFormat.Indexed) == PixelFormat.Indexed)
            {
                Bitmap bitmap = CreateBitmapWithFormat(image, pixelFormat);
                ColorPalette palette = image.Palette;
                AdjustPalette(imageAttributes, palette, ColorAdjustType.Bitmap);
                for (int i = 0; i < palette.Entries.Length; i++)
                {
                    Color color = palette.Entries[i];
                    if (color.A == 0)
                    {
                        palette.Entries[i] = Color.FromArgb(0);
                    }
                }
                bitmap.Palette = palette;
                result = bitmap;
            }
            else
            {
                GraphicsUnit graphicsUnit = GraphicsUnit.Pixel;
                RectangleF bounds = image.GetBounds(ref graphicsUnit);
                int width = image.Width;
                int height = image.Height;
                result = RenderWithAttributes(image, width, height, bounds, InterpolationMode.Default, imageAttributes);
            }
        }
        return result;
    }

    /// <summary>
    /// Indexed images count as transparent when any palette entry has alpha below 255, even one no
    /// pixel uses; other images rely only on the alpha flag in image.Flags.
    /// </summary>
    internal static bool HasTransparency(Image image)
    {
        if ((image.PixelFormat & PixelFormat.Indexed) == PixelFormat.Indexed)
        {
            ColorPalette palette = image.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                Color color = palette.Entries[i];
                if (color.A != 255)
                {
                    return true;
                }
            }
            return false;
        }
        return (image.Flags & (int)ImageFlags.HasAlpha) != 0;
    }

    /// <summary>
    /// Counts palette entries whose alpha is not 255; non-indexed images always give 0.
    /// RenderIndexed uses the count to size the remap table.
    /// </summary>
    internal static int CountTransparentColors(Image image)
    {
        int count = 0;
        if ((image.PixelFormat & PixelFormat.Indexed) == PixelFormat.Indexed)
        {
            ColorPalette palette = image.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                Color color = palette.Entries[i];
                if (color.A != 255)
                {
                    count++;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Saves with a ColorDepth parameter equal to the source bits per pixel, for example 24 for a
    /// 24-bit RGB image, using the encoder that FindEncoder returns for format.
    /// </summary>
    internal static void SaveWithQuality(Stream stream, Image image, ImageFormat format)
    {
        EncoderParameters encoderParameters = null;
        int pixelFormatSize = Image.GetPixelFormatSize(image.PixelFormat);
        encoderParameters = new EncoderParameters();
        EncoderParameter param = new EncoderParameter(Encoder.ColorDepth, (long)pixelFormatSize);
        encoderParameters.Param[0] = param;
        ImageCodecInfo encoder = FindEncoder(format);
        image.Save(stream, encoder, encoderParameters);
    }

    /// <summary>
    /// Returns an 8-bit indexed copy in which the palette entry matching transparentColor is made
    /// fully transparent. The image must be a Bitmap, because the cast throws InvalidCastException
    /// for anything else.
    /// </summary>
    internal static Image MakeColorTransparent(Image image, Color transparentColor)
    {
        int transparentArgb = transparentColor.ToArgb();
        Rectangle rect = new Rectangle(0, 0, image.Width, image.Height);
        // The GDI bitmap made here is deleted in finally, whether the conversion succeeds or
        // throws.
        IntPtr hbitmap = ControlPaint.CreateHBitmap16Bit((Bitmap)image, transparentColor);
        try
        {
            using (Bitmap bitmap = Image.FromHbitmap(hbitmap))
            using (Bitmap indexed = bitmap.Clone(rect, PixelFormat.Format8bppIndexed))
            {
                Bitmap result = new Bitmap(indexed.Width, indexed.Height, indexed.PixelFormat);
                ColorPalette sourcePalette = indexed.Palette;
                ColorPalette targetPalette = result.Palette;
                int index = 0;
                int transparentIndex = -1;
                foreach (Color color in sourcePalette.Entries)
                {
                    // Every copied entry is forced to full alpha, so only the matching entry set
                    // below is transparent.
                    targetPalette.Entries[index] = Color.FromArgb(255, color);
                    if (color.ToArgb() == transparentArgb)
                    {
                        transparentIndex = index;
                    }
                    index++;
                }
                // When several entries match, transparentIndex holds the last one, and only that
                // entry gets zero alpha with the RGB of transparentColor.
                if (transparentIndex != -1)
                {
                    targetPalette.Entries[transparentIndex] = Color.FromArgb(0, transparentColor);
                }
                result.Palette = targetPalette;
                BitmapData sourceData = indexed.LockBits(rect, ImageLockMode.ReadOnly, indexed.PixelFormat);
                BitmapData targetData = result.LockBits(rect, ImageLockMode.WriteOnly, result.PixelFormat);
                // At 8 bits per pixel each pixel is one byte, so row j starts at Stride * j in
                // each bitmap and width bytes are copied per row.
                for (int j = 0; j < indexed.Height; j++)
                {
                    for (int k = 0; k < indexed.Width; k++)
                    {
                        byte value = Marshal.ReadByte(sourceData.Scan0, sourceData.Stride * j + k);
                        Marshal.WriteByte(targetData.Scan0, targetData.Stride * j + k, value);
                    }
                }
                result.UnlockBits(targetData);
                indexed.UnlockBits(sourceData);
                return result;
            }
        }
        finally
        {
            NativeMethods.DeleteObject(hbitmap);
        }
    }

    /// <summary>
    /// Octree quantization limited to maxColors colors and maxColorBits bits per pixel; SaveAsGif
    /// passes 255 and at most 8.
    /// </summary>
    internal static Image QuantizeImage(Image image, int maxColors, int maxColorBits)
    {
        Quantizer quantizer = new OctreeQuantizer(maxColors, maxColorBits);
        return quantizer.Quantize(image);
    }

    /// <summary>
    /// Returns the default palette of a 1x1 bitmap: 1 bit (2 entries) for up to 2 colors, 4 bits
    /// (16 entries) for 3 to 16, and 8 bits (256 entries) above that. A request for 17 therefore
    /// gets 256 entries, not 17.
    /// </summary>
    internal static ColorPalette CreatePalette(int colors)
    {
        ColorPalette colorPalette = null;
        PixelFormat pixelFormat = PixelFormat.Format1bppIndexed;
        if (colors > 16)
        {
            pixelFormat = PixelFormat.Format8bppIndexed;
        }
        else if (colors > 2)
        {
            pixelFormat = PixelFormat.Format4bppIndexed;
        }
        using (Bitmap bitmap = new Bitmap(1, 1, pixelFormat))
        {
            colorPalette = bitmap.Palette;
        }
        return colorPalette;
    }

    /// <summary>
    /// Builds an 8-bit indexed grayscale bitmap by computing each pixel's palette index from its
    /// luminance, rather than relying on a GDI+ conversion.
    /// </summary>
    internal static Image ToGrayscalePalette(Image image, int colors, bool transparent)
    {
        if (colors > 256)
        {
            colors = 256;
        }
        if (colors < 2)
        {
            colors = 2;
        }
        int width = image.Width;
        int height = image.Height;
        Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
        // CreatePalette returns at least colors entries; entries past colors keep their default
        // values and are never referenced by the computed indexes.
        ColorPalette colorPalette = CreatePalette(colors);
        for (int i = 0; i < colors; i++)
        {
            int alpha = 255;
            int level = i * 255 / (colors - 1);
            // Only index 0, which is black, becomes transparent, so fully black source pixels
            // vanish when transparent is set.
            if (i == 0)
            {
                if (transparent)
                {
                    alpha = 0;
                }
            }
            colorPalette.Entries[i] = Color.FromArgb(alpha, level, level, level);
        }
        bitmap.Palette = colorPalette;
        Rectangle rect = new Rectangle(0, 0, width, height);
        // The source is first drawn into 32-bit ARGB so every pixel can be read as one 4-byte
        // integer whatever the input format.
        Bitmap source = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        using (Graphics graphics = Graphics.FromImage(source))
        {
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.DrawImage(image, rect);
        }
        BitmapData sourceData = source.LockBits(rect, ImageLockMode.ReadOnly, source.PixelFormat);
        BitmapData targetData = bitmap.LockBits(rect, ImageLockMode.WriteOnly, bitmap.PixelFormat);
        int pixelSize = Marshal.SizeOf(typeof(int));
        int sourceRow = 0;
        int targetRow = 0;
        for (int i = 0; i < height; i++)
        {
            int sourceOffset = sourceRow;
            int targetOffset = targetRow;
            for (int j = 0; j < width; j++)
            {
                int argb = Marshal.ReadInt32(sourceData.Scan0, sourceOffset);
                Color color = Color.FromArgb(argb);
                double luminance = (double)color.R * 0.299 + (double)color.G * 0.587 + (double)color.B * 0.114;
                // The luminance is scaled to an index and rounded: with colors = 4 the pixel (200,
                // 100, 50) has luminance 124.2, giving 1.461 + 0.5, which truncates to index 1,
                // gray level 85. Source alpha is ignored.
                byte value = (byte)(luminance * (double)(colors - 1) / 255.0 + 0.5);
                Marshal.WriteByte(targetData.Scan0, targetOffset, value);
                sourceOffset += pixelSize;
                targetOffset++;
            }
            sourceRow += sourceData.Stride;
            targetRow += targetData.Stride;
        }
        bitmap.UnlockBits(targetData);
        source.UnlockBits(sourceData);
        source.Dispose();
        return bitmap;
    }

    /// <summary>
    /// Returns the first installed encoder whose format GUID matches, or null when none does.
    /// </summary>
    internal static ImageCodecInfo FindEncoder(ImageFormat format)
    {
        ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
        for (int i = 0; i < imageEncoders.Length; i++)
        {
            ImageCodecInfo imageCodecInfo = imageEncoders[i];
            if (imageCodecInfo.FormatID.Equals(format.Guid))
            {
                return imageCodecInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a format to the index SaveImage understands; MemoryBmp and unknown formats both give 0,
    /// and Icon always gives 2, never 3.
    /// </summary>
    internal static int GetFormatIndex(ImageFormat format)
    {
        if (ImageFormat.MemoryBmp.Equals(format))
        {
            return 0;
        }
        if (ImageFormat.Bmp.Equals(format))
        {
            return 1;
        }
        if (ImageFormat.Icon.Equals(format))
        {
            return 2;
        }
        if (ImageFormat.Gif.Equals(format))
        {
            return 4;
        }
        if (ImageFormat.Jpeg.Equals(format))
        {
            return 5;
        }
        if (ImageFormat.Png.Equals(format))
        {
            return 6;
        }
        if (ImageFormat.Tiff.Equals(format))
        {
            return 7;
        }
        if (ImageFormat.Wmf.Equals(format))
        {
            return 8;
        }
        if (ImageFormat.Emf.Equals(format))
        {
            return 9;
        }
        return 0;
    }

    /// <summary>
    /// Returns a looked-up extension string for each known file format, and null for MemoryBmp and
    /// for unknown formats.
    /// </summary>
    internal static string GetFormatExtension(ImageFormat format)
    {
        if (ImageFormat.MemoryBmp.Equals(format))
        {
            return null;
        }
        if (ImageFormat.Bmp.Equals(format))
        {
            return StringTable.LookupString(-1936497645);
        }
        if (ImageFormat.Icon.Equals(format))
        {
            return StringTable.LookupString(-1936386903);
        }
        if (ImageFormat.Gif.Equals(format))
        {
            return StringTable.LookupString(-1936696309);
        }
        if (ImageFormat.Jpeg.Equals(format))
        {
            return StringTable.LookupString(-1936386881);
        }
        if (ImageFormat.Png.Equals(format))
        {
            return StringTable.LookupString(-1936497657);
        }
        if (ImageFormat.Tiff.Equals(format))
        {
            return StringTable.LookupString(-1936386730);
        }
        if (ImageFormat.Wmf.Equals(format))
        {
            return StringTable.LookupString(-1936386727);
        }
        if (ImageFormat.Emf.Equals(format))
        {
            return StringTable.LookupString(-1936386705);
        }
        return null;
    }

    /// <summary>
    /// Finds the public static ImageFormat property whose value equals format and uses its name as
    /// the key into a looked-up resource set. It falls back to the property name when the resource
    /// is missing, and returns null when no property matches.
    /// </summary>
    internal static string LookupFormatName(ImageFormat format)
    {
        Type type = format.GetType();
        PropertyInfo[] properties = type.GetProperties(BindingFlags.Static | BindingFlags.Public);
        foreach (PropertyInfo propertyInfo in properties)
        {
            if (propertyInfo.CanRead && format.Equals(propertyInfo.GetValue(null, null)))
            {
                string text = propertyInfo.Name;
                string resourceName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936521076));
                string resourceString = ApplicationUtilities.GetResourceString(resourceName, text);
                if (resourceString == null)
                {
                    return text;
                }
                return resourceString;
            }
        }
        return null;
    }

    /// <summary>
    /// Same property search as LookupFormatName against another resource set, but the resource
    /// string is returned even when it is null.
    /// </summary>
    internal static string LookupFormatDescription(ImageFormat format)
    {
        Type type = format.GetType();
        PropertyInfo[] properties = type.GetProperties(BindingFlags.Static | BindingFlags.Public);
        foreach (PropertyInfo propertyInfo in properties)
        {
            if (propertyInfo.CanRead && format.Equals(propertyInfo.GetValue(null, null)))
            {
                string propertyName = propertyInfo.Name;
                string resourceName = ResourceHelper.GetResourceName(StringTable.LookupString(-1936521000));
                string resourceString = ApplicationUtilities.GetResourceString(resourceName, propertyName);
                return resourceString;
            }
        }
        return null;
    }

    /// <summary>
    /// Treats frameIndex as a position across all frame dimensions in the order the image lists
    /// them. With 3 pages then 2 time frames, index 4 selects time frame 1. Returns false for a
    /// null image or an index past the total.
    /// </summary>
    internal static bool SelectFrame(Image image, int frameIndex)
    {
        int offset = 0;
        if (image != null)
        {
            Guid[] frameDimensionsList = image.FrameDimensionsList;
            foreach (Guid guid in frameDimensionsList)
            {
                FrameDimension dimension;
                if (guid == FrameDimension.Page.Guid)
                {
                    dimension = FrameDimension.Page;
                }
                else if (guid == FrameDimension.Resolution.Guid)
                {
                    dimension = FrameDimension.Resolution;
                }
                else if (guid == FrameDimension.Time.Guid)
                {
                    dimension = FrameDimension.Time;
                }
                else
                {
                    dimension = new FrameDimension(guid);
                }
                int frameCount = image.GetFrameCount(dimension);
                if (frameIndex < offset + frameCount)
                {
                    image.SelectActiveFrame(dimension, frameIndex - offset);
                    return true;
                }
                offset += frameCount;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds up the frame counts of every dimension the image reports, so it matches the global
    /// numbering used by SelectFrame; a null image gives 0.
    /// </summary>
    internal static int GetTotalFrameCount(Image image)
    {
        int count = 0;
        if (image != null)
        {
            Guid[] frameDimensionsList = image.FrameDimensionsList;
            foreach (Guid guid in frameDimensionsList)
            {
                if (guid == FrameDimension.Page.Guid)
                {
                    count += image.GetFrameCount(FrameDimension.Page);
                }
                else if (guid == FrameDimension.Resolution.Guid)
                {
                    count += image.GetFrameCount(FrameDimension.Resolution);
                }
                else if (guid == FrameDimension.Time.Guid)
                {
                    count += image.GetFrameCount(FrameDimension.Time);
                }
                else
                {
                    count += image.GetFrameCount(new FrameDimension(guid));
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Returns null for a null image. The Bitmap format is always set, and a DIB stream, rewound to
    /// its start, is added only when includeDib is set and WriteDib reports bytes written.
    /// </summary>
    internal static System.Windows.Forms.IDataObject CreateDataObject(Image image, bool includeDib)
    {
        if (image != null)
        {
            System.Windows.Forms.IDataObject dataObject = new DataObject();
            if (includeDib)
            {
                Stream stream = new MemoryStream();
                if (StreamHelper.WriteDib(stream, image, false) > 0)
                {
                    stream.Position = 0L;
                    dataObject.SetData(DataFormats.Dib, stream);
                }
            }
            dataObject.SetData(DataFormats.Bitmap, image);
            return dataObject;
        }
        return null;
    }

    /// <summary>
    /// One DIB stream is stored under the DIB format when includeDib is set and always under a
    /// looked-up custom format; a mask gets its own stream under another looked-up format. The
    /// Bitmap format is skipped when the image's raw format is Icon.
    /// </summary>
    internal static System.Windows.Forms.IDataObject CreateClipboardData(Image image, Image mask, bool includeDib)
    {
        if (image != null)
        {
            System.Windows.Forms.IDataObject dataObject = new DataObject();
            Stream stream = new MemoryStream();
            if (StreamHelper.WriteDib(stream, image, false) > 0)
            {
                stream.Position = 0L;
                if (includeDib)
                {
                    dataObject.SetData(DataFormats.Dib, stream);
                }
                dataObject.SetData(StringTable.LookupString(-1936696565), stream);
            }
            if (mask != null)
            {
                stream = new MemoryStream();
                if (StreamHelper.WriteDib(stream, mask, false) > 0)
                {
                    stream.Position = 0L;
                    dataObject.SetData(StringTable.LookupString(-1936696543), stream);
                }
            }
            if (!ImageFormat.Icon.Equals(image.RawFormat))
            {
                dataObject.SetData(DataFormats.Bitmap, image);
            }
            return dataObject;
        }
        return null;
    }
}

using System;
using System.Runtime.InteropServices;

namespace ZenviNex.FreeImageAPI
{
    /// <summary>
    /// The FreeImage functions the viewer calls (FreeImage_&lt;Name&gt; in FreeImage 3.18). The
    /// library is "FreeImage"; ZenviNex.exe.config maps it to libfreeimage.so.3 outside Windows
    /// (Debian's libfreeimage3). Strings returned by FreeImage belong to the library.
    /// </summary>
    internal static class FreeImageNative
    {
        private const string Lib = "FreeImage";

        #region Bitmap management
        [DllImport(Lib, EntryPoint = "FreeImage_AllocateT")]
        internal static extern IntPtr AllocateT(FreeImageType type, int width, int height, int bpp, uint red_mask, uint green_mask, uint blue_mask);

        [DllImport(Lib, EntryPoint = "FreeImage_Clone")]
        internal static extern IntPtr Clone(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_Unload")]
        internal static extern void Unload(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_Load", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern IntPtr Load(FREE_IMAGE_FORMAT fif, string filename, int flags);

        [DllImport(Lib, EntryPoint = "FreeImage_LoadU", CharSet = CharSet.Unicode)]
        internal static extern IntPtr LoadU(FREE_IMAGE_FORMAT fif, string filename, int flags);

        [DllImport(Lib, EntryPoint = "FreeImage_Save", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern bool Save(FREE_IMAGE_FORMAT fif, IntPtr dib, string filename, int flags);

        [DllImport(Lib, EntryPoint = "FreeImage_SaveU", CharSet = CharSet.Unicode)]
        internal static extern bool SaveU(FREE_IMAGE_FORMAT fif, IntPtr dib, string filename, int flags);
        #endregion

        #region Memory I/O
        [DllImport(Lib, EntryPoint = "FreeImage_OpenMemory")]
        internal static extern IntPtr OpenMemory(IntPtr data, int size_in_bytes);

        [DllImport(Lib, EntryPoint = "FreeImage_CloseMemory")]
        internal static extern void CloseMemory(IntPtr stream);

        [DllImport(Lib, EntryPoint = "FreeImage_LoadFromMemory")]
        internal static extern IntPtr LoadFromMemory(FREE_IMAGE_FORMAT fif, IntPtr stream, int flags);

        [DllImport(Lib, EntryPoint = "FreeImage_SaveToMemory")]
        internal static extern bool SaveToMemory(FREE_IMAGE_FORMAT fif, IntPtr dib, IntPtr stream, int flags);

        [DllImport(Lib, EntryPoint = "FreeImage_AcquireMemory")]
        internal static extern bool AcquireMemory(IntPtr stream, ref IntPtr data, ref int size_in_bytes);

        [DllImport(Lib, EntryPoint = "FreeImage_GetFileTypeFromMemory")]
        internal static extern FREE_IMAGE_FORMAT GetFileTypeFromMemory(IntPtr stream, int size);
        #endregion

        #region Multipage
        [DllImport(Lib, EntryPoint = "FreeImage_OpenMultiBitmap", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern IntPtr OpenMultiBitmap(FREE_IMAGE_FORMAT fif, string filename, bool create_new, bool read_only, bool keep_cache_in_memory, int flags);

        [DllImport(Lib, EntryPoint = "FreeImage_CloseMultiBitmap")]
        internal static extern bool CloseMultiBitmap(IntPtr bitmap, int flags);

        [DllImport(Lib, EntryPoint = "FreeImage_GetPageCount")]
        internal static extern int GetPageCount(IntPtr bitmap);

        [DllImport(Lib, EntryPoint = "FreeImage_AppendPage")]
        internal static extern void AppendPage(IntPtr bitmap, IntPtr data);

        [DllImport(Lib, EntryPoint = "FreeImage_LockPage")]
        internal static extern IntPtr LockPage(IntPtr bitmap, int page);

        [DllImport(Lib, EntryPoint = "FreeImage_UnlockPage")]
        internal static extern void UnlockPage(IntPtr bitmap, IntPtr data, bool changed);
        #endregion

        #region Plugins
        [DllImport(Lib, EntryPoint = "FreeImage_GetFileType", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern FREE_IMAGE_FORMAT GetFileType(string filename, int size);

        [DllImport(Lib, EntryPoint = "FreeImage_GetFileTypeU", CharSet = CharSet.Unicode)]
        internal static extern FREE_IMAGE_FORMAT GetFileTypeU(string filename, int size);

        [DllImport(Lib, EntryPoint = "FreeImage_GetFIFFromFilename", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern FREE_IMAGE_FORMAT GetFIFFromFilename(string filename);

        [DllImport(Lib, EntryPoint = "FreeImage_GetFIFFromFilenameU", CharSet = CharSet.Unicode)]
        internal static extern FREE_IMAGE_FORMAT GetFIFFromFilenameU(string filename);

        [DllImport(Lib, EntryPoint = "FreeImage_GetFormatFromFIF")]
        internal static extern IntPtr GetFormatFromFIF(FREE_IMAGE_FORMAT fif);

        [DllImport(Lib, EntryPoint = "FreeImage_GetFIFDescription")]
        internal static extern IntPtr GetFIFDescription(FREE_IMAGE_FORMAT fif);

        [DllImport(Lib, EntryPoint = "FreeImage_GetFIFExtensionList")]
        internal static extern IntPtr GetFIFExtensionList(FREE_IMAGE_FORMAT fif);

        [DllImport(Lib, EntryPoint = "FreeImage_GetFIFMimeType")]
        internal static extern IntPtr GetFIFMimeType(FREE_IMAGE_FORMAT fif);

        [DllImport(Lib, EntryPoint = "FreeImage_FIFSupportsReading")]
        internal static extern bool FIFSupportsReading(FREE_IMAGE_FORMAT fif);

        [DllImport(Lib, EntryPoint = "FreeImage_FIFSupportsWriting")]
        internal static extern bool FIFSupportsWriting(FREE_IMAGE_FORMAT fif);

        [DllImport(Lib, EntryPoint = "FreeImage_FIFSupportsExportBPP")]
        internal static extern bool FIFSupportsExportBPP(FREE_IMAGE_FORMAT fif, int bpp);

        [DllImport(Lib, EntryPoint = "FreeImage_FIFSupportsExportType")]
        internal static extern bool FIFSupportsExportType(FREE_IMAGE_FORMAT fif, FreeImageType type);
        #endregion

        #region Bitmap information
        [DllImport(Lib, EntryPoint = "FreeImage_GetImageType")]
        internal static extern FreeImageType GetImageType(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetColorsUsed")]
        internal static extern int GetColorsUsed(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetBPP")]
        internal static extern int GetBPP(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetWidth")]
        internal static extern int GetWidth(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetHeight")]
        internal static extern int GetHeight(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetLine")]
        internal static extern int GetLine(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetPitch")]
        internal static extern int GetPitch(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetPalette")]
        internal static extern IntPtr GetPalette(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetDotsPerMeterX")]
        internal static extern int GetDotsPerMeterX(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetDotsPerMeterY")]
        internal static extern int GetDotsPerMeterY(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetColorType")]
        internal static extern ColorType GetColorType(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetRedMask")]
        internal static extern uint GetRedMask(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetGreenMask")]
        internal static extern uint GetGreenMask(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetBlueMask")]
        internal static extern uint GetBlueMask(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_IsTransparent")]
        internal static extern bool IsTransparent(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetThumbnail")]
        internal static extern IntPtr GetThumbnail(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetScanLine")]
        internal static extern IntPtr GetScanLine(IntPtr dib, int scanline);
        #endregion

        #region Conversion
        [DllImport(Lib, EntryPoint = "FreeImage_ConvertTo4Bits")]
        internal static extern IntPtr ConvertTo4Bits(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertTo8Bits")]
        internal static extern IntPtr ConvertTo8Bits(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertToGreyscale")]
        internal static extern IntPtr ConvertToGreyscale(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertTo16Bits555")]
        internal static extern IntPtr ConvertTo16Bits555(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertTo16Bits565")]
        internal static extern IntPtr ConvertTo16Bits565(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertTo24Bits")]
        internal static extern IntPtr ConvertTo24Bits(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertTo32Bits")]
        internal static extern IntPtr ConvertTo32Bits(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_ColorQuantize")]
        internal static extern IntPtr ColorQuantize(IntPtr dib, BitmapFlags quantize);

        [DllImport(Lib, EntryPoint = "FreeImage_ColorQuantizeEx")]
        internal static extern IntPtr ColorQuantizeEx(IntPtr dib, BitmapFlags quantize, int PaletteSize, int ReserveSize, RgbaPixel[] ReservePalette);

        [DllImport(Lib, EntryPoint = "FreeImage_Threshold")]
        internal static extern IntPtr Threshold(IntPtr dib, byte T);

        [DllImport(Lib, EntryPoint = "FreeImage_Dither")]
        internal static extern IntPtr Dither(IntPtr dib, FREE_IMAGE_DITHER algorithm);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertFromRawBits")]
        internal static extern IntPtr ConvertFromRawBits(byte[] bits, int width, int height, int pitch, uint bpp, uint red_mask, uint green_mask, uint blue_mask, bool topdown);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertToRGBF")]
        internal static extern IntPtr ConvertToRGBF(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertToStandardType")]
        internal static extern IntPtr ConvertToStandardType(IntPtr src, bool scale_linear);

        [DllImport(Lib, EntryPoint = "FreeImage_ConvertToType")]
        internal static extern IntPtr ConvertToType(IntPtr src, FreeImageType dst_type, bool scale_linear);

        [DllImport(Lib, EntryPoint = "FreeImage_ToneMapping")]
        internal static extern IntPtr ToneMapping(IntPtr dib, ColorSpace tmo, double first_param, double second_param);
        #endregion

        #region Metadata
        [DllImport(Lib, EntryPoint = "FreeImage_CreateTag")]
        internal static extern IntPtr CreateTag();

        [DllImport(Lib, EntryPoint = "FreeImage_DeleteTag")]
        internal static extern void DeleteTag(IntPtr tag);

        [DllImport(Lib, EntryPoint = "FreeImage_GetTagKey")]
        internal static extern IntPtr GetTagKey(IntPtr tag);

        [DllImport(Lib, EntryPoint = "FreeImage_GetTagDescription")]
        internal static extern IntPtr GetTagDescription(IntPtr tag);

        /// <summary>
        /// The tag's ID (FreeImage_GetTagID).
        /// </summary>
        [DllImport(Lib, EntryPoint = "FreeImage_GetTagID")]
        internal static extern ushort GetTagOffset(IntPtr tag);

        [DllImport(Lib, EntryPoint = "FreeImage_GetTagType")]
        internal static extern MetadataType GetTagType(IntPtr tag);

        [DllImport(Lib, EntryPoint = "FreeImage_GetTagCount")]
        internal static extern int GetTagCount(IntPtr tag);

        [DllImport(Lib, EntryPoint = "FreeImage_GetTagLength")]
        internal static extern int GetTagLength(IntPtr tag);

        [DllImport(Lib, EntryPoint = "FreeImage_GetTagValue")]
        internal static extern IntPtr GetTagValue(IntPtr tag);

        [DllImport(Lib, EntryPoint = "FreeImage_SetTagKey", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern bool SetTagKey(IntPtr tag, string key);

        [DllImport(Lib, EntryPoint = "FreeImage_SetTagType")]
        internal static extern bool SetTagType(IntPtr tag, MetadataType type);

        [DllImport(Lib, EntryPoint = "FreeImage_SetTagCount")]
        internal static extern bool SetTagCount(IntPtr tag, int count);

        [DllImport(Lib, EntryPoint = "FreeImage_SetTagLength")]
        internal static extern bool SetTagLength(IntPtr tag, int length);

        [DllImport(Lib, EntryPoint = "FreeImage_SetTagValue")]
        internal static extern bool SetTagValue(IntPtr tag, IntPtr value);

        [DllImport(Lib, EntryPoint = "FreeImage_GetMetadata", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern bool GetMetadata(FREE_IMAGE_MDMODEL model, IntPtr dib, string key, ref IntPtr tag);

        [DllImport(Lib, EntryPoint = "FreeImage_SetMetadata", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern bool SetMetadata(FREE_IMAGE_MDMODEL model, IntPtr dib, string key, IntPtr tag);

        [DllImport(Lib, EntryPoint = "FreeImage_TagToString", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern IntPtr TagToString(FREE_IMAGE_MDMODEL model, IntPtr tag, string Make);
        #endregion

        #region Rotation, flipping, resampling, channels, colours
        [DllImport(Lib, EntryPoint = "FreeImage_Rotate")]
        internal static extern IntPtr Rotate(IntPtr dib, double angle, IntPtr bkcolor = default(IntPtr));

        [DllImport(Lib, EntryPoint = "FreeImage_FlipHorizontal")]
        internal static extern bool FlipHorizontal(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_FlipVertical")]
        internal static extern bool FlipVertical(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_Rescale")]
        internal static extern IntPtr Rescale(IntPtr dib, int dst_width, int dst_height, FlipMode filter);

        [DllImport(Lib, EntryPoint = "FreeImage_Invert")]
        internal static extern bool Invert(IntPtr dib);

        [DllImport(Lib, EntryPoint = "FreeImage_GetAdjustColorsLookupTable")]
        internal static extern int GetAdjustColorsLookupTable(byte[] LUT, double brightness, double contrast, double gamma, bool invert);

        [DllImport(Lib, EntryPoint = "FreeImage_AdjustColors")]
        internal static extern bool AdjustColors(IntPtr dib, double brightness, double contrast, double gamma, bool invert);

        [DllImport(Lib, EntryPoint = "FreeImage_GetChannel")]
        internal static extern IntPtr GetChannel(IntPtr dib, ColorChannel channel);

        [DllImport(Lib, EntryPoint = "FreeImage_GetComplexChannel")]
        internal static extern IntPtr GetComplexChannel(IntPtr dib, ColorChannel channel);

        [DllImport(Lib, EntryPoint = "FreeImage_Copy")]
        internal static extern IntPtr Copy(IntPtr dib, int left, int top, int right, int bottom);
        #endregion
    }
}

// Stand-in for AviNative, the Video for Windows functions (avifil32.dll) that AviFrameReader calls;
// not in this source. Video for Windows exists on Windows only: no AVI file is opened here
// (AVIFileOpen leaves the handle empty and gives AVIERR_FILEOPEN), which AviFrameReader reports as
// a file it cannot open; the other functions give their failure values.
using System;
using System.Runtime.InteropServices;

internal static class AviNative
{
    private const int AVIERR_FILEOPEN = unchecked((int)0x80044067);
    private const int AVIERR_NODATA = unchecked((int)0x8004406F);

    /// <summary>
    /// CLSID_AVIFile, the AVI file handler.
    /// </summary>
    internal static readonly Guid AviFileClassId = new Guid("00020000-0000-0000-C000-000000000046");

    /// <summary>
    /// AVIFILEINFO: the members the reader reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct AviFileInfo
    {
        public int dwStreams;
    }

    /// <summary>
    /// AVISTREAMINFO: the members the reader reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct AviStreamInfo
    {
        public int fccType;
        public int fccHandler;
        public int dwScale;
        public int dwRate;
        public int dwStart;
        public int dwLength;
        public int dwSampleSize;
    }

    internal static int AVIFileOpen(ref IntPtr ppfile, string szFile, int uMode, ref Guid pclsidHandler)
    {
        ppfile = IntPtr.Zero;
        return AVIERR_FILEOPEN;
    }

    internal static int AVIFileInfo(IntPtr pfile, ref AviFileInfo pfi, int lSize)
    {
        return AVIERR_NODATA;
    }

    internal static int AVIFileGetStream(IntPtr pfile, out IntPtr ppavi, int fccType, int lParam)
    {
        ppavi = IntPtr.Zero;
        return AVIERR_NODATA;
    }

    internal static int AVIStreamInfo(IntPtr pavi, ref AviStreamInfo psi, int lSize)
    {
        return AVIERR_NODATA;
    }

    internal static int AVIStreamReadFormat(IntPtr pavi, int lPos, byte[] lpFormat, ref int lpcbFormat)
    {
        lpcbFormat = 0;
        return AVIERR_NODATA;
    }

    internal static IntPtr AVIStreamGetFrameOpen(IntPtr pavi, byte[] lpbiWanted)
    {
        return IntPtr.Zero;
    }

    internal static IntPtr AVIStreamGetFrameOpen(IntPtr pavi, ref StreamHelper.BitmapInfoHeader lpbiWanted)
    {
        return IntPtr.Zero;
    }

    internal static IntPtr AVIStreamGetFrame(IntPtr pg, int lPos)
    {
        return IntPtr.Zero;
    }

    internal static int AVIStreamGetFrameClose(IntPtr pg)
    {
        return AVIERR_NODATA;
    }

    internal static int AVIStreamRelease(IntPtr pavi)
    {
        return 0;
    }

    internal static int AVIFileRelease(IntPtr pfile)
    {
        return 0;
    }
}

using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Win32 functions and structures the viewer calls. The callers check the platform where a
/// function has no counterpart outside Windows.
/// </summary>
internal sealed class NativeMethods
{
    private NativeMethods()
    {
    }

    /// <summary>
    /// SHFILEINFO.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct ShellFileInfo
    {
        public IntPtr hIcon;
        public int iIcon;
        public int dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    /// <summary>
    /// SYSTEM_INFO.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SystemInfo
    {
        public ushort wProcessorArchitecture;
        public ushort wReserved;
        public uint dwPageSize;
        public IntPtr lpMinimumApplicationAddress;
        public IntPtr lpMaximumApplicationAddress;
        public IntPtr dwActiveProcessorMask;
        public uint dwNumberOfProcessors;
        public uint dwProcessorType;
        public uint dwAllocationGranularity;
        public ushort wProcessorLevel;
        public ushort wProcessorRevision;
    }

    [DllImport("gdi32.dll")]
    internal static extern bool DeleteObject(IntPtr hObject);

    [DllImport("user32.dll")]
    internal static extern IntPtr GetDC(IntPtr hWnd);

    [DllImport("user32.dll")]
    internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("shell32.dll", CharSet = CharSet.Auto)]
    internal static extern int DragQueryFile(IntPtr hDrop, int iFile, StringBuilder lpszFile, int cch);

    [DllImport("shell32.dll", CharSet = CharSet.Auto)]
    internal static extern IntPtr SHGetFileInfo(string pszPath, int dwFileAttributes, ref ShellFileInfo psfi, int cbFileInfo, int uFlags);

    [DllImport("shell32.dll", CharSet = CharSet.Auto)]
    internal static extern IntPtr ExtractAssociatedIcon(IntPtr hInst, string lpIconPath, ref int lpiIcon);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    internal static extern int GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, int cchBuffer);

    [DllImport("kernel32.dll")]
    internal static extern void GetSystemInfo(out SystemInfo lpSystemInfo);

    [DllImport("gdiplus.dll")]
    internal static extern int GdipEmfToWmfBits(IntPtr hEmf, int cbData16, byte[] pData16, int iMapMode, int eFlags);

    [DllImport("gdi32.dll")]
    internal static extern bool DeleteEnhMetaFile(IntPtr hemf);

    [DllImport("ole32.dll")]
    internal static extern int CreateStreamOnHGlobal(IntPtr hGlobal, bool fDeleteOnRelease, out System.Runtime.InteropServices.ComTypes.IStream ppstm);

    [DllImport("comctl32.dll")]
    internal static extern bool ImageList_Write(IntPtr himl, System.Runtime.InteropServices.ComTypes.IStream pstm);

    /// <summary>
    /// FORMATETC; PdfPageSource also takes it as the SIZE that SetWindowExtEx and SetViewportExtEx
    /// hand back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct FormatEtc
    {
        public short cfFormat;
        public IntPtr ptd;
        public int dwAspect;
        public int lindex;
        public int tymed;
    }

    internal delegate bool ENUMRESLANGPROC(IntPtr hModule, IntPtr lpszType, IntPtr lpszName, short wIDLanguage, ref int lParam);

    #region Functions that Mono does not have

    // kernel32 global memory, module resources and messages, user32 images and messages, gdi32
    // device contexts and mapping, and shell32's about box are missing under Mono (the call
    // throws), so these members give the Win32 failure value instead of calling them. Global
    // memory that this process allocates itself is real: a block that does not move, so its
    // handle is its address.

    internal static IntPtr GlobalAlloc(int uFlags, int dwBytes)
    {
        IntPtr block = Marshal.AllocHGlobal(dwBytes);
        // GMEM_ZEROINIT
        if ((uFlags & 0x0040) != 0)
        {
            Marshal.Copy(new byte[dwBytes], 0, block, dwBytes);
        }
        return block;
    }

    internal static IntPtr GlobalLock(IntPtr hMem)
    {
        return hMem;
    }

    internal static bool GlobalUnlock(IntPtr hMem)
    {
        return false;
    }

    internal static int GlobalSize(IntPtr hMem)
    {
        return 0;
    }

    internal static IntPtr GlobalFree(IntPtr hMem)
    {
        Marshal.FreeHGlobal(hMem);
        return IntPtr.Zero;
    }

    internal static IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, int dwFlags)
    {
        return IntPtr.Zero;
    }

    internal static bool FreeLibrary(IntPtr hModule)
    {
        return false;
    }

    internal static bool GetBinaryType(string lpApplicationName, out int lpBinaryType)
    {
        lpBinaryType = 0;
        return false;
    }

    internal static IntPtr FindResource(IntPtr hModule, string lpName, string lpType)
    {
        return IntPtr.Zero;
    }

    internal static IntPtr FindResourceEx(IntPtr hModule, string lpType, string lpName, short wLanguage)
    {
        return IntPtr.Zero;
    }

    internal static IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo)
    {
        return IntPtr.Zero;
    }

    internal static IntPtr LockResource(IntPtr hResData)
    {
        return IntPtr.Zero;
    }

    internal static int SizeofResource(IntPtr hModule, IntPtr hResInfo)
    {
        return 0;
    }

    internal static bool FreeResource(IntPtr hResData)
    {
        return false;
    }

    internal static bool EnumResourceLanguages(IntPtr hModule, string lpType, string lpName, ENUMRESLANGPROC lpEnumFunc, ref int lParam)
    {
        return false;
    }

    internal static int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, ref string lpBuffer, int nSize, string[] arguments)
    {
        return 0;
    }

    internal static IntPtr LoadImage(IntPtr hInst, string name, int type, int cx, int cy, int fuLoad)
    {
        return IntPtr.Zero;
    }

    internal static int GetMessagePos()
    {
        return 0;
    }

    internal static int GetMessageTime()
    {
        return 0;
    }

    internal static IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData)
    {
        return IntPtr.Zero;
    }

    internal static bool DeleteDC(IntPtr hdc)
    {
        return false;
    }

    internal static int GetDeviceCaps(IntPtr hdc, int nIndex)
    {
        return 0;
    }

    internal static int SetMapMode(IntPtr hdc, int fnMapMode)
    {
        return 0;
    }

    internal static bool SetWindowExtEx(IntPtr hdc, int nXExtent, int nYExtent, out FormatEtc lpSize)
    {
        lpSize = default(FormatEtc);
        return false;
    }

    internal static bool SetViewportExtEx(IntPtr hdc, int nXExtent, int nYExtent, out FormatEtc lpSize)
    {
        lpSize = default(FormatEtc);
        return false;
    }

    internal static int ShellAbout(IntPtr hWnd, string szApp, string szOtherStuff, IntPtr hIcon)
    {
        return 0;
    }

    internal static int GetPaletteEntries(IntPtr hpal, int iStartIndex, int nEntries, int[] lppe)
    {
        return 0;
    }

    internal static int GetEnhMetaFileBits(IntPtr hemf, int nSize, byte[] lpbBuffer)
    {
        return 0;
    }

    internal static int GetObjectType(IntPtr h)
    {
        return 0;
    }

    #endregion
}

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

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    internal static extern IntPtr FindResource(IntPtr hModule, string lpName, string lpType);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    internal static extern IntPtr FindResourceEx(IntPtr hModule, string lpType, string lpName, short wLanguage);

    [DllImport("kernel32.dll")]
    internal static extern IntPtr LoadResource(IntPtr hModule, IntPtr hResInfo);

    [DllImport("kernel32.dll")]
    internal static extern int SizeofResource(IntPtr hModule, IntPtr hResInfo);

    [DllImport("kernel32.dll")]
    internal static extern IntPtr LockResource(IntPtr hResData);

    [DllImport("kernel32.dll")]
    internal static extern bool GlobalUnlock(IntPtr hMem);

    [DllImport("kernel32.dll")]
    internal static extern bool FreeResource(IntPtr hResData);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    internal static extern bool GetBinaryType(string lpApplicationName, out int lpBinaryType);

    [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
    internal static extern int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, ref string lpBuffer, int nSize, string[] arguments);

    [DllImport("gdiplus.dll")]
    internal static extern int GdipEmfToWmfBits(IntPtr hEmf, int cbData16, byte[] pData16, int iMapMode, int eFlags);

    [DllImport("gdi32.dll")]
    internal static extern bool DeleteEnhMetaFile(IntPtr hemf);

    [DllImport("ole32.dll")]
    internal static extern int CreateStreamOnHGlobal(IntPtr hGlobal, bool fDeleteOnRelease, out System.Runtime.InteropServices.ComTypes.IStream ppstm);

    [DllImport("comctl32.dll")]
    internal static extern bool ImageList_Write(IntPtr himl, System.Runtime.InteropServices.ComTypes.IStream pstm);
}

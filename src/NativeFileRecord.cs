/*
 * File record laid out for native marshaling. Its strings and the 508-character array are stored
 * inline, so the struct has a fixed size. The constructor sets the file name and creates the
 * buffer.
 */
using System;
using System.Runtime.InteropServices;

internal struct NativeFileRecord
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string FileName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string AlternateFileName;
    public IntPtr Handle;
    public int Attributes;
    public int Flags;
    public uint Size;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string ShortName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string Description;
    public uint Reserved;
    public int Status;
    public uint Mode;
    public uint Stamp;
    public uint Checksum;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 508)]
    public char[] Buffer;

    /// <summary>
    /// A record that names the path (the input name) to the source's file system.
    /// </summary>
    public NativeFileRecord(string fileName) : this()
    {
        // ByValTStr holds at most 255 characters plus the terminator, so a longer path is cut
        // short when marshaled.
        FileName = fileName;
        // The marshaler requires this array to be exactly 508 long, so it is created here at that
        // size.
        Buffer = new char[508];
    }
}

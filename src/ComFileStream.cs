/*
 * Reads the bytes of a named COM stream through the global memory handle behind it and renders
 * them as text, choosing the rendering from the mode number passed to the constructor. GetStorage
 * obtains the stream object, GetBytes copies its memory into a managed array and releases the
 * stream, and every As... helper decodes that array with one encoding. Nothing is cached, so each
 * ToString call reads the stream again.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;


internal sealed class ComFileStream : IBlockSource, IStorageHolder {
    readonly ZenviNex.OleHelper.IStorage storage;
    readonly string streamName;
    readonly int streamMode;

    public ComFileStream(ZenviNex.OleHelper.IStorage storage, string streamName, int streamMode) {
        this.storage = storage;
        this.streamName = streamName;
        this.streamMode = streamMode;
    }

    public string GetStreamName() { return streamName; }

    /// <summary>
    /// With no storage this calls GetStreamForRead with the stream name; otherwise it calls
    /// CreateStream on the given storage. Each call returns a new COM object, which the caller must
    /// release.
    /// </summary>
    public ZenviNex.OleHelper.IStorage GetStorage() {
        return storage == null ? ZenviNex.OleHelper.GetStreamForRead(streamName, false) : ZenviNex.OleHelper.CreateStream(storage, streamName);
    }

    public byte[] GetBytes() {
        byte[] temp = null;
        IntPtr handle = IntPtr.Zero;
        // The stream is released in the finally block, so every call to GetBytes gets a fresh one
        // from GetStorage.
        ZenviNex.OleHelper.IStorage comstream = GetStorage();
        try {
            handle = ZenviNex.OleHelper.GetHGlobalFromStream(comstream);
            // The array is sized from GlobalSize, the size of the whole memory block, and all of
            // it is copied.
            int size = NativeMethods.GlobalSize(handle);
            IntPtr source = NativeMethods.GlobalLock(handle);
            temp = new byte[size];
            Marshal.Copy(source, temp, 0, temp.Length);
        }
        finally {
            NativeMethods.GlobalUnlock(handle);
            Marshal.ReleaseComObject(comstream);
        }
        return temp;
    }


    /// <summary>
    /// Returns the mode number given to the constructor.
    /// </summary>
    public int GetLength() { return streamMode; }

    public override string ToString() {
        // Mode 1 gives a hex dump and modes 2 to 7 decode with one text encoding each; any other
        // value, including 0, falls to Base64.
        switch (streamMode) {
            case 1:
                return AsDumpFormat();
            case 2:
                return AsDefaultString();
            case 3:
                return AsUniToString();
            case 4:
                return AsBigUniToString();
            case 5:
                return AsOemString();
            case 6:
                return AsUtf7String();
            case 7:
                return AsUTF8String();
            default:
                return AsBase64String();
        }
    }

    protected string AsBase64String() {
        byte[] read = GetBytes();
        if (read == null)
            return null;
        return Convert.ToBase64String(read);
    }

    protected string AsDefaultString() {
        byte[] read = GetBytes();
        if (read == null)
            return null;
        Encoding encoding = Encoding.Default;
        return encoding.GetString(read, 0, read.Length);
    }

    protected string AsOemString() {
        // The OEM code page comes from the current culture, so the same bytes can decode
        // differently on machines with other culture settings.
        Encoding oem = Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage);
        byte[] read = GetBytes();
        if (read == null)
            return null;
        return oem.GetString(read, 0, read.Length);
    }

    protected string AsUtf7String() {
        byte[] read = GetBytes();
        if (read == null)
            return null;

        return System.Text.Encoding.UTF7.GetString(read, 0, read.Length);
    }

    protected string AsUTF8String() {
        byte[] read = GetBytes();
        if (read == null)
            return null;

        return System.Text.Encoding.UTF8.GetString(read, 0, read.Length);
    }

    protected string AsUniToString() {
        byte[] read = GetBytes();
        if (read == null)
            return null;

        return System.Text.Encoding.Unicode.GetString(read, 0, read.Length);
    }

    protected string AsBigUniToString() {
        byte[] read = GetBytes();
        if (read == null)
            return null;

        return System.Text.Encoding.BigEndianUnicode.GetString(read, 0, read.Length);
    }

    protected string AsDumpFormat() {
        byte[] input = GetBytes();
        if (input == null)
            return null;
        int index;
        int length = 16;

        string values;
        using (StringWriter writer = new StringWriter()) {
            // The loop stops before the last chunk so that the final call below prints it. With 40
            // bytes it writes rows at 0 and 16, and the tail prints bytes 32 to 39; with exactly
            // 32 bytes the tail prints the full row at 16.
            for (index = 0; index + length < input.Length; index += length) {
                values = BitConverter.ToString(input, index, length);
                // BitConverter separates bytes with dashes, which become spaces, as in "0A 1B".
                writer.WriteLine(values.Replace('-', ' '));
            }

            values = BitConverter.ToString(input, index);
            writer.WriteLine(values.Replace('-', ' '));

            return writer.ToString();
        }
    }
}

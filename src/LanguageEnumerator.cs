using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ZenviNex;

sealed class LanguageEnumerator
{
    private readonly IntPtr handle;
    /// <summary>
    /// Entries accumulate across calls; a second enumeration appends rather than replaces.
    /// </summary>
    private readonly System.Collections.IList AuxiliaryList = new ArrayList();

    public LanguageEnumerator(IntPtr value)
    {
        this.handle = value;
    }

    protected bool OnLanguageFound(IntPtr hmodule, IntPtr lpszType, IntPtr lpszName, short wIDLanguage, ref int lParam)
    {
        string type = Marshal.PtrToStringAuto(lpszType);
        string name = Marshal.PtrToStringAuto(lpszName);

        // Add the name to our list:
        this.AuxiliaryList.Add(new ResourceEntry(type, name, wIDLanguage));

        // lParam is the caller's counter passed by ref, so the return value equals the number of
        // entries added in this call.
        lParam++;

        // Return TRUE to continue enumeration
        return true;
    }

    public System.Collections.IList GetEntries()
    {
        return this.AuxiliaryList;
    }

    public int EnumerateLanguages(string type, string name)
    {
        int list = 0;

        // Ask Windows to call us back for each resource:
        bool ok = NativeMethods.EnumResourceLanguages(this.handle, type, name, new NativeMethods.ENUMRESLANGPROC(OnLanguageFound), ref list);

        // A false result throws instead of returning a count.
        if (!ok)
        {
            // Retrieve the reason for the error:
            int code = ApplicationUtilities.GetLastWin32Error();

            // Throw an exception for this error:
            throw new Win32Exception(code);
        }

        return list;
    }
}

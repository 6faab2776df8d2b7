/*
 * Hands files to the mail client through Simple MAPI. The constructor looks up a DLL path under
 * HKEY_LOCAL_MACHINE, reached through a key's default value, and IsMatchAll reports whether that
 * lookup found a path. TryMatch passes the file list and names to MAPISendDocuments.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Win32;

internal sealed class MapiSender : IQueryMatcher
{
	private readonly string mapiDllPath;

	public bool IsMatchAll()
	{
		// True only when the constructor read a path value.
		if (this.mapiDllPath != null)
		{
			return true;
		}
		return false;
	}

	public bool TryMatch(IDictionary parameters, string fullPaths, ItemCallback itemCallback, ProcessCallback processCallback)
	{
		IntPtr windowHandle = IntPtr.Zero;
		if (parameters.Contains(StringTable.LookupString(-1936712121)))
		{
			windowHandle = (IntPtr)parameters[StringTable.LookupString(-1936712121)];
		}
		string fileNames = parameters[StringTable.LookupString(-1936712120)] as string;
		int result = MAPISendDocuments(windowHandle, StringTable.LookupString(-1936468712), fullPaths, fileNames, 0);
		// MAPISendDocuments returns zero on success; any other code is reported as false.
		if (result == 0)
		{
			return true;
		}
		return false;
	}

	public MapiSender()
	{
		RegistryKey registryKey = Registry.LocalMachine;
		registryKey = registryKey.OpenSubKey(StringTable.LookupString(-1936468622));
		if (registryKey != null)
		{
			// The default value names the subkey that holds the path; a missing key or value
			// leaves mapiDllPath null.
			string text = registryKey.GetValue(null) as string;
			if (text != null)
			{
				registryKey = registryKey.OpenSubKey(text);
				if (registryKey != null)
				{
					mapiDllPath = (string)registryKey.GetValue(StringTable.LookupString(-1936468714));
				}
			}
		}
	}

	[DllImport("mapi32.dll", EntryPoint = "MAPISendDocuments", CharSet = CharSet.Ansi, SetLastError = true)]
	internal static extern int MAPISendDocuments(IntPtr windowHandle, string delimiters, string fullPaths, string fileNames, int reserved);
}

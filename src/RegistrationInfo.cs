/*
 * Finds an address stored in the registry under this company, contract and key name and opens it
 * through the shell, falling back to the address given at construction. Create fills those parts
 * from application utilities and a string-table entry. NotifyChanged does the lookup and the
 * opening each time it is called.
 */
using System;
using System.Diagnostics;

using Microsoft.Win32;

using ZenviNex;

#region RegistrationInfo Class

/// <summary>
/// Opens the registered address, or the default address, of the product.
/// </summary>
internal sealed class RegistrationInfo : ISelectionNotifier
{
    private readonly string address;

    private readonly string company;

    private readonly string contract;

    private readonly string keyName;

    private readonly Type type;

    public RegistrationInfo(string company,
        string contract, string keyName, string address,
		Type type)
    {
        this.company = company;
        this.contract = contract;
        this.keyName = keyName;
        this.address = address;
        this.type = type;
    }

    public static RegistrationInfo Create(Type type)
    {
        string sCompany = ApplicationUtilities.GetCompanyName();
		string sContractName =
			ApplicationUtilities.GetKeyInfoName(type);
		string sKeyName = StringTable.LookupString(-1936697223);
		string sDefaultAddress =
			ApplicationUtilities.GetAddress();

		return new RegistrationInfo(sCompany,
			sContractName, sKeyName, sDefaultAddress, type);
    }

    /// <summary>
    /// Reads the registry only on Win32Windows or Win32NT and returns null on other platforms. The
    /// key path is formatted from company, contract and key name, and LocalMachine is tried before
    /// CurrentUser.
    /// </summary>
    public string GetRegistryValue()
    {
        string address = null;

        PlatformID osEnv = System.Environment.OSVersion.Platform;

        switch (osEnv)
        {
            case PlatformID.Win32Windows:
            case PlatformID.Win32NT:
                string key = string.Format(StringTable.LookupString(-1936519476),
                    this.company, this.contract, this.keyName);
                RegistryKey localMachineKey = Registry.LocalMachine;
                RegistryKey subKey = localMachineKey.OpenSubKey(key);

                if (subKey != null)
                {
                    // A missing value, or one that is not a string, gives null, which moves the
                    // search on to CurrentUser.
                    address = subKey.GetValue(StringTable.LookupString(-1936519550)) as string;
                    subKey.Close();
                }

                if (address == null)
                {
                    RegistryKey currentKey = Registry.CurrentUser;
                    subKey = currentKey.OpenSubKey(key);

                    if (subKey != null)
                    {
                        address = subKey.GetValue(StringTable.LookupString(-1936519550)) as string;
                        subKey.Close();
                    }
                }
                break;
        }
        return address;
    }

    /// <summary>
    /// The argument is not read, and a registry address takes precedence over the stored default.
    /// </summary>
    public void NotifyChanged(StringPair e)
    {
        string address = GetRegistryValue();

        if (address == null)
        {
            address = this.address;
        }

        // Process.Start hands the string to the shell, so the address opens in whatever program is
        // registered for it.
        System.Diagnostics.Process.Start(address);
    }
}

#endregion

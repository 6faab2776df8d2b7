using System;
using System.ComponentModel;

/// <summary>
/// Reports the licence state after the device session has checked the licence.
/// </summary>
internal sealed class LicenseCancelArgs : EventArgs
{
    private readonly License license;
    private readonly AnchorSide context;
    private readonly string detail;

    public LicenseCancelArgs(License license, AnchorSide context, string detail)
    {
        this.license = license;
        this.context = context;
        this.detail = detail;
    }

    /// <summary>The licence granted, or null.</summary>
    public License GetLicense()
    {
        return this.license;
    }

    public AnchorSide GetContext()
    {
        return this.context;
    }

    /// <summary>Why the licence was refused, or null.</summary>
    public string GetDetail()
    {
        return this.detail;
    }
}

using System;
using System.Collections;

/// <summary>
/// A trial licence, valid until its expiration date.
/// </summary>
internal sealed class LicenseInfo : ExecutionContext
{
    private readonly DateTime expirationDate;

    public LicenseInfo(System.ComponentModel.LicenseProvider provider, Type type, IDictionary attributes, DateTime expirationDate)
        : base(provider, type, attributes)
    {
        this.expirationDate = expirationDate;
    }

    public DateTime GetExpirationDate()
    {
        return this.expirationDate;
    }
}
